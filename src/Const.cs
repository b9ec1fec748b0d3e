/// <summary>
/// Shared constants: quarter-circle indices 0–3, difficulty levels 0–2 (easy, normal, hard), and
/// sound flags stored as 1 or 0. PlayerPrefs keys cover sound, difficulty, player score and one
/// high score per difficulty. There are GameObject names for the menu and game-over circles, which
/// MenuManager compares against touched objects, and scene build indices, one of which MenuManager
/// passes to Application.LoadLevel.
/// </summary>
public static class Const
{
    public const int QUARTER_CIRCLE_INDEX_YELLOW = 0;
    public const int QUARTER_CIRCLE_INDEX_RED = 1;
    public const int QUARTER_CIRCLE_INDEX_BLUE = 2;
    public const int QUARTER_CIRCLE_INDEX_PURPLE = 3;

    public const int DIFFICULT_EASY = 0;
    public const int DIFFICULT_NORMAL = 1;
    public const int DIFFICULT_HARD = 2;

    public const int SOUND_ON = 1;
    public const int SOUND_OFF = 0;

    public const string PLAYER_PREFS_SOUND_KEY = "sound";
    public const string PLAYER_PREFS_DIFFICULT_KEY = "difficult";
    public const string PLAYER_PREFS_PLAYER_SCORE = "playerScore";

    public const string PLAYER_PREFS_HIGH_SCORE_EASY = "highScoreEasy";
    public const string PLAYER_PREFS_HIGH_SCORE_NORMAL = "highScoreNormal";
    public const string PLAYER_PREFS_HIGH_SCORE_HARD = "highScoreHard";

    public const string MENU_CIRCLE_PLAY = "playCircle";
    public const string MENU_CIRCLE_DIFFICULT = "difficultCircle";
    public const string MENU_CIRCLE_SOUND = "soundCircle";

    public const string GAME_OVER_CIRCLE_PLAY_AGAIN = "playAgainCircle";
    public const string GAME_OVER_CIRCLE_MENU = "menuCircle";

    public const int MENU_SCENE = 0;
    public const int GAME_PLAY_SCENE = 1;
    public const int GAME_OVER_SCENE = 2;
}
