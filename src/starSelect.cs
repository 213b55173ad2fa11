/*
 * TurnOn hides the empty star's renderer and TurnOff shows it again; starFull itself is never
 * changed.
 */
using UnityEngine;

[System.Serializable]
public class starSelect : MonoBehaviour
{
    public GameObject starFull;
    public GameObject starEmpty;

    public void TurnOn()
    {
        starEmpty.renderer.enabled = false;
    }

    public void TurnOff()
    {
        starEmpty.renderer.enabled = true;
    }
}
