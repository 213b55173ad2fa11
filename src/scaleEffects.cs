/*
 * Hides an object at start, then on request grows it to a target scale or shrinks and hides it,
 * with Update running whichever step its flags select each frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scaleEffects : MonoBehaviour {
	
	public float targetScale = 1f;
	private float startTime;
	private bool sUp = false;
	private bool sDown = false;
	
	public void Start () {
		renderer.enabled = false;
		transform.localScale = new Vector3(.001f, .001f, .001f);
	}
	
	public void ScaleOut () {
		// Shrinks by 10% each frame. Starting from 1.0, it takes about 22 frames to drop to 0.1 or
		// below and be hidden.
		transform.localScale = transform.localScale * 0.9f;
		if(transform.localScale.x <= 0.1f){
			renderer.enabled = false;
			sDown = false;	
		}
	}
	public void ScaleIn () {
		// startTime rises by twice the frame time, so growing from 0.1 to the target takes about
		// half a second. Lerp clamps at 1, so the snap below is always reached.
		transform.localScale = Vector3.Lerp(new Vector3(.1f,.1f,.1f), new Vector3(targetScale,targetScale,targetScale), startTime);
		startTime += Time.deltaTime*2;
		if(transform.localScale.x >= targetScale){
			transform.localScale = new Vector3(targetScale, targetScale, targetScale);
			startTime = 0;
			sUp = false;
		}
	}
	
	
	
	public void InitScaleIn (float t) {
		renderer.enabled = true;
		startTime = 0;
		targetScale = t;
		sUp = true;
		sDown = false;
		transform.localScale = new Vector3(.001f, .001f, .001f);
	}
	
	public void InitScaleOut () {
		startTime = 0;
		sDown = true;
		sUp = false;
	}
	
	/// <summary>
	/// Run with StartCoroutine; after d seconds it acts like InitScaleOut.
	/// </summary>
	public IEnumerator DelayScaleOut (float d) {
		yield return new WaitForSeconds(d);
		startTime = 0;
		sDown = true;
		sUp = false;
	}
	
	public void Update () {
		
		if(sUp == true){
			ScaleIn();	
		}
		if(sDown == true){
			ScaleOut();	
		}
		
	}
	
}
