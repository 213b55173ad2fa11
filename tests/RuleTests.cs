/*
 * Pins the rules the jobs rest on by calling game methods directly. Each test first sets up a
 * scene with Game.Start or Game.Level, then forces an exact state, for example through
 * Game.SetField on private fields: a chi scale at the overload edge, a hit-point value on a band
 * boundary, a given strike count. Results are checked to the unit, so a change to a formula fails
 * here before it shows up as a broken job.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: parsing, strikes, the board, chi, stats, saves, the ice and the clock.</summary>
public class RuleTests
{
    [Fact]
    public void StringToLevel_OneAndThreeColumns_RowsRenewedForEachLevel()
    {
        Game.Start();
        levelBuilder builder = new GameObject("builder").AddComponent<levelBuilder>();
        // The fields, split by '|', are setting, reward stat, column count and then rows 1 to 3.
        // Each row is a comma list with a trailing comma, so "1,2," gives two entries.
        builder.StringToLevel("default|2|3|1,2,|3,|4,4,4,|");
        Assert.Equal((3, 2, "default"), (levelBuilder.numOfColumns, levelBuilder.rewardStat, levelBuilder.setting));
        Assert.Equal((2, 1, 3), (levelBuilder.row1.length, levelBuilder.row2.length, levelBuilder.row3.length));
        Assert.Equal((1, 2, 3, 4), ((int)levelBuilder.row1[0], (int)levelBuilder.row1[1], (int)levelBuilder.row2[0], (int)levelBuilder.row3[2]));
        // Parsing again with empty rows 2 and 3 must leave them at length 0, so nothing carries
        // over from the previous call.
        builder.StringToLevel("default|0|1|1,|||");
        Assert.Equal(1, levelBuilder.numOfColumns);
        Assert.Equal((1, 0, 0), (levelBuilder.row1.length, levelBuilder.row2.length, levelBuilder.row3.length));
    }

    [Fact]
    public void CalcStrike_BreaksFromTheTop_BreakScoresExplodeDoesNot_ForceDulls_PowerChopMultiplies_ClearPaysBonusAndLeftover()
    {
        Game.Level(4, unlocked: 4);
        gameManager gm = Game.Get<gameManager>();
        UnityScript.Lang.Array row = gm.row1objects;
        // Index 5 is the last of the six blocks, the top. After a force of 0.3 only it is gone: it
        // is moved out to a z of -100.8, and 25 points are added.
        GameObject top = (GameObject)row[5];
        row = gm.CalcStrike(row, 0.3f);
        Assert.Equal((5, 25), (row.length, gameManager.score));
        Assert.Equal(-100.8f, top.transform.position.z, 3);
        // A force of 0.57 takes four more blocks at 25 each, for a score of 100; 0.2 then breaks
        // nothing.
        row = gm.CalcStrike(row, 0.57f);
        Assert.Equal((1, 100), (row.length, gameManager.score));
        row = gm.CalcStrike(row, 0.2f);
        Assert.Equal((1, 100), (row.length, gameManager.score));
        Game.SetField(gm, "powerChopAchieved", true);
        row = gm.CalcStrike(row, 0.2f);
        // With the power chop, 0.2 × 1.5 = 0.3, and the last block uses 0.1, leaving 0.2. The
        // clear then pays 125 + 0.2 × 1000 + 5000 = 5325.
        float left = 0.2f * 1.5f - 0.1f;
        Assert.Equal((0, 125 + (int)(left * 1000 + 5000)), (row.length, gameManager.score));
        Assert.Equal(left, (float)Game.Field(gm, "remainingStrikeForce"));
    }

    [Fact]
    public void Strike_LeftoverForceAbove3BreaksTheTable_TenInAColumnIsBigChopper()
    {
        Game.Level(1, unlocked: 1);
        // A power of 4 on a short gather leaves more than 3 of force after the blocks, which
        // breaks the table and turns its collider into a trigger.
        gameManager.power = 4;
        Game.Gather(0.1f);
        Host.Wait(5);
        Assert.Contains("BREAK THE TABLE!!", Game.Log.ToString());
        Assert.True(Game.Find("table").collider.isTrigger);
        Game.Level(8);
        gameManager.power = 1.2f;
        // Zeroing chiScale and gathering for only 0.02 s keep the gathered chi near zero. Six
        // blocks left afterwards means ten broke in one strike.
        Game.SetField(Game.Get<chiManager>(), "chiScale", 0f);
        Game.Gather(0.02f);
        Host.Wait(3.1f);
        Assert.Equal(6, Game.Get<gameManager>().row1objects.length);
        Assert.Contains("BIG CHOPPER!!", Game.Log.ToString());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AnalyzeBoard_MergesTheRemainingRowIntoRow1AndStepsDukeOver_LeavesThreeFullRows()
    {
        Game.Level(5);
        gameManager gm = Game.Get<gameManager>();
        // Emptying row 1 on level 5 makes AnalyzeBoard merge the remaining row into row 1 as five
        // blocks in one column, and the duke steps over to an x of -1.1.
        gm.row1objects = new UnityScript.Lang.Array();
        Assert.True(gm.AnalyzeBoard());
        Assert.Equal((5, 0, 1), (gm.row1objects.length, gm.row2objects.length, gm.numOfColumns));
        Assert.Contains("animating duke (StepRight)", Game.Screen);
        Host.Wait(1.1f);
        Assert.Equal(-1.1f, Game.Find("duke").transform.position.x, 3);
        Game.Level(10);
        gm = Game.Get<gameManager>();
        // With three full rows of eight, AnalyzeBoard returns false and the board is left as it
        // was.
        Assert.False(gm.AnalyzeBoard());
        Assert.Equal((8, 8, 8, 3), (gm.row1objects.length, gm.row2objects.length, gm.row3objects.length, gm.numOfColumns));
    }

    [Fact]
    public void Chi_OverloadsOnlyAboveLimitPlusBuffer()
    {
        // A chi scale exactly at limit plus buffer must not overload; 0.01 above it must.
        foreach (float over in new[] { 0f, 0.01f })
        {
            Game.Level(1, unlocked: 1);
            chiManager chi = Game.Get<chiManager>();
            Host.Press(320, 240);
            Host.Wait(1);
            Game.SetField(chi, "chiPulsing", false);
            Game.SetField(chi, "chiScale", gameManager.limit + Game.Get<gameManager>().chiLimitBuffer + over);
            Host.Release();
            Assert.Equal(over > 0, Game.Screen.Contains("animating duke (fall)"));
        }
    }

    [Fact]
    public void TimedChi_LimitRingStaysWhiteBelowTheTimedLimit_NotTheBlocksLimit()
    {
        Game.Level(9, stars: "03333333333333333");
        // The blocks limit is set to 1.25, so the test can hold chi between that and the timed
        // limit. A white ring there shows the ring follows the timed limit.
        gameManager.limit = 1.25f;
        Host.Wait(0.7f);
        chiManagerTimed chi = Game.Get<chiManagerTimed>();
        Host.Press(320, 240);
        for (int i = 0; i < 200 && chi.GetChiPower() < 1.3f; i++) Host.Frame();
        Host.Frame();
        Assert.InRange(chi.GetChiPower(), 1.25f, timedGameManager.limit);
        Assert.Equal("white", Game.Find("chiLimit").renderer.material.name);
    }

    [Fact]
    public void SaveData_LoadData_NewSave_RoundTrip_SetNewStarsKeepsTheBest()
    {
        Game.Start(1, unlocked: 4, stars: "01200000000000000");
        savedData saved = Game.Get<savedData>("levelData");
        Assert.Equal((4, 3), (savedData.levelsUnlocked, savedData.totalStars));
        // Each Vector2 is a level and a star count. Level 2 rises from 2 to 3, level 1 keeps its
        // 0, and level 3 goes from 0 to 2, giving "0132" and a total of 6.
        saved.SetNewStars(new Vector2(2, 3));
        saved.SetNewStars(new Vector2(1, 0));
        saved.SetNewStars(new Vector2(3, 2));
        saved.SaveData();
        Assert.Equal("01320000000000000", PlayerPrefs.GetString("starsEarned"));
        saved.LoadData();
        Assert.Equal((6, 2), (savedData.totalStars, savedData.starsEarnedList[3]));
        saved.NewSave();
        saved.LoadData();
        Assert.Equal((1, 0, 1), (savedData.levelsUnlocked, savedData.totalStars, savedData.levelsBellRungList[0]));
        // After Host.Reset, LoadData must still report at least one unlocked level.
        Host.Reset();
        savedData.levelsUnlocked = 0;
        saved.LoadData();
        Assert.Equal(1, savedData.levelsUnlocked);
    }

    [Fact]
    public void IceBlock_ChangesModelByHitPointBand_OnceABand_FinalFormLast()
    {
        Game.Level(9);
        iceBlockManager ice = Game.Get<iceBlockManager>();
        // Band edges: 26 shows ice1 and 25 shows ice2; 20.5 stays ice2 and 20 shows ice3. The
        // models go on down in steps of 5, and -3 still shows ice6.
        foreach ((float hp, string model) in new[] { (26f, "ice1"), (25f, "ice2"), (20.5f, "ice2"), (20f, "ice3"), (15f, "ice4"), (10f, "ice5"), (5f, "ice6"), (-3f, "ice6") })
        {
            ice.HitPointsChange(hp);
            Assert.Equal(model, Regex.Match(Game.Screen, "renderer (ice\\d) at").Groups[1].Value);
        }
        ice.IceFinalForm();
        Assert.Equal(-0.8f, Game.Find("ice7").transform.position.z);
        Assert.Single(Regex.Matches(Game.Screen, "renderer ice\\d"));
    }

    [Fact]
    public void TimedClock_RunsFrom60_DrumsUnder10_LosesAt0()
    {
        Game.Level(9);
        Host.Wait(1);
        Assert.Equal(":59", Game.Get<GUIText>("timer").text);
        Assert.Contains("playing normalMusic", Game.Screen);
        // At 1 + 50.2 = 51.2 s, fewer than 10 s remain, so the drum music must have replaced the
        // normal music.
        Host.Wait(50.2f);
        Assert.Contains("playing drumMusic", Game.Screen);
        Assert.DoesNotContain("playing normalMusic", Game.Screen);
        // At 61.2 s the clock shows ":0", and the game is paused with a time scale of 0.
        Host.Wait(10);
        Assert.Equal(":0", Game.Get<GUIText>("timer").text);
        Assert.True(timedGameManager.paused);
        Assert.Equal(0, Time.timeScale);
        Host.Frame();
        Assert.Contains("button \"REPLAY\"", Game.Screen);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void UpdateStats_AddsTheRewardForTheStarsEarnedToItsStat()
    {
        Game.Level(3);
        gameManager gm = Game.Get<gameManager>();
        // Two strikes on level 3 add 1 to the first stat. A second call with four strikes must
        // leave the stats where the first call put them.
        Game.SetField(gm, "numOfStrikes", 2);
        gm.UpdateStats();
        Assert.Equal(new Vector3(1, 0, 0), gameManager.stats);
        Game.SetField(gm, "numOfStrikes", 4);
        gm.UpdateStats();
        Assert.Equal(new Vector3(1, 0, 0), gameManager.stats);
    }
}
