/*
 * Sets each animation clip's wrap mode at start and can play the attached audio after a delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class dukeSetup : MonoBehaviour {
	
	public void Start(){
		// PingPong loops idle back and forth; the other clips play once and stop.
		animation["idle"].wrapMode = WrapMode.PingPong;
		animation["chop1"].wrapMode = WrapMode.Once;
		animation["chop2"].wrapMode = WrapMode.Once;
		animation["chop3"].wrapMode = WrapMode.Once;
		animation["bow"].wrapMode = WrapMode.Once;


	}

	public IEnumerator PlayIntroDelayed(float t){
		yield return new WaitForSeconds(t);
		audio.Play();
	}

	public void Main () {
	
	}
}
