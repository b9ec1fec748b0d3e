/*
 * Plays the game scene. The first tap at the centre starts the pointer, a tap on the pointer's own
 * colour scores, and a miss, too many passed quarters or back leave the scene; on hard the quarter
 * circles also turn.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests
{
    /// <summary>
    /// Kept in the same order as Play.HitOwnColour's checks, so CurrentPointerSpriteIndex indexes
    /// both.
    /// </summary>
    private static readonly string[] quarters = { Tags.QUARTER_CIRCLE_YELLOW, Tags.QUARTER_CIRCLE_RED, Tags.QUARTER_CIRCLE_BLUE, Tags.QUARTER_CIRCLE_PURPLE };

    [Fact]
    public void OpensWithARandomClipAndItsCreditOnlyWhenSoundIsOn()
    {
        string shown = Play.Start(Const.GAME_PLAY_SCENE, "sound=1");
        // The clip name is whatever follows the fixed prefix of the music line, and the credit
        // sprite's name must end in that same name.
        string clip = Play.Line(shown, "music").Substring("  music (240,400) plays music".Length);
        Assert.Contains("sprite musicCredit" + clip, shown);
        Assert.DoesNotContain("music", Play.Start(Const.GAME_PLAY_SCENE, "sound=0"));
    }

    [Theory]
    [InlineData(Const.DIFFICULT_NORMAL)]
    [InlineData(Const.DIFFICULT_HARD)]
    public void TheFirstTapStartsThePointerAndOnHardTheQuarters(int difficult)
    {
        string before = Play.Start(Const.GAME_PLAY_SCENE, "difficult=" + difficult);
        Play.Run("tap 240 400");
        string after = Play.Run("wait 30");
        Assert.NotEqual(Play.Line(before, "pointer"), Play.Line(after, "pointer"));
        Assert.Equal(difficult == Const.DIFFICULT_HARD, Play.Line(before, quarters[0]) != Play.Line(after, quarters[0]));
        Assert.Contains("text \"Score: 0\"", after);
    }

    [Fact]
    public void AHitScoresSpeedsUpReversesAndChangesColourAndAMissEndsTheGame()
    {
        // Difficult 2 is hard, so the quarter circles turn as well and their angle can be checked
        // below.
        Play.Start(Const.GAME_PLAY_SCENE, "sound=1", "difficult=2");
        Play.Run("tap 240 400");
        Pointer pointer = Play.Pointer();
        Transform quarterCircles = GameObject.Find("quarterCircles").transform;
        int colour = pointer.CurrentPointerSpriteIndex;
        string shown = Play.HitOwnColour();
        Assert.Contains("sound goodTouch", shown);
        Assert.Contains("text \"Score: 1\"", shown);
        Assert.Contains(" on ", Play.Line(shown, quarters[colour]));
        Assert.Equal(60f, pointer.rotationSpeed);
        Assert.NotEqual(colour, pointer.CurrentPointerSpriteIndex);
        float pointerAngle = pointer.pointerTransform.localEulerAngles.z;
        float quartersAngle = quarterCircles.localEulerAngles.z;
        Play.Run("wait 1");
        // One frame after the hit the pointer's z angle grows while the quarters' angle falls, so
        // they turn in opposite directions; this assumes neither angle wraps past 360 in that
        // frame.
        Assert.True(pointer.pointerTransform.localEulerAngles.z > pointerAngle);
        Assert.True(quarterCircles.localEulerAngles.z < quartersAngle);
        // The colour has just changed while the pointer still sits over the quarter it hit, so
        // this tap misses and loads the game-over level.
        Assert.Contains("load level 2", Play.Run("tap 240 400"));
    }

    [Theory]
    [InlineData(Const.DIFFICULT_EASY, "level 1\n")]
    [InlineData(Const.DIFFICULT_NORMAL, "load level 2\n")]
    [InlineData(Const.DIFFICULT_HARD, "load level 2\n")]
    public void PassingTooManyQuartersEndsTheGameExceptOnEasy(int difficult, string expected)
    {
        Play.Start(Const.GAME_PLAY_SCENE, "difficult=" + difficult);
        Play.Run("tap 240 400");
        Play.HitOwnColour();
        // After 1000 frames without a tap, easy still prints level 1, while normal and hard have
        // passed their allowance and loaded level 2.
        Assert.Contains(expected, Play.Run("wait 1000"));
    }

    [Theory]
    [InlineData("highScoreNormal=0", "1")]
    [InlineData("highScoreNormal=5", "5")]
    public void TheEndOfAGameSavesTheScoreAndAHigherHighScore(string stored, string highScore)
    {
        Play.Start(Const.GAME_PLAY_SCENE, "difficult=1", stored);
        Play.Run("tap 240 400");
        Play.HitOwnColour();
        Play.Run("pause");
        Assert.Contains("playerScore=1", Play.Saved());
        string shown = Play.Run("tap 240 400");
        // A stored 0 is replaced by the score of 1; a stored 5 is kept.
        Assert.Contains("highScoreNormal=" + highScore, Play.Saved());
        Assert.Contains("load level 2\n", shown);
        Assert.Contains("playerScore (240,600) sprite playerScoreYellow text \"1\"", shown);
        Assert.Contains("highScore (240,440) sprite highScoreYellow text \"" + highScore + "\"", shown);
    }

    [Fact]
    public void BackReturnsToTheMenu()
    {
        Play.Start(Const.GAME_PLAY_SCENE);
        Assert.Contains("load level 0\n", Play.Run("back"));
    }
}
