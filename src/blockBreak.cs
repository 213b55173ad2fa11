/*
 * Plays a block shattering at a given spot. Start records the rest pose of the two child halves
 * and puts the rigidbodies to sleep. Break moves the object to the spot, starts particles and
 * sound, and throws the halves apart. After three seconds ResetPieces restores the rest pose, so
 * the same object can be reused for the next break.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class blockBreak : MonoBehaviour 
{
	Transform b1;
	Transform b2;
	Vector3 b1pos;
	Vector3 b2pos;
	Quaternion b1rot;
	Quaternion b2rot;
	bool beingUsed;

	public GameObject extraParticles;
	public AudioClip[] crunches = new AudioClip[5];
	public AudioClip[] breaks = new AudioClip[4];

	public virtual void Start ()
	{
		foreach(Transform t in gameObject.GetComponentsInChildren(typeof(Transform))){
			if (t.gameObject.name == "BL"){b1 = t;}
			if (t.gameObject.name == "BR"){b2 = t;}
		}
		
		b1pos = b1.position;
		b1rot = b1.rotation;
		
		b2pos = b2.position;
		b2rot = b2.rotation;
		
		rigidbodies = GetComponentsInChildren(typeof(Rigidbody));
		foreach(Rigidbody r in rigidbodies){
			r.useGravity = false;
			r.Sleep();
		}
		
		particleEmitter.enabled = false;
	}

	public virtual IEnumerator Break (Vector3 pos)
	{
		transform.position = pos;
		
		beingUsed = true;
		particleEmitter.enabled = true;
		particleEmitter.emit = true;
		
		StartCoroutine(PlayBreakSound());
		
		//Set off extraparticles for mega explosion
		if(extraParticles != null)
			extraParticles.particleEmitter.Emit(10);
		
		// Emission stops after maxEnergy seconds, the longest particle lifetime.
		Invoke("StopEmit",particleEmitter.maxEnergy);

		// The first body is pushed toward negative x and every later one toward positive x, so the
		// two halves fly apart. Integer Random.Range gives 50 to 99 sideways and 200 to 424
		// upward.
		float xPos = -1;
		foreach(Rigidbody body in rigidbodies){
			body.WakeUp();
			body.useGravity = true;
			body.AddForce(Random.Range(50,100) * xPos, Random.Range(200,425), 0);
			body.AddTorque(Random.Range(10,25), Random.Range(10,25), 0);
			xPos = 1;
		}
		
		yield return new WaitForSeconds(3);
		
		ResetPieces();
	}

	public virtual void StopEmit ()
	{
		particleEmitter.emit = false;
		particleEmitter.enabled = false;
	}

	public virtual void ResetPieces ()
	{
		beingUsed = false;
		b1.position = b1pos;
		b2.position = b2pos;
		
		b1.rotation = b1rot;
		b2.rotation = b2rot;
		
		foreach(Rigidbody r in rigidbodies){
			r.useGravity = false;
			r.Sleep();
		}
		
		particleEmitter.enabled = false;
	}

	private UnityScript.Lang.Array rigidbodies;

	public virtual IEnumerator PlayBreakSound ()
	{
		yield return new WaitForSeconds(Random.Range(0,0.25f));
		// Integer Random.Range excludes its upper bound, so the index stays within 0 to Length
		// minus 1.
		audio.PlayOneShot(crunches[(int)Mathf.Floor(Random.Range(0,crunches.Length))]);
		audio.PlayOneShot(breaks[(int)Mathf.Floor(Random.Range(0,breaks.Length))]);
	}

	public virtual void Main()
	{
	}
}
