/*
 * Reports a click on this piece by sending PieceKicked to the object tagged MainCamera, looked up
 * again on every click.
 */
using UnityEngine;

[System.Serializable]
public class GoldPieceScript : MonoBehaviour
{

	public GameObject cam ;
	
	public virtual void Start ()
	{
		    cam = GameObject.FindWithTag("MainCamera");
	}
	
	public virtual void OnMouseDown ()
	{
		
		   cam = GameObject.FindWithTag("MainCamera");
		  cam.SendMessage("PieceKicked");
		   
	}
	
	
	
	
	
	public virtual void Main () {}
}
