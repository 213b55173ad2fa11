/*
 * Hides the object at start. Appear, run as a coroutine, shows the object at scale 10, shrinks it
 * to zero over 0.75 seconds, then hides it and sets its scale to 5.
 */
using System;
using System.Collections;

[Serializable]
public class powerStrike : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        this.renderer.enabled = false;
    }

    public virtual System.Collections.IEnumerator Appear()
    {
        this.renderer.enabled = true;
        this.transform.localScale = new UnityEngine.Vector3(10, 10, 10);
        iTween.ScaleTo(this.gameObject, new UnityEngine.Vector3(0, 0, 0), 0.75f);
        yield return new UnityEngine.WaitForSeconds(0.75f);
        this.transform.localScale = new UnityEngine.Vector3(5, 5, 5);
        this.renderer.enabled = false;
    }

    public virtual void Main()
    {
    }
}
