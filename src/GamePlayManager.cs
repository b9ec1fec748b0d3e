/*
 * Drives a round. The first tap starts the pointer (and, on Hard, the quarter circles) rotating,
 * and each later tap must land while the pointer is on the quarter whose colour matches its
 * current sprite. A correct tap scores, speeds up and reverses the pointer, and picks a new
 * colour; a wrong tap ends the round. On Normal and Hard the round also ends when the pointer
 * passes too many quarters without a tap, as counted by Pointer. Ending saves the score and the
 * per-difficulty high score to PlayerPrefs and loads the game-over scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour {

    public Pointer pointer;
    public QuarterCircles quarterCircles;
    public AudioClip goodTouch;
    public Text scoreOutput;
    public Text gameOver;
    public AudioSource audioOutput;
    public BackgroundMusic backgroundMusic;
    
    private int score = 0;
    private int highScore;
    private bool sound;
    private int difficult = Const.DIFFICULT_NORMAL;
    /// <summary>
    /// True until the first tap, which only starts rotation and is neither scored nor checked.
    /// </summary>
    private bool firstTouch;

	// Use this for initialization
	void Start () {
        firstTouch = true;
        // Music is shuffled only with sound on; ShowCredit needs Shuffle to have set an index
        // first.
        GetPlayerPrefs();
        if (sound)
        {
            backgroundMusic.Shuffle();
            backgroundMusic.ShowCredit();
        }
	}

    private void GetPlayerPrefs()
    {        
        // Unlike GameOverManager, there is no HasKey guard here: GetInt returns 0 for a missing
        // key, so sound is on only if the stored value, or 0, equals Const.SOUND_ON.
        sound = PlayerPrefs.GetInt(Const.PLAYER_PREFS_SOUND_KEY) == Const.SOUND_ON;
        if (PlayerPrefs.HasKey(Const.PLAYER_PREFS_DIFFICULT_KEY))
        {
            difficult = PlayerPrefs.GetInt(Const.PLAYER_PREFS_DIFFICULT_KEY);
        }
        // An unrecognised difficulty leaves highScore at 0, which is also the value SetPlayerPrefs
        // compares against.
        switch (difficult)
        {
            case Const.DIFFICULT_EASY: GetHighScore(Const.PLAYER_PREFS_HIGH_SCORE_EASY);
                break;
            case Const.DIFFICULT_NORMAL: GetHighScore(Const.PLAYER_PREFS_HIGH_SCORE_NORMAL);
                break;
            case Const.DIFFICULT_HARD: GetHighScore(Const.PLAYER_PREFS_HIGH_SCORE_HARD);
                break;
        }
    }

    private void GetHighScore(string playerPrefsHighScoreKey)
    {
        if (PlayerPrefs.HasKey(playerPrefsHighScoreKey))
        {
            highScore = PlayerPrefs.GetInt(playerPrefsHighScoreKey);
        }
    }

    private void SetHighScore(string playerPrefsHighScoreKey)
    {
        // Overwrites the stored value with no comparison; SetPlayerPrefs calls it only when score
        // exceeds the loaded highScore.
        PlayerPrefs.SetInt(playerPrefsHighScoreKey, score);        
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Const.MENU_SCENE);
        }
        bool gameOverFlag = false;
        // Clears every hit animation flag each frame before any tap is handled, so a hit flag set
        // below stays true only until the next frame.
        quarterCircles.Idle();
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                if (firstTouch == false)
                {
                    switch (difficult)
                    {
                        case Const.DIFFICULT_EASY: gameOverFlag = CheckGameOverEasy();
                            break;
                        case Const.DIFFICULT_NORMAL: gameOverFlag = CheckGameOverNormal();
                            break;
                        case Const.DIFFICULT_HARD: gameOverFlag = CheckGameOverHard();
                            break;
                    }                 
                    if (gameOverFlag == false)
                    {
                        ContinueGame();
                    }
                    else
                    {
                        GameOver();
                    }
                    // Loop counting starts after the first checked tap, so quarters passed before
                    // it never count toward a loop game over.
                    pointer.CanCountLoopNumber = true;
                }
                else
                {
                    pointer.CanRotate = true;
                    // Only Hard rotates the quarter circles.
                    switch (difficult)
                    {
                        case Const.DIFFICULT_HARD: quarterCircles.CanRotate = true;
                            break;
                    }
                    firstTouch = false;
                }
            }
        }
        // Easy has no loop limit; on Normal and Hard the round ends once LoopNumber exceeds
        // NextLoopNumberGameOver, even with no touch this frame.
        switch (difficult)
        {
            case Const.DIFFICULT_NORMAL: if (pointer.HasGameOverByLoopNumber())
                    gameOverFlag = true;
                break;
            case Const.DIFFICULT_HARD: if (pointer.HasGameOverByLoopNumber())
                    gameOverFlag = true;
                break;
        }
        if (gameOverFlag)
        {
            GameOver();
        }	
	}

    /// <summary>
    /// Ends the round if the pointer is not on the quarter matching its current sprite index, and
    /// otherwise plays that quarter's hit animation; unlike Normal and Hard it does not reset
    /// LoopNumber, which Easy never checks.
    /// </summary>
    private bool CheckGameOverEasy()
    {
        bool gameOverFlag = false;
        switch (pointer.CurrentPointerSpriteIndex)
        {
            case Const.QUARTER_CIRCLE_INDEX_YELLOW: if (pointer.IsOnYellow == false)
                {
                    gameOverFlag = true;
                }
                else
                {
                    quarterCircles.YellowHit();
                }
                break;
            case Const.QUARTER_CIRCLE_INDEX_RED: if (pointer.IsOnRed == false)
                {
                    gameOverFlag = true;
                }
                else
                {
                    quarterCircles.RedHit();
                }
                break;
            case Const.QUARTER_CIRCLE_INDEX_BLUE: if (pointer.IsOnBlue == false)
                {
                    gameOverFlag = true;
                }
                else
                {
                    quarterCircles.BlueHit();
                }
                break;
            case Const.QUARTER_CIRCLE_INDEX_PURPLE: if (pointer.IsOnPurple == false)
                {
                    gameOverFlag = true;
                }
                else
                {
                    quarterCircles.PurpleHit();
                }
                break;
        }

        return gameOverFlag;
    }

    /// <summary>
    /// Same test as Easy, but a correct hit resets LoopNumber to 0, so the loop limit counts from
    /// that hit.
    /// </summary>
    private bool CheckGameOverNormal()
    {
        bool gameOverFlag = false;
        switch (pointer.CurrentPointerSpriteIndex)
        {
            case Const.QUARTER_CIRCLE_INDEX_YELLOW:
                if (pointer.IsOnYellow == false)
                {
                    gameOverFlag = true;
                }
                else
                {
                    quarterCircles.YellowHit();
                    pointer.LoopNumber = 0;
                }
                break;
            case Const.QUARTER_CIRCLE_INDEX_RED:
                if (pointer.IsOnRed == false)
                {
                    gameOverFlag = true;
                }
                else
                {
                    quarterCircles.RedHit();
                    pointer.LoopNumber = 0;
                }
                break;
            case Const.QUARTER_CIRCLE_INDEX_BLUE:
                if (pointer.IsOnBlue == false)
                {
                    gameOverFlag = true;
                }
                else
                {
                    quarterCircles.BlueHit();
                    pointer.LoopNumber = 0;
                }
                break;
            case Const.QUARTER_CIRCLE_INDEX_PURPLE:
                if (pointer.IsOnPurple == false)
                {
                    gameOverFlag = true;
                }
                else
                {
                    quarterCircles.PurpleHit();
                    pointer.LoopNumber = 0;
                }
                break;
        }

        return gameOverFlag;
    }

    /// <summary>
    /// Identical to CheckGameOverNormal; Hard differs only in the rotating quarters handled in
    /// Update and ContinueGame.
    /// </summary>
    private bool CheckGameOverHard()
    {
        bool gameOverFlag = false;
        switch (pointer.CurrentPointerSpriteIndex)
        {
            case Const.QUARTER_CIRCLE_INDEX_YELLOW:
                if (pointer.IsOnYellow == false)
                {
                    gameOverFlag = true;
                }
                else
                {
                    quarterCircles.YellowHit();
                    pointer.LoopNumber = 0;
                }
                break;
            case Const.QUARTER_CIRCLE_INDEX_RED:
                if (pointer.IsOnRed == false)
                {
                    gameOverFlag = true;
                }
                else
                {
                    quarterCircles.RedHit();
                    pointer.LoopNumber = 0;
                }
                break;
            case Const.QUARTER_CIRCLE_INDEX_BLUE:
                if (pointer.IsOnBlue == false)
                {
                    gameOverFlag = true;
                }
                else
                {
                    quarterCircles.BlueHit();
                    pointer.LoopNumber = 0;
                }
                break;
            case Const.QUARTER_CIRCLE_INDEX_PURPLE:
                if (pointer.IsOnPurple == false)
                {
                    gameOverFlag = true;
                }
                else
                {
                    quarterCircles.PurpleHit();
                    pointer.LoopNumber = 0;
                }
                break;
        }

        return gameOverFlag;
    }

    private void ContinueGame()
    {
        if (sound)
        {
            audioOutput.PlayOneShot(goodTouch);
        }
        score++;
        scoreOutput.text = "Score: " + score;
        // Order matters: InvertRotation runs before ChangePointer, which reads the new direction
        // when it computes NextLoopNumberGameOver.
        pointer.IncreaseRotationSpeed();
        pointer.InvertRotation();
        pointer.ChangePointer();
        switch (difficult)
        {
            // On Hard the quarters also reverse and get a new random speed.
            case Const.DIFFICULT_HARD: quarterCircles.InvertRotation();
                break;
        }
    }

    private void GameOver()
    {
        // Saved before the load, so the game-over scene can read the score and high score.
        SetPlayerPrefs();
        Application.LoadLevel(Const.GAME_OVER_SCENE);
    }

    private void SetPlayerPrefs()
    {
        // The last score is always written; the difficulty's high score key changes only when
        // beaten. For example, with highScore 12, a score of 15 stores 15 and a score of 12 stores
        // nothing.
        PlayerPrefs.SetInt(Const.PLAYER_PREFS_PLAYER_SCORE, score);
        if(score > highScore)
        {
            switch (difficult)
            {
                case Const.DIFFICULT_EASY: SetHighScore(Const.PLAYER_PREFS_HIGH_SCORE_EASY);
                    break;
                case Const.DIFFICULT_NORMAL: SetHighScore(Const.PLAYER_PREFS_HIGH_SCORE_NORMAL);
                    break;
                case Const.DIFFICULT_HARD: SetHighScore(Const.PLAYER_PREFS_HIGH_SCORE_HARD);
                    break;
            }
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Also saves on an application pause, writing the running score as the last score so leaving
    /// mid-round keeps it.
    /// </summary>
    private void OnApplicationPause()
    {
        SetPlayerPrefs();
    }
}
