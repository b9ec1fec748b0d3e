/*
 * Runs the game-over scene from stored settings and checks what it prints: both scores in each
 * level's colour, with music, credit and banner, and then where each way out leads.
 */
using Xunit;

public class GameOverTests
{
    [Theory]
    [InlineData(Const.DIFFICULT_EASY, "Blue")]
    [InlineData(Const.DIFFICULT_NORMAL, "Yellow")]
    [InlineData(Const.DIFFICULT_HARD, "Red")]
    public void ShowsTheScoresInTheLevelsColoursWithMusicAndABanner(int difficult, string colour)
    {
        string shown = Play.Start(Const.GAME_OVER_SCENE, "sound=1", "difficult=" + difficult, "playerScore=3", "highScoreEasy=9", "highScoreNormal=8", "highScoreHard=7");
        Assert.Contains("sprite playerScore" + colour + " text \"3\"", shown);
        // 9 - difficult gives the stored 9, 8 or 7 only when easy, normal and hard are 0, 1 and 2,
        // as the settings in the other tests use them.
        Assert.Contains("sprite highScore" + colour + " text \"" + (9 - difficult) + "\"", shown);
        Assert.Contains("plays gameOverMusic", shown);
        Assert.Contains("sprite musicCreditGameOver", shown);
        Assert.Contains("320x50 at Bottom\nbanner ad loaded", shown);
    }

    [Theory]
    [InlineData("tap 120 240", "sound click\nbanner ad destroyed\nload level 1\n")]
    [InlineData("tap 360 240", "sound click\nbanner ad destroyed\nload level 0\n")]
    [InlineData("back", "banner ad destroyed\nload level 0\n")]
    public void PlayAgainLoadsTheGameAndMenuOrBackTheMenuAfterTheBannerGoes(string command, string expected)
    {
        Play.Start(Const.GAME_OVER_SCENE, "sound=1");
        // StartsWith fixes the order: a tap clicks before the banner is destroyed, back skips the
        // click, and the level load comes last.
        Assert.StartsWith(expected, Play.Run(command));
    }
}
