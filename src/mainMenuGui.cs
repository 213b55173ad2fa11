/*
 * Draws a single 150 by 40 Play button at (30, 400) that loads levelSelect.
 */
using UnityEngine;

[System.Serializable]
 public class mainMenuGui : MonoBehaviour
 {
 
 public virtual void OnGUI ()
 {
 
 	if(GUI.Button(new Rect(30,400,150,40),"Play"))
 	{
 		print("play");
 
 		Application.LoadLevel("levelSelect");
 	}
 
 }

 public virtual void Main () {}
 }
