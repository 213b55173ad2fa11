/*
 * Keeps the player's progress in static fields shared by every instance and stores it in
 * PlayerPrefs, with per-level and per-achievement arrays packed into strings of single digits.
 * LoadData reads the prefs and unpacks the strings into arrays. On first run, LoadData calls
 * NewSave to write defaults. SaveData packs the arrays back and writes everything. Gameplay event
 * methods bump counters and set one-time achievement flags, and each unlock shows a popup and
 * saves at once. SetStats and SetLevelSelectData turn the stars earned per level into power,
 * serenity and potential totals, using the level data's reward table.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class savedData : MonoBehaviour
{
    /// <summary>
    /// One character per level giving the stars earned there. LoadData reads one character for each
    /// of the 17 array slots, so the string must be at least that long.
    /// </summary>
    public static string starsEarned;
    /// <summary>
    /// Levels open to the player, starting at 1 in NewSave. The stat loops sum rewards for indices
    /// 1 up to one below this value.
    /// </summary>
    public static int levelsUnlocked;
    public static int numOfBellsRung;
    public static int numOfFlies;
    public static int brokenWithHead;
    /// <summary>
    /// One character per level, 1 where that level's bell was rung. NewSave starts it with index 0
    /// already set to 1.
    /// </summary>
    public static string levelsBellRung;
    public static int numOfPowerStrikes;
    public static int totalBlocksBroken;
    public static int totalStars;
    /// <summary>
    /// Nine flag characters, one per achievementsList slot.
    /// </summary>
    public static string achievements;
    public static int totalScore;

    /// <summary>
    /// The scene's level data component, holding the reward table that the stat methods read.
    /// SetStats looks it up when it is null.
    /// </summary>
    public levelData levelData;
	
	public GameObject achievementGUI;
	public GUIText achievementGUItxt;
    
    /// <summary>
    /// These array sizes (17, 17, 9) decide how many characters LoadData reads from each saved
    /// string.
    /// </summary>
    public static int[] starsEarnedList = new int[17];
    public static int[] levelsBellRungList = new int[17];
    /// <summary>
    /// Unscaled power, serenity and potential sums written by SetLevelSelectData.
    /// </summary>
    public static Vector3 tStats = Vector3.zero;
    public static int[] achievementsList = new int[9];
	
	
    public virtual void FindLevelData()
    {
        // GameObject.Find returns null when no object has this name, so the scene must contain
        // one.
        GameObject lvlData = GameObject.Find("levelData");
        levelData = (levelData)lvlData.GetComponent("levelData");

    }
    public virtual void LoadData()
    {
        // The starsEarned key serves as the marker that a save exists at all.
        if (PlayerPrefs.HasKey("starsEarned"))
        {
            print("importing saved data...");
            starsEarned = PlayerPrefs.GetString("starsEarned");
            levelsUnlocked = PlayerPrefs.GetInt("levelsUnlocked");
            numOfBellsRung = PlayerPrefs.GetInt("numOfBellsRung");
            numOfFlies = PlayerPrefs.GetInt("numOfFlies");
            brokenWithHead = PlayerPrefs.GetInt("brokenWithHead");
            numOfPowerStrikes = PlayerPrefs.GetInt("numOfPowerStrikes");
            levelsBellRung = PlayerPrefs.GetString("levelsBellRung");
            totalBlocksBroken = PlayerPrefs.GetInt("totalBlocksBroken");
            achievements = PlayerPrefs.GetString("achievements");
            totalScore = PlayerPrefs.GetInt("totalScore");
            
            // Reset so the total is recounted from the loaded string and not added onto a previous
            // load.
            totalStars = 0; 

            for (int i = 0; i < starsEarnedList.Length; i += 1)
            {
                // Each character parses as one digit, and the digits are summed into totalStars.
                // For example, "3012…" gives slots 3, 0, 1, 2.
                starsEarnedList[i] = int.Parse(starsEarned[i] + (string.Empty));
                totalStars += starsEarnedList[i];
            }
            for (int i = 0; i < levelsBellRungList.Length; i += 1)
            {
                levelsBellRungList[i] = int.Parse(levelsBellRung[i] + (string.Empty));

            }
                   
            for (int i = 0; i < achievementsList.Length; i += 1)
            {
                achievementsList[i] = int.Parse(achievements[i] + (string.Empty));

            }
			
			print ("//////////////////////////LOADING DATA///////////////////////");
			print ("your ACHIEVEMENTS ARE " + achievements);
			print ("total number of blocks broken = " + totalBlocksBroken);
			print ("number of power chops = " + numOfPowerStrikes);
			print ("levels you have rung the bell " + levelsBellRung);
			print ("totalstars = " + totalStars);
			print ("/////////////////////////////////////////////////////////////////");
			
			
        }
        else
        {
            Debug.Log("NO SAVE GAME DETECTED");
            // NewSave writes the defaults, so this recursive call finds the starsEarned key and
            // takes the first branch.
            NewSave();
            LoadData();
        }

    }
    public virtual void SaveData()
    {
        print("saving data...");
		
		      
		// Each entry is appended as decimal text. Entries must stay 0–9, or the
		// one-character-per-slot reading in LoadData would shift the later slots.
		totalStars = 0;
        starsEarned = string.Empty;
        for (int i = 0; i < starsEarnedList.Length; i += 1)
        {
            starsEarned = starsEarned + starsEarnedList[i];
            totalStars += starsEarnedList[i];
        }
        levelsBellRung = string.Empty;
        for (int i = 0; i < levelsBellRungList.Length; i += 1)
        {
            levelsBellRung = levelsBellRung + levelsBellRungList[i];

        }
        
        achievements = string.Empty;
        for (int i = 0; i < achievementsList.Length; i += 1)
        {
            achievements = achievements + achievementsList[i];

        }
		
		// Every value LoadData reads is written here under the same key.
		PlayerPrefs.SetString("starsEarned", starsEarned);
       	PlayerPrefs.SetInt("levelsUnlocked", levelsUnlocked);
       	PlayerPrefs.SetInt("numOfBellsRung", numOfBellsRung);
       	PlayerPrefs.SetInt("numOfFlies", numOfFlies);
       	PlayerPrefs.SetInt("brokenWithHead", brokenWithHead);
       	PlayerPrefs.SetString("levelsBellRung", levelsBellRung);
       	PlayerPrefs.SetInt("numOfPowerStrikes", numOfPowerStrikes);
       	PlayerPrefs.SetInt("totalBlocksBroken", totalBlocksBroken);
       	PlayerPrefs.SetString("achievements", achievements);
       	PlayerPrefs.SetInt("totalBlocksBroken", totalBlocksBroken);
       	PlayerPrefs.SetInt("totalScore", totalScore);

		print ("//////////////////////////SAVING DATA///////////////////////");
		print ("your new saved stars are " + starsEarned);
		print ("your ACHIEVEMENTS ARE " + achievements);
		print ("total number of blocks broken = " + totalBlocksBroken);
		print ("number of power chops = " + numOfPowerStrikes);
		print ("levels you have rung the bell " + levelsBellRung);
		print ("totalstars = " + totalStars);
		print ("totalScore = " + totalScore);
		print ("////////////////////////////////////////////////////////////////");
        
		// Iron Man unlocks once totalStars exceeds 47. The flag is set before the recursive
		// SaveData call, so that inner call skips this branch and only stores the new flag.
		if(totalStars>47 && achievementsList[6] == 0){ //iron man
			print ("total stars earned are " + totalStars);
			StartCoroutine("AchievementEarned", "IronMan Level 1");
			achievementsList[6] = 1;
			SaveData();
		}

        // Application.ExternalCall invokes a JavaScript function in the hosting web page, sending
        // totalScore to the Kongregate stats service.
        Application.ExternalCall("kongregate.stats.submit", "TotalScore", totalScore);
    }
    public virtual void NewSave()
    {
        Debug.Log("STARTING A NEW SAVE SLOT");
        // Seventeen zeros, one per level, giving 17 characters to match the array LoadData fills.
        PlayerPrefs.SetString("starsEarned", "00000000000000000");
        PlayerPrefs.SetInt("levelsUnlocked", 1);
        PlayerPrefs.SetInt("numOfBellsRung", 0);
        PlayerPrefs.SetInt("numOfFlies", 0);
        PlayerPrefs.SetInt("brokenWithHead", 0);
        PlayerPrefs.SetString("levelsBellRung", "10000000000000000");
        PlayerPrefs.SetInt("numOfPowerStrikes", 0);
        PlayerPrefs.SetInt("totalBlocksBroken", 0);
        PlayerPrefs.SetString("achievements", "000000000");
        PlayerPrefs.SetInt("totalScore", 0);
    }

    /// <summary>
    /// starData.x is the level index and starData.y the stars just earned. Only a result equal to
    /// or better than the stored one replaces it: (4, 2) with 3 stored keeps 3. The change stays in
    /// memory until SaveData runs.
    /// </summary>
    public virtual void SetNewStars(Vector2 starData)
    {
        int myIndex = (int)(starData.x);
        int starsAttained = (int)(starData.y);

        int starsAlreadyEarned = starsEarnedList[myIndex];
        if (starsAttained >= starsAlreadyEarned)
        {
            starsEarnedList[myIndex] = starsAttained;
        }

        else if (starsAttained < starsAlreadyEarned)
        {
            print("you earned less stars than you already had, you will see a limited level win screen");
        }
    }

    public virtual void AddScore(int s)
    {
        // Held in memory only; it is written on the next SaveData call.
        totalScore = totalScore + s;
    }

    public virtual void SetStats()
    {
        // Without this lookup, levelData.rewards below would fail on a scene where the field was
        // never assigned.
        if (levelData == null)
        {
            print("couldnt find level data so im doing it manually");
            FindLevelData();
        }
        // Reloads the saved data so the starsEarned characters read below match what is saved.
        LoadData();
        // With one entry or fewer, there is no reward for level 1 onward.
        if (levelData.rewards.Length <= 1)
        {
            Debug.Log("THERE ISN'T ANY LEVEL DATA AVAILABLE SO I CAN'T FIGURE OUT YOUR STATS!");
        }

        else
        {
            Vector4[] rwdList = levelData.rewards;
            string starStr;
            int addVar;   
            float power = 0;
            float serenity = 0;
            float potential = 0;
            // Level 0 is skipped. Each reward entry's x picks the stat (1 power, 2 serenity, 3
            // potential), and y, z, w give the amount for 1, 2 or 3 stars. For example, rewards[2]
            // = (1, 5, 10, 20) with character '2' adds 10 to power. Any other x adds nothing.
            for (int i = 1; i < savedData.levelsUnlocked; i++)
            {
                starStr = starsEarned[i] + string.Empty;
                float type = rwdList[i].x;
                if (type == 1)
                {
                    if (starStr == "1"){
                        addVar = (int)(rwdList[i].y);
                    }

                    else if (starStr == "2")
                    {
                        addVar = (int)(rwdList[i].z);
                    }

                    else if (starStr == "3")
                    {
                        addVar = (int)(rwdList[i].w);
                    }
                    else
                    {
                        Debug.Log ("you havent earned stars on level " +i);
                        addVar = 0;
                    }
                    power += addVar;
                }
                else if (type == 2)
                {
                    if (starStr == "1")
                    {
                        addVar = (int)(rwdList[i].y);
                    }

                    else if (starStr == "2")
                    {
                        addVar = (int)(rwdList[i].z);
                    }

                    else if (starStr == "3")
                    {
                        addVar = (int)(rwdList[i].w);
                    }
                    else
                    {
                        Debug.Log("you havent earned stars on level " + i);
                        addVar = 0;
                    }
                    serenity += addVar;
                }
                else if (type == 3)
                {
                    if (starStr == "1")
                    {
                        addVar = (int)(rwdList[i].y);
                    }

                    else if (starStr == "2")
                    {
                        addVar = (int)(rwdList[i].z);
                    }

                    else if (starStr == "3")
                    {
                        addVar = (int)(rwdList[i].w);
                    }
                    else
                    {
                        Debug.Log("you havent earned stars on level " + i);
                        addVar = 0;
                    }
                    potential += addVar;
                }
            }
            // Level 9 writes to timedGameManager; every other level writes to gameManager.
            if (levelData.lvlNum != 9)
            {
                gameManager.stats = new Vector3(power, serenity, potential);
                // Raw sums are scaled. For example, power 10 gives 1, serenity 10 gives 3, and
                // potential 10 gives 2.25.
                gameManager.power = power / 10;
                gameManager.serenity = (serenity / 5) + 1;
                gameManager.limit = (potential / 10) + 1.25f;
                print("your save data shows you have earned Power + " + gameManager.power + "   Serenity + " + gameManager.serenity + "   Potential + " + gameManager.limit);
            }
           
            else
            {
                timedGameManager.stats = new Vector3(power, serenity, potential);
                timedGameManager.power = power / 10;
                timedGameManager.serenity = (serenity / 5) + 1;
                timedGameManager.limit = (potential / 10) + 1.25f;
                print("your save data shows you have earned Power + " + timedGameManager.power + "   Serenity + " + timedGameManager.serenity + "   Potential + " + timedGameManager.limit);
            }
        }
    }

    public virtual void SetLevelSelectData ()
    {
		// Same summation as SetStats, but the sums stay as integers, are not scaled, and go to
		// tStats. It relies on levelData already being assigned.
		LoadData();

        Vector4[] rwdList = levelData.rewards;
        string starStr;
        int addVar;
        int power = 0;
        int serenity = 0;
        int potential = 0;
        for (int i = 1; i < savedData.levelsUnlocked; i++)
        {
            starStr = starsEarned[i] + string.Empty;
            float type = rwdList[i].x;
            if (type == 1)
            {
                if (starStr == "1")
                {
                    addVar = (int)(rwdList[i].y);
                }

                else if (starStr == "2")
                {
                    addVar = (int)(rwdList[i].z);
                }

                else if (starStr == "3")
                {
                    addVar = (int)(rwdList[i].w);
                }
                else
                {
                    Debug.Log("you havent earned stars on level " + i);
                    addVar = 0;
                }
                power += addVar;
            }
            else if (type == 2)
            {
                if (starStr == "1")
                {
                    addVar = (int)(rwdList[i].y);
                }

                else if (starStr == "2")
                {
                    addVar = (int)(rwdList[i].z);
                }

                else if (starStr == "3")
                {
                    addVar = (int)(rwdList[i].w);
                }
                else
                {
                    Debug.Log("you havent earned stars on level " + i);
                    addVar = 0;
                }
                serenity += addVar;
            }
            else if (type == 3)
            {
                if (starStr == "1")
                {
                    addVar = (int)(rwdList[i].y);
                }

                else if (starStr == "2")
                {
                    addVar = (int)(rwdList[i].z);
                }

                else if (starStr == "3")
                {
                    addVar = (int)(rwdList[i].w);
                }
                else
                {
                    Debug.Log("you havent earned stars on level " + i);
                    addVar = 0;
                }
                potential += addVar;
            }
        }
        print("your save data shows you have earned Power + " + power + "   Serenity + " + serenity + "   Potential + " + potential);
		tStats = new Vector3(power, serenity, potential);
    }
    

	
	/// <summary>
	/// Started by name through StartCoroutine, so renaming the method breaks every caller.
	/// </summary>
	public IEnumerator AchievementEarned (string discription) {
		print (("achievement earned function is in fact running " + discription));
		achievementGUI.SetActiveRecursively(true);
		// MoveFrom starts the popup 0.28 above its rest position and slides it down over 0.5 s.
		// After 3 s it slides back up, and the 1 s wait lets that finish before the popup is
		// hidden.
		iTween.MoveFrom(achievementGUI, iTween.Hash("y", achievementGUI.transform.position.y + 0.28f, "time", 0.5f));
		achievementGUItxt.text = discription;
		yield return new WaitForSeconds (3);
		iTween.MoveTo(achievementGUI, iTween.Hash("y", achievementGUI.transform.position.y + 0.28f, "time", 0.5f));
		yield return new WaitForSeconds (1);
		achievementGUI.active = false;
	}
	
	
    public virtual void RungABell(int lvlNum)
    {
        numOfBellsRung++;
        // lvlNum must be 0–16, the size of levelsBellRungList.
        levelsBellRungList[lvlNum] = 1;

        if (achievementsList[0] == 0)
        {
            // FINALLY RUNG A BELL!
            Debug.Log("RING A BELL!!");
			StartCoroutine("AchievementEarned", "Ring A Bell");
            achievementsList[0] = 1;
            SaveData();
        }
        // numOfBellsRung counts every ring, repeats included, so it only gates the loop. The loop
        // then checks that each index from 1 to 16 is flagged.
        if (achievementsList[7] == 0 && numOfBellsRung >= 16)
        {
            bool allRung = true;
            for (int i = 1; i < levelsBellRungList.Length; i++) {
                if (levelsBellRungList[i] == 0)
                {
                    allRung = false;
                    break;
                }
            }
            if (allRung == true)
            {
                Debug.Log("BELLMASTER!!");
				StartCoroutine("AchievementEarned", "Bell Master");
                achievementsList[7] = 1;
                SaveData();
            }
        }
    }

    public virtual void BreakTheTable()
    {
    
        Debug.Log("BREAK THE TABLE!!");
        // Achievement slots 1–3 unlock on their first call; later calls only log.
        if (achievementsList[1] == 0)
        {
			StartCoroutine("AchievementEarned", "Broken Table");
            achievementsList[1] = 1;
            SaveData();
        }
    }

    public virtual void BigChopper()
    {
        Debug.Log("BIG CHOPPER!!");
        if (achievementsList[2] == 0)
        {
			StartCoroutine("AchievementEarned", "Big Chopper");
            achievementsList[2] = 1;
            SaveData();
        }
    }
    
    public virtual void HardHead()
    {
        Debug.Log("HARD HEAD!!");
        if (achievementsList[3] == 0)
        {
			StartCoroutine("AchievementEarned", "Hard Head");
            achievementsList[3] = 1;
            SaveData();
        }
    }
    public virtual void AddPowerChop() {
        numOfPowerStrikes++;

        // Slot 4 needs 25 power chops counted across all saves.
        if (achievementsList[4] == 0 && numOfPowerStrikes >= 25)
        {
            Debug.Log("POWER CHOPPER!!");
			StartCoroutine("AchievementEarned", "Power Chopper");
            achievementsList[4] = 1;
            SaveData();
        }
    }

    public virtual void AddBlocksBroken(int num)
    {
        totalBlocksBroken = totalBlocksBroken + num;

        // Slot 5 needs 100 blocks in total. For example, 95 stored plus 6 reaches 101 and unlocks
        // it.
        if (achievementsList[5] == 0 && totalBlocksBroken >= 100)
        {
            Debug.Log("100 BLOCKS!!");
			StartCoroutine("AchievementEarned", "100 Blocks!");
            achievementsList[5] = 1;
            SaveData();
        }
    }
}
