/*
 * Fades the scene between normal lighting and a blue effect over a set number of seconds.
 * ActivateLightChange and DeactivateLightChange only set flags, a duration and a reset timer.
 * Update then advances the chosen fade each frame by interpolating with t = timeCount /
 * durationOfChange, and clears its flag once t reaches 1. The two flags are shared state that the
 * two entry points keep exclusive.
 */
using System;

[Serializable]
public class lightChange : UnityEngine.MonoBehaviour
{
    public UnityEngine.Light blueLight;
    public UnityEngine.Light sunLight;
    public UnityEngine.GameObject bkgd;
    public UnityEngine.GameObject tableL;
    public UnityEngine.GameObject tableR;
    public UnityEngine.GameObject platform;
    public UnityEngine.Material normalTableMat;
    public UnityEngine.Material blueTableMat;
    /// <summary>
    /// The start and end of the ambient fade. ambientColor is replaced by the scene's ambient light
    /// each time the effect starts.
    /// </summary>
    private UnityEngine.Color ambientColor;
    private UnityEngine.Color ambientEffect;
    /// <summary>
    /// The blue light's local rotation for the normal and effect states, with x going from 0 to
    /// -80.
    /// </summary>
    private UnityEngine.Vector3 bStartRot;
    private UnityEngine.Vector3 bEndRot;
    private bool changeToEffect;
    private bool changeToNormal;
    private float timeCount;
    private float durationOfChange;

    public lightChange()
    {
        this.ambientColor = UnityEngine.Color.white;
        this.ambientEffect = UnityEngine.Color.black;
        this.bStartRot = UnityEngine.Vector3.zero;
        this.bEndRot = new UnityEngine.Vector3(-80, 0, 0);
        this.durationOfChange = 3f;
    }

    public virtual void Update()
    {
        if (this.changeToEffect)
        {
            this.blueLight.enabled = true;
            // With a 3 second duration and a timeCount of 1.5, t is 0.5: rotation x is -40, sun
            // intensity 0.175, blue light intensity 0.5, and the background is mid grey.
            this.blueLight.transform.localEulerAngles = UnityEngine.Vector3.Lerp(this.bStartRot, this.bEndRot, this.timeCount / this.durationOfChange);
            this.sunLight.intensity = UnityEngine.Mathf.Lerp(0.35f, 0, this.timeCount / this.durationOfChange);
            this.blueLight.intensity = UnityEngine.Mathf.Lerp(0, 1, this.timeCount / this.durationOfChange);
            UnityEngine.RenderSettings.ambientLight = UnityEngine.Color.Lerp(this.ambientColor, this.ambientEffect, this.timeCount / this.durationOfChange);
            this.bkgd.renderer.material.color = UnityEngine.Color.Lerp(UnityEngine.Color.white, UnityEngine.Color.black, this.timeCount / this.durationOfChange);
            // Table materials are blended only when both tables are set. Inside this block the
            // platform is used without a null check, and it is only blended while active.
            if (this.tableL != null && this.tableR != null)
            {
                this.tableL.renderer.material.Lerp(this.normalTableMat, this.blueTableMat, this.timeCount / this.durationOfChange);
                this.tableR.renderer.material.Lerp(this.normalTableMat, this.blueTableMat, this.timeCount / this.durationOfChange);
                if (this.platform.active)
                {
                    this.platform.renderer.material.Lerp(this.normalTableMat, this.blueTableMat, this.timeCount / this.durationOfChange);
                }
            }
            // The timer advances after the values are applied, so the frame that ends the fade
            // still used the previous t.
            this.timeCount += UnityEngine.Time.deltaTime;
            if (!(this.timeCount / this.durationOfChange < 1))
            {
                this.changeToEffect = false;
            }
        }
        if (this.changeToNormal)
        {
            this.blueLight.transform.localEulerAngles = UnityEngine.Vector3.Lerp(this.bEndRot, this.bStartRot, this.timeCount / this.durationOfChange);
            this.sunLight.intensity = UnityEngine.Mathf.Lerp(0, 0.35f, this.timeCount / this.durationOfChange);
            this.blueLight.intensity = UnityEngine.Mathf.Lerp(1, 0, this.timeCount / this.durationOfChange);
            UnityEngine.RenderSettings.ambientLight = UnityEngine.Color.Lerp(this.ambientEffect, this.ambientColor, this.timeCount / this.durationOfChange);
            this.bkgd.renderer.material.color = UnityEngine.Color.Lerp(UnityEngine.Color.black, UnityEngine.Color.white, this.timeCount / this.durationOfChange);
            if (this.tableL != null && this.tableR != null)
            {
                this.tableL.renderer.material.Lerp(this.blueTableMat, this.normalTableMat, this.timeCount / this.durationOfChange);
                this.tableR.renderer.material.Lerp(this.blueTableMat, this.normalTableMat, this.timeCount / this.durationOfChange);
                if (this.platform.active)
                {
                    this.platform.renderer.material.Lerp(this.blueTableMat, this.normalTableMat, this.timeCount / this.durationOfChange);
                }
            }
            this.timeCount += UnityEngine.Time.deltaTime;
            if (!(this.timeCount / this.durationOfChange < 1))
            {
                // The blue light is switched off only when the return fade ends, so it stays lit
                // for the whole fade.
                this.blueLight.enabled = false;
                this.changeToNormal = false;
            }
        }
    }

    public virtual void ActivateLightChange(float dur)
    {
        this.changeToNormal = false;
        this.durationOfChange = dur;
        this.changeToEffect = true;
        // Captured so that the return fade goes back to whatever ambient light was in place
        // before, not to plain white.
        this.ambientColor = UnityEngine.RenderSettings.ambientLight;
        this.timeCount = 0;
    }

    public virtual void DeactivateLightChange(float dur)
    {
        // This restarts the timer, and the return fade runs from the full effect values even if
        // the effect fade was cut short.
        this.changeToNormal = true;
        this.durationOfChange = dur;
        this.changeToEffect = false;
        this.timeCount = 0;
    }

    public virtual void Main()
    {
    }
}
