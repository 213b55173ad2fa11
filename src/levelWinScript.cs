using UnityEngine;

[System.Serializable]
public class levelWinScript : MonoBehaviour
{

	public GameObject highlight ;
	private float[] pos = new float[4] ;
	
	
	public virtual void Awake ()
	{
		Main();
	}

	public virtual void Layout(int stars  )
	{

 		// stars must be zero to three to index pos; Awake fills pos through Main.
 		float newPos = pos[stars]  ;
 		Vector3 p = highlight.transform.position ;
 		p.y = newPos ;
 		highlight.transform.position = p ;
	}
	
	public virtual void Main ()
	{
		 
		pos[0] = 0 ;
		
		pos[1] =1.54f ;
		pos[2] =1.34f ;
		pos[3] =1.13f ;
		
	}
}
