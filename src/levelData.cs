/*
 * Holds the built-in level list and the reward vector for each level, and carries the chosen level
 * across a scene load. Awake fills both tables through Main before Start runs. Start keeps the
 * object alive across loads and sends LoadData. SelectLevel stores the chosen level string and
 * number, then loads the play scene.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class levelData : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector4[] rewards;
    public string currentLevel;
    public int lvlNum;
    /// <summary>
    /// Level strings in push order. Index i matches rewards[i] because Main pushes the strings and
    /// assigns the rewards in step.
    /// </summary>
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
        // Keeps this object, and so currentLevel and lvlNum, alive through the LoadLevel calls in
        // SelectLevel.
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        this.SendMessage("LoadData");
    }

    public virtual void SelectLevel(int i)
    {
        // Level 9 opens the scene named "timed level", and every other index opens build index 2.
        // Valid indices are 0 to 16.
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

    public virtual void Main()
    {
        // There are seventeen entries, 0 to 16, matching the rewards array size set in the
        // constructor. Running Main a second time would push the strings again, while rewards
        // would only be overwritten.
        this.levels.Push("default|0|3|4,|4,|4,|");
        this.rewards[0] = new UnityEngine.Vector4(1, 1, 2, 3);
        this.levels.Push("default|0|1|1,|||");
        this.rewards[1] = new UnityEngine.Vector4(3, 1, 2, 3);
        this.levels.Push("default|0|1|1,1,|||");
        this.rewards[2] = new UnityEngine.Vector4(2, 0, 1, 2);
        this.levels.Push("default|0|1|2,2,2,2,|||");
        this.rewards[3] = new UnityEngine.Vector4(1, 0, 1, 2);
        this.levels.Push("default|0|1|1,1,1,1,1,1,|||");
        this.rewards[4] = new UnityEngine.Vector4(1, 0, 1, 2);
        this.levels.Push("default|0|2|2,2,1,1,1,|2,2,1,1,1,||");
        this.rewards[5] = new UnityEngine.Vector4(3, 1, 2, 3);
        this.levels.Push("default|0|1|2,2,2,2,2,2,|||");
        this.rewards[6] = new UnityEngine.Vector4(3, 0, 1, 3);
        this.levels.Push("default|0|2|1,2,2,2,2,2,1,|1,2,2,2,2,2,1,||");
        this.rewards[7] = new UnityEngine.Vector4(2, 0, 1, 5);
        this.levels.Push("default|0|1|1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,||");
        this.rewards[8] = new UnityEngine.Vector4(1, 0, 2, 3);
        this.levels.Push("default|0|3|1,1,1,1,1,|1,1,1,1,1,1,|1,1,1,1,1,1,|");
        this.rewards[9] = new UnityEngine.Vector4(3, 3, 3, 3);
        this.levels.Push("default|0|3|1,1,1,1,1,1,1,1,|1,1,1,1,1,1,1,1,|1,1,1,1,1,1,1,1,|");
        this.rewards[10] = new UnityEngine.Vector4(2, 1, 2, 3);
        this.levels.Push("default|0|3|1,2,2,2,2,2,2,2,2,1,|1,2,2,2,2,2,2,2,2,1,|3,3,|");
        this.rewards[11] = new UnityEngine.Vector4(1, 1, 2, 3);
        this.levels.Push("default|0|3|3,3,3,3,|3,3,3,3,|3,3,3,3,|");
        this.rewards[12] = new UnityEngine.Vector4(1, 1, 2, 3);
        this.levels.Push("default|0|3|3,1,3,1,3,|3,1,3,1,3,|3,3,1,3,1,3,3,|");
        this.rewards[13] = new UnityEngine.Vector4(3, 1, 2, 3);
        this.levels.Push("default|0|1|1,2,3,3,3,3,3,2,1,|||");
        this.rewards[14] = new UnityEngine.Vector4(2, 2, 3, 5);
        this.levels.Push("default|0|1|4,4,|||");
        this.rewards[15] = new UnityEngine.Vector4(3, 1, 2, 3);
        this.levels.Push("default|0|3|1,2,3,4,|1,2,3,4,|1,2,3,4,|");
        this.rewards[16] = new UnityEngine.Vector4(1, 2, 3, 5);
    }
}
