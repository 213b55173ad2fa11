/*
 * Draws a placeholder screen with a Back button that loads levelSelect. It also shows a text area
 * holding a fixed message, which Main builds once from Awake.
 */
using UnityEngine;

[System.Serializable]
 public class challengePlaceHolderGUI : MonoBehaviour
 {
 
 public  Rect backRect  ;
 public string message ;
 public  Rect labelRect= new Rect( 0 ,0 , 200 , 400 )  ;
 
 public virtual void Awake ()
 {
 	Main();
 }

 public virtual void OnGUI ()
 {

 	if(GUI.Button(backRect , "Back")  )
 	{
 		Application.LoadLevel("levelSelect");
 	}
 
 	
 	// The string that TextArea returns is not stored, so message stays as Main built it, and typed
 	// edits are gone on the next frame.
 	GUI.TextArea(labelRect , message , 500);
 	
 }


 /// <summary>
 /// Builds the message; Awake calls it when the script wakes.
 /// </summary>
 public virtual void Main ()
 {
 	
 	message = "Thank you for playing this prototype version of Kung Fu Chop.  The final challenge for this level will be uploaded soon." ;
 	message +=  "  This game was created in 30 days and is currently in a very unfinished state." ;
 	message +=  "\n  If you enjoyed Kung Fu Chop please rate the game highly so I can continue developing it into something amazing!"  ;
 	message +=  "  Comments or ideas are greatly appreciated and can be left here at Kongregate or on my website www.indiestudio.example"  ;
 	message +=  "\n\n\n  Thank you all for your support!!!" ;
 }
 
 
 }
