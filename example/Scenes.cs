/*
 * Builds each level's objects when Engine.Load clears the scene and calls Build with the level
 * number. Each builder makes GameObjects, which add themselves to the scene, gives them colliders,
 * renderers, texts and sounds, then adds the game scripts and fills their fields with those parts.
 * Nothing here runs a script: the engine's next frame calls their Start and Update, so all wiring
 * is done by the time Build returns. Object and Circle are the common helpers, and Music makes the
 * source and hidden credit that the menu and game-over levels share.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three levels as their Unity scenes hold them: the objects, their components and the
/// scripts' public fields, with named blank placeholders for the art and the sounds. The world is
/// 6 units wide and 10 high, its centre in the middle of the screen.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A level number that matches none of the three cases builds nothing, which leaves the scene
    /// empty after Load has cleared it.
    /// </summary>
    public static void Build(int level)
    {
        switch (level)
        {
            case Const.MENU_SCENE:
                Menu();
                break;
            case Const.GAME_PLAY_SCENE:
                GamePlay();
                break;
            case Const.GAME_OVER_SCENE:
                GameOver();
                break;
        }
    }

    /// <summary>
    /// x and y go into localPosition. Under a parent, the stub Transform turns them by the parent's
    /// angle and adds the parent's position, so they are offsets from the parent and not world
    /// coordinates.
    /// </summary>
    private static GameObject Object(string name, float x, float y, Transform parent = null)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        gameObject.transform.parent = parent;
        return gameObject;
    }

    /// <summary>
    /// A collider with no renderer: this is what Physics2D.Raycast finds under a tap. With
    /// isTrigger set, it can start the engine's enter checks, which need a trigger on at least one
    /// side of each pair.
    /// </summary>
    private static GameObject Circle(string name, float x, float y, float radius, bool isTrigger = false)
    {
        GameObject gameObject = Object(name, x, y);
        Collider2D collider = gameObject.AddComponent<Collider2D>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return gameObject;
    }

    /// <summary>
    /// The music's source, and its credit, hidden until the music plays.
    /// </summary>
    private static AudioSource Music(string clip, string credit, out GameObject musicCredit)
    {
        AudioSource music = Object("music", 0, 0).AddComponent<AudioSource>();
        // The clip is only assigned here, so isPlaying stays false until Play is called.
        music.clip = new AudioClip(clip);
        musicCredit = Object("musicCredit", 0, -4.5f);
        musicCredit.AddComponent<SpriteRenderer>().sprite = new Sprite(credit);
        // Inactive objects are skipped by Show, Raycast and the engine's script calls, so the
        // credit stays unseen until something calls SetActive(true) on it.
        musicCredit.SetActive(false);
        return music;
    }

    private static void Menu()
    {
        GameObject musicCredit;
        AudioSource music = Music("menuMusic", "musicCreditMenu", out musicCredit);
        GameObject highScoreCircle = Object("highScoreCircle", 0, 3);
        // Under the stub camera, radius 1.2 round (0, 0.5) is 96 pixels round screen point (240,
        // 440): 0*80+240 and 0.5*80+400.
        Circle(Const.MENU_CIRCLE_PLAY, 0, 0.5f, 1.2f);
        GameObject playOutterCircle = Object("playOutterCircle", 0, 0.5f);
        // A child at local (0, 1.5) of the ring at (0, 0.5), so at angle 0 its world position is
        // (0, 2), and a turn of the ring carries it round at distance 1.5.
        GameObject playOutterCirclePoint = Object("playOutterCirclePoint", 0, 1.5f, playOutterCircle.transform);
        // The difficulty and sound circles are centred at screen (120, 200) and (360, 200), each
        // with a radius of 64 pixels.
        GameObject difficultCircle = Circle(Const.MENU_CIRCLE_DIFFICULT, -1.5f, -2.5f, 0.8f);
        GameObject soundCircle = Circle(Const.MENU_CIRCLE_SOUND, 1.5f, -2.5f, 0.8f);

        GameObject managerObject = Object("menuManager", 0, 0);
        managerObject.AddComponent<AudioSource>();
        // The manager is added after every object it refers to exists, and its fields are all
        // filled before the first frame calls its Start.
        MenuManager manager = managerObject.AddComponent<MenuManager>();
        manager.playOutterCircleTransform = playOutterCircle.transform;
        manager.playOutterCirclePointSpriteRenderer = playOutterCirclePoint.AddComponent<SpriteRenderer>();
        manager.soundOnSprite = new Sprite("soundOn");
        manager.soundOffSprite = new Sprite("soundOff");
        manager.touchSound = new AudioClip("click");
        manager.backgroundMusicOutput = music;
        manager.difficultCircleEasySprite = new Sprite("difficultCircleEasy");
        manager.difficultCircleNormalSprite = new Sprite("difficultCircleNormal");
        manager.difficultCircleHardSprite = new Sprite("difficultCircleHard");
        manager.playOutterCirclePointEasySprite = new Sprite("playOutterCirclePointEasy");
        manager.playOutterCirclePointNormalSprite = new Sprite("playOutterCirclePointNormal");
        manager.playOutterCirclePointHardSprite = new Sprite("playOutterCirclePointHard");
        manager.highScoreCircleEasySprite = new Sprite("highScoreCircleEasy");
        manager.highScoreCircleNormalSprite = new Sprite("highScoreCircleNormal");
        manager.highScoreCircleHardSprite = new Sprite("highScoreCircleHard");
        manager.musicCreditGO = musicCredit;
        // Each field gets a fresh component, and highScoreCircle carries both a sprite renderer
        // and the high-score text.
        manager.soundCircleSpriteRenderer = soundCircle.AddComponent<SpriteRenderer>();
        manager.difficultCircleSpriteRenderer = difficultCircle.AddComponent<SpriteRenderer>();
        manager.highScoreSpriteRenderer = highScoreCircle.AddComponent<SpriteRenderer>();
        manager.highScoreOutput = highScoreCircle.AddComponent<Text>();
    }

    /// <summary>
    /// The ring has a radius of 2 round the centre. Clockwise from the upper right lie the yellow,
    /// red, blue and purple quarters, and the pointer starts in the yellow one.
    /// </summary>
    private static void GamePlay()
    {
        GameObject quarterCirclesObject = Object("quarterCircles", 0, 0);
        QuarterCircles quarterCircles = quarterCirclesObject.AddComponent<QuarterCircles>();
        string[] tags = { Tags.QUARTER_CIRCLE_YELLOW, Tags.QUARTER_CIRCLE_RED, Tags.QUARTER_CIRCLE_BLUE, Tags.QUARTER_CIRCLE_PURPLE };
        Animator[] animators = new Animator[4];
        for (int i = 0; i < 4; i++)
        {
            // For i from 0 to 3 the angle is 45, -45, -135 and -225 degrees. At radius 2 that puts
            // the centres near (1.41, 1.41), (1.41, -1.41), (-1.41, -1.41) and (-1.41, 1.41), so
            // the quarters run clockwise from the upper right.
            double angle = (45 - 90 * i) * Math.PI / 180;
            // Each quarter's name and tag are both its colour's tag string.
            GameObject quarter = Circle(tags[i], (float)(2 * Math.Cos(angle)), (float)(2 * Math.Sin(angle)), 1.4f, true);
            // The parent sits at the origin with angle 0, so giving each quarter this parent
            // leaves its world position as it is.
            quarter.transform.parent = quarterCirclesObject.transform;
            quarter.tag = tags[i];
            animators[i] = quarter.AddComponent<Animator>();
        }
        quarterCircles.animator1 = animators[0];
        quarterCircles.animator2 = animators[1];
        quarterCircles.animator3 = animators[2];
        quarterCircles.animator4 = animators[3];

        GameObject pointerPivot = Object("pointerPivot", 0, 0);
        // The pointer starts at about the yellow quarter's centre. Their radii add up to 1.6, so
        // the first frame's trigger check sends OnTriggerEnter2D to both.
        GameObject pointerObject = Circle("pointer", 1.414f, 1.414f, 0.2f, true);
        pointerObject.transform.parent = pointerPivot.transform;
        pointerObject.AddComponent<SpriteRenderer>();
        Pointer pointer = pointerObject.AddComponent<Pointer>();
        // pointerTransform is the pivot, not the pointer's own transform. Under the stub
        // Transform, a turn of the pivot carries the pointer round the centre at radius 2.
        pointer.pointerTransform = pointerPivot.transform;
        // The sprites are in the same order as the tags array: yellow, red, blue, purple.
        pointer.pointerSprites = new Sprite[] { new Sprite("pointerYellow"), new Sprite("pointerRed"), new Sprite("pointerBlue"), new Sprite("pointerPurple") };

        GameObject musicObject = Object("music", 0, 0);
        BackgroundMusic backgroundMusic = musicObject.AddComponent<BackgroundMusic>();
        backgroundMusic.audioOutput = musicObject.AddComponent<AudioSource>();
        backgroundMusic.musics = new AudioClip[] { new AudioClip("music1"), new AudioClip("music2"), new AudioClip("music3") };
        // This renderer has no sprite yet, and Show lists a sprite only once one is set.
        backgroundMusic.musicCreditSpriteRenderer = Object("musicCredit", 0, -4.5f).AddComponent<SpriteRenderer>();
        backgroundMusic.musicCredits = new Sprite[] { new Sprite("musicCredit1"), new Sprite("musicCredit2"), new Sprite("musicCredit3") };

        GameObject managerObject = Object("gamePlayManager", 0, 0);
        GamePlayManager manager = managerObject.AddComponent<GamePlayManager>();
        manager.pointer = pointer;
        manager.quarterCircles = quarterCircles;
        manager.goodTouch = new AudioClip("goodTouch");
        manager.scoreOutput = Object("score", 0, 4).AddComponent<Text>();
        // The score reads "Score: 0" from the start, while the gameOver text is left empty, so
        // Show leaves it out.
        manager.scoreOutput.text = "Score: 0";
        manager.gameOver = Object("gameOver", 0, 3).AddComponent<Text>();
        manager.audioOutput = managerObject.AddComponent<AudioSource>();
        manager.backgroundMusic = backgroundMusic;
    }

    private static void GameOver()
    {
        GameObject musicCredit;
        AudioSource music = Music("gameOverMusic", "musicCreditGameOver", out musicCredit);
        GameObject playerScore = Object("playerScore", 0, 2.5f);
        GameObject highScore = Object("highScore", 0, 0.5f);
        // These circles are centred at screen (120, 240) and (360, 240), each with a radius of 64
        // pixels.
        Circle(Const.GAME_OVER_CIRCLE_PLAY_AGAIN, -1.5f, -2f, 0.8f);
        Circle(Const.GAME_OVER_CIRCLE_MENU, 1.5f, -2f, 0.8f);

        GameObject managerObject = Object("gameOverManager", 0, 0);
        managerObject.AddComponent<AudioSource>();
        GameOverManager manager = managerObject.AddComponent<GameOverManager>();
        manager.touchSound = new AudioClip("click");
        // The player score and the high score each carry a Text and a SpriteRenderer on one
        // object.
        manager.playerScoreOutput = playerScore.AddComponent<Text>();
        manager.highScoreOutput = highScore.AddComponent<Text>();
        manager.playerScoreSpriteRenderer = playerScore.AddComponent<SpriteRenderer>();
        manager.highScoreSpriteRenderer = highScore.AddComponent<SpriteRenderer>();
        manager.playerScoreSpriteYellow = new Sprite("playerScoreYellow");
        manager.playerScoreSpriteBlue = new Sprite("playerScoreBlue");
        manager.playerScoreSpriteRed = new Sprite("playerScoreRed");
        manager.highScoreSpriteYellow = new Sprite("highScoreYellow");
        manager.highScoreSpriteBlue = new Sprite("highScoreBlue");
        manager.highScoreSpriteRed = new Sprite("highScoreRed");
        manager.musicCreditGO = musicCredit;
        manager.backgroundMusicOutput = music;
    }
}
