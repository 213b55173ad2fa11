/*
 * Breaks a block by sending Break, with the block's position, to the broken-block object named in
 * its blockProperties. It then hides the original block 100 units back along z.
 */
using UnityEngine;

[System.Serializable]
public class destroyBlock : MonoBehaviour 
{
	blockProperties bprop;
	GameObject blockBroken;

	public virtual void InitBreak (GameObject block)
	{
		bprop = block.GetComponent(typeof(blockProperties)) as blockProperties;
		blockBroken = bprop.blockBroken;
		blockBroken.SendMessage("Break", block.transform.position);
		Vector3 hidden = block.transform.position;
		hidden.z = block.transform.position.z - 100;
		block.transform.position = hidden;
	}

	public virtual void Main()
	{
	}
}
