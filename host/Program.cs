// The host: does Unity's part for the game. It builds each scene (Scenes), steps its frames
// through the engine stand-in, 50 a second, and reads the player's commands from standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
    public class Host
    {
        /// <summary>
        /// A wait of S seconds runs S times this many steps, rounded, so wait 1.5 runs 75.
        /// </summary>
        public const int FramesPerSecond = 50;
        const string Usage = "commands: wait S, send PATH METHOD [ARG], click PATH, swipe PATH DX DY, show PATH, quit";

        static void Main(string[] args)
        {
            // --screen takes the next argument as WIDTHxHEIGHT, such as 1024x768; any other
            // argument names the scene, and the last such argument wins.
            string scene = "Opening";
            int width = 1280, height = 720;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--screen")
                {
                    string[] size = args[++i].Split('x');
                    width = int.Parse(size[0]);
                    height = int.Parse(size[1]);
                }
                else
                {
                    scene = args[i];
                }
            }

            Host host = new Host(width, height);
            host.Start(scene);
            string line;
            while ((line = Console.ReadLine()) != null && host.Run(line))
            {
            }
            // After an explicit quit, line is not null and Quit has already run; at end of input
            // the quit still has to run here.
            if (line == null)
            {
                host.Run("quit");
            }
        }

        public Host(int width, int height)
        {
            Screen.SetResolution(width, height, true);
            EngineLoop.SceneBuilder = Scenes.Build;
        }

        public void Start(string scene)
        {
            EngineLoop.Load(scene);
        }

        // Runs one command; false once the game quits.
        public bool Run(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return true;
            }
            // The words that each command takes, its own name included; the last of wait's and swipe's are numbers.
            int needed = words[0] == "send" ? 3 : words[0] == "swipe" ? 4 : words[0] == "quit" ? 1 : 2;
            // The slice below picks out the numeric words: wait 0.5 checks words[1..2], swipe P 10
            // -5 checks words[2..4], and every other command gets an empty slice, which always
            // passes.
            int numbers = words[0] == "wait" ? 1 : words[0] == "swipe" ? 2 : 0;
            // Too few words or an unparsable number prints the usage without stepping a frame, and
            // extra words are allowed. An unknown command gets past this check only with a second
            // word, which is then looked up before the default case.
            if (words.Length < needed || !Array.TrueForAll(words[(needed - numbers)..needed], w => float.TryParse(w, CultureInfo.InvariantCulture, out _)))
            {
                Console.WriteLine(Usage);
                return true;
            }
            // Every command but wait must name an existing object, including a quit followed by a
            // word; a lone quit names none.
            bool needsTarget = words.Length > 1 && words[0] != "wait";
            GameObject target = needsTarget ? Find(words[1]) : null;
            if (needsTarget && target == null)
            {
                Console.WriteLine("no object " + words[1]);
                return true;
            }
            switch (words[0])
            {
                case "wait":
                    // For example, wait 0.25 gives 12.5, which rounds to even, so 12 frames; a
                    // value of zero or less runs none.
                    Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * FramesPerSecond));
                    break;
                case "send":
                    // The words after the method name rejoin into one argument, and one frame then
                    // runs so that Update code sees what the message changed.
                    target.SendMessage(words[2], words.Length > 3 ? Argument(string.Join(" ", words, 3, words.Length - 3)) : null);
                    Frames(1);
                    break;
                case "click":
                    // The mouse is down for exactly one stepped frame and then released.
                    Input.mousePosition = ScreenPoint(target);
                    Input.mouseDown = true;
                    Frames(1);
                    Input.mouseDown = false;
                    break;
                case "swipe":
                    // No frame passes between touch-down and touch-up; the pointer jumps by DX, DY
                    // screen units in between.
                    Vector3 start = ScreenPoint(target);
                    Input.mousePosition = start;
                    Input.touchCount = 1;
                    target.SendMessage("OnTouchDown");
                    Input.mousePosition = start + new Vector3(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture), 0);
                    target.SendMessage("OnTouchUp");
                    Input.touchCount = 0;
                    Frames(1);
                    break;
                case "show":
                    Show(target, "");
                    break;
                case "quit":
                    EngineLoop.Quit();
                    return false;
                default:
                    Console.WriteLine(Usage);
                    break;
            }
            // Game code may request quit during these frames, and that ends the session in the
            // same way as the quit command.
            if (EngineLoop.quitRequested)
            {
                EngineLoop.Quit();
                return false;
            }
            return true;
        }

        void Frames(int count)
        {
            for (int i = 0; i < count && !EngineLoop.quitRequested; i++)
            {
                EngineLoop.Step();
            }
        }

        /// <summary>
        /// The text is tried as an integer first, then as a float, and is otherwise kept as text: 1
        /// gives int 1, 2.5 and 1e3 give floats 2.5 and 1000, and Doubt stays a string.
        /// EngineLoop.Call then converts the value to the parameter's type.
        /// </summary>
        static object Argument(string text)
        {
            int number;
            float real;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }
            if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
            {
                return real;
            }
            return text;
        }

        static Vector3 ScreenPoint(GameObject target)
        {
            Camera camera = Camera.main;
            return camera == null ? target.transform.position : camera.WorldToScreenPoint(target.transform.position);
        }

        // A path of names ("Menu/OptionBox"); its first name may stand anywhere in the scene.
        public static GameObject Find(string path)
        {
            // Objects are tried in creation order, and each further name takes the first child
            // with that name. If the path breaks under one object, the search continues with the
            // next object bearing the first name.
            string[] names = path.Split('/');
            foreach (GameObject root in EngineLoop.Objects)
            {
                Transform found = root.name == names[0] ? root.transform : null;
                for (int i = 1; found != null && i < names.Length; i++)
                {
                    Transform parent = found;
                    found = null;
                    for (int c = 0; c < parent.childCount && found == null; c++)
                    {
                        found = parent.GetChild(c).name == names[i] ? parent.GetChild(c) : null;
                    }
                }
                if (found != null)
                {
                    return found.gameObject;
                }
            }
            return null;
        }

        // The object and its children: active or not, position, sprite, and the Inspector's
        // fields that hold numbers, text, flags or lists of them (texts among them).
        static void Show(GameObject g, string indent)
        {
            // (inactive) reflects only the object's own flag, so the children of an inactive
            // parent are shown without it.
            StringBuilder line = new StringBuilder(indent + g.name + (g.activeSelf ? " " : " (inactive) ") + g.transform.position);
            SpriteRenderer renderer = g.GetComponent<SpriteRenderer>();
            Image image = g.GetComponent<Image>();
            Sprite sprite = renderer != null ? renderer.sprite : image != null ? image.sprite : null;
            if (sprite != null)
            {
                line.Append(" sprite=" + sprite.name);
            }
            Console.WriteLine(line);
            foreach (Component c in g.GetComponents<Component>())
            {
                string fields = Fields(c);
                if (fields.Length > 0)
                {
                    Console.WriteLine(indent + "  " + c.GetType().Name + ":" + fields);
                }
            }
            for (int i = 0; i < g.transform.childCount; i++)
            {
                Show(g.transform.GetChild(i).gameObject, indent + "  ");
            }
        }

        static string Fields(Component c)
        {
            StringBuilder text = new StringBuilder();
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // A field is listed if it is public or marked SerializeField, unless it is marked
                // HideInInspector.
                bool inspected = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(HideInInspector));
                Type type = f.FieldType;
                // Arrays are judged by their element type and generic types by their first type
                // argument, but only enumerable ones pass, so List<int> is shown and int? is not.
                Type element = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : null;
                if (!inspected || !(Plain(type) || element != null && Plain(element) && typeof(IEnumerable).IsAssignableFrom(type)))
                {
                    continue;
                }
                object value = f.GetValue(c);
                // An enabled field set to true is left out, so only a disabled one is printed.
                if (f.Name == "enabled" && (bool)value)
                {
                    continue;
                }
                if (value is IEnumerable && !(value is string))
                {
                    List<string> items = new List<string>();
                    foreach (object item in (IEnumerable)value)
                    {
                        items.Add(Convert.ToString(item, CultureInfo.InvariantCulture));
                    }
                    value = "[" + string.Join(", ", items) + "]";
                }
                // Newlines are escaped so that each component's fields stay on one output line.
                text.Append(" " + f.Name + "=" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace(Environment.NewLine, "\\n"));
            }
            return text.ToString();
        }

        static bool Plain(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string);
        }
    }
}
