// The Unity engine's stand-in: a plain stand-in, not the engine. It holds only the members that the
// game's scripts, the example host and the tests call. It renders nothing: on a Repaint, each label
// and button prints one line (kind, screen rect, text or background texture's name).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        /// <summary>
        /// In this stub SetActive only flips this flag; Unity also sends OnEnable or OnDisable to
        /// the components.
        /// </summary>
        public bool activeSelf { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // The component is only created and added here. Unity runs its Awake at once, but in
            // this stub Awake comes only when the host sends it.
            T component = new T() { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Calls the method of that name, public or not, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            // In this stub a message that no component has is silently skipped, whereas Unity by
            // default logs an error when there is no receiver.
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
            }
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// In this stub, values live only in memory for the process; Unity's PlayerPrefs keep them
        /// on the device.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    public class RectOffset
    {
        public int top;
    }

    public enum TextAnchor
    {
        MiddleLeft,
        MiddleRight
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class GUISkin : Object
    {
        public GUIStyle button = new GUIStyle();
        public Font font;
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
        public RectOffset padding = new RectOffset();

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            font = other.font;
            fontSize = other.fontSize;
            alignment = other.alignment;
            normal = other.normal;
            padding = new RectOffset() { top = other.padding.top };
        }
    }

    public class GUIStyleState
    {
        public Color textColor;
        public Texture2D background;
    }

    public static class Screen
    {
        public static int width = 640, height = 960;

        /// <summary>
        /// In this stub the new size takes effect at once; in Unity, Screen.width and height change
        /// only after the current frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The game's art is missing: each path loads a blank placeholder named after it.
        /// </summary>
        public static Object Load(string path)
        {
            // In this stub any path succeeds; Unity's Resources.Load gives null when no asset
            // exists at the path.
            return new Texture2D(1, 1) { name = path };
        }
    }

    public enum EventType
    {
        MouseDown,
        MouseUp,
        MouseDrag,
        Repaint,
        Used
    }

    public class Event
    {
        public static Event current;

        public EventType type;
        public Vector2 mousePosition;
        public Vector2 delta;

        public void Use()
        {
            type = EventType.Used;
        }
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        // Each open group or scroll view: where its content starts on the screen, and the part of
        // the screen that it lets be seen.
        static readonly Stack<KeyValuePair<Vector2, Rect>> areas = new Stack<KeyValuePair<Vector2, Rect>>();
        static Vector2 lastMouseDown;

        public static void Label(Rect position, string text)
        {
            Label(position, text, new GUIStyle());
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("Label", position, text, style);
        }

        /// <summary>
        /// True on a MouseUp, not yet used, when it and the last MouseDown lie in the button's visible
        /// rect; the event is then used, so the first button drawn under a tap takes it.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Event e = Event.current;
            if (e.type == EventType.MouseDown)
            {
                lastMouseDown = e.mousePosition;
            }
            Rect visible = Draw("Button", position, text, style);
            if (e.type == EventType.MouseUp && Contains(visible, e.mousePosition) && Contains(visible, lastMouseDown))
            {
                e.Use();
                return true;
            }
            return false;
        }

        public static void BeginGroup(Rect position)
        {
            Enter(position, new Vector2());
        }

        public static void EndGroup()
        {
            areas.Pop();
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            // In this stub the position comes back unchanged and viewRect is ignored; Unity also
            // sizes and draws scrollbars from viewRect.
            Enter(position, scrollPosition);
            return scrollPosition;
        }

        public static void EndScrollView()
        {
            areas.Pop();
        }

        static Vector2 Origin
        {
            get { return areas.Count == 0 ? new Vector2() : areas.Peek().Key; }
        }

        static Rect Clip
        {
            get { return areas.Count == 0 ? new Rect(0, 0, Screen.width, Screen.height) : areas.Peek().Value; }
        }

        static Rect OnScreen(Rect position)
        {
            return new Rect(position.x + Origin.x, position.y + Origin.y, position.width, position.height);
        }

        static void Enter(Rect position, Vector2 scrollPosition)
        {
            Rect screenRect = OnScreen(position);
            areas.Push(new KeyValuePair<Vector2, Rect>(
                new Vector2(screenRect.x - scrollPosition.x, screenRect.y - scrollPosition.y),
                Intersect(screenRect, Clip)));
        }

        /// <summary>
        /// Prints the control on a Repaint, where it is not clipped, and returns its visible rect.
        /// </summary>
        static Rect Draw(string kind, Rect position, string text, GUIStyle style)
        {
            Rect screenRect = OnScreen(position);
            Rect visible = Intersect(screenRect, Clip);
            string shown = text != "" ? text : style.normal.background != null ? style.normal.background.name : null;
            if (Event.current.type == EventType.Repaint && visible.width > 0 && visible.height > 0 && shown != null)
            {
                Console.WriteLine("{0} ({1:0},{2:0},{3:0},{4:0}) {5}", kind,
                    screenRect.x, screenRect.y, screenRect.width, screenRect.height, shown.Replace("\n", " "));
            }
            return visible;
        }

        static Rect Intersect(Rect a, Rect b)
        {
            float x = Math.Max(a.x, b.x), y = Math.Max(a.y, b.y);
            return new Rect(x, y, Math.Min(a.x + a.width, b.x + b.width) - x, Math.Min(a.y + a.height, b.y + b.height) - y);
        }

        static bool Contains(Rect rect, Vector2 point)
        {
            return point.x >= rect.x && point.x < rect.x + rect.width && point.y >= rect.y && point.y < rect.y + rect.height;
        }
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// The speaker's stand-in: prints the clip's name.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    /// <summary>
    /// Game Center's stand-in: prints the report and answers that it was taken.
    /// </summary>
    public static class Social
    {
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("Game Center: " + achievementID + " at " + progress);
            callback(true);
        }
    }
}
