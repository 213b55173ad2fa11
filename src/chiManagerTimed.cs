/*
 * Drives the pulsing chi orb that the player charges by holding input. Pieces are spawned once,
 * scattered around the orb, and pulled toward it each physics step; each piece collision adds
 * speed and power that is folded into the pulse at its low point. The game manager calls InitChi
 * on entering a charge phase, then DistributeChiPieces and InitGather on press, then StopGather
 * and GetChiPower on release. The value returned is the orb scale frozen when the pulse stopped.
 * Stat values are read from the static fields of timedGameManager.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class chiManagerTimed : MonoBehaviour {
	public GameObject chiObj;
	public GameObject chiLimitObj;
	public GameObject chiPieceObj;
	public ParticleEmitter chiDissipateParticles;
	public GameObject armChiRight;
	public GameObject armChiLeft;
	public Material chiLimitMatWhite;
	public Material chiLimitMatRed;
	public UnityScript.Lang.Array pieces;
	/// <summary>
	/// Pieces still being pulled toward the orb; FixedUpdate steers only these, and ChiPieceCollide
	/// removes a piece once it hits.
	/// </summary>
	public UnityScript.Lang.Array activePieces = new UnityScript.Lang.Array();
	public float vel = 1f;
	private Transform piece;
	private bool chiPulsing = false;
	private bool gather  = true;
	private float chiScale;
	private float chiPercent;
	private float chiSpeed;
	private float dist;
	private float acc;
	private float baseSpeed = 8.0f;
	private float additionalSpeed;
	private float additionalPower;
	private float additionalPowerSegment;
	private bool chiStatUpgrade = true;

	private float chiTime;
	public AudioClip chiOverloadSound;
	
	public IEnumerator InitChi() {
		chiObj.SendMessage("InitScaleIn", timedGameManager.power);
		chiLimitObj.SendMessage("InitScaleIn", timedGameManager.limit);

		//subtract whatever the total serenity buff is to get faster chi pulse
		chiSpeed = baseSpeed - timedGameManager.serenity;
		//reset upgrades:
		additionalSpeed = 0;
		additionalPower = 0;
		additionalPowerSegment = 0;
		
		// The pulse starts 0.6 seconds after the orb and the limit ring begin scaling in.
		yield return new WaitForSeconds(0.6f);
		chiPulsing = true;
	}
	
	public void CreateChiPieces(float amt) {
		pieces = new UnityScript.Lang.Array();
		for (int i = 0; i < amt; i++) {
			// Spawned at z -100, the same z that ChiPieceCollide moves pieces to.
			piece = Instantiate (chiPieceObj.transform, new Vector3(0,0,-100), Quaternion.identity) as Transform;
			pieces.Push(piece );
		}
	}
	
	public void DistributeChiPieces() {
		activePieces = new UnityScript.Lang.Array();
		
		foreach (Transform piece in pieces) {
			// Random.Range with int arguments returns ints and excludes the upper bound, so each
			// coordinate is a whole number from -5 to 4.
			piece.position = new Vector3(Random.Range(-5,5), Random.Range(-5,5), Random.Range(-5,5));
			piece.LookAt(this.transform);
			piece.rigidbody.detectCollisions = true;
			piece.SendMessage("InitScaleIn", 1);
			
			activePieces.Push(piece);
			
		}
	}
	
	public void InitGather() {
		gather = true;
		chiObj.audio.Play();
	}

	public void StopGather() {
		if (chiLimitObj.renderer.material != chiLimitMatWhite) chiLimitObj.renderer.material = chiLimitMatWhite;
		gather = false;
		chiObj.audio.Stop();
		chiPulsing = false;
		// chiScale keeps its last value because Update no longer recomputes it, so a GetChiPower
		// call after this returns the size at release.
		chiSpeed = baseSpeed;
		foreach (Transform piece in pieces) {
			piece.rigidbody.velocity = Vector3.zero;
			piece.SendMessage("InitScaleOut");

		}

	}
	
	public float GetChiPower() {

		return chiScale;
	}

	public IEnumerator ChiPieceCollide ( GameObject p ) {
		

		p.SendMessage("InitScaleOut");
		p.rigidbody.detectCollisions = false;
		// These gains stay pending until Update folds them in near the low point of the pulse.
		additionalSpeed += (0.2f);
		additionalPower += timedGameManager.chiPiecePowerAmt;
		p.rigidbody.velocity = Vector3.zero;
		

		//remove from the array of active pieces:

		for (int i=0; i<activePieces.length; i++) {
			if (p.transform == activePieces[i] as Transform) {
				activePieces.RemoveAt(i);
				yield break;
			}
		}

		yield return new WaitForSeconds(1);
		Vector3 position = p.transform.position;
		position.z = - 100;
		p.transform.position = position;


	}
	
	
	public IEnumerator ChiDissipate() {
		if (chiLimitObj.renderer.material != chiLimitMatRed) chiLimitObj.renderer.material = chiLimitMatRed;
		chiDissipateParticles.emit = true;	
		chiObj.SendMessage("InitScaleOut");
		chiObj.audio.PlayOneShot(chiOverloadSound);
		yield return new WaitForSeconds(2);
		chiDissipateParticles.emit = false;

	}
	
	public IEnumerator ChiGotoLeftArm() {
		armChiLeft.SendMessage("InitScaleIn", 2.61f);
		yield return new WaitForSeconds(1);
		armChiLeft.SendMessage("InitScaleOut");
		chiObj.SendMessage("InitScaleOut");
				
	}
	
	public IEnumerator ChiGotoRightArm() {
		armChiRight.SendMessage("InitScaleIn", 2.61f);
		yield return new WaitForSeconds(1);
		armChiRight.SendMessage("InitScaleOut");
		chiObj.SendMessage("InitScaleOut");
	}
	
	public IEnumerator ChiGotoHead() {
		
		yield return new WaitForSeconds(1);
		chiObj.SendMessage("InitScaleOut");
		
	}
	
	public void Update () {
		if (chiPulsing == true) {
			// chiTime is a phase in radians: chiPercent is 1 at phase 0, falls to 0 at π and rises
			// back to 1 at 2π.
			chiTime += (Time.deltaTime * chiSpeed);
			chiPercent = (Mathf.Cos(chiTime) / 2) + 0.5f;
			
			// Once per cycle, just before the minimum, pending upgrades are applied: power is
			// copied into the segment bonus and speed is added. The phase then jumps to 3.14, so
			// the change lands while the orb is near zero size, and chiStatUpgrade keeps this
			// block from repeating until the phase wraps.
			if (chiTime >= 3.08f && chiStatUpgrade == true) {
				//used to burn the effect of both upgrades into power in a segment
				additionalPowerSegment = additionalPower;
				chiSpeed += additionalSpeed;
				additionalSpeed = 0;
				chiStatUpgrade = false;
				chiTime = 3.14f;
				chiLimitObj.audio.pitch = 0.5f;
				// Volume grows with total power; with power 0.5 and a 0.1 segment bonus it is 0.2.
				chiLimitObj.audio.volume = (timedGameManager.power + additionalPowerSegment) / 3;
				chiLimitObj.audio.Play();

			}
			
			if (chiTime >= 6.28f ) {
				chiTime = 0;
				chiStatUpgrade = true;
				
			}
			
			// This compares the scale from the previous frame, because chiScale is recomputed
			// below.
			if (chiScale >= timedGameManager.limit) {
				chiLimitObj.renderer.material = chiLimitMatRed;
			} else {
				if (chiLimitObj.renderer.material != chiLimitMatWhite) chiLimitObj.renderer.material = chiLimitMatWhite;
			}
				
			// Example: power 0.5, a segment bonus of 0.2 and chiPercent 1 give a scale of 0.7.
			chiScale = chiPercent * (timedGameManager.power + additionalPowerSegment);
			chiObj.transform.localScale = new Vector3(chiScale, chiScale, chiScale);

		}
  
	}
	
	public void FixedUpdate() {
		
		if (gather == true) {
	
			
			
			foreach (Transform p in activePieces) {
			
			
			// Facing the orb first makes forward point at it for the velocity below; the second
			// LookAt then turns the piece toward this object.
			p.LookAt(chiObj.transform); 
			dist = Vector3.Distance(p.position, chiObj.transform.position);
			// Pieces within 5 units get extra speed: at distance 1, acc is 2, so the speed is vel
			// + 2 = 3 with the default vel.
			acc = (5-dist) / 2;
			
			if (acc < 0) acc = 0;
			
			p.rigidbody.velocity = (p.forward) * (vel + acc);
			
			p.LookAt(transform);
			}
		}
	}
}
