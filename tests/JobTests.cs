/*
 * Plays each job of the game from start to finish. Every test opens a scene through Game.Start or
 * Game.Level, drives it with presses, clicks and waits on game time through Host, and then checks
 * the screen text, the captured log, PlayerPrefs and the games' static fields. GatherUntil watches
 * a chi value rather than a clock, so a strike's strength doesn't depend on how fast chi grows.
 * Every test but the last ends by asserting that Host.Errors is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, played through the player's scenes with the mouse and game time.</summary>
public class JobTests
{
    /// <summary>
    /// Read from the Main Camera, the default name in Game.Get.
    /// </summary>
    static chiManager Chi => Game.Get<chiManager>();

    /// <summary>Presses, waits until the orb's chi meets the condition (as a player watches it), then releases.</summary>
    static void GatherUntil(Func<float, bool> when, Func<float> chi = null)
    {
        // Defaults to the blocks levels' orb; the timed level passes its own chiManagerTimed
        // reader instead.
        chi ??= () => Chi.GetChiPower();
        Host.Press(320, 240);
        // The 1000-frame cap ends the hold even if the condition is never met, so a missed mark
        // fails on the later asserts instead of looping forever.
        for (int i = 0; i < 1000 && !when(chi()); i++) Host.Frame();
        Host.Release();
    }

    /// <summary>
    /// Regex.Escape makes characters such as '.' or '(' in the text count literally rather than as
    /// pattern syntax.
    /// </summary>
    static int Count(string text) => Regex.Matches(Game.Log.ToString(), Regex.Escape(text)).Count;

    [Fact]
    public void MainMenu_StartsThePageApi_MovesCameraChiOrbiterAndParticles_PlayOpensLevelSelect()
    {
        Game.Start();
        Assert.Equal("mainMenu", Host.SceneName);
        Assert.Contains("kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded')", Game.Log.ToString());
        Transform cam = Game.Find("Main Camera").transform, chi = Game.Find("menuChi").transform, particles = Game.Find("menuParticles").transform;
        List<float> z = new List<float>();
        // Samples the particles' z over 100 frames and expects the run to reach both -1.8 and
        // -0.5, to one decimal place.
        for (int i = 0; i < 100; i++) { Host.Frame(); z.Add(particles.position.z); }
        Assert.Equal(-1.8f, z.Min(), 1);
        Assert.Equal(-0.5f, z.Max(), 1);
        Host.Wait(1);
        Assert.Equal(-3.6f, cam.position.x, 1);
        // The camera counts as facing the focus when its forward vector lies within 0.01 of the
        // unit direction to it.
        Assert.True(Vector3.Distance(cam.forward, (Game.Find("menuFocus").transform.position - cam.position).normalized) < 0.01f);
        Assert.NotEqual(new Vector3(0, 1, 0), chi.position);
        // Wherever the chi has moved, the orbiter must stay one unit from it, to three decimal
        // places.
        Assert.Equal(1, Vector3.Distance(Game.Find("menuOrbiter").transform.position, chi.position), 3);
        Game.Click(100, 420);
        Assert.Equal("levelSelect", Host.SceneName);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void LevelSelect_ShowsUnlockedButtonsWithStarsAndNumber_LockedOnesInactive_StatsAndChallengeCount()
    {
        // The save holds 0, 3 and 2 stars on the first three levels, so the challenge counter
        // reads 0 + 3 + 2 = 5 of 40, and only three buttons, 82 pixels apart, can be pressed.
        Game.Start(1, unlocked: 3, stars: "03200000000000000");
        string screen = Game.Screen;
        foreach (string rect in new[] { "(121, 69, 68, 70)", "(203, 69, 68, 70)", "(285, 69, 68, 70)" }) Assert.Contains("button \"\" at " + rect, screen);
        Assert.DoesNotContain("button \"\" at (367, 69, 68, 70)", screen);
        Assert.Contains("texture stars (star3) at (-190, 105, 48, 16)", screen);
        Assert.Contains("texture stars (star2) at (-107.5, 105, 48, 16)", screen);
        Assert.Contains("text number: 3", screen);
        Assert.DoesNotContain("text number: 4", screen);
        Assert.Equal(13, Regex.Matches(screen, "texture inactive").Count);
        Assert.Contains("text stats: Power: 0    Serenity: 1    Potential: 3", screen);
        Assert.Contains("texture challengeLocked", screen);
        Assert.Contains("text challengeStars: 5/40", screen);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ChooseLevel_LoadsItsStringIntoTheLevelScene_Level9IntoTheTimedLevel()
    {
        // Nine unlocked levels make both buttons pressable. The first loads a one-column string
        // whose row 1 "1,1," gives two wood blocks; the second is level 9, which opens the timed
        // scene.
        Game.Start(1, unlocked: 9);
        Game.Click(230, 100);
        Assert.Equal("level", Host.SceneName);
        Assert.Equal("default|0|1|1,1,|||", Game.Get<levelData>("levelData").currentLevel);
        Host.Frame();
        Assert.Equal(2, Regex.Matches(Game.Screen, "renderer woodBlock\\(Clone\\)").Count);
        Game.Start(1, unlocked: 9);
        Game.Click(400, 180);
        Assert.Equal("timed level", Host.SceneName);
        Assert.Equal(9, Game.Get<levelData>("levelData").lvlNum);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void DeleteSaveData_ResetsTheSaveAndReloadsAFreshLevelSelect()
    {
        Game.Start(1, unlocked: 3, stars: "03200000000000000");
        Game.Click(60, 440);
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("levelsUnlocked"));
        Assert.Equal("00000000000000000", PlayerPrefs.GetString("starsEarned"));
        Assert.Equal("levelSelect", Host.SceneName);
        // The pattern matches button rects whose x starts with 1. In this layout that is only the
        // first button, at 121, so a single match means one unlocked level.
        Assert.Single(Regex.Matches(Game.Screen, "button \"\" at \\(1"));
        Assert.Contains("text stats: Power: 0    Serenity: 0    Potential: 0", Game.Screen);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Challenge_OpensAt40StarsWithItsMessage_BackReturns_LockedBelow40()
    {
        // Thirteen 3s and a 1 make 40 stars, exactly the threshold. The second save, with the 1
        // turned to 0, makes 39 and leaves the challenge locked.
        Game.Start(1, unlocked: 17, stars: "03333333333333100");
        Assert.Contains("texture challengeActive", Game.Screen);
        Game.Click(450, 300);
        Assert.Equal("challengePlaceHolder", Host.SceneName);
        Host.Frame();
        string message = Game.Get<challengePlaceHolderGUI>().message;
        Assert.Contains("Thank you all for your support", message);
        Assert.Contains("text area at (0, 0, 200, 400): " + message, Game.Screen);
        Game.Click(50, 440);
        Assert.Equal("levelSelect", Host.SceneName);
        Game.Start(1, unlocked: 17, stars: "03333333333333000");
        Game.Click(450, 300);
        Assert.Equal("levelSelect", Host.SceneName);
        Assert.Contains("text challengeStars: 39/40", Game.Screen);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void BlockLevel_ThreeColumns_ChiGoesToArmsAndHead_StrikeBreaksAllColumns()
    {
        // Level 10 has three columns of eight blocks. The test checks the first gather by the left
        // arm chi turning on, the second by the right arm, and the third by the chop3 animation;
        // the waits between let each one play out.
        Game.Level(10, stars: "03333333333333333");
        gameManager gm = Game.Get<gameManager>();
        Assert.Equal(3, gm.numOfColumns);
        Assert.Equal(24, Regex.Matches(Game.Screen, "renderer woodBlock\\(Clone\\)").Count);
        Game.Gather(1);
        Host.Wait(1);
        Assert.True(Game.Find("armChiLeft").renderer.enabled);
        Assert.Contains("camera Main Camera at (0.0, 2.3, -6.8) facing (0.0, 0.0, 1.0) field of view 42.5", Game.Screen);
        Host.Wait(1.5f);
        Game.Gather(1);
        Host.Wait(1);
        Assert.True(Game.Find("armChiRight").renderer.enabled);
        Host.Wait(1.5f);
        Game.Gather(1);
        Host.Wait(2.1f);
        Assert.Contains("animating duke (chop3)", Game.Screen);
        Host.Wait(1);
        // Empty rows in all three columns mean each column broke.
        Assert.Equal(0, gm.row1objects.length + gm.row2objects.length + gm.row3objects.length);
        Assert.DoesNotContain("woodBlock(Clone)", Game.Screen);
        Assert.Contains("renderer BL at", Game.Screen);
        Assert.True(gameManager.score > 15000);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Overload_DissipatesChi_DukeFalls_StrikeCounts_Level1BoardFlips()
    {
        Game.Level(1, unlocked: 1);
        // Holding until chi is 0.35 past the limit goes well beyond the overload edge, which
        // RuleTests pins at limit plus chiLimitBuffer.
        GatherUntil(c => c > gameManager.limit + 0.35f);
        Assert.Contains("animating duke (fall)", Game.Screen);
        Assert.True(Game.Get<chiManager>().chiDissipateParticles.emit);
        Host.Wait(3);
        Assert.Contains("renderer woodBlock(Clone)", Game.Screen);
        Assert.True(Game.Find("starEmpty").renderer.enabled);
        // The board is checked by where it faces, within 0.01, so a yaw of 390 and one of 30 both
        // pass.
        Assert.True(Vector3.Distance(Quaternion.Euler(new Vector3(270, 390, 0)) * Vector3.forward, Game.Find("tutorialBoard").transform.forward) < 0.01f);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PowerChop_ClickInTheWindow_FlashesShakesShowsThePowerStrikeAndCounts()
    {
        Game.Level(1, unlocked: 1, stars: "03000000000000000");
        // A gather just past 0.3 chi, then a click 2.4 s after release, is the timing this test
        // uses to land a power chop; the flash log and the counted strike confirm it.
        GatherUntil(c => c > 0.3f);
        Host.Wait(2.4f);
        Game.Click(320, 240);
        Host.Wait(0.7f);
        Assert.Contains("flash!!", Game.Log.ToString());
        // Non-zero local angles on the camera show its shake is still running 0.7 s after the
        // click.
        Assert.NotEqual(Vector3.zero, Game.Find("Main Camera").transform.localEulerAngles);
        Assert.True(Game.Find("powerStrike").renderer.enabled);
        Assert.Equal(1, savedData.numOfPowerStrikes);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Win_GivesStarsAddsScoreUnlocksSaves_ShowsTheScreen_ButtonsWorkAfter3s()
    {
        // The save starts with level 1 unlocked and no stars. A win must leave 3 stars on level 1
        // and level 2 unlocked, and the total score must equal this level's score, since it
        // started at 0.
        Game.Level(1, unlocked: 1);
        GatherUntil(c => c > 0.3f);
        Host.Wait(5.5f);
        int score = gameManager.score;
        Assert.InRange(score, 30000, 39999);
        Assert.Equal("03000000000000000", PlayerPrefs.GetString("starsEarned"));
        Assert.Equal(2, PlayerPrefs.GetInt("levelsUnlocked"));
        Assert.Equal(score, PlayerPrefs.GetInt("totalScore"));
        string screen = Game.Screen;
        Assert.Contains("text scoreTXT: Level Score : " + score, screen);
        Assert.Contains("text highscoreTXT: Total Score : " + score, screen);
        Assert.Contains("text levelTXT: Level 1:1", screen);
        Assert.Contains("text star3Text: Potential + 3", screen);
        Assert.Contains("text StatsTXT: Power : 0   Serenity : 0   Potential : 3", screen);
        // The NEXT button is absent at first; only after the 3 s wait does the win panel sit at x
        // 0 and take the click at (470, 320).
        Assert.DoesNotContain("button \"NEXT\"", screen);
        Host.Wait(3);
        Assert.Equal(0, Game.Find("levelWinGUI").transform.position.x);
        Game.Click(470, 320);
        Host.Frame();
        // The click moves play to level 2 and resets the score to 0.
        Assert.Equal((2, 0), (Game.Get<gameManager>().lvlNum, gameManager.score));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Lose_ThreeStrikesWithBlocksLeft_ShowsTheLostScreen_ReplayRestarts()
    {
        Game.Level(1, unlocked: 1);
        for (int strike = 0; strike < 3; strike++)
        {
            // Releasing as soon as chi reads under 0.1 keeps each of the three strikes too weak to
            // clear the board.
            GatherUntil(c => c < 0.1f);
            Host.Wait(5);
        }
        // A time scale of 0 while the lost screen shows; REPLAY must set it back to 1.
        Assert.Equal(0, Time.timeScale);
        string screen = Game.Screen;
        Assert.Contains("button \"REPLAY\" at (270, 303, 100, 40)", screen);
        Assert.Contains("text star1Text: Potential + 1", screen);
        Assert.Contains("text StatsTXT: Power : 0   Serenity : 0   Potential : 0", screen);
        Assert.DoesNotContain("PAUSE", screen);
        Game.Click(300, 320);
        Assert.Equal(1, Time.timeScale);
        Host.Frame();
        Assert.Equal("text score: 0", Game.Screen.Split('\n').Select(l => l.Trim()).First(l => l.StartsWith("text score")));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Pause_StopsTimeAndShowsRewardsAndStats_PlayResumes_HomeLeaves_InTheTimedLevelToo()
    {
        Game.Level(1, unlocked: 1);
        // (10, 460) is the pause button here and in the timed level below.
        Game.Click(10, 460);
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("button \"PLAY\" at (420, 303, 100, 40)", Game.Screen);
        Assert.Contains("text star2Text: Potential + 2", Game.Screen);
        Game.Click(450, 320);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Game.Find("pauseScreenGUI"));
        Game.Level(9);
        Host.Wait(1);
        Game.Click(10, 460);
        // The timer text is read after pausing and again 2 s later; equal texts show the clock
        // stopped.
        string timer = Game.Get<GUIText>("timer").text;
        Host.Wait(2);
        Assert.Equal(timer, Game.Get<GUIText>("timer").text);
        Assert.True(timedGameManager.paused);
        // Leaving for home from the pause screen must also restore the time scale.
        Game.Click(170, 320);
        Assert.Equal("levelSelect", Host.SceneName);
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void GoldPiece_FirstStrikePowerChopClear_KickedToTheBell_ScoresAndSavesTheBell()
    {
        // This is the same power-chop timing as the test above, which here is expected to bring
        // out the gold piece.
        Game.Level(1, unlocked: 1);
        GatherUntil(c => c > 0.3f);
        Host.Wait(2.4f);
        Game.Click(320, 240);
        Host.Wait(1);
        Assert.Contains("renderer goldPiece", Game.Screen);
        int score = gameManager.score;
        Host.Hit("goldPiece");
        Assert.Equal(score + 15000, gameManager.score);
        Host.Wait(3);
        Assert.Contains("RING A BELL!!", Game.Log.ToString());
        // Game.Start seeds the bell save as a 1 followed by zeros, so the second flag turning on
        // records this level's bell.
        Assert.Equal("11000000000000000", PlayerPrefs.GetString("levelsBellRung"));
        Assert.StartsWith("1", PlayerPrefs.GetString("achievements"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Achievements_EachShowsItsPopupOnceAndIsSaved()
    {
        // All 17 levels have 3 stars, so saving sets the seventh flag before any achievement
        // message is sent.
        Game.Level(1, unlocked: 17, stars: "03333333333333333");
        GameObject cam = Game.Find("Main Camera");
        cam.SendMessage("SaveData");
        Assert.Equal("000000100", PlayerPrefs.GetString("achievements"));
        (savedData.levelsBellRungList, savedData.numOfBellsRung) = (Enumerable.Repeat(1, 17).ToArray(), 15);
        // Sending every trigger twice checks that each popup's log line appears exactly once per
        // name.
        for (int twice = 0; twice < 2; twice++)
        {
            foreach (string m in new[] { "BreakTheTable", "BigChopper", "HardHead" }) cam.SendMessage(m);
            for (int i = 0; i < 25; i++) cam.SendMessage("AddPowerChop");
            cam.SendMessage("AddBlocksBroken", 100);
            cam.SendMessage("RungABell", 1);
        }
        Host.Frame();
        foreach (string name in new[] { "Ring A Bell", "Broken Table", "Big Chopper", "Hard Head", "Power Chopper", "100 Blocks!", "IronMan Level 1", "Bell Master" })
            Assert.Equal(1, Count("achievement earned function is in fact running " + name));
        Assert.Equal("111111110", PlayerPrefs.GetString("achievements"));
        Assert.Contains("text achievement: ", Game.Screen);
        // The popup text must be gone 4.1 s after it appeared.
        Host.Wait(4.1f);
        Assert.DoesNotContain("text achievement: ", Game.Screen);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Stats_FromSavedStarsAndRewards_ShownOnTheLevelSelect_SetChiPowerPulseAndLimitInPlay()
    {
        // The save holds 1, 2 and 3 stars on levels 2 to 4 and 3 on level 17. The level select
        // must show Power 7, and in play that shows up as 0.7, a tenth of the stat.
        Game.Start(1, unlocked: 17, stars: "01230000000000003");
        Assert.Contains("text stats: Power: 7    Serenity: 1    Potential: 1", Game.Screen);
        Game.Click(300, 100);
        Host.Wait(4.6f);
        Assert.Equal(0.7f, gameManager.power, 4);
        Assert.Equal(1.2f, gameManager.serenity, 4);
        Assert.Equal(1.35f, gameManager.limit, 4);
        // The limit ring's x scale must equal the limit itself.
        Assert.Equal(1.35f, Game.Find("chiLimit").transform.localScale.x, 4);
        Game.Click(10, 460);
        Assert.Contains("text StatsTXT: Power : 7   Serenity : 1   Potential : 1", Game.Screen);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Tutorials_Levels1And3And4ShowTheBoardWithTheirDecals_Level4Flips()
    {
        // Levels 3 and 4 share the same decal, and only level 4's board is turned. Level 2,
        // checked after the loop, has no board at all.
        foreach ((int level, string decal, bool flipped) in new[] { (1, "lvl1Decal1", false), (3, "lvl2Decal1", false), (4, "lvl2Decal1", true) })
        {
            Game.Level(level);
            Assert.True(Game.Find("tutorialBoard").active);
            Assert.Equal(decal, Game.Find("side1Decal").renderer.material.name);
            Assert.Equal(flipped, Game.Find("tutorialBoard").transform.localEulerAngles != Vector3.zero);
        }
        Game.Level(2);
        Assert.Null(Game.Find("tutorialBoard"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TimedLevel_StrikesWearTheIceDownByBand_PowerChopsMultiply_FinalFormAndThreeStarsAt0()
    {
        Game.Level(9, stars: "03333333333333333");
        timedGameManager tm = Game.Get<timedGameManager>();
        chiManagerTimed chi = Game.Get<chiManagerTimed>();
        Host.Wait(0.7f);
        // The loop also stops if the scene changes or the game pauses, so a lost clock ends it
        // rather than striking forever.
        while (tm.iceBlockHP > 0 && Host.SceneName == "timed level" && !timedGameManager.paused)
        {
            float hp = tm.iceBlockHP;
            GatherUntil(c => c > 1f, chi.GetChiPower);
            float power = chi.GetChiPower();
            Host.Wait(0.55f);
            Game.Click(320, 240);
            Host.Wait(1.6f);
            // Each strike's loss is power × 2.5 plus the timed power. For example, 1.1 chi with a
            // timed power of 0.5 takes 1.1 × 2.5 + 0.5 = 3.25 hit points.
            Assert.Equal(hp - (power * 2.5f + timedGameManager.power), tm.iceBlockHP, 3);
        }
        Assert.Contains("CONGRATULATIONS", Game.Log.ToString());
        Assert.Equal(-0.8f, Game.Find("ice7").transform.position.z);
        // Index 9 holds level 9's stars, the same indexing that puts level 1's stars at index 1 in
        // the win test.
        Assert.Equal('3', PlayerPrefs.GetString("starsEarned")[9]);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Portal_CallbackSetsTheUser_SavesSubmitTotalScore_SubmitStatsSubmits()
    {
        Game.Start();
        // The callback string gives a user id of 7, the name "ann" and the token "tok", in the
        // order the assert reads them.
        Host.Send("KongregateAPI", "OnKongregateAPILoaded", "7|ann|tok");
        KongregateAPI api = Game.Get<KongregateAPI>("KongregateAPI");
        Assert.True(api.isKongregate);
        Assert.Equal((7, "ann", "tok"), (api.userId, KongregateAPI.username, api.gameAuthToken));
        Host.Send("KongregateAPI", "SubmitStats", null);
        Assert.Contains("page: kongregate.stats.submit(\"NameOfStatistic\", 541)", Game.Log.ToString());
        Game.Click(100, 420);
        Host.Frame();
        // The same API object must still be there after the level select loads.
        Assert.Same(api, Game.Get<KongregateAPI>("KongregateAPI"));
        savedData.totalScore = 1234;
        Game.Find("levelData").SendMessage("SaveData");
        Assert.Contains("page: kongregate.stats.submit(\"TotalScore\", 1234)", Game.Log.ToString());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ScriptsWithNoCaller_StrictTestsParsesAndPrints_LayoutMovesTheHighlight_SayHello()
    {
        Game.Start();
        GameObject go = new GameObject("tests");
        strictTests strict = go.AddComponent<strictTests>();
        levelWinScript win = go.AddComponent<levelWinScript>();
        win.highlight = new GameObject("highlight");
        Host.Frame();
        Assert.Equal(999, strict.testint);
        Assert.Equal(new[] { 40, 50, 60, 70, 80, 90, 0, 0, 0, 0 }, strict.testArray);
        UnityScript.Lang.Array values = new UnityScript.Lang.Array();
        values.Push(5);
        values.Push("five");
        strict.DynamicTest(values);
        // Carriage returns are stripped because StringWriter ends lines with Environment.NewLine,
        // which on Windows is "\r\n".
        Assert.EndsWith("5\nfive\n", Game.Log.ToString().Replace("\r", ""));
        win.Layout(2);
        // The test expects Layout(2) to put the highlight at a y of 1.34.
        Assert.Equal(1.34f, win.highlight.transform.position.y);
        go.AddComponent<zaverSlashControlScript>().SayHello();
        Assert.EndsWith("hello\n", Game.Log.ToString().Replace("\r", ""));
    }
}
