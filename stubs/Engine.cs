// Stand-in for the Unity player's own part: scene loading through the builders a host registers, the
// frame loop (life cycle messages, Invoke, coroutines, tweens), taps and button presses, and a
// description of the screen in words. Used by the host example (examples/Host) and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using DG.Tweening;
using UnityEngine.UI;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Drives a scene much as the Unity player would, but one frame at a time on demand: LoadScene
    /// runs a registered builder, and Frame runs Start, Update, Invoke, coroutines, tweens and
    /// LateUpdate in that order with a fixed 1/60 s step scaled by Time.timeScale, where Unity's
    /// deltaTime follows the real frame rate.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60;
        internal static List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double at, float repeat)> invokes = new List<(MonoBehaviour, string, double, float)>();
        static bool building;
        internal static double scaledTime, unscaledTime;

        public static int frame { get; private set; }
        public static string scene { get; private set; }
        public static string pendingScene { get; internal set; }
        public static bool quitting { get; internal set; }

        /// <summary>Every line written so far: scene loads, sounds, logs, ads, addresses, script exceptions.</summary>
        public static readonly List<string> Output = new List<string>();

        /// <summary>Where lines go as they are written (the console unless a test changes it).</summary>
        public static Action<string> Echo = Console.WriteLine;

        /// <summary>Forgets the lines written and a quit (for tests, which start each run afresh).</summary>
        public static void Reset()
        {
            Output.Clear();
            quitting = false;
            pendingScene = null;
        }

        public static void Register(string sceneName, Action build) { builders[sceneName] = build; }

        internal static void Write(string line)
        {
            Output.Add(line);
            Echo?.Invoke(line);
        }

        /// <summary>A script's exception is written as a line and the frame goes on, as in Unity.</summary>
        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException { InnerException: not null } wrapped) e = wrapped.InnerException;
            string at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim() ?? "";
            Write($"exception: {e.GetType().Name}: {e.Message} {at}");
        }

        /// <summary>Replaces the current scene: the builder creates and wires the objects, then Awake runs on the active ones.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (GameObject old in objects) old.destroyed = true;
            objects = new List<GameObject>();
            coroutines.Clear();
            invokes.Clear();
            DOTween.KillAll();
            scene = name;
            Write("scene: " + name);
            building = true;
            try { builders[name](); }
            finally { building = false; }
            foreach (GameObject go in objects.ToList())
                if (go.activeInHierarchy)
                    foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Awake(b);
        }

        internal static void AwakeTree(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Awake(b);
            foreach (Transform child in go.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        internal static void Awake(MonoBehaviour b)
        {
            // While a builder runs, Awake is held back and runs only once the whole scene exists,
            // whereas Unity calls Awake at once when a component is added to an active object.
            if (building || b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The message method of that name, private or public, looked up once per type.</summary>
        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found)) methods[(type, name)] = found = Lookup(type, name);
            return found;
        }

        static MethodInfo Lookup(Type type, string name)
        {
            for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        static void Call(MonoBehaviour b, string message)
        {
            MethodInfo m = Method(b.GetType(), message);
            if (m == null) return;
            try
            {
                object result = m.Invoke(b, null);
                if (result is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (Exception e) { Report(e); }
        }

        static bool Alive(MonoBehaviour b) => !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            Step(co);
            if (co.stack.Count > 0) coroutines.Add(co);
            return co;
        }

        /// <summary>Runs the coroutine to its next yield; WaitForSeconds counts scaled time, anything else waits a frame.</summary>
        static void Step(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); co.stack.Clear(); return; }
                if (!more) { co.stack.Pop(); continue; }
                if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.resumeAt = top.Current is WaitForSeconds wait ? scaledTime + wait.seconds : scaledTime + 1e-9;
                return;
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add((owner, method, scaledTime + time, repeat));
        }

        static IEnumerable<MonoBehaviour> Behaviours() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

        /// <summary>One frame of 1/60 s: Start, Update, Invoke, coroutines, tweens, LateUpdate, then a pending scene load.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            scaledTime += Time.deltaTime;
            unscaledTime += FrameTime;
            foreach (MonoBehaviour b in Behaviours())
                if (Alive(b) && b.enabled && b.awoken && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Behaviours())
                if (Alive(b) && b.enabled && b.started) Call(b, "Update");
            for (int i = 0; i < invokes.Count; i++)
            {
                var inv = invokes[i];
                if (inv.owner.gameObject.destroyed || scaledTime + 1e-6 < inv.at) continue;
                if (inv.repeat > 0) invokes[i] = (inv.owner, inv.method, inv.at + inv.repeat, inv.repeat);
                else invokes.RemoveAt(i--);
                Call(inv.owner, inv.method);
            }
            foreach (Coroutine co in coroutines.ToList())
            {
                if (!Alive(co.owner)) co.stack.Clear();
                else if (scaledTime + 1e-6 >= co.resumeAt) Step(co);
                if (co.stack.Count == 0) coroutines.Remove(co);
            }
            DOTween.Update(Time.deltaTime);
            foreach (MonoBehaviour b in Behaviours())
                if (Alive(b) && b.enabled && b.started) Call(b, "LateUpdate");
            if (pendingScene != null) LoadScene(pendingScene);
        }

        /// <summary>Lets that much game time pass at 60 frames a second (stops early on quit).</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !quitting; i++) Frame();
        }

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        /// <summary>A tap on a scene object: OnMouseDown runs only while it is active with an enabled BoxCollider2D.</summary>
        public static bool Tap(string name)
        {
            GameObject go = Find(name);
            BoxCollider2D collider = go?.GetComponent<BoxCollider2D>();
            // Unity raycasts from the pointer and accepts any 2D or 3D collider; here the tap goes
            // straight to the named object, only a BoxCollider2D counts, and nothing in front of
            // it can block the tap.
            if (collider == null || !collider.enabled || !go.activeInHierarchy)
            {
                Write("tap " + name + ": nothing to tap there");
                return false;
            }
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnMouseDown");
            return true;
        }

        /// <summary>A press on a UI button: its onClick runs only while it is active in the hierarchy and enabled.</summary>
        public static bool Press(string name)
        {
            Button button = Find(name)?.GetComponent<Button>();
            // Unity's Button also has to be interactable and reached by a UI raycast; this check
            // looks only at whether the button is enabled and its object is active.
            if (button == null || !button.enabled || !button.gameObject.activeInHierarchy)
            {
                Write("press " + name + ": no button to press there");
                return false;
            }
            try { button.onClick.Invoke(); }
            catch (Exception e) { Report(e); }
            return true;
        }

        /// <summary>The active objects (or the named one and what is under it), one a line, indented, with what the screen shows of each.</summary>
        public static string Describe(string name = null)
        {
            var text = new StringBuilder();
            if (name != null)
            {
                GameObject go = Find(name);
                if (go == null) return "no object " + name + "\n";
                Describe(go, 0, text, true);
            }
            else
                foreach (GameObject go in objects.Where(o => o.transform.parent == null && o.activeSelf)) Describe(go, 0, text, false);
            return text.ToString();
        }

        static void Describe(GameObject go, int depth, StringBuilder text, bool inactiveToo)
        {
            var parts = new List<string> { go.name };
            if (!go.activeSelf) parts.Add("(inactive)");
            if (go.transform.position != new Vector3(0, 0, 0)) parts.Add("at " + go.transform.position);
            if (go.transform.localScale != new Vector3(1, 1, 1)) parts.Add("scale " + go.transform.localScale);
            if (go.transform.eulerAngles != new Vector3(0, 0, 0)) parts.Add("turned " + go.transform.eulerAngles);
            foreach (Component c in go.components)
                switch (c)
                {
                    case SpriteRenderer r:
                        parts.Add("sprite " + (r.sprite?.name ?? "none") + (r.color.a < 1 ? $" alpha {r.color.a:0.##}" : ""));
                        break;
                    case Renderer r:
                        parts.AddRange(r.materials.SelectMany(m => m.offsets).Select(o => "offset " + o.Key + " " + o.Value));
                        break;
                    case Image img:
                        parts.Add("image " + ((img.overrideSprite ?? img.sprite)?.name ?? "blank") + (img.fillAmount < 1 ? $" fill {img.fillAmount:0.###}" : "")
                            + (img.color.a < 1 ? $" alpha {img.color.a:0.##}" : "") + (img.enabled ? "" : " hidden"));
                        break;
                    case TextFx.TextFxUGUI fx:
                        parts.Add("text \"" + fx.text + "\"" + (fx.AnimationManager.Playing ? " playing" : ""));
                        break;
                    case Text t:
                        parts.Add("text \"" + t.text + "\"" + (t.enabled ? "" : " hidden"));
                        break;
                    case Button b when !b.enabled:
                        parts.Add("button off");
                        break;
                    case BoxCollider2D col when !col.enabled:
                        parts.Add("collider off");
                        break;
                    case Animator a when a.bools.Any(p => p.Value):
                        parts.Add("animator " + string.Join(",", a.bools.Where(p => p.Value).Select(p => p.Key)));
                        break;
                    case AudioSource s when s.isPlaying:
                        parts.Add("playing");
                        break;
                    case Camera cam when cam.aspect != 0:
                        parts.Add($"aspect {cam.aspect:0.##}");
                        break;
                }
            text.Append(new string(' ', depth * 2)).AppendLine(string.Join(" ", parts));
            foreach (Transform child in go.transform.children)
                if (inactiveToo || child.gameObject.activeSelf) Describe(child.gameObject, depth + 1, text, inactiveToo);
        }
    }
}
