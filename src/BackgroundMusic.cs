/*
 * Plays a random clip from musics, redrawing until it differs from the last one played; ShowCredit
 * then shows the sprite at the same index in musicCredits, so it must follow Shuffle.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour {

    public AudioSource audioOutput;
    public AudioClip[] musics;
    public SpriteRenderer musicCreditSpriteRenderer;
    public Sprite[] musicCredits;

    /// <summary>
    /// int.MaxValue means nothing has played yet, so the first draw is always kept.
    /// </summary>
    private int currentMusicIndex = int.MaxValue;

	public void Shuffle()
    {
        int musicIndex = GenerateRandomMusicIndex();
        while(currentMusicIndex != int.MaxValue && musicIndex == currentMusicIndex)
        {
            musicIndex = GenerateRandomMusicIndex();
        }
        audioOutput.clip = musics[musicIndex];
        audioOutput.Play();
        currentMusicIndex = musicIndex;
    }

    public void ShowCredit()
    {
        musicCreditSpriteRenderer.sprite = musicCredits[currentMusicIndex];
    }

    private int GenerateRandomMusicIndex()
    {
        return UnityEngine.Random.Range(0, musics.Length);
    }
}
