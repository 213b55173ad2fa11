/*
 * Draws a pause button in a fixed screen rectangle on every GUI pass, using the given skin. A
 * click sends Pause to the gameManager's GameObject.
 */
using System;

[Serializable]
public class pauseBtn : UnityEngine.MonoBehaviour
{
    private UnityEngine.Rect pRect;
    public gameManager gameManager;
    public UnityEngine.GUISkin newSkin;

    public pauseBtn()
    {
        this.pRect = new UnityEngine.Rect(5, 450, 27, 25);
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = this.newSkin;
        if (UnityEngine.GUI.Button(this.pRect, "PAUSE"))
        {
            this.gameManager.SendMessage("Pause");
        }
    }

    public virtual void Main()
    {
    }
}
