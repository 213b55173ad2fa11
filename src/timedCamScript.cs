/*
 * Moves the camera back and forth along the camPath iTween path on a 10-second linear loop. Update
 * turns it toward focalPoint every frame.
 */
using UnityEngine;
using System ;
using System.Collections;

[System.Serializable]
public class timedCamScript : MonoBehaviour
{

	public Transform focalPoint;
	
	public virtual void Start () 
	{
		Hashtable par = new Hashtable() ;
		par.Add("Path" ,iTweenPath.GetPath("camPath") ) ;
		par.Add("time" ,10 ) ;
		par.Add("easetype" ,"linear" ) ;
		par.Add("looptype" ,"pingpong" ) ;
		
		
		iTween.MoveTo(gameObject , par ) ;
	}
	
	
	
	public virtual void Update ()
	{
		transform.LookAt(focalPoint) ;
	}
	public virtual void Main () {}
	
	
}
