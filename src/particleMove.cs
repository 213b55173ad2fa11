/*
 * Start places the object at pos1, then iTween moves its z linearly toward pos2.z over half a
 * second and back, ping-ponging.
 */
using UnityEngine;
using System.Collections;



[System.Serializable]
public class particleMove : MonoBehaviour {
	  public Vector3 pos1 = new Vector3(0.0f, 0.5f, -1.8f );
 	   public Vector3 pos2 = new Vector3(0.0f, 0.5f, -0.5f );
	  
	   public void Start() {
	       // start the object at pos1's location
	       transform.position = pos1;
	       // animate towards the final position
	       Hashtable args = new Hashtable();
	       args.Add("z", pos2.z);
	       args.Add("time", 0.5f);
	       args.Add("easetype", "linear");
	       args.Add("looptype", "pingpong");
	       iTween.MoveTo( gameObject, args);
    }
}
