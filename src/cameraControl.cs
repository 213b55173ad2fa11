/*
 * Drives the intro camera. Start places it at the first path point behind a fade, and IntroMove
 * then flies it along the path while ChangeZoom narrows the view. Flash and SmallShake add one-off
 * effects.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class cameraControl : MonoBehaviour 
{
	public GameObject duke;
	public float introTotalTime;
	public Vector3[] camPath;
	public float farFocal;
	public float nearFocal;
	float counter;
	float camTime;

	public cameraControl()
	{
		introTotalTime = 2f;
		camPath = new Vector3[2];
		farFocal = 28;
		nearFocal = 42.5f;
	}

	public virtual void Start ()
	{
		// A zero vector counts as unset and is replaced by the default point.
		if(camPath[0] == Vector3.zero){
			camPath[0] = new Vector3(0, 3.5f, -17);
		}
		
		if(camPath[1] == Vector3.zero){
			camPath[1] = new Vector3(0, 2.3f, -6.78f);
		}
		
		transform.position = camPath[0];
		
		iTween.CameraFadeAdd();
		
		camera.fieldOfView = farFocal;
	}

	public virtual void IntroMove (float t)
	{
		camTime = t;
		iTween.MoveTo(gameObject, iTween.Hash("path", camPath, "time", t, "delay", 1, "easetype", "linear", "onupdate", "ChangeZoom" ));
		iTween.CameraFadeFrom(iTween.Hash("amount", 1));
	}

	public virtual void ChangeZoom ()
	{
		// counter grows by one over camTime seconds; for example t = 2 at 60 fps adds 1/120 per
		// update, and Lerp clamps once counter passes 1.
		counter += Time.deltaTime/camTime;
		camera.fieldOfView = Mathf.Lerp(farFocal, nearFocal, counter);
	}

	public virtual IEnumerator Flash (float t)
	{
		print("flash!!");
		// Moving the near plane out to 300 hides everything closer for t seconds.
		camera.nearClipPlane = 300;
		yield return new WaitForSeconds(t);
		camera.nearClipPlane = 0.3f;
	}

	public virtual void SmallShake (object t)
	{
		iTween.ShakeRotation(gameObject, new Vector3(Random.value * 10 - 5, Random.value * 10 - 5, Random.value * 10 - 5), System.Convert.ToSingle(t));
	}

	public virtual void Main()
	{
	}
}
