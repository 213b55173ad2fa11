/*
 * Receives animation events and forwards them to the gameManager found on the MainCamera-tagged
 * object. It toggles that manager's power-chop window flag, sends it strike and kick messages, and
 * moves this object out and back.
 */
using UnityEngine;

[System.Serializable]
public class animationEvents : MonoBehaviour 
{
	public gameManager gameManager;
	Vector3 newPos;
	Vector3 oldPos;

	public virtual void Awake ()
	{
		if(gameManager == null){
			GameObject gameManagerObj = GameObject.FindWithTag("MainCamera");
			gameManager = gameManagerObj.GetComponent("gameManager") as gameManager;
		}
	}

	public virtual void OpenPCWindow () 
	{
		gameManager.powerChopWindow = true;
	}

	public virtual void ClosePCWindow () 
	{
		gameManager.powerChopWindow = false;
	}

	public virtual void ChopMoment () 
	{
		gameManager.SendMessage("AnimationStrikePoint");
	}

	// B FUNCTIONS
	public virtual void Jump ()
	{
		// Kick moves back to the position saved here, so Jump must run before Kick.
		oldPos = transform.position;
		iTween.MoveTo(gameObject, newPos, 0.5f);
	}
	
	public virtual void Kick ()
	{
		print("kick");
		iTween.MoveTo(gameObject, oldPos, 0.33f);
		gameManager.SendMessage("Kicked");
	}
	
	public virtual void SetNewPos (Vector3 v)
	{
		newPos = v;
	}

	public virtual void Main()
	{
	}
}
