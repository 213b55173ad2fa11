/*
 * Runs the pause overlay. Start finds levelData and the MainCamera-tagged object and moves the
 * home, replay and play buttons to y 303. Each button first sends Pause to that camera object.
 * Home then returns to levelSelect, replay reloads the current level through levelData, and play
 * deactivates this overlay. SetRewards and SetStats fill the overlay texts.
 */
using UnityEngine;

[System.Serializable]
 public class pauseGUI : MonoBehaviour
 {
 
 public  GUITexture BTNhome , BTNreplay , BTNpause  ;
 public  Rect homeRect , replayRect , pauseRect  ;
 public  GUISkin newSkin ;

 
 
 public  levelData levelData ;

 
 
 public GameObject cam ;
 
 public GUIText star1Text , star2Text , star3Text , StatsTXT ;
 
 public virtual void Start ()
 {
 
 	
 	GameObject ld= GameObject.Find("levelData") ;
 	 levelData = (levelData)ld.GetComponent("levelData") ;
 

  
 	// Every button sends Pause here, so the tagged object needs a Pause receiver.
 	cam = GameObject.FindWithTag("MainCamera");

 	
 	homeRect= BTNhome.pixelInset ;
 	homeRect.y = 303 ;

 	replayRect= BTNreplay.pixelInset ;
 	replayRect.y = 303 ;
 	
 	pauseRect= BTNpause.pixelInset ;
 	pauseRect.y = 303 ;

 }

 public virtual void OnGUI ()
 {
 	
 	    GUI.skin = newSkin ;
 	    if(GUI.Button(homeRect, "HOME" ))
 	    {
 		    Destroy(levelData.gameObject);
            cam.SendMessage("Pause");
            Application.LoadLevel("levelSelect");
 	    }

 	    if(GUI.Button(replayRect, "REPLAY" ) )
 	    {
 		    Debug.Log("Replaying the level");
            cam.SendMessage("Pause");
           levelData.SendMessage("SelectLevel", levelData.lvlNum);
 	    }

 	    if(GUI.Button(pauseRect, "PLAY" ))
 	    {
 		    print("play btn");
 		    cam.SendMessage("Pause");
            // A deactivated object gets no OnGUI calls, so all three buttons vanish until the
            // object is activated again.
            gameObject.SetActiveRecursively(false);
 	    }
 	 
 }
 
 
 /// <summary>
 /// x from 1 to 3 picks the stat name, and y, z and w give the amount for each star. For example,
 /// (3, 1, 0, 4) gives Potential + 1, a blank line and Potential + 4.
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
 		star2Text.text = star2Text.text + (r.z +  string.Empty );
 	}
 
 	if((r.w == 0))
 	{
 		star3Text.text = string.Empty ;
 	}
 	else
 	{
 		star3Text.text = star3Text.text + (r.w +  string.Empty) ;
 	}
 }
 

 
 /// <summary>
 /// For example, (5, 2, 0) shows Power : 5 Serenity : 2 Potential : 0.
 /// </summary>
 public virtual void SetStats (Vector3 stats )
 {
 	StatsTXT.text = "Power : " + stats.x + "   Serenity : " + stats.y + "   Potential : " +stats.z ;
 }
 public virtual void Main () {}
 }
