/*
 * Holds per-block tuning values and the broken-block object to spawn; the constructor supplies
 * default thresholds.
 */
using UnityEngine;

[System.Serializable]
public class blockProperties : MonoBehaviour 
{
	public GameObject blockBroken;
	public float breakThresh;
	public float explodeThresh;
	public float forceDull;

	public blockProperties()
	{
		breakThresh = 0.25f;
		explodeThresh = 0.5f;
		forceDull = 0.1f;
	}

	public virtual void Main()
	{
	}
}
