/*
 * Passes calls on to the timedGameManager on the MainCamera-tagged object: it opens or closes
 * powerChopWindow and forwards AnimationStrikePoint. Jump stores the current position and tweens
 * to the point given by SetNewPos, and Kick tweens back to the stored point.
 */
using UnityEngine;
 using System ;
 
 [System.Serializable]
 public class zaverSlashControlScript : MonoBehaviour
 {
 	
 	 public timedGameManager timedGameManager ;
 	
	public virtual void Awake ()
	{
 		// A reference set in the inspector is kept; only a null one is looked up.
 		if((timedGameManager == null))
 		{
 			GameObject tg = GameObject.FindWithTag("MainCamera");
 			 timedGameManager = (timedGameManager)tg.GetComponent("timedGameManager");
 		}
 	}
 	
 	public virtual void OpenPCWindow ()
	{
		timedGameManager.powerChopWindow = true ;
	}
	
	public virtual void ClosePCWindow ()
	{
		timedGameManager.powerChopWindow = false ;
	}
	
	public virtual void ChopMoment ()
	{
		timedGameManager.SendMessage("AnimationStrikePoint");
	}
	
	private Vector3 newPos ;
	private Vector3 oldPos ;
	
	
	
	public virtual void Jump ()
	{
		 oldPos = transform.position;
		  iTween.MoveTo(gameObject ,  newPos , 0.5F);
	}
	
	public virtual void Kick ()
	{
		  print("kick");
		
		
	    // If Kick runs before any Jump, oldPos is still (0, 0, 0), so the object moves to the
	    // origin.
	    iTween.MoveTo(gameObject ,  oldPos , 0.33F ) ;
	}
	
	public virtual void SetNewPos (Vector3 v )
	{
		newPos = v;
	}
	
	public virtual void SayHello ()
	{
		print("hello");
	}
	
	public virtual void Main () {}
	 }
