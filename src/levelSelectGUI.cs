/*
 * Draws the level-select screen. It has a button that sends NewSave and reloads the scene, one
 * button per unlocked level, and a challenge button once savedData.totalStars reaches 40. Level
 * choices go to the levelData object as SelectLevel messages, and Awake fills the button
 * rectangles through Main.
 */
using UnityEngine;

[System.Serializable]
public class levelSelectGUI : MonoBehaviour
{

	public GUISkin newSkin ;
	public Rect[] btnPos = new Rect[17];

	 int lvl = 1 ;

   public Rect DeleteBtnRect = new Rect(50,50,50,50) ;
   public Rect ChallengRect = new Rect( 50 , 50 , 50 , 50) ;

	private bool challengeUnlocked ;

	public GameObject levelData;


	public virtual void Awake ()
	{
		Main();
	}

	public virtual void Start ()
	{
		// SendMessage needs a SetUpLevelSelectScreen receiver on levelData; without one it logs an
		// error.
		levelData.SendMessage("SetUpLevelSelectScreen");
	}


	public virtual void OnGUI ()
	{
		// lvl is reset on every OnGUI pass so it stays one ahead of i. With three levels unlocked,
		// buttons 0 to 2 load levels 1 to 3.
		lvl = 1 ;
		
		
		if(GUI.Button(DeleteBtnRect , "Delete Save Data"))
		{
			levelData.SendMessage("NewSave");
            // NewSave is sent while the object still exists. Destroy only takes effect at the end
            // of the frame.
            Destroy(levelData.gameObject);
            Application.LoadLevel("levelSelect");
		}

		GUI.skin = newSkin;
		for(var i =0 ; i <= savedData.levelsUnlocked-1 ; i +=1)
		{
			// Unlocked counts beyond btnPos.Length draw no button, but they still advance lvl.
			if((i  < btnPos.Length)  )    //16 lvls
			{
			    if(  GUI.Button(btnPos[i] , string.Empty) )
			    {
				    LoadALevel(lvl);
			    }
			}
			lvl += 1 ;
		}
		
		
		
		// if end button pressed
	    if( savedData.totalStars >= 40) 
	    {
		    // The button has empty text and uses the label style, so it draws nothing of its own
		    // over its clickable area.
		    if(GUI.Button(ChallengRect , string.Empty ,  "label"))
		    {
			    Debug.Log("you hit the challenge button");
			    Application.LoadLevel("challengePlaceHolder");
			
		    }
	    }

	
	}






	public virtual void UnlockChallenge ()
	{
		challengeUnlocked = true ;
	}



    public virtual void LoadALevel (int level)
    {
        levelData.SendMessage("SelectLevel", level);
    }


	/// <summary>
	/// Awake fills the button rectangles through Main; rows hold five, five, three and three
	/// levels, stepping 82 pixels across and 79 down.
	/// </summary>
	public virtual void Main ()
	{
		btnPos[0] =new Rect(121 , 69 , 68 ,70 );
		btnPos[1] = new Rect( 203 , 69 ,68 ,70 );
		btnPos[2] = new Rect(285 , 69 , 68 ,70);
		btnPos[3] = new Rect( 367 , 69 ,  68 ,70) ;
		btnPos[4] = new Rect(449 , 69 ,  68 ,70 );

		btnPos[5] = new Rect(121 , 148 ,  68 ,70 );
		btnPos[6] =new Rect(203 , 148 ,  68 ,70 );
		btnPos[7] =new Rect(285 ,148 ,  68 ,70 );
		btnPos[8] = new Rect(367 , 148 ,  68 ,70) ;
		btnPos[9] =new Rect(449 ,148 , 68 ,70 ) ;

		btnPos[10] =new Rect(121 ,227 , 68 ,70) ;
		btnPos[11] = new Rect(203 ,227 ,68 ,70 ) ;
		btnPos[12] = new Rect(285 ,227 ,68 ,70  ) ;

		btnPos[13] =new Rect(121 ,306 ,68 ,70 ) ;
		btnPos[14] = new Rect(203 ,306 ,68 ,70 ) ;
		btnPos[15] = new Rect(285 ,306 ,68 ,70) ;

	}
}
