/*
 * Orbits this object around the target's position about the world z axis at 200 degrees per
 * second.
 */
using System;

[Serializable]
public class rotateAround : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform target;

    public virtual void Update()
    {
        this.transform.RotateAround(this.target.position, UnityEngine.Vector3.forward, 200 * UnityEngine.Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
