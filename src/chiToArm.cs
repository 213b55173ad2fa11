/*
 * Moves a particle trail from the chi sphere to the left arm, right arm or head along iTween
 * paths, emitting while it moves. Finished is called on completion; it returns the trail to the
 * sphere and stops emitting.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class chiToArm : MonoBehaviour 
{
	public Transform leftArm;
	public Transform chiSphere;
	public Transform rightArm;
	public Transform chiHead;
	public Vector3[] pathToLeft;
	public Vector3[] pathToRight;

	public chiToArm()
	{
		pathToLeft = new Vector3[3];
		pathToRight = new Vector3[3];
	}

	public virtual IEnumerator Start ()
	{
		particleEmitter.emit = false;
		// The paths stay all zero vectors until this wait has passed, so Goto calls depend on it.
		yield return new WaitForSeconds(1);
		pathToLeft[0] = chiSphere.position;
		// Each side path bends through a point 2 units out, 0.5 down and 0.5 toward negative z
		// before reaching the arm.
		pathToLeft[1] = chiSphere.position + new Vector3(2, -0.5f, -0.5f);
		pathToLeft[2] = leftArm.position;
		
		pathToRight[0] = chiSphere.position;
		pathToRight[1] = chiSphere.position + new Vector3(-2, -0.5f, -0.5f);
		pathToRight[2] = rightArm.position;
		
		transform.position = chiSphere.position;
	}

	public virtual void GotoLeft ()
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("path", pathToLeft, "time", 1, "oncomplete", "Finished" ));
		particleEmitter.emit = true;
	}

	public virtual void GotoRight ()
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("path", pathToRight, "time", 1, "oncomplete", "Finished" ));
		particleEmitter.emit = true;
	}

	public virtual void GotoHead ()
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("x", chiHead.position.x,"y", chiHead.position.y,"z", chiHead.position.z + 0.5f,"time", 1, "oncomplete", "Finished" ));
		particleEmitter.emit = true;
	}

	public virtual void Finished ()
	{
		transform.position = chiSphere.position;
		particleEmitter.emit = false;
	}

	public virtual void Main()
	{
	}
}
