// Stand-in for the Unity engine: the frame loop, time, input, GUI, physics, scenes and saved values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    /// <summary>
    /// The engine's part: scenes by build index, the frame loop that sends the scripts their
    /// messages by name, and what the last frame drew. The start program fills Scenes and feeds input.
    /// </summary>
    public static class Engine
    {
        public static Action<string> Out = Console.WriteLine;
        public static readonly List<(string Name, Action Build)> Scenes = new List<(string, Action)>();
        public static string scene;
        public static bool quit;
        /// <summary>What the last frame's OnGUI drew, a line a call, with the GUI color of that call.</summary>
        public static readonly List<(string Line, Color Color)> Drawn = new List<(string, Color)>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static double now;
        internal static object pendingLoad;
        internal static HashSet<string> keys = new HashSet<string>(), clicks = new HashSet<string>();
        internal static Dictionary<string, string> typed = new Dictionary<string, string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<string> nextKeys = new HashSet<string>(), nextClicks = new HashSet<string>();
        static Dictionary<string, string> nextTyped = new Dictionary<string, string>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
        }

        public static void SetAxis(string name, float value) { axes[name] = value; }
        /// <summary>Held during the next frame.</summary>
        public static void Press(string key) { nextKeys.Add(key); }
        /// <summary>The button with this text or texture name is pressed in the next frame.</summary>
        public static void Click(string text) { nextClicks.Add(text.Trim()); }
        /// <summary>A text field that shows oldText shows newText from the next frame.</summary>
        public static void Type(string oldText, string newText) { nextTyped[oldText] = newText; }

        /// <summary>Ends the running scene and builds the one with this name or build index.</summary>
        public static void Load(object nameOrIndex)
        {
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            int index = nameOrIndex is int i ? i : Scenes.FindIndex(s => s.Name == (string)nameOrIndex);
            if (index < 0 || index >= Scenes.Count || Scenes[index].Build == null)
            {
                Out("no scene " + nameOrIndex);
                return;
            }
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear();
            destroyed.Clear();
            routines.Clear();
            Drawn.Clear();
            Physics.touching.Clear();
            scene = Scenes[index].Name;
            Out("load " + scene);
            Scenes[index].Build();
        }

        /// <summary>One frame of 0.02 s of scaled time.</summary>
        public static void Frame()
        {
            // Each frame advances a fixed 0.02 s times timeScale here, whereas Unity's deltaTime
            // follows the real time the frame took.
            Time.deltaTime = 0.02f * Time.timeScale;
            now += 0.02 * Time.timeScale;
            (keys, nextKeys) = (nextKeys, keys);
            (clicks, nextClicks) = (nextClicks, clicks);
            (typed, nextTyped) = (nextTyped, typed);
            pendingLoad = null;

            foreach (Component c in Live())
            {
                if (!c.started)
                {
                    c.started = true;
                    Send(c, "Start");
                }
            }
            // FixedUpdate and the physics step run exactly once per frame here, and not at all
            // while timeScale is 0; Unity runs them zero or more times a frame on its own fixed
            // timestep.
            if (Time.timeScale > 0)
            {
                Broadcast("FixedUpdate");
                Physics.Step();
            }
            Broadcast("Update");
            foreach (Routine r in routines.ToList())
            {
                if (!r.owner.gameObject.live || r.owner.destroyed) routines.Remove(r);
                else if (now >= r.resumeAt - 1e-6) Resume(r);
            }
            Drawn.Clear();
            GUI.color = Color.white;
            // OnGUI is sent once per frame here, while Unity calls it several times a frame, once
            // for each GUI event.
            Broadcast("OnGUI");

            keys.Clear();
            clicks.Clear();
            typed.Clear();
            foreach (Object o in destroyed.ToList()) Remove(o);
            destroyed.Clear();
            if (pendingLoad != null) Load(pendingLoad);
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            Transform t = ((GameObject)o).transform;
            objects.Remove(t.gameObject);
            if (t.parent != null) t.parent.children.Remove(t);
            foreach (Transform child in t.children.ToList()) Remove(child.gameObject);
        }

        static List<MonoBehaviour> Live()
        {
            return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour c in Live())
                if (c.gameObject.components.Contains(c)) Send(c, message);
        }

        /// <summary>Calls the message's method by name, as the engine does, when the script has one.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            var key = (c.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Out("error " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        internal static void SendAll(GameObject g, string message, object arg)
        {
            foreach (Component c in g.components.ToList()) Send(c, message, arg);
        }

        internal static void Resume(Routine r)
        {
            bool more;
            try
            {
                more = r.steps.MoveNext();
            }
            catch (Exception e)
            {
                Out("error " + e.GetType().Name + ": " + e.Message);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.resumeAt = now + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
            if (!routines.Contains(r)) routines.Add(r);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time { get { return (float)Engine.now; } }
    }

    public static class Input
    {
        public static float GetAxis(string name) { return Engine.axes.TryGetValue(name, out float v) ? v : 0; }
        public static bool GetKey(string name) { return Engine.keys.Contains(name); }
        public static bool GetKey(KeyCode key) { return GetKey(key.ToString().ToLowerInvariant()); }
        /// <summary>
        /// The same as GetKey here, while Unity's GetKeyDown is true only in the frame the key goes
        /// down; keys pressed through Press are held for a single frame anyway.
        /// </summary>
        public static bool GetKeyDown(string name) { return GetKey(name); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size here, while Unity reports the real size of the game window.
        /// </summary>
        public static int width = 1024;
        public static int height = 768;
        public static bool lockCursor;
    }

    public static class GUI
    {
        public static Color color = Color.white;

        static void Draw(string kind, string text) { Engine.Drawn.Add((kind + " " + text, color)); }

        public static void Box(Rect position, string text) { Draw("box", text); }
        public static void Label(Rect position, string text) { Draw("label", text); }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            Draw("texture", image.name);
        }

        /// <summary>True in the frame that the start program clicks this text.</summary>
        public static bool Button(Rect position, string text)
        {
            Draw("button", text.Trim());
            return Engine.clicks.Contains(text.Trim());
        }

        public static bool Button(Rect position, Texture image) { return Button(position, image.name); }

        public static bool Button(Rect position, GUIContent content)
        {
            return Button(position, content.text) | (content.image != null && Engine.clicks.Contains(content.image.name));
        }

        /// <summary>Shows what the start program typed over the current text, at most maxLength long.</summary>
        public static string TextField(Rect position, string text, int maxLength)
        {
            if (Engine.typed.TryGetValue(text, out string typed))
                text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
            Draw("field", text);
            return text;
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.pendingLoad = name; }
        public static void LoadLevel(int index) { Engine.pendingLoad = index; }

        public static void Quit()
        {
            Engine.quit = true;
            Engine.Out("quit");
        }
    }

    /// <summary>Saved values, kept in a file as lines of key=value.</summary>
    public static class PlayerPrefs
    {
        public static string file = "playerprefs.txt";

        static Dictionary<string, string> Read()
        {
            if (!File.Exists(file)) return new Dictionary<string, string>();
            return File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
        }

        static void Write(string key, string value)
        {
            var values = Read();
            values[key] = value;
            // Every set rewrites the whole file at once here, while Unity keeps the values in
            // memory and writes them on Save or when the application quits.
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }

        public static float GetFloat(string key) { return Read().TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0; }
        public static int GetInt(string key) { return Read().TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0; }
        public static void SetFloat(string key, float value) { Write(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetInt(string key, int value) { Write(key, value.ToString(CultureInfo.InvariantCulture)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Out("log " + message); }
        public static void LogError(object message) { Engine.Out("error " + message); }
        /// <summary>
        /// Draws nothing here, while Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// <summary>Axis-aligned boxes, plain motion of bodies, trigger messages and rays.</summary>
    public static class Physics
    {
        internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Boxes()
        {
            return Engine.objects.SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
        }

        /// <summary>
        /// Boxes are axis-aligned around the object's position here and ignore its rotation and
        /// scale, while Unity's box collider turns and scales with its transform.
        /// </summary>
        static bool Holds(BoxCollider b, Vector3 p)
        {
            Vector3 d = p - b.transform.position;
            return Math.Abs(d.x) <= b.size.x / 2 && Math.Abs(d.y) <= b.size.y / 2 && Math.Abs(d.z) <= b.size.z / 2;
        }

        /// <summary>Moves the bodies, then sends OnTriggerEnter to both objects of each pair that starts to overlap.</summary>
        internal static void Step()
        {
            foreach (Rigidbody r in Engine.objects.SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                if (r.isKinematic) continue;
                if (r.useGravity) r.velocity += Vector3.down * 9.81f * Time.deltaTime;
                r.transform.position += r.velocity * Time.deltaTime;
            }
            List<BoxCollider> boxes = Boxes();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            var entered = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    bool overlap = Math.Abs(d.x) <= (a.size.x + b.size.x) / 2 && Math.Abs(d.y) <= (a.size.y + b.size.y) / 2
                        && Math.Abs(d.z) <= (a.size.z + b.size.z) / 2;
                    // Any overlap where one side has a Rigidbody raises OnTriggerEnter here, with
                    // no trigger flag checked and nothing pushed apart; in Unity only a pair with
                    // a trigger collider gets OnTriggerEnter, and solid colliders collide instead.
                    if (!overlap || (a.rigidbody == null && b.rigidbody == null)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            }
            touching = now;
            foreach (var (a, b) in entered)
            {
                Engine.SendAll(a.gameObject, "OnTriggerEnter", b);
                Engine.SendAll(b.gameObject, "OnTriggerEnter", a);
            }
        }

        /// <summary>True when an enabled box that does not hold the ray's start lies within distance along it.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
        {
            Vector3 d = direction.normalized;
            float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
            foreach (BoxCollider b in Boxes())
            {
                if (Holds(b, origin)) continue;
                Vector3 c = b.transform.position;
                float[] min = { c.x - b.size.x / 2, c.y - b.size.y / 2, c.z - b.size.z / 2 };
                float[] max = { c.x + b.size.x / 2, c.y + b.size.y / 2, c.z + b.size.z / 2 };
                float near = 0, far = distance;
                for (int k = 0; k < 3 && near <= far; k++)
                {
                    if (Math.Abs(dir[k]) < 1e-9f)
                    {
                        if (o[k] < min[k] || o[k] > max[k]) far = -1;
                        continue;
                    }
                    float t1 = (min[k] - o[k]) / dir[k], t2 = (max[k] - o[k]) / dir[k];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far) return true;
            }
            return false;
        }
    }
}
