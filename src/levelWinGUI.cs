/*
 * Runs the level-complete screen. Start finds the levelData object, reads its current level number
 * and moves the home, replay and next buttons to y 297. OnGUI draws these buttons only after
 * MakeActive has set guiActive. The setter methods fill the score, level, stat and reward texts.
 * SetStarsEarned puts the highlight at the height of the earned star and moves the two shadows to
 * the other two heights.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
 public class levelWinGUI : MonoBehaviour
 {
 
 public  GUITexture BTNhome , BTNreplay , BTNnext  ;
 public  Rect homeRect , replayRect , nextRect  ;
 public  GUISkin newSkin ;

 public  int star1Y = 346 ; 
 public int star2Y = 299; 
 public int star3Y = 253 ;
 
 public  levelData levelData ;
 
 public  int lvlNum ;

 public void Start ()
 {
 	
 	
 	// The scene needs an object named levelData; otherwise ld is null and the next line throws.
 	GameObject ld= GameObject.Find("levelData") ;
 	 levelData = (levelData)ld.GetComponent("levelData") ;

 	lvlNum = levelData.lvlNum ;
 	// Each rectangle keeps the x and size of its GUITexture inset, but its y is forced to 297 for
 	// the OnGUI button.
 	homeRect= BTNhome.pixelInset ;
 	homeRect.y = 297 ;

 	replayRect= BTNreplay.pixelInset ;
 	replayRect.y = 297 ;
 	
 	nextRect= BTNnext.pixelInset ;
 	nextRect.y = 297 ;
 	

 }
 
 
 public bool guiActive ;
 
 public GUITexture shadow1 , shadow2 , highlight ;
 public GUIText star1Text , star2Text , star3Text , scoreTXT , highscoreTXT , levelTXT , StatsTXT ;
 
 
 public virtual void OnGUI ()
 {
 	if(guiActive == true)
 	{

 	    GUI.skin = newSkin ;
 	    if(GUI.Button(homeRect, "HOME" ))
 	    {
 		    Destroy(levelData.gameObject);
            Application.LoadLevel("levelSelect");
 	    }

 	
 	    if(GUI.Button(replayRect, "REPLAY" ) )
 	    {
 		    Debug.Log("Replaying the level");
           // lvlNum was read from levelData in Start, so replay reloads the same level.
           levelData.SendMessage("SelectLevel", lvlNum);
 	    }
	
 	    if(GUI.Button(nextRect, "NEXT" ))
 	    {
 		    // After the last level there is no next one, so NEXT goes home.
 		    if(lvlNum + 1 < levelData.rewards.Length)
 		        levelData.SendMessage("SelectLevel", lvlNum + 1 );
 		    else
 		    {
 		        Destroy(levelData.gameObject);
 		        Application.LoadLevel("levelSelect");
 		    }
 	    }
 	}
 }
 
 
 /// <summary>
 /// One star puts the highlight at 346 and the shadows at 299 and 253. Two stars put the highlight
 /// at 299 and the shadows at 346 and 253. Three stars put the highlight at 253. Any other value,
 /// including zero, moves nothing.
 /// </summary>
 public virtual void SetStarsEarned (int stars )
 {
 	if((stars == 1))
 	{
 		// Rect is a struct, so each inset is copied, changed and assigned back; setting
 		// pixelInset.y directly would not compile.
 		Rect r ;
 		r =  shadow1.pixelInset;
 		r.y = star2Y;
 		shadow1.pixelInset = r;
 		
 		
 		r =  shadow2.pixelInset;
 		r.y = star3Y;
 		shadow2.pixelInset = r;
 		
 		r =  highlight.pixelInset;
 		r.y = star1Y;
 		highlight.pixelInset = r;
 	}
 	else if((stars == 2))
 	{

 		Rect r ;
 		r = shadow1.pixelInset;
 		r.y = star1Y;
 		shadow1.pixelInset = r;
 		
 		
 		r =  shadow2.pixelInset ;
 		r.y = star3Y;
 		shadow2.pixelInset = r;
 		
 		r =  highlight.pixelInset;
 		r.y = star2Y;
 		highlight.pixelInset = r;
 	}
 	else if((stars == 3))
 	{
 		Rect r ;
 		r =  shadow1.pixelInset;
 		r.y = star1Y;
 		shadow1.pixelInset = r;
 		
 		
 		r =  shadow2.pixelInset;
 		r.y = star2Y;
 		shadow2.pixelInset = r;
 		
 		r =  highlight.pixelInset;
 		r.y = star3Y;
 		highlight.pixelInset = r;
 	}
 }
 
 

 
 
 
 
 /// <summary>
 /// r.x picks the stat name (1 Power, 2 Serenity, 3 Potential), and y, z and w give the amount for
 /// each star. A zero amount blanks that line, so (2, 0, 5, 10) gives a blank line, then Serenity +
 /// 5 and Serenity + 10. With any other x, each amount is added after the text that line already
 /// held.
 /// </summary>
 public virtual void SetRewards (Vector4 r )
 {
   
 	float choice = r.x ;
 
 	if((choice == 1))
 	{
 		star1Text.text = "Power + " ;
 		star2Text.text = "Power + " ;
 		star3Text.text = "Power + " ;
 	}
 	else if((choice == 2))
 	{
 		star1Text.text = "Serenity + " ;
 		star2Text.text = "Serenity + " ;
 		star3Text.text = "Serenity + " ;
 	}
 	else if((choice == 3))
 	{
 		star1Text.text = "Potential + " ;
 		star2Text.text = "Potential + " ;
 		star3Text.text = "Potential + " ;
 	}
 
 	if((r.y == 0))
 	{
 		star1Text.text = string.Empty ;
 	}
 	else
 	{
 		star1Text.text = star1Text.text + (r.y +  string.Empty) ;
 	}
 
 	if((r.z == 0))
 	{
 		star2Text.text = string.Empty ;
 	}
 	else
 	{
 		star2Text.text = star2Text.text + (r.z +  string.Empty);
 	}
 
 	if((r.w == 0))
 	{
 		star3Text.text = string.Empty ;
 	}
 	else
 	{
 		star3Text.text = star3Text.text +( r.w +  string.Empty);
 	}
 }
 
 
 
 public virtual void SetLevelScore (int s )
 {
 	scoreTXT.text = "Level Score : " + s ;
 }
 
 public virtual void SetTotalScore( int s )
 {
 	highscoreTXT.text = "Total Score : " + s;
 }
 
 public virtual void SetLevel(string  lvl )
 {
 	levelTXT.text = "Level " + lvl ;
 }
 
 public virtual void SetStats (Vector3 stats )
 {
 	StatsTXT.text = "Power : " + stats.x + "   Serenity : " + stats.y + "   Potential : " +stats.z ;
 }


 /// <summary>
 /// This only runs when started as a coroutine. The buttons stay hidden for t seconds and then
 /// remain active.
 /// </summary>
 public virtual IEnumerator MakeActive(float t )
 {
 	yield return new WaitForSeconds(t);
 	guiActive = true ;

 }
 
 
 
 public virtual void Main () {}
 }
