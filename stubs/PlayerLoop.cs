// Stand-in for the Unity engine's player loop, not Unity itself: the host registers scene builders by
// name, loads a scene, runs frames and feeds the pointer, keys and tilt; it reads what a frame drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>One GUI call of a frame.</summary>
    public record Drawn(string kind, Rect rect, string text, string style);

    public static class PlayerLoop
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        static readonly Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static List<Drawn> drawing = new List<Drawn>();
        static (float x, float y)? click, pointer;
        static float time;
        internal static string pendingScene;
        internal static KeyCode? key;

        public static string scene;
        public static bool quit;
        public static List<Drawn> drawn = new List<Drawn>();
        public static readonly List<string> urls = new List<string>();

        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>An object kept out of the scene and never updated, as a prefab asset is; only its copies play.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        public static void Load(string name)
        {
            objects.Clear();
            coroutines.Clear();
            destroys.Clear();
            touching.Clear();
            pendingScene = null;
            scene = name;
            scenes[name]();
        }

        /// <summary>The components of type T in the scene.</summary>
        public static IEnumerable<T> Find<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

        public static void Click(float x, float y) => click = (x, y);
        public static void Click(string name) => click = Centre(name);
        public static void Hold(float x, float y) => pointer = (x, y);
        public static void Hold(string name) => pointer = Centre(name);
        public static void Release() => pointer = null;
        public static void Press(KeyCode pressed) => key = pressed;
        public static void Tilt(float x) => Input.acceleration = new Vector3(x, 0, 0);

        /// <summary>The centre of the button of the last frame whose text, else style name, is given.</summary>
        static (float, float) Centre(string name)
        {
            var buttons = drawn.Where(d => d.kind.EndsWith("Button")).ToList();
            var control = buttons.Find(d => d.text == name) ?? buttons.Find(d => d.style == name)
                ?? throw new ArgumentException("no button " + name + " in " + scene);
            return (control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2);
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count && !quit; i++)
                Frame();
        }

        static void Frame()
        {
            time += Time.deltaTime;
            foreach (var behaviour in Find<MonoBehaviour>().Where(b => b.gameObject.activeSelf))
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (var behaviour in Find<MonoBehaviour>().Where(b => b.gameObject.activeSelf && b.started))
                Call(behaviour, "Update");
            // Coroutines keep stepping after their object is destroyed or made inactive, until the
            // next Load; Unity stops them in both cases.
            foreach (var routine in coroutines.ToList())
            {
                if (!routine.MoveNext())
                    coroutines.Remove(routine);
            }
            Triggers();
            drawing = new List<Drawn>();
            // OnGUI runs once a frame here; Unity calls it at least twice a frame, for layout and
            // repaint, and again for each input event.
            foreach (var behaviour in Find<MonoBehaviour>().Where(b => b.gameObject.activeSelf && b.started))
                Call(behaviour, "OnGUI");
            drawn = drawing;
            click = null;
            key = null;
            foreach (var gone in destroys.Where(d => d.Value <= time).ToList())
            {
                objects.Remove(gone.Key);
                destroys.Remove(gone.Key);
            }
            if (pendingScene != null)
                Load(pendingScene);
        }

        /// <summary>Calls a private or public method by name where the behaviour has it; an exception is logged, as Unity does.</summary>
        static void Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            try
            {
                behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        /// <summary>Each pair of active colliders that overlaps now and did not the frame before enters each other.</summary>
        static void Triggers()
        {
            var colliders = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<BoxCollider>().ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider a = colliders[i], b = colliders[j];
                    Vector3 pa = a.transform.position, pb = b.transform.position;
                    // Boxes are tested on world axes, so rotation is ignored. Any two overlapping
                    // box colliders fire here. Unity calls OnTriggerEnter only when one of them is
                    // marked as a trigger and one of the objects has a Rigidbody.
                    if (Math.Abs(pa.x - pb.x) * 2 >= a.size.x + b.size.x || Math.Abs(pa.y - pb.y) * 2 >= a.size.y + b.size.y
                        || Math.Abs(pa.z - pb.z) * 2 >= a.size.z + b.size.z)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>())
                        Call(behaviour, "OnTriggerEnter", b);
                    foreach (var behaviour in b.gameObject.components.OfType<MonoBehaviour>())
                        Call(behaviour, "OnTriggerEnter", a);
                }
            }
            touching = now;
        }

        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add(routine);
        }

        internal static void Destroy(GameObject obj, float seconds) =>
            destroys[obj] = Math.Min(destroys.TryGetValue(obj, out float due) ? due : float.MaxValue, time + seconds);

        internal static bool Draw(string kind, Rect rect, string text, GUIStyle style)
        {
            drawing.Add(new Drawn(kind, rect, text, style?.name));
            var point = kind == "Button" ? click : kind == "RepeatButton" ? pointer : null;
            if (point == null || !rect.Contains(point.Value.x, point.Value.y))
                return false;
            if (kind == "Button")
                click = null;
            return true;
        }
    }
}
