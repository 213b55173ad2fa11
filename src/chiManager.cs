/*
 * Runs the chi meter and the chi pieces that feed it. InitChi scales in the chi and limit objects
 * and starts pulsing. Update then swings the chi scale with a cosine and turns the limit object
 * red at gameManager.limit. Pieces are pulled toward the chi object in FixedUpdate while gather is
 * set, and each collision stores speed and power that Update applies once per cycle.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class chiManager : MonoBehaviour 
{
	public GameObject chiObj;
	public GameObject chiLimitObj;
	public GameObject chiPieceObj;

	public ParticleEmitter chiDissipateParticles;

	public GameObject armChiRight;
	public GameObject armChiLeft;
	public GameObject headChi;
	public GameObject chiToArmParticles;

	public Material chiLimitMatWhite;
	public Material chiLimitMatRed;

	/// <summary>
	/// pieces holds every spawned piece; activePieces holds those still being pulled and shrinks as
	/// pieces collide.
	/// </summary>
	public UnityScript.Lang.Array pieces;
	public UnityScript.Lang.Array activePieces;
	Transform piece;
	public float vel;

	bool chiPulsing;
	bool gather;
	float chiScale;
	float chiPercent;
	float chiSpeed;

	float dist;
	float acc;

	float baseSpeed;
		float additionalSpeed;

	public int chiScaleModifier;

	float additionalPower;
	float additionalPowerSegment;
	bool chiStatUpgrade;
	float chiTime;

	public AudioClip chiOverloadSound;
	public AudioClip chiToArmSound;

	public chiManager()
	{
		vel = 1;
		chiScaleModifier = 0;
		gather = true;
		activePieces = new UnityScript.Lang.Array();
		baseSpeed = 8f;
		chiStatUpgrade = true;
	}

	public virtual IEnumerator InitChi ()
	{
		chiObj.SendMessage("InitScaleIn",gameManager.power);
		chiLimitObj.SendMessage("InitScaleIn",gameManager.limit);
		
		// Higher serenity slows the pulse; StopGather later restores baseSpeed.
		chiSpeed = baseSpeed - gameManager.serenity;
		additionalSpeed = 0;
		additionalPower = 0;
		additionalPowerSegment = 0; 
		
		if(chiLimitObj.renderer.material != chiLimitMatWhite)
			chiLimitObj.renderer.material = chiLimitMatWhite;
			
		yield return new WaitForSeconds(0.6f);
		chiPulsing = true;
	}

	public virtual void CreateChiPieces (float amt)
	{
		pieces = new UnityScript.Lang.Array();
		// The loop runs while i is below amt, so a fractional amount such as 2.5 makes three
		// pieces.
		for(int i = 0; i < amt; i++){
			// New pieces wait off to the side at z = -100 until they are distributed.
			piece = Object.Instantiate(chiPieceObj.transform, new Vector3(0,0,-100), Quaternion.identity) as Transform;
			pieces.Push(piece);
		}
	}

	public virtual void DistributeChiPieces ()
	{
		activePieces = new UnityScript.Lang.Array();
		
		foreach(Transform p in pieces){
			// Integer Random.Range picks each coordinate from -5 to 4.
			p.position = new Vector3(Random.Range(-5,5),Random.Range(-5,5),Random.Range(-5,5));
			p.LookAt(this.transform);
			p.rigidbody.detectCollisions = true;
			p.SendMessage("InitScaleIn",1);
			activePieces.Push(p);
		}
	}

	public virtual void InitGather ()
	{
		gather = true;
		chiObj.audio.Play();
	}

	public virtual void StopGather ()
	{
		gather = false;
		chiPulsing = false;
		chiSpeed = baseSpeed;
		chiObj.audio.Stop();
		
		foreach(Transform p in pieces){
			p.rigidbody.velocity = Vector3.zero;
			p.SendMessage("InitScaleOut");
		}
	}

	public virtual float GetChiPower ()
	{
		return chiScale;
	}

	//SINGLE CHI PIECE COLLIDE
	public virtual IEnumerator ChiPieceCollide (GameObject p)
	{
		p.SendMessage("InitScaleOut");
		p.rigidbody.detectCollisions = false;
		// These gains are held until Update's next upgrade point moves them into chiSpeed and
		// additionalPowerSegment.
		additionalSpeed += 0.2f;
		additionalPower += gameManager.chiPiecePowerAmt;
		p.rigidbody.velocity = Vector3.zero;
		// A piece found in activePieces is removed and the coroutine ends there. Only a piece not
		// in the list goes on to the one-second wait and is parked at z = -100.
		for(int i = 0; i < activePieces.length; i++){
			if(p.transform == activePieces[i]){
				activePieces.RemoveAt(i);
				yield break;
			}
		}
		yield return new WaitForSeconds(1);
		
		Vector3 parked = p.transform.position;
		parked.z = -100;
		p.transform.position = parked;
	}

	public virtual IEnumerator ChiDissipate ()
	{
		chiDissipateParticles.emit = true;
		chiObj.SendMessage("InitScaleOut");
		chiObj.audio.PlayOneShot(chiOverloadSound);
		yield return new WaitForSeconds(2);
		chiDissipateParticles.emit = false;
	}

	public virtual IEnumerator ChiGotoLeftArm ()
	{
		if(chiLimitObj.renderer.material != chiLimitMatWhite)
			chiLimitObj.renderer.material = chiLimitMatWhite;
		chiObj.audio.PlayOneShot(chiToArmSound);
		chiToArmParticles.SendMessage("GotoLeft");
		yield return new WaitForSeconds(0.5f);
		chiObj.SendMessage("InitScaleOut");
		armChiLeft.SendMessage("InitScaleIn", 2.61f);
		yield return new WaitForSeconds(1);
		armChiLeft.SendMessage("InitScaleOut");
	}

	public virtual IEnumerator ChiGotoRightArm ()
	{
		if(chiLimitObj.renderer.material != chiLimitMatWhite)
			chiLimitObj.renderer.material = chiLimitMatWhite;
		chiObj.audio.PlayOneShot(chiToArmSound);
		chiToArmParticles.SendMessage("GotoRight");
		yield return new WaitForSeconds(0.5f);
		chiObj.SendMessage("InitScaleOut");
		armChiRight.SendMessage("InitScaleIn", 2.61f);
		yield return new WaitForSeconds(1);
		armChiRight.SendMessage("InitScaleOut");
	}

	public virtual IEnumerator ChiGotoHead ()
	{
		if(chiLimitObj.renderer.material != chiLimitMatWhite)
			chiLimitObj.renderer.material = chiLimitMatWhite;
		chiObj.audio.PlayOneShot(chiToArmSound);
		chiToArmParticles.SendMessage("GotoHead");
		yield return new WaitForSeconds(0.5f);
		chiObj.SendMessage("InitScaleOut");
	}

	//CHI PULSING
	public  virtual void Update ()
	{
		if(chiPulsing){
			// chiPercent = cos(chiTime)/2 + 0.5 runs from 1 at chiTime 0, down to 0 near pi, and
			// back to 1 near 2 pi.
			chiTime += Time.deltaTime * chiSpeed;
			chiPercent = Mathf.Cos(chiTime) / 2 + 0.5f;
			// Once per cycle, near the trough, the stored gains are applied and chiTime jumps to
			// 3.14; reaching 6.28 wraps it to 0 and re-arms the upgrade.
			if(chiTime >= 3.08f && chiStatUpgrade){
				additionalPowerSegment = additionalPower;
				chiSpeed += additionalSpeed;
				additionalSpeed = 0;
				chiStatUpgrade = false;
				chiTime = 3.14f;
				chiLimitObj.audio.pitch = 0.5f; 
				chiLimitObj.audio.volume = (0.5f + additionalPowerSegment)/3;
				chiLimitObj.audio.Play();
			}
			if(chiTime >= 6.28f){
				chiTime = 0;
				chiStatUpgrade = true;
			}
			
			// The peak scale is 0.5 plus the applied power; for example 0.3 gives 0.8 at
			// chiPercent 1 and 0.4 at chiPercent 0.5.
			chiScale = chiPercent * (0.5f + additionalPowerSegment);

			this.chiObj.transform.localScale = new Vector3(chiScale, chiScale, chiScale);
			
			if(chiScale >= gameManager.limit){
				chiLimitObj.renderer.material = chiLimitMatRed;
			}else if(chiLimitObj.renderer.material != chiLimitMatWhite){
				chiLimitObj.renderer.material = chiLimitMatWhite;
			}
		}
	}

	public virtual void FixedUpdate ()
	{
		if(gather){
			//=============================================
			//============CHI FORCE TO CENTER==============
			//=============================================
			foreach(Transform p in activePieces){
				p.LookAt(chiObj.transform);
				dist = Vector3.Distance(p.position, this.chiObj.transform.position);
				// Extra speed falls off with distance and is clamped at 0. For example, dist 1
				// gives acc 2 and speed vel + 2, while dist 5 or more leaves just vel. The negated
				// test also clamps a NaN.
				acc = 5 - dist;
				acc /= 2;
				if(!(acc >= 0)){
					acc = 0;
				}
				
				p.rigidbody.velocity = p.forward * (vel + acc);

				// The velocity is set while facing chiObj, and only then is the piece turned to
				// face this object.
				p.LookAt(this.transform);
			}
		}
	}

	public virtual void Main()
	{
	}
}
