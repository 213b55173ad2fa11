/*
 * Shows the challenge button as locked or unlocked from par.x. It shifts the star text to a
 * different offset for each state and prints par.y out of 40, so a par.y of 12 gives 12/40.
 */
using UnityEngine;

[System.Serializable]
 public class challengeButtonControl : MonoBehaviour
 {

	public  GUITexture activeTexture ;
	public GUITexture inactiveTexture ;
	public GUIText starsText  ;


	public virtual void ButtonSetup (Vector2 par) //x active y=stars
	{

		if ((par.x == 0))  //locked
		{
			inactiveTexture.enabled = true ;
			activeTexture.enabled = false ;

			starsText.pixelOffset = new Vector2(148 , -115);
		}
		else  //unlocked
		{
			activeTexture.enabled = true ;
			inactiveTexture.enabled = false ;

			starsText.pixelOffset = new Vector2(155 , -100);

		}



		starsText.text =( par.y +  "/40");
	}

	
	

	
	
	
	// Use this for initialization
	public virtual void Main () {}
}
