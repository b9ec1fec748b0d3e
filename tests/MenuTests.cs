/*
 * Drives the menu scene from stored settings. The sound circle at (360,200), the difficulty circle
 * at (120,200) and the play circle at (240,440) are tapped by coordinate, and each test checks the
 * printed sprites and music or the settings saved by play, pause or back.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void OpensWithTheStoredSettingsAndTurnsThePlayCircle()
    {
        string shown = Play.Start(Const.MENU_SCENE, "sound=1", "difficult=0", "highScoreEasy=7");
        Assert.Contains("soundCircle (360,200) sprite soundOn touch", shown);
        Assert.Contains("difficultCircle (120,200) sprite difficultCircleEasy touch", shown);
        Assert.Contains("sprite highScoreCircleEasy text \"7\"", shown);
        Assert.Contains("plays menuMusic", shown);
        Assert.Contains("sprite musicCreditMenu", shown);
        string point = Play.Line(shown, "playOutterCirclePoint");
        Assert.Contains("sprite playOutterCirclePointEasy", point);
        // Thirty frames later the point's line differs, which shows that the play circle turns.
        Assert.NotEqual(point, Play.Line(Play.Run("wait 30"), "playOutterCirclePoint"));
    }

    [Fact]
    public void TheSoundCircleFlipsSoundAndClicksOnlyWhileItIsOn()
    {
        Play.Start(Const.MENU_SCENE, "sound=1");
        string off = Play.Run("tap 360 200");
        // The click is printed first because sound is still on when the tap lands; turning sound
        // back on below gives no click.
        Assert.StartsWith("sound click", off);
        Assert.Contains("sprite soundOff", off);
        Assert.DoesNotContain("menuMusic", off);
        Assert.DoesNotContain("musicCredit", off);
        string on = Play.Run("tap 360 200");
        Assert.DoesNotContain("sound click", on);
        Assert.Contains("sprite soundOn", on);
        Assert.Contains("plays menuMusic", on);
        Assert.Contains("sprite musicCreditMenu", on);
    }

    [Fact]
    public void TheDifficultyCircleCyclesAndShowsEachLevelsHighScore()
    {
        // Cycling goes easy, normal, hard and back to easy; hard has no stored score, so its
        // circle shows 0.
        Play.Start(Const.MENU_SCENE, "difficult=0", "highScoreNormal=4");
        string normal = Play.Run("tap 120 200");
        Assert.Contains("sprite difficultCircleNormal", normal);
        Assert.Contains("sprite playOutterCirclePointNormal", normal);
        Assert.Contains("sprite highScoreCircleNormal text \"4\"", normal);
        string hard = Play.Run("tap 120 200");
        Assert.Contains("sprite difficultCircleHard", hard);
        Assert.Contains("sprite highScoreCircleHard text \"0\"", hard);
        Assert.Contains("sprite difficultCircleEasy", Play.Run("tap 120 200"));
    }

    [Fact]
    public void ThePlayCircleSavesTheSettingsAndLoadsTheGame()
    {
        Play.Start(Const.MENU_SCENE, "sound=1", "difficult=1");
        Play.Run("tap 120 200");
        string shown = Play.Run("tap 240 440");
        Assert.Contains("load level 1\n", shown);
        Assert.Contains("level 1\n", shown);
        // Settings are saved sound first, then difficult, which is 2 because the tap moved it on
        // from 1.
        Assert.Contains("sound=1\ndifficult=2", Play.Saved());
    }

    [Fact]
    public void BackAndPauseSaveTheSettingsAndBackQuits()
    {
        Play.Start(Const.MENU_SCENE, "sound=1", "difficult=1");
        // The tap turns sound off before pause saves it, and the next tap turns it back on before
        // back saves it and quits.
        Play.Run("tap 360 200", "pause");
        Assert.Contains("sound=0", Play.Saved());
        Assert.Contains("quit", Play.Run("tap 360 200", "back"));
        Assert.True(Application.hasQuit);
        Assert.Contains("sound=1", Play.Saved());
    }
}
