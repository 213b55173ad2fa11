/*
 * When a piece enters a trigger tagged chiCollider, it sends ChiPieceCollide with itself to the
 * MainCamera object and plays its own audio.
 */
using UnityEngine;

[System.Serializable]
public class chiPiece : MonoBehaviour 
{
	public GameObject cam;

	public virtual void Awake ()
	{
		if(cam == null)
			cam = GameObject.FindWithTag("MainCamera");
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if(other.tag == "chiCollider"){
			cam.SendMessage("ChiPieceCollide",gameObject);
			gameObject.audio.Play();
		}
	}

	public virtual void Main()
	{
	}
}
