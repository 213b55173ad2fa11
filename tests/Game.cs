/*
 * Gives the tests one way into the game. Start calls Host.Reset, sends output to a fresh log and
 * clears the static save fields and pause flags. It then writes the chosen save into PlayerPrefs,
 * loads a scene and runs one frame. Level builds on Start, and the other helpers press the mouse,
 * read the screen, find objects and reach private instance fields by reflection. The save and the
 * flags live in statics, so the assembly attribute turns off parallel test runs; without it, one
 * test's Start could overwrite another's state.
 */
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the player's scenes with a given save, and reads what a player would see.</summary>
static class Game
{
    /// <summary>
    /// Replaced by each Start, so log searches see only the output since the current test began.
    /// </summary>
    public static StringWriter Log;

    public static void Start(int scene = 0, int unlocked = 1, string stars = "00000000000000000", string achievements = "000000000", int powerChops = 0, int blocks = 0)
    {
        Host.Reset();
        Host.Out = Log = new StringWriter();
        Scenes.Register();
        gameManager.paused = timedGameManager.paused = false;
        (savedData.starsEarnedList, savedData.levelsBellRungList, savedData.achievementsList) = (new int[17], new int[17], new int[9]);
        savedData.levelsUnlocked = savedData.totalStars = savedData.numOfPowerStrikes = savedData.totalBlocksBroken = 0;
        PlayerPrefs.SetString("starsEarned", stars);
        PlayerPrefs.SetInt("levelsUnlocked", unlocked);
        // The bell save always has only its first flag set, whatever the other arguments are.
        PlayerPrefs.SetString("levelsBellRung", "10000000000000000");
        PlayerPrefs.SetString("achievements", achievements);
        PlayerPrefs.SetInt("numOfPowerStrikes", powerChops);
        PlayerPrefs.SetInt("totalBlocksBroken", blocks);
        foreach (string key in new[] { "numOfBellsRung", "numOfFlies", "brokenWithHead", "totalScore" }) PlayerPrefs.SetInt(key, 0);
        Host.Load(scene);
        Host.Frame();
    }

    /// <summary>Chooses the level from the level select as its button does, then waits out the camera intro.</summary>
    public static void Level(int level, int unlocked = 17, string stars = "00000000000000000")
    {
        Start(1, unlocked, stars);
        Host.Send("levelData", "SelectLevel", level);
        Host.Frame();
        Host.Wait(4);
    }

    public static void Click(float x, float y)
    {
        Host.Press(x, y);
        Host.Release();
    }

    /// <summary>Holds the mouse to gather chi, then releases it to strike.</summary>
    public static void Gather(float seconds)
    {
        Host.Press(320, 240);
        Host.Wait(seconds);
        Host.Release();
    }

    public static string Screen => Host.Screen();

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Get<T>(string name = "Main Camera") where T : Component => (T)Find(name).GetComponent(typeof(T));

    /// <summary>
    /// Looks only at non-public instance fields; for a public or static name GetField returns null
    /// and the GetValue call throws.
    /// </summary>
    public static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    public static void SetField(object o, string name, object value) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
}
