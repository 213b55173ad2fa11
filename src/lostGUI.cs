/*
 * Runs the level-lost screen. Start finds levelData, deactivates the pause button and moves the
 * home and replay buttons to y 303, and OnGUI draws both every frame. Each button first sends
 * Pause to gameManager. Home then destroys levelData and loads levelSelect, while replay asks
 * levelData to reload its current level. SetRewards and SetStats fill the texts just as the win
 * screen does.
 */
using UnityEngine;

[System.Serializable]
 public class lostGUI : MonoBehaviour
 {
 
 public  GUITexture BTNhome , BTNreplay  ;
 public  Rect homeRect , replayRect  ;
 public  GUISkin newSkin ;
 
 
 public  levelData levelData ;

  public  GameObject gameManager ;

  public GameObject pauseBTN ;

 public GUIText star1Text , star2Text , star3Text , StatsTXT ;
 
 public virtual void Start ()
 {
 
 	GameObject ld= GameObject.Find("levelData") ;
 	 levelData = (levelData)ld.GetComponent("levelData") ;

 
    // This deactivates the pause button object together with all of its children.
    pauseBTN.SetActiveRecursively(false);
 	
   
 	homeRect= BTNhome.pixelInset ;
 	homeRect.y = 303 ;

 	replayRect= BTNreplay.pixelInset ;
 	replayRect.y = 303 ;
 

 }

 
 public virtual void OnGUI ()
 {
 	
 	    GUI.skin = newSkin ;
 	    if(GUI.Button(homeRect, "HOME" ))
 	    {
 		    Destroy(levelData.gameObject);
            gameManager.SendMessage("Pause");
            Application.LoadLevel("levelSelect");
 	    }

 	
 	    if(GUI.Button(replayRect, "REPLAY" ) )
 	    {
 		    Debug.Log("Replaying the level");
            gameManager.SendMessage("Pause");
           // The level number comes straight from levelData at click time, not from a cached copy.
           levelData.SendMessage("SelectLevel", levelData.lvlNum);
 	    }
	
 }
 


 

 
 
 /// <summary>
 /// x picks the stat name and y, z and w the amounts for each star. For example, (1, 3, 0, 0) gives
 /// Power + 3 and two blank lines.
 /// </summary>
 public virtual void SetRewards(Vector4  r)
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
 		star2Text.text = star2Text.text +  (r.z +  string.Empty) ;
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
 

 
 
 public virtual void SetStats (Vector3 stats )
 {
 	StatsTXT.text = "Power : " + stats.x + "   Serenity : " + stats.y + "   Potential : " +stats.z ;
 }
 
 
 
 
 
 public virtual void Main () {}
 }
