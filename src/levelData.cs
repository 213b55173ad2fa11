using System;
using Boo.Lang;
using UnityScript.Lang;

/// <summary>
/// Kept across scene loads so the chosen level string reaches the game scene.
/// </summary>
[Serializable]
public class levelData : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector4[] rewards;
    public string currentLevel;
    public int lvlNum;
    private UnityScript.Lang.Array levels;

    public levelData()
    {
        this.levels = new UnityScript.Lang.Array();
        this.rewards = new UnityEngine.Vector4[17];
        this.currentLevel = System.String.Empty;
    }

    public virtual void Awake()
    {
        this.Main();
    }

    public virtual void Start()
    {
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        // LoadData is handled by another component on this object. SendMessage calls it at once.
        this.SendMessage("LoadData");
    }

    /// <summary>
    /// i must index a level pushed in Main (0 to 16). Level 9 loads the scene named "timed level",
    /// and every other level loads build index 2.
    /// </summary>
    public virtual void SelectLevel(int i)
    {
        if (i == 9)
        {
            this.currentLevel = (string)this.levels[i];
            this.lvlNum = i;
            UnityEngine.Application.LoadLevel("timed level");
        }
        else
        {
            this.currentLevel = (string)this.levels[i];
            this.lvlNum = i;
            UnityEngine.Application.LoadLevel(2);
        }
    }

    /// <summary>
    /// Each rewards slot matches the level pushed just before it, so keep the two in step. Both
    /// tables hold 17 entries, and rewards is a fixed array of 17, so an 18th level needs a larger
    /// array. In each string the third field matches the number of filled column lists, and each
    /// list ends its codes with a comma.
    /// </summary>
    public virtual void Main()
    {
        this.levels.Push("default|0|3|4,|4,|4,|");
        UnityEngine.Vector4 vector;
        vector = new UnityEngine.Vector4(1, 1, 2, 3);
        this.rewards[0] = vector;
        this.levels.Push("default|0|1|1,|||");
        UnityEngine.Vector4 vector3;
        vector3 = new UnityEngine.Vector4(3, 1, 2, 3);
        this.rewards[1] = vector3;
        this.levels.Push("default|0|1|1,1,|||");
        UnityEngine.Vector4 vector5;
        vector5 = new UnityEngine.Vector4(2, 0, 1, 2);
        this.rewards[2] = vector5;
        this.levels.Push("default|0|1|2,2,2,2,|||");
        UnityEngine.Vector4 vector7;
        vector7 = new UnityEngine.Vector4(1, 0, 1, 2);
        this.rewards[3] = vector7;
        this.levels.Push("default|0|1|1,1,1,1,1,1,|||");
        UnityEngine.Vector4 vector9;
        vector9 = new UnityEngine.Vector4(1, 0, 1, 2);
        this.rewards[4] = vector9;
        this.levels.Push("default|0|2|2,2,1,1,1,|2,2,1,1,1,||");
        UnityEngine.Vector4 vector11;
        vector11 = new UnityEngine.Vector4(3, 1, 2, 3);
        this.rewards[5] = vector11;
        this.levels.Push("default|0|1|2,2,2,2,2,2,|||");
        UnityEngine.Vector4 vector13;
        vector13 = new UnityEngine.Vector4(3, 0, 1, 3);
        this.rewards[6] = vector13;
        this.levels.Push("default|0|2|1,2,2,2,2,2,1,|1,2,2,2,2,2,1,||");
        UnityEngine.Vector4 vector15;
        vector15 = new UnityEngine.Vector4(2, 0, 1, 5);
        this.rewards[7] = vector15;
        this.levels.Push("default|0|1|1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,||");
        UnityEngine.Vector4 vector17;
        vector17 = new UnityEngine.Vector4(1, 0, 2, 3);
        this.rewards[8] = vector17;
        this.levels.Push("default|0|3|1,1,1,1,1,|1,1,1,1,1,1,|1,1,1,1,1,1,|");
        UnityEngine.Vector4 vector19;
        vector19 = new UnityEngine.Vector4(3, 3, 3, 3);
        this.rewards[9] = vector19;
        this.levels.Push("default|0|3|1,1,1,1,1,1,1,1,|1,1,1,1,1,1,1,1,|1,1,1,1,1,1,1,1,|");
        UnityEngine.Vector4 vector21;
        vector21 = new UnityEngine.Vector4(2, 1, 2, 3);
        this.rewards[10] = vector21;
        this.levels.Push("default|0|3|1,2,2,2,2,2,2,2,2,1,|1,2,2,2,2,2,2,2,2,1,|3,3,|");
        UnityEngine.Vector4 vector23;
        vector23 = new UnityEngine.Vector4(1, 1, 2, 3);
        this.rewards[11] = vector23;
        this.levels.Push("default|0|3|3,3,3,3,|3,3,3,3,|3,3,3,3,|");
        UnityEngine.Vector4 vector25;
        vector25 = new UnityEngine.Vector4(1, 1, 2, 3);
        this.rewards[12] = vector25;
        this.levels.Push("default|0|3|3,1,3,1,3,|3,1,3,1,3,|3,3,1,3,1,3,3,|");
        UnityEngine.Vector4 vector27;
        vector27 = new UnityEngine.Vector4(3, 1, 2, 3);
        this.rewards[13] = vector27;
        this.levels.Push("default|0|1|1,2,3,3,3,3,3,2,1,|||");
        UnityEngine.Vector4 vector29;
        vector29 = new UnityEngine.Vector4(2, 2, 3, 5);
        this.rewards[14] = vector29;
        this.levels.Push("default|0|1|4,4,|||");
        UnityEngine.Vector4 vector31;
        vector31 = new UnityEngine.Vector4(3, 1, 2, 3);
        this.rewards[15] = vector31;
        this.levels.Push("default|0|3|1,2,3,4,|1,2,3,4,|1,2,3,4,|");
        UnityEngine.Vector4 vector33;
        vector33 = new UnityEngine.Vector4(1, 2, 3, 5);
        this.rewards[16] = vector33;
    }
}
