/*
 * Drives the main menu scene. Start reads sound and difficulty from PlayerPrefs, loads the high
 * score for that difficulty, sets the circle sprites, and starts music if sound is on. Each frame,
 * Update rotates the play circle and looks for a new touch with a 2D raycast. If something is hit,
 * it plays a click and dispatches on the object's name to start the game, cycle difficulty or
 * toggle sound. The sound, difficult and highScore fields are shared state, and a difficulty
 * change reloads the high score. Settings are written back on Escape, before loading the game
 * scene, and on pause.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public Transform playOutterCircleTransform;
    public float rotationSpeed = 30f;

    /// <summary>
    /// Private and only set here, so Rotate always uses the -1 factor.
    /// </summary>
    private bool clockwiseRotation = true;

    public SpriteRenderer playOutterCirclePointSpriteRenderer;

    public Sprite soundOnSprite;
    public Sprite soundOffSprite;

    public AudioClip touchSound;
    public AudioSource backgroundMusicOutput;

    private AudioSource audioOutput;

    public Sprite difficultCircleEasySprite;
    public Sprite difficultCircleNormalSprite;
    public Sprite difficultCircleHardSprite;

    public Sprite playOutterCirclePointEasySprite;
    public Sprite playOutterCirclePointNormalSprite;
    public Sprite playOutterCirclePointHardSprite;

    public Sprite highScoreCircleEasySprite;
    public Sprite highScoreCircleNormalSprite;
    public Sprite highScoreCircleHardSprite;

    public GameObject musicCreditGO;

    /// <summary>
    /// These defaults stand when PlayerPrefs has no stored value.
    /// </summary>
    private bool sound = true;
    private int difficult = Const.DIFFICULT_NORMAL;

    public SpriteRenderer soundCircleSpriteRenderer;
    public SpriteRenderer difficultCircleSpriteRenderer;
    public SpriteRenderer highScoreSpriteRenderer;

    public Text highScoreOutput;
    /// <summary>
    /// The high score of the current difficulty, or 0 when none is stored.
    /// </summary>
    private int highScore;

    private void Start()
    {
        // Needs an AudioSource on the same GameObject for the touch click.
        audioOutput = GetComponent<AudioSource>();
        // Prefs must be read first, because the sprite, difficulty and music steps below read
        // sound and difficult.
        GetPlayerPrefs();
        ChangeSoundCircleSprite(soundCircleSpriteRenderer);
        InitDifficult(difficultCircleSpriteRenderer);
        PlayBackgroundMusic();
    }

    private void SetHighScore()
    {
        highScoreOutput.text = highScore.ToString();
    }

    #region Player Prefs Methods
    private void GetPlayerPrefs()
    {
        if (PlayerPrefs.HasKey(Const.PLAYER_PREFS_SOUND_KEY))
        {
            // Any stored value other than SOUND_ON counts as off.
            sound = PlayerPrefs.GetInt(Const.PLAYER_PREFS_SOUND_KEY) == Const.SOUND_ON;
        }
        if (PlayerPrefs.HasKey(Const.PLAYER_PREFS_DIFFICULT_KEY))
        {
            // Not range-checked: a value outside 0–2 matches no switch case, so no high score is
            // loaded, the scene's sprites stay as they are, and difficulty touches do nothing.
            difficult = PlayerPrefs.GetInt(Const.PLAYER_PREFS_DIFFICULT_KEY);
        }
        GetPlayerPrefsHighScore();
    }

    private void GetPlayerPrefsHighScore()
    {
        // Example: difficult = 2 reads the highScoreHard key.
        switch (difficult)
        {
            case Const.DIFFICULT_EASY:
                GetHighScore(Const.PLAYER_PREFS_HIGH_SCORE_EASY);
                break;
            case Const.DIFFICULT_NORMAL:
                GetHighScore(Const.PLAYER_PREFS_HIGH_SCORE_NORMAL);
                break;
            case Const.DIFFICULT_HARD:
                GetHighScore(Const.PLAYER_PREFS_HIGH_SCORE_HARD);
                break;
        }
    }

    private void GetHighScore(string playerPrefsHighScoreKey)
    {
        if (PlayerPrefs.HasKey(playerPrefsHighScoreKey))
        {
            highScore = PlayerPrefs.GetInt(playerPrefsHighScoreKey);
        } else
        {
            // The reset matters because one field serves every difficulty; without it, a level
            // with no score would show the previous level's score.
            highScore = 0;
        }
        SetHighScore();
    }

    private void SetPlayerPrefs()
    {
        // Only sound and difficulty are written here; high scores are not touched.
        PlayerPrefs.SetInt(Const.PLAYER_PREFS_SOUND_KEY, sound ? Const.SOUND_ON : Const.SOUND_OFF);
        PlayerPrefs.SetInt(Const.PLAYER_PREFS_DIFFICULT_KEY, difficult);
        // Save writes to disk at once, so the settings survive the quit or scene load that
        // follows.
        PlayerPrefs.Save();
    }
    #endregion

    #region Sound
    /**
     * Plays the background music if sound option is on
     */
    private void PlayBackgroundMusic()
    {
        if (sound)
        {
            backgroundMusicOutput.Play();
            musicCreditGO.SetActive(true);
        }
    }
    #endregion

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            SetPlayerPrefs();
            Application.Quit();
        }

        // The play circle rotates every frame, whether or not there is a touch.
        Rotate();

        GameObject circle = CircleBeingTouched();
        if(circle != null)
        {
            // The click plays before dispatch, so turning sound off still clicks for that touch,
            // and turning it on does not.
            if (sound)
            {
                audioOutput.PlayOneShot(touchSound);
            }
            // Dispatch compares GameObject names, so renaming a circle in the scene silently
            // disables it.
            switch (circle.name)
            {
                case Const.MENU_CIRCLE_PLAY:
                    PlayTouch();
                    break;

                case Const.MENU_CIRCLE_DIFFICULT:
                    DifficultTouch(circle.GetComponent<SpriteRenderer>());
                    break;

                case Const.MENU_CIRCLE_SOUND:
                    SoundTouch(circle);
                    break;
            }
        }
    }

    private void PlayTouch()
    {
        SetPlayerPrefs();
        // Loads build index 1 after the settings are saved, so the game scene can read them.
        Application.LoadLevel(Const.GAME_PLAY_SCENE);
    }

    private void DifficultTouch(SpriteRenderer difficultCircleSpriteRenderer)
    {
        // Cycles Easy → Normal → Hard → Easy.
        switch (difficult)
        {
            case Const.DIFFICULT_EASY:
                ChangeToDifficult(difficultCircleSpriteRenderer, difficultCircleNormalSprite, playOutterCirclePointNormalSprite, highScoreCircleNormalSprite, Const.DIFFICULT_NORMAL);
                break;

            case Const.DIFFICULT_NORMAL:
                ChangeToDifficult(difficultCircleSpriteRenderer, difficultCircleHardSprite, playOutterCirclePointHardSprite, highScoreCircleHardSprite, Const.DIFFICULT_HARD);
                break;

            case Const.DIFFICULT_HARD:
                ChangeToDifficult(difficultCircleSpriteRenderer, difficultCircleEasySprite, playOutterCirclePointEasySprite, highScoreCircleEasySprite, Const.DIFFICULT_EASY);
                break;

        }
    }

    /// <summary>
    /// Applies the sprites of the current level without advancing it.
    /// </summary>
    private void InitDifficult(SpriteRenderer difficultCircleSpriteRenderer)
    {
        switch (difficult)
        {
            case Const.DIFFICULT_EASY:
                ChangeToDifficult(difficultCircleSpriteRenderer, difficultCircleEasySprite, playOutterCirclePointEasySprite, highScoreCircleEasySprite, Const.DIFFICULT_EASY);
                break;

            case Const.DIFFICULT_NORMAL:
                ChangeToDifficult(difficultCircleSpriteRenderer, difficultCircleNormalSprite, playOutterCirclePointNormalSprite, highScoreCircleNormalSprite, Const.DIFFICULT_NORMAL);
                break;

            case Const.DIFFICULT_HARD:
                ChangeToDifficult(difficultCircleSpriteRenderer, difficultCircleHardSprite, playOutterCirclePointHardSprite, highScoreCircleHardSprite, Const.DIFFICULT_HARD);
                break;

        }
    }

    private void ChangeToDifficult(SpriteRenderer difficultSpriteRenderer, Sprite newDifficultCircleSprite, Sprite newPlayOutterCirclePointSprite, Sprite newHighScoreCircleSprite, int newDifficult)
    {
        difficultSpriteRenderer.sprite = newDifficultCircleSprite;
        playOutterCirclePointSpriteRenderer.sprite = newPlayOutterCirclePointSprite;
        highScoreSpriteRenderer.sprite = newHighScoreCircleSprite;
        difficult = newDifficult;
        // Must run after difficult is updated, so the high score key matches the new level.
        GetPlayerPrefsHighScore();
    }

    private void SoundTouch(GameObject soundCircle)
    {
        // The new value is only persisted by the next SetPlayerPrefs call.
        sound = !sound;
        ChangeSoundCircleSprite(soundCircle.GetComponent<SpriteRenderer>());
        UpdateBackgroundMusic();
    }

    private void ChangeSoundCircleSprite(SpriteRenderer spriteRenderer)
    {
        spriteRenderer.sprite = sound ? soundOnSprite : soundOffSprite;
    }

    /**
     * Manages the background music behaviour when sound option
     * is changed.
     */
    private void UpdateBackgroundMusic()
    {
        if(sound)
        {
            backgroundMusicOutput.Play();
            musicCreditGO.SetActive(true);
        } else
        {
            backgroundMusicOutput.Stop();
            musicCreditGO.SetActive(false);
        }
    }

    /**
     * Checks wether the user is touching any of the buttons, 
     * and returns it or null depending of the case
     */
    private GameObject CircleBeingTouched()
    {
        GameObject touchedCircle = null;
        // Only the first finger is checked, and only in its Began phase, so holding a finger does
        // not retrigger a button.
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if(touch.phase == TouchPhase.Began)
            {
                Vector3 worldPoint = Camera.main.ScreenToWorldPoint(touch.position);
                // A zero-direction raycast returns the 2D collider under the point, so each button
                // needs a Collider2D and the scene needs a main camera.
                RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero);
                if(hit.collider != null)
                {
                    touchedCircle = hit.collider.gameObject;
                }
            }
        }
        return touchedCircle;
    }

    /**
     * Rotates the play circle by the rotation speed, clockwise or counter-clockwise
     */
    private void Rotate()
    {
        // Example: speed 30 and deltaTime 0.02 give 0.6, and the factor -1 makes it -0.6 degrees
        // on z this frame.
        float z = rotationSpeed * Time.deltaTime * (clockwiseRotation ? -1 : 1);
        playOutterCircleTransform.Rotate(new Vector3(0, 0, z));
    }

    private void OnApplicationPause()
    {
        // Saves when the app is paused, so the settings persist if it is closed while in the
        // background.
        SetPlayerPrefs();
    }
}
