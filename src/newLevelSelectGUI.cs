/*
 * Builds the level select screen. It fills the stats line and sets up the first level button and
 * the challenge button. It then clones the first button for levels 2 to 16 and places each clone
 * at its slot in positions. Awake fills positions through Main, so the table exists before
 * SetUpLevelSelectScreen is called.
 */
using System;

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

    public virtual void SetUpLevelSelectScreen()
    {
        // This message is sent before savedData is read below.
        this.SendMessage("SetLevelSelectData");
        this.statsTxt.text = "Power: " + savedData.tStats.x + "    Serenity: " + savedData.tStats.y + "    Potential: " + savedData.tStats.z;
        UnityEngine.Vector3 levelSetup = UnityEngine.Vector3.zero;
        levelSetup.x = 1;
        levelSetup.y = savedData.starsEarnedList[1];
        // Level 1's button is always unlocked: x is 1, y is its stars and z is its number.
        levelSetup.z = 1;
        this.btn.SendMessage("ButtonSetup", levelSetup);
        // Forty or more total stars unlocks the challenge button and notifies the main camera
        // through UnlockChallenge. The first value sent is 0 for locked and 1 for unlocked.
        if (savedData.totalStars < 40)
        {
            this.challengeBtn.SendMessage("ButtonSetup", new UnityEngine.Vector2(0, savedData.totalStars));
        }
        else
        {
            this.challengeBtn.SendMessage("ButtonSetup", new UnityEngine.Vector2(1, savedData.totalStars));
            UnityEngine.GameObject cam = UnityEngine.GameObject.FindWithTag("MainCamera");
            cam.SendMessage("UnlockChallenge");
        }
        for (int i = 2; i <= 16; i++)
        {
            UnityEngine.GameObject newObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.btn, new UnityEngine.Vector3(0.5f, 0.5f, 0), UnityEngine.Quaternion.identity);
            newObj.SendMessage("ButtonPosition", this.positions[i]);
            UnityEngine.Vector3 setup = UnityEngine.Vector3.zero;
            // Locked levels get an all-zero setup. With levelsUnlocked at 5, levels 2 to 5 show
            // their stars and levels 6 to 16 get zeros.
            if (savedData.levelsUnlocked >= i)
            {
                setup.x = 1;
                setup.y = savedData.starsEarnedList[i];
                setup.z = i;
            }
            newObj.SendMessage("ButtonSetup", setup);
        }
    }

    public virtual void Main()
    {
        // Indexed by level number and laid out in rows at y 100, 21, -57 and -135, with x stepping
        // by 82.5. The loop reads only indices 2 to 16.
        this.positions[0] = new UnityEngine.Vector2(0, 0);
        this.positions[1] = new UnityEngine.Vector2(-200, 100);
        this.positions[2] = new UnityEngine.Vector2(-117.5f, 100);
        this.positions[3] = new UnityEngine.Vector2(-35, 100);
        this.positions[4] = new UnityEngine.Vector2(47.5f, 100);
        this.positions[5] = new UnityEngine.Vector2(130, 100);
        this.positions[6] = new UnityEngine.Vector2(-200, 21);
        this.positions[7] = new UnityEngine.Vector2(-117.5f, 21);
        this.positions[8] = new UnityEngine.Vector2(-35, 21);
        this.positions[9] = new UnityEngine.Vector2(47.5f, 21);
        this.positions[10] = new UnityEngine.Vector2(130, 21);
        this.positions[11] = new UnityEngine.Vector2(-200, -57);
        this.positions[12] = new UnityEngine.Vector2(-117.5f, -57);
        this.positions[13] = new UnityEngine.Vector2(-35, -57);
        this.positions[14] = new UnityEngine.Vector2(-200, -135);
        this.positions[15] = new UnityEngine.Vector2(-117.5f, -135);
        this.positions[16] = new UnityEngine.Vector2(-35, -135);
    }
}
