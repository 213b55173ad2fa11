/*
 * Shows all three stars full at start, then empties them one at a time, from star3 down.
 */
using UnityEngine;

[System.Serializable]
public class starUIScript : MonoBehaviour
{
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;

    private int starsOn = 3;
    public void Start()
    {
        BroadcastMessage("TurnOn");
    }
     
    /// <summary>
    /// Once starsOn reaches 0, no case matches and further calls do nothing.
    /// </summary>
    public void RemoveStar(){
	switch (starsOn){
	    case 3:
	    	star3.SendMessage("TurnOff");
	    	starsOn--;
		break;
	    case 2:
		star2.SendMessage("TurnOff");
		starsOn--;
		break;
	    case 1:
		star1.SendMessage("TurnOff");
		starsOn--;
		break;
	}
    }
}
