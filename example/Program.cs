using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: loads the menu, then plays typed commands a frame at a time and prints
/// what a player would see and hear after each.
/// </summary>
public static class Program
{
    private const string Usage = "commands: tap X Y (a finger down at screen pixel X,Y of 480x800), back, wait N (frames), pause";

    public static void Main()
    {
        Start(Const.MENU_SCENE);
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// Loads the level and runs its first frame.
    /// </summary>
    public static void Start(int level)
    {
        Engine.loader = Scenes.Build;
        Engine.Load(level);
        Engine.Frame();
        Show();
    }

    public static void Command(string line)
    {
        string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        int x, y;
        int frames = 1;
        int level = Application.loadedLevel;
        if (words.Length == 3 && words[0] == "tap" && int.TryParse(words[1], out x) && int.TryParse(words[2], out y))
        {
            Input.AddTouch(new Vector2(x, y));
        }
        else if (words.Length == 1 && words[0] == "back")
        {
            Input.AddKeyDown(KeyCode.Escape);
        }
        else if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out frames) && frames >= 0)
        {
        }
        else if (words.Length == 1 && words[0] == "pause")
        {
            Engine.Pause();
            frames = 0;
        }
        else
        {
            Console.WriteLine(Usage);
            return;
        }
        for (int i = 0; i < frames && !Application.hasQuit; i++)
        {
            Engine.Frame();
        }
        // A level that has just loaded is shown once it has run its first frame.
        if (Application.loadedLevel != level)
        {
            Engine.Frame();
        }
        if (!Application.hasQuit)
        {
            Show();
        }
    }

    /// <summary>
    /// The level, then each active object that shows a sprite, a text, a playing sound or an
    /// animator flag that is on, or that has a collider, at its position in screen pixels.
    /// </summary>
    private static void Show()
    {
        Console.WriteLine("level " + Application.loadedLevel);
        foreach (GameObject gameObject in Engine.scene.FindAll(g => g.activeSelf))
        {
            string shown = "";
            SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null && spriteRenderer.sprite != null)
            {
                shown += " sprite " + spriteRenderer.sprite.name;
            }
            Text text = gameObject.GetComponent<Text>();
            if (text != null && !string.IsNullOrEmpty(text.text))
            {
                shown += " text \"" + text.text + "\"";
            }
            AudioSource audioSource = gameObject.GetComponent<AudioSource>();
            if (audioSource != null && audioSource.isPlaying)
            {
                shown += " plays " + audioSource.clip.name;
            }
            Animator animator = gameObject.GetComponent<Animator>();
            if (animator != null)
            {
                foreach (string flag in animator.bools.Keys)
                {
                    shown += animator.bools[flag] ? " on " + flag : "";
                }
            }
            Collider2D collider = gameObject.GetComponent<Collider2D>();
            if (collider != null)
            {
                shown += collider.isTrigger ? " trigger" : " touch";
            }
            if (shown != "")
            {
                Vector3 position = Camera.main.WorldToScreenPoint(gameObject.transform.position);
                Console.WriteLine("  " + gameObject.name + " (" + Math.Round(position.x) + "," + Math.Round(position.y) + ")" + shown);
            }
        }
    }
}
