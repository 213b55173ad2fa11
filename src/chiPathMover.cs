/*
 * On Start, moves this object back and forth with iTween along the path named chiToPath. Each pass
 * takes one second and the move begins after a two-second delay.
 */
using UnityEngine;
using System;
using System.Collections;
[System.Serializable]
public class chiPathMover : MonoBehaviour
{
	public GameObject obj;
	
	
	
	public Vector3 vec = new Vector3(5,5 ,0) ;
	public Vector3 vec2 = new Vector3(-5 , -5 , 0 );
	
	
	public virtual void Start ()
	{
		
		Move() ;
	}
	
	
	public virtual void Move ()
	{
		Hashtable p = new Hashtable() ;

		p.Add("path" , iTweenPath.GetPath("chiToPath")) ;
		p.Add("time" , 1) ;
		p.Add("delay" , 2) ;
		p.Add("looptype" , "pingpong") ;
		
		
		iTween.MoveTo( gameObject , p);
		
	}
	public virtual void Main () {}
	
}
