// A stand-in for the Unity engine's frame loop and scene change, with Application, Time and
// Random as the scripts call them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host side: the current scene, its frames and the level loader that builds a scene.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        public static Action<int> loader;

        private static HashSet<Tuple<Collider2D, Collider2D>> overlapping = new HashSet<Tuple<Collider2D, Collider2D>>();

        /// <summary>
        /// Clears the scene and has the loader build the level.
        /// </summary>
        public static void Load(int level)
        {
            scene.Clear();
            overlapping.Clear();
            Input.Clear();
            Application.requestedLevel = -1;
            Application.hasQuit = false;
            Application.loadedLevel = level;
            loader(level);
        }

        /// <summary>
        /// One frame of 1/60 s: Start once for each new script, Update, the triggers that begin to
        /// overlap, then the level asked for, if any.
        /// </summary>
        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start", null);
                }
            }
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
            {
                Send(behaviour, "Update", null);
            }
            Triggers();
            Input.Clear();
            if (Application.requestedLevel >= 0)
            {
                int level = Application.requestedLevel;
                Console.WriteLine("load level " + level);
                Load(level);
            }
        }

        public static void Pause()
        {
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
            {
                Send(behaviour, "OnApplicationPause", true);
            }
        }

        /// <summary>
        /// The components of this type on the scene's active objects, in scene order.
        /// </summary>
        internal static List<T> Active<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in scene.FindAll(g => g.activeSelf))
            {
                found.AddRange(gameObject.components.FindAll(c => c is T).ConvertAll(c => (T)c));
            }
            return found;
        }

        private static void Triggers()
        {
            List<Collider2D> colliders = Active<Collider2D>();
            HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && a.Overlaps(b.transform.position, b.radius))
                    {
                        Tuple<Collider2D, Collider2D> pair = Tuple.Create(a, b);
                        now.Add(pair);
                        if (!overlapping.Contains(pair))
                        {
                            SendAll(a.gameObject, "OnTriggerEnter2D", b);
                            SendAll(b.gameObject, "OnTriggerEnter2D", a);
                        }
                    }
                }
            }
            overlapping = now;
        }

        private static void SendAll(GameObject gameObject, string message, object argument)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour)
                {
                    Send((MonoBehaviour)component, message, argument);
                }
            }
        }

        /// <summary>
        /// Calls the script's method of that name, private as the scripts declare them, with the
        /// argument where it takes one.
        /// </summary>
        private static void Send(MonoBehaviour behaviour, string message, object argument)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new object[] { argument });
            }
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static bool hasQuit { get; internal set; }
        internal static int requestedLevel = -1;

        /// <summary>
        /// Asks for the level, which the engine loads at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            requestedLevel = index;
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            hasQuit = true;
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return 1f / 60f; }
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// From min to max, max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
