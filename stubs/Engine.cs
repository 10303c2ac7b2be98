// Stand-in for the Unity engine's player loop: the part of the stand-in that a host drives. The host
// lists the build's scenes, each with the code that builds its objects, runs frames and gives mouse
// and key input; this runs the scripts' messages, coroutines and 2D box physics in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60;

        /// <summary>The build's scenes in order: the build index is the place.</summary>
        public static (string name, Action build)[] Scenes = new (string, Action)[0];

        static double time => frame * (double)FrameTime;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static bool building;
        internal static Scene scene;
        internal static KeyCode? keyDown;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static int frame, pendingScene = -1;
        static GameObject pressed, held;
        static bool pressNow, releaseNow;

        public static void Print(string line) { Console.WriteLine(line); }

        /// <summary>Empties the world: no objects, no pending input, time 0.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            routines.Clear();
            touching.Clear();
            frame = 0;
            pendingScene = -1;
            pressed = held = null;
            pressNow = releaseNow = false;
            keyDown = null;
            Application.hasQuit = false;
        }

        /// <summary>Any object of that name, the active ones first: what the host looks at.</summary>
        public static GameObject FindAny(string name) => GameObject.Find(name) ?? objects.Find(o => o.name == name);

        public static void Press(GameObject target)
        {
            pressed = target;
            pressNow = true;
            MoveMouse(target.transform.position);
        }

        public static void MoveMouse(Vector3 world) { Input.mousePosition = Camera.main.WorldToScreenPoint(world); }
        public static void Release() { releaseNow = true; }
        /// <summary>The key goes down, and up again, in the next frame.</summary>
        public static void Key(KeyCode key) { keyDown = key; }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
        }

        public static void Frame()
        {
            if (pendingScene >= 0) LoadNow();
            foreach (var b in Behaviours().Where(b => !b.awoken)) Awake(b);
            foreach (var b in Behaviours().Where(b => b.enabled && !b.started && !b.destroyed))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            Mouse();
            foreach (var b in Behaviours().Where(b => b.started && b.enabled))
                if (!b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update", null);
            foreach (var r in routines.ToArray())
            {
                if (r.owner.destroyed) routines.Remove(r);
                else if (frame > r.frame && time >= r.at && !r.Next()) routines.Remove(r);
            }
            Physics();
            foreach (var o in destroyQueue.ToArray())
            {
                if (o is GameObject go) Kill(go);
                else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            destroyQueue.Clear();
            keyDown = null;
            frame++;
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static GameObject Root(GameObject go) => go.transform.parent == null ? go : Root(go.transform.parent.gameObject);

        internal static void Load(int index, string name)
        {
            if (index < 0 || index >= Scenes.Length) Print("Scene '" + name + "' is not in the build");
            else pendingScene = index;
        }

        /// <summary>Every object not kept goes and the builder runs; Frame then wakes the new behaviours, once the fields are set.</summary>
        static void LoadNow()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (var o in objects.ToArray())
                if (!Root(o).keep) Kill(o);
            scene = new Scene(index, Scenes[index].name);
            Print("Loaded scene " + index + " " + scene.name);
            building = true;
            try { Scenes[index].build(); }
            finally { building = false; }
        }

        static void Kill(GameObject go)
        {
            objects.Remove(go);
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            if (held == go) held = null;
        }

        internal static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake", null);
        }

        /// <summary>Down on press, drag each frame held, up on release; only if the object had an enabled collider at the press.</summary>
        static void Mouse()
        {
            if (pressNow)
            {
                pressNow = false;
                var collider = pressed.GetComponent<Collider>();
                if (collider != null && collider.enabled && pressed.activeInHierarchy && !pressed.destroyed)
                {
                    held = pressed;
                    Send(held, "OnMouseDown", null);
                }
            }
            else if (held != null && !releaseNow) Send(held, "OnMouseDrag", null);
            if (releaseNow)
            {
                releaseNow = false;
                if (held != null) Send(held, "OnMouseUp", null);
                held = null;
            }
        }

        /// <summary>Triggers on the frame two boxes start to overlap; particles hit what their object's box overlaps.</summary>
        static void Physics()
        {
            var boxes = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (!(a.isTrigger || b.isTrigger) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Send(a.gameObject, "OnTriggerEnter", b);
                    Send(b.gameObject, "OnTriggerEnter", a);
                }
            touching = now;
            foreach (var system in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<ParticleSystem>()).Where(p => p.isPlaying).ToList())
            {
                var own = system.GetComponent<BoxCollider>();
                if (own == null) continue;
                foreach (var other in boxes.Where(c => c != own && !c.isTrigger && Overlap(own, c)))
                    Send(system.gameObject, "OnParticleCollision", other.gameObject);
            }
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.transform.localScale, sb = b.transform.localScale;
            return Math.Abs(pa.x - pb.x) * 2 < Math.Abs(a.size.x * sa.x) + Math.Abs(b.size.x * sb.x)
                && Math.Abs(pa.y - pb.y) * 2 < Math.Abs(a.size.y * sa.y) + Math.Abs(b.size.y * sb.y);
        }

        /// <summary>True when any MonoBehaviour on the object has the method.</summary>
        internal static bool Send(GameObject go, string name, object arg)
        {
            bool found = false;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) found |= Call(b, name, arg);
            return found;
        }

        /// <summary>Calls the method of that name, private ones too; one that returns IEnumerator starts as a coroutine.</summary>
        internal static bool Call(MonoBehaviour b, string name, object arg)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            if (method == null) return false;
            try
            {
                var result = method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine) StartRoutine(b, routine);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return true;
        }

        static void Report(Exception e) { Print(e.GetType().Name + ": " + e.Message); }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (routine.Next()) routines.Add(routine);
        }

        /// <summary>Resumes once its WaitForSeconds has passed in engine time, or next frame for anything else.</summary>
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double at;
            public int frame;

            public bool Next()
            {
                try
                {
                    if (!body.MoveNext()) return false;
                }
                catch (Exception e)
                {
                    Report(e);
                    return false;
                }
                at = time + (body.Current is WaitForSeconds wait ? wait.seconds : 0) - 1e-5;
                frame = Engine.frame;
                return true;
            }
        }
    }
}
