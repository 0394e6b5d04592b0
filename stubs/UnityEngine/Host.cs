// Stand-in for the Unity engine: the player loop that a host drives, one frame of 0.02 s a call.
// Scenes are builders registered by name; there is no rendering, sound output or physics beyond
// trigger overlaps of circles.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, int due)> invokes = new List<(MonoBehaviour, string, int)>();
        internal static int frame;
        internal static string loading;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        private static HashSet<KeyCode> tapped = new HashSet<KeyCode>();
        private static readonly List<GameObject> clicked = new List<GameObject>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // Every object of the current scene goes, and the builder registered under the name makes the new one,
        // whose behaviours start at once, so that a host shows the scene as its first frame begins.
        public static void Load(string name)
        {
            foreach (var o in objects)
            {
                o.destroyed = true;
            }
            objects.Clear();
            destroying.Clear();
            invokes.Clear();
            touching.Clear();
            clicked.Clear();
            loading = null;
            quit = false;
            scene = name;
            scenes[name]();
            StartPending();
        }

        // Takes a template out of the scene: it gets no messages and collides with nothing.
        public static GameObject Prefab(GameObject template)
        {
            objects.Remove(template);
            return template;
        }

        public static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy);

        public static GameObject Find(string name) => Active().FirstOrDefault(o => o.name == name);

        public static void Tap(KeyCode key) => tapped.Add(key);

        // A click lands in the next frame, after the behaviours that were waiting for it have started.
        public static void Click(GameObject target) => clicked.Add(target);

        private static void Press(GameObject target)
        {
            var button = target.GetComponent<UI.Button>();
            if (button)
            {
                if (button.interactable && target.activeInHierarchy)
                {
                    Call(button.onClick);
                }
            }
            else if (target.GetComponent<Collider2D>())
            {
                Send(target, "OnMouseDown");
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !quit; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            keys = tapped;
            tapped = new HashSet<KeyCode>();
            StartPending();
            var clicks = clicked.ToList();
            clicked.Clear();
            foreach (var target in clicks)
            {
                Press(target);
            }
            // What a click showed starts before its first update, as in Unity.
            StartPending();
            foreach (var behaviour in Behaviours().Where(Running))
            {
                Send(behaviour, "FixedUpdate");
            }
            Collide();
            foreach (var behaviour in Behaviours().Where(Running))
            {
                Send(behaviour, "Update");
            }
            foreach (var call in invokes.Where(i => i.due <= frame).ToList())
            {
                invokes.Remove(call);
                Send(call.target, call.method);
            }
            foreach (var o in destroying)
            {
                Remove(o);
            }
            destroying.Clear();
            if (loading != null)
            {
                Load(loading);
            }
        }

        private static void StartPending()
        {
            foreach (var behaviour in Behaviours().Where(b => !b.started && b.enabled && b.gameObject.activeInHierarchy))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
        }

        // Newest first, so that an item moves before a fixed point under it reads its position.
        private static List<MonoBehaviour> Behaviours() =>
            Enumerable.Reverse(objects).SelectMany(o => Enumerable.Reverse(o.components)).OfType<MonoBehaviour>().ToList();

        // Checked at call time: a message can switch another behaviour or object off.
        private static bool Running(MonoBehaviour b) => b.started && b.enabled && b.gameObject.activeInHierarchy;

        private static void Collide()
        {
            var colliders = Active().SelectMany(o => o.GetComponents<Collider2D>()).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    if (Vector2.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
            }
            touching = now;
        }

        private static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            foreach (var child in o.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        private static void Send(GameObject target, string message, params object[] args)
        {
            foreach (var behaviour in target.GetComponents<MonoBehaviour>())
            {
                Send(behaviour, message, args);
            }
        }

        // Messages are found by name, private ones too, as Unity does.
        private static void Send(MonoBehaviour target, string message, params object[] args)
        {
            var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                Call(() => method.Invoke(target, args));
            }
        }

        // An exception in a script is logged and the game goes on, as in Unity.
        private static void Call(Action action)
        {
            try
            {
                action?.Invoke();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine((e as TargetInvocationException)?.InnerException ?? e);
            }
        }
    }
}
