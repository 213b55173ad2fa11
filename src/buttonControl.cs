/*
 * Shows one level-select button in locked or unlocked form. ButtonSetup picks which GUI textures
 * and which text are visible and which star image to use. ButtonPosition then moves all of them
 * together to one screen spot.
 */
using UnityEngine;

[System.Serializable]
 public class buttonControl : MonoBehaviour
 {

	public  GUITexture activeTexture ;
	public GUITexture inactiveTexture ;
	public GUITexture starsTexture ;
	public GUIText lvlNumberText ;
	public Texture star1 ;
	public Texture star2 ;
	public Texture star3 ;


	/// <summary>
	/// A par.x of zero means locked. par.y picks zero to three stars, and any value above two shows
	/// star3. par.z becomes the label, so (1, 2, 7) shows star2 and the text 7.
	/// </summary>
	public virtual void ButtonSetup (Vector3 par) //x active/ fakeBtn y=stars z lvl
	{

		if ((par.x == 0))   //locked
		{
			inactiveTexture.enabled = true ;
			activeTexture.enabled = false ;
			starsTexture.enabled = false ;
			lvlNumberText.enabled = false ;
		}
		else   //unlocked
		{
			activeTexture.enabled = true ;
			starsTexture.enabled = true ;
			lvlNumberText.enabled = true ;
			inactiveTexture.enabled = false ;
			if ((par.y == 0))
			{
			    starsTexture.enabled = false ;
			}
			else if ((par.y == 1))
			{
			    starsTexture.texture = star1 ;
			}
			else if ((par.y == 2))
			{
			    starsTexture.texture = star2 ;
			}
			else
			{
			    starsTexture.texture = star3 ;
			}

			lvlNumberText.text =( par.z +  string.Empty);
		}
	}


	public virtual void ButtonPosition (Vector2 pos)
	{

		float posx = pos.x;
		Rect activeInset = activeTexture.pixelInset;
		activeInset.x = posx;
		activeInset.y = pos.y;
		activeTexture.pixelInset = activeInset;
		// The inactive texture copies the active inset, so both sit in the same rectangle.
		inactiveTexture.pixelInset = activeTexture.pixelInset ;
		
		Rect starsInset = starsTexture.pixelInset;
		// The stars sit 10 across and 5 up from the button, and the number sits 30 across and 50
		// up. For example, pos (100, 200) puts the stars at (110, 205) and the text at (130, 250).
		starsInset.x = pos.x + 10;
		starsInset.y = pos.y + 5;
		starsTexture.pixelInset = starsInset;
		lvlNumberText.pixelOffset = pos + new Vector2(30 , 50);
	}
	
	
	
	
	// Use this for initialization
	public virtual void Main () {}
}
