// A stand-in for Unity's sprites, sounds, animators and UI text: they hold what a player would
// see and hear, and a one-shot sound prints its clip.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A blank placeholder image, known by its name.
    /// </summary>
    public class Sprite
    {
        public string name;

        public Sprite(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// A silent placeholder sound, known by its name.
    /// </summary>
    public class AudioClip
    {
        public string name;

        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    /// <summary>
    /// Keeps the bools its scripts set, by name.
    /// </summary>
    public class Animator : Component
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
