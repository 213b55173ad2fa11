using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class newLevelSelectGUI : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject btn;
    public UnityEngine.GameObject challengeBtn;
    public UnityEngine.GUIText statsTxt;
    public UnityEngine.Vector2[] positions;

    public newLevelSelectGUI()
    {
        this.positions = new UnityEngine.Vector2[17];
    }

    public virtual void Awake()
    {
        this.Main();
    }

    /// <summary>
    /// Level 1 uses the scene's own btn, and levels 2 to 16 are clones of it. Setup is x 1 for
    /// unlocked, y stars, z level number. Locked levels get all zeros.
    /// </summary>
    public virtual void SetUpLevelSelectScreen()
    {
        // SetLevelSelectData has to fill savedData before it is read below.
        this.SendMessage("SetLevelSelectData");
        this.statsTxt.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Power: ", savedData.tStats.x), "    Serenity: "), savedData.tStats.y), "    Potential: "), savedData.tStats.z);
        UnityEngine.Vector3 levelSetup;
        levelSetup = UnityEngine.Vector3.zero;
        float x;
        levelSetup.x = x = 1;
        float y;
        levelSetup.y = y = savedData.starsEarnedList[1];
        float z;
        levelSetup.z = z = 1;
        this.btn.SendMessage("ButtonSetup", levelSetup);
        // Below 40 total stars the challenge button gets x 0. At 40 or more it gets x 1 and the
        // main camera unlocks the challenge.
        if (savedData.totalStars < 40)
        {
            this.challengeBtn.SendMessage("ButtonSetup", new UnityEngine.Vector2(0, savedData.totalStars));
        }
        else
        {
            this.challengeBtn.SendMessage("ButtonSetup", new UnityEngine.Vector2(1, savedData.totalStars));
            UnityEngine.GameObject cam;
            cam = UnityEngine.GameObject.FindWithTag("MainCamera");
            cam.SendMessage("UnlockChallenge");
        }
        for (int i = 2; i <= 16; i++)
        {
            object newObj;
            newObj = UnityEngine.Object.Instantiate(this.btn, new UnityEngine.Vector3(0.5f, 0.5f, 0), UnityEngine.Quaternion.identity);
            // The position is sent before the setup.
            UnityRuntimeServices.Invoke(newObj, "SendMessage", new object[]{"ButtonPosition", this.positions[i]}, typeof(UnityEngine.MonoBehaviour));
            UnityEngine.Vector3 setup;
            setup = UnityEngine.Vector3.zero;
            if (savedData.levelsUnlocked >= i)
            {
                float p_x;
                setup.x = p_x = 1;
                float p_y;
                setup.y = p_y = savedData.starsEarnedList[i];
                float p_z;
                setup.z = p_z = i;
            }
            UnityRuntimeServices.Invoke(newObj, "SendMessage", new object[]{"ButtonSetup", setup}, typeof(UnityEngine.MonoBehaviour));
        }
    }

    /// <summary>
    /// The index matches the level number, and slot 0 is never read by the loop. Rows sit at y 100,
    /// 21, -57 and -135, with columns 82.5 apart starting at x -200.
    /// </summary>
    public virtual void Main()
    {
        UnityEngine.Vector2 vector;
        vector = new UnityEngine.Vector2(0, 0);
        this.positions[0] = vector;
        UnityEngine.Vector2 vector3;
        vector3 = new UnityEngine.Vector2(-200, 100);
        this.positions[1] = vector3;
        UnityEngine.Vector2 vector5;
        vector5 = new UnityEngine.Vector2(-117.5f, 100);
        this.positions[2] = vector5;
        UnityEngine.Vector2 vector7;
        vector7 = new UnityEngine.Vector2(-35, 100);
        this.positions[3] = vector7;
        UnityEngine.Vector2 vector9;
        vector9 = new UnityEngine.Vector2(47.5f, 100);
        this.positions[4] = vector9;
        UnityEngine.Vector2 vector11;
        vector11 = new UnityEngine.Vector2(130, 100);
        this.positions[5] = vector11;
        UnityEngine.Vector2 vector13;
        vector13 = new UnityEngine.Vector2(-200, 21);
        this.positions[6] = vector13;
        UnityEngine.Vector2 vector15;
        vector15 = new UnityEngine.Vector2(-117.5f, 21);
        this.positions[7] = vector15;
        UnityEngine.Vector2 vector17;
        vector17 = new UnityEngine.Vector2(-35, 21);
        this.positions[8] = vector17;
        UnityEngine.Vector2 vector19;
        vector19 = new UnityEngine.Vector2(47.5f, 21);
        this.positions[9] = vector19;
        UnityEngine.Vector2 vector21;
        vector21 = new UnityEngine.Vector2(130, 21);
        this.positions[10] = vector21;
        UnityEngine.Vector2 vector23;
        vector23 = new UnityEngine.Vector2(-200, -57);
        this.positions[11] = vector23;
        UnityEngine.Vector2 vector25;
        vector25 = new UnityEngine.Vector2(-117.5f, -57);
        this.positions[12] = vector25;
        UnityEngine.Vector2 vector27;
        vector27 = new UnityEngine.Vector2(-35, -57);
        this.positions[13] = vector27;
        UnityEngine.Vector2 vector29;
        vector29 = new UnityEngine.Vector2(-200, -135);
        this.positions[14] = vector29;
        UnityEngine.Vector2 vector31;
        vector31 = new UnityEngine.Vector2(-117.5f, -135);
        this.positions[15] = vector31;
        UnityEngine.Vector2 vector33;
        vector33 = new UnityEngine.Vector2(-35, -135);
        this.positions[16] = vector33;
    }
}
