/*
 * Calls Pointer's and BackgroundMusic's rules directly: the quarter allowance after a colour
 * change, the speed cap, the loop-count end test and the music shuffle with its credit.
 */
using System;
using UnityEngine;
using Xunit;

public class RuleTests
{
    /// <summary>
    /// Turns the pointer from one colour until it takes the other, then gives its allowance.
    /// </summary>
    private static int Allowance(Pointer pointer, int last, int current)
    {
        // Retries ChangePointer from the same starting colour until it lands on current, so the
        // allowance read belongs to that exact pair.
        do
        {
            pointer.CurrentPointerSpriteIndex = last;
            pointer.ChangePointer();
        }
        while (pointer.CurrentPointerSpriteIndex != current);
        return pointer.NextLoopNumberGameOver;
    }

    [Fact]
    public void ChangePointerAllowsTheQuartersToTheNewColourInEitherDirection()
    {
        Play.Start(Const.GAME_PLAY_SCENE);
        Pointer pointer = Play.Pointer();
        // The allowance counts quarter steps from old to new colour in the rotation direction: (1
        // − 3) mod 4 = 2 and (3 − 0) mod 4 = 3. Once inverted it counts the other way: (3 − 0) mod
        // 4 = 1 and (3 − 1) mod 4 = 2.
        Assert.Equal(2, Allowance(pointer, 3, 1));
        Assert.Equal(3, Allowance(pointer, 0, 3));
        pointer.InvertRotation();
        Assert.Equal(1, Allowance(pointer, 0, 3));
        Assert.Equal(2, Allowance(pointer, 1, 3));
    }

    [Fact]
    public void IncreaseRotationSpeedStopsAtTheMaximum()
    {
        Play.Start(Const.GAME_PLAY_SCENE);
        Pointer pointer = Play.Pointer();
        pointer.rotationSpeed = 285;
        pointer.IncreaseRotationSpeed();
        // 285 rises by 10 to 295, then stops at 300 instead of reaching 305.
        Assert.Equal(295, pointer.rotationSpeed);
        pointer.IncreaseRotationSpeed();
        Assert.Equal(300, pointer.rotationSpeed);
    }

    [Fact]
    public void TheGameEndsOnlyPastTheAllowance()
    {
        Play.Start(Const.GAME_PLAY_SCENE);
        Pointer pointer = Play.Pointer();
        pointer.NextLoopNumberGameOver = 2;
        pointer.LoopNumber = 2;
        // A loop count equal to the allowance does not end the game; one loop more does.
        Assert.False(pointer.HasGameOverByLoopNumber());
        pointer.LoopNumber = 3;
        Assert.True(pointer.HasGameOverByLoopNumber());
    }

    [Fact]
    public void ShuffleNeverRepeatsAClipAndTheCreditFollowsIt()
    {
        Play.Start(Const.GAME_PLAY_SCENE);
        BackgroundMusic music = GameObject.Find("music").GetComponent<BackgroundMusic>();
        AudioClip played = null;
        for (int i = 0; i < 30; i++)
        {
            music.Shuffle();
            music.ShowCredit();
            // The first round compares with null; after that, consecutive clips must differ.
            Assert.NotSame(played, music.audioOutput.clip);
            Assert.Equal(Array.IndexOf(music.musics, music.audioOutput.clip), Array.IndexOf(music.musicCredits, music.musicCreditSpriteRenderer.sprite));
            played = music.audioOutput.clip;
        }
    }
}
