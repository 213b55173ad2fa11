/*
 * Draws a fixed-size PAUSE button each GUI pass; a click toggles pause on the game manager.
 */
using UnityEngine;

[System.Serializable]
public class timedPauseBtn : MonoBehaviour {

	private Rect pRect = new Rect(5,450, 27,25);
	public timedGameManager gameManager;
	public GUISkin newSkin;


	public void OnGUI () {
		GUI.skin = newSkin;
		if(GUI.Button(pRect,"PAUSE"))
			gameManager.SendMessage("Pause");
	}

}
