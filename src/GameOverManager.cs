/*
 * Runs the game-over screen. On Start it reads the stored sound setting, difficulty and scores,
 * starts the background music, fills the score texts and tints their sprites by difficulty, then
 * loads a bottom banner ad. Each frame, Escape or a tap on a named circle destroys the banner and
 * loads the menu or gameplay scene. The scores shown are the ones GamePlayManager writes to
 * PlayerPrefs before it loads this scene.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;

/// <summary>
/// Attribute whose constructor takes a Type and ignores it; it carries no data, and nothing in
/// these files applies it.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute (Type type) { }
}

public class GameOverManager : MonoBehaviour {

    /// <summary>
    /// Created in ShowAd during Start and destroyed by HideAd, so it is already set by the time
    /// Update can leave the scene.
    /// </summary>
    public GoogleMobileAds.Api.BannerView bannerView { get; set; }

    public AudioClip touchSound;
    public Text playerScoreOutput;
    public Text highScoreOutput;
    public SpriteRenderer playerScoreSpriteRenderer;
    public SpriteRenderer highScoreSpriteRenderer;
    public Sprite playerScoreSpriteYellow;
    public Sprite playerScoreSpriteBlue;
    public Sprite playerScoreSpriteRed;
    public Sprite highScoreSpriteYellow;
    public Sprite highScoreSpriteBlue;
    public Sprite highScoreSpriteRed;
    public GameObject musicCreditGO;
    public AudioSource backgroundMusicOutput;

    private AudioSource audioOutput;
    private bool sound = true;
    private int playerScore;
    private int highScore;
    /// <summary>
    /// Defaults used when no preference is stored are sound on and Normal difficulty; playerScore
    /// and highScore stay 0 when their keys are missing.
    /// </summary>
    private int difficult = Const.DIFFICULT_NORMAL;

	// Use this for initialization
	void Start () {
        audioOutput = GetComponent<AudioSource>();
        GetPlayerPrefs();
        PlayBackgroundMusic();
        SetScores();
        ShowAd();
    }

    private void ShowAd()
    {
        this.bannerView = new BannerView("ca-app-pub-0000000000000000/0000000000", AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        this.bannerView.LoadAd(request);
    }

    private void HideAd()
    {
        this.bannerView.Destroy();
    }

    private void PlayBackgroundMusic() {
        if (sound)
        {
            backgroundMusicOutput.Play();
            musicCreditGO.SetActive(true);
        }
    }

    private void GetPlayerPrefs() {
        // Without stored keys, sound stays on and difficulty stays Normal.
        if(PlayerPrefs.HasKey(Const.PLAYER_PREFS_SOUND_KEY))
        {
            sound = PlayerPrefs.GetInt(Const.PLAYER_PREFS_SOUND_KEY) == Const.SOUND_ON;
        }
        if (PlayerPrefs.HasKey(Const.PLAYER_PREFS_DIFFICULT_KEY))
        {
            difficult = PlayerPrefs.GetInt(Const.PLAYER_PREFS_DIFFICULT_KEY);
        }
        // High scores are kept per difficulty; a difficulty value matching none of the three cases
        // leaves highScore at 0.
        switch (difficult)
        {
            case Const.DIFFICULT_EASY: GetHighScore(Const.PLAYER_PREFS_HIGH_SCORE_EASY);
                break;
            case Const.DIFFICULT_NORMAL: GetHighScore(Const.PLAYER_PREFS_HIGH_SCORE_NORMAL);
                break;
            case Const.DIFFICULT_HARD: GetHighScore(Const.PLAYER_PREFS_HIGH_SCORE_HARD);
                break;
        }
        if (PlayerPrefs.HasKey(Const.PLAYER_PREFS_PLAYER_SCORE))
        {
            playerScore = PlayerPrefs.GetInt(Const.PLAYER_PREFS_PLAYER_SCORE);
        }
    }

    private void GetHighScore(string playerPrefsHighScoreKey)
    {
        if (PlayerPrefs.HasKey(playerPrefsHighScoreKey))
        {
            highScore = PlayerPrefs.GetInt(playerPrefsHighScoreKey);
        }
    }

    private void SetScores()
    {
        playerScoreOutput.text = playerScore.ToString();
        highScoreOutput.text = highScore.ToString();
        // Easy shows blue sprites, Normal yellow and Hard red; an unknown difficulty keeps
        // whatever sprites the renderers already had.
        switch (difficult)
        {
            case Const.DIFFICULT_EASY:
                ChangeDifficultSprite(playerScoreSpriteBlue, highScoreSpriteBlue);
                break;
            case Const.DIFFICULT_NORMAL:
                ChangeDifficultSprite(playerScoreSpriteYellow, highScoreSpriteYellow);
                break;
            case Const.DIFFICULT_HARD:
                ChangeDifficultSprite(playerScoreSpriteRed, highScoreSpriteRed);
                break;
        }
    }

    private void ChangeDifficultSprite(Sprite newPlayerScoreSprite, Sprite newHighScoreSprite)
    {
        playerScoreSpriteRenderer.sprite = newPlayerScoreSprite;
        highScoreSpriteRenderer.sprite = newHighScoreSprite;
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Menu();
        }
        // Checked even on a frame where Escape was pressed, so a tap in that same frame can also
        // start a scene load.
        GameObject selectedObject = CircleBeingTouched();
        if (selectedObject != null)
        {
            if (sound)
            {
                audioOutput.PlayOneShot(touchSound);
            }
            // Routes by GameObject name, so renaming a circle in the scene breaks its tap; any
            // other touched collider only plays the touch sound.
            switch (selectedObject.name)
            {
                case Const.GAME_OVER_CIRCLE_PLAY_AGAIN:
                    PlayAgain();
                    break;
                case Const.GAME_OVER_CIRCLE_MENU:
                    Menu();
                    break;
            }
        }
	}

    private void PlayAgain()
    {
        // HideAd runs before each scene change out of this screen, because a new bannerView is
        // created on every visit.
        HideAd();
        Application.LoadLevel(Const.GAME_PLAY_SCENE);
    }

    private void Menu()
    {
        HideAd();
        Application.LoadLevel(Const.MENU_SCENE);
    }

    /// <summary>
    /// Returns the GameObject whose 2D collider lies under the first touch on the frame that touch
    /// begins, and null otherwise; a raycast with zero direction only tests the point itself.
    /// </summary>
    private GameObject CircleBeingTouched()
    {
        GameObject objectBeingTouched = null;
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                Vector3 worldPoint = Camera.main.ScreenToWorldPoint(touch.position);
                RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero);
                if (hit.collider != null)
                {
                    objectBeingTouched = hit.collider.gameObject;
                }
            }
        }

        return objectBeingTouched;
    }
}
