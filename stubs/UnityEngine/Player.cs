// Stand-in for the Unity player's main loop: it runs the frames and takes the user's input as text commands.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Runs frames: Start for new behaviours, FixedUpdate, Update, coroutines, invokes, LateUpdate, OnGUI,
    /// end-of-frame coroutines, then the due destroys. Script exceptions are logged and the frame goes on.
    /// Commands: call Type.Method [arg], set Type.Field text (each may begin with "[object name] "), show, wait seconds, key KeyCode, press text, quit.
    /// </summary>
    public static class Player
    {
        static readonly Stopwatch _watch = Stopwatch.StartNew();
        static double _skipped;

        public static float FrameRate = 30;

        /// <summary>Set by Application.Quit or the quit command; ends Run.</summary>
        public static bool Quitting { get; internal set; }

        /// <summary>The clock behind Time: real time plus the time Step skipped.</summary>
        internal static double Now { get { return _watch.Elapsed.TotalSeconds + _skipped; } }

        public static void RunFrame()
        {
            Time.NextFrame(Now);
            Input.NextFrame();
            var list = Engine.Behaviours();
            foreach (var b in list.Where(b => !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                Engine.Send(b, "Start");
            }
            Engine.Broadcast(list, "FixedUpdate");
            Engine.Broadcast(list, "Update");
            Engine.RunCoroutines(false);
            Engine.RunInvokes();
            Engine.Broadcast(list, "LateUpdate");
            GUILayout.BeginPass();
            Engine.Broadcast(list, "OnGUI");
            GUILayout.EndPass();
            Engine.RunCoroutines(true);
            Engine.EndFrame();
        }

        /// <summary>Runs frames for the given game time without waiting for it: each frame moves the clock on by 1/FrameRate.</summary>
        public static void Step(float seconds)
        {
            var end = Now + seconds;
            do
            {
                _skipped += 1 / FrameRate;
                RunFrame();
            }
            while (Now < end);
        }

        /// <summary>Destroys every object but those kept by DontDestroyOnLoad, as loading an empty scene does, so that a test can build the scene anew.</summary>
        public static void Clear()
        {
            foreach (var go in Engine.all.ToArray().Where(go => !go.transform.root.gameObject.kept))
            {
                Engine.DestroyNow(go);
            }
            Engine.EndFrame();
        }

        /// <summary>As a new run of the program: the scene is cleared and the clock and frame count start again from 0.</summary>
        public static void Restart()
        {
            Clear();
            _watch.Restart();
            _skipped = 0;
            Time.Reset();
        }

        /// <summary>Runs frames in real time, reading commands from input between them, until quit or the input ends.</summary>
        public static void Run(TextReader input)
        {
            var lines = new ConcurrentQueue<string>();
            new Thread(() =>
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    lines.Enqueue(line);
                }
                lines.Enqueue("quit");
            }) { IsBackground = true }.Start();
            double resume = 0;
            Quitting = false;
            while (!Quitting)
            {
                double start = Now;
                string line;
                while (!Quitting && Now >= resume && lines.TryDequeue(out line))
                {
                    double wait;
                    if (line.Trim().StartsWith("wait ") && double.TryParse(line.Trim().Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out wait))
                    {
                        resume = Now + wait;
                    }
                    else
                    {
                        Execute(line);
                    }
                }
                RunFrame();
                var rest = start + 1 / FrameRate - Now;
                if (rest > 0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(rest));
                }
            }
            foreach (var b in Engine.Behaviours())
            {
                Engine.Send(b, "OnApplicationQuit");
            }
        }

        /// <summary>Runs one command; "wait" steps the frames for that time.</summary>
        public static void Execute(string command)
        {
            var words = command.Trim().Split(new[] { ' ' }, 2);
            var rest = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                switch (words[0])
                {
                    case "":
                        break;
                    case "call":
                        Call(rest);
                        break;
                    case "set":
                        Set(rest);
                        break;
                    case "show":
                        Console.Write(Show());
                        break;
                    case "wait":
                        Step(float.Parse(rest, CultureInfo.InvariantCulture));
                        break;
                    case "key":
                        Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                        break;
                    case "press":
                        GUILayout.Press(rest);
                        break;
                    case "quit":
                        Quitting = true;
                        break;
                    default:
                        Debug.LogError("unknown command: " + command);
                        break;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(command + ": " + e.Message);
            }
        }

        /// <summary>
        /// The first component of that type name on an active object. A leading "[name] " takes it from the object of
        /// that name, as show lists it, or from one below it.
        /// </summary>
        static Component Live(ref string text, out string member)
        {
            string owner = null;
            if (text.StartsWith("["))
            {
                int end = text.IndexOf(']');
                owner = text.Substring(1, end - 1);
                text = text.Substring(end + 1).TrimStart();
            }
            var typeName = text.Split(' ')[0];
            int dot = typeName.LastIndexOf('.');
            member = typeName.Substring(dot + 1);
            typeName = typeName.Substring(0, dot);
            var c = Engine.all.ToArray().Where(go => go.activeInHierarchy && (owner == null || Under(go.transform, owner))).SelectMany(go => go.components)
                .FirstOrDefault(x => x.GetType().Name == typeName || x.GetType().FullName == typeName);
            if (c == null)
            {
                throw new ArgumentException("no active " + typeName + (owner == null ? "" : " in " + owner));
            }
            return c;
        }

        static bool Under(Transform t, string owner)
        {
            return t && (t.name == owner || Under(t.parent, owner));
        }

        /// <summary>Calls the named method of the live object; an argument goes to the first overload that can take it (an array as comma-separated items).</summary>
        static void Call(string text)
        {
            string name;
            var target = Live(ref text, out name);
            var words = text.Split(new[] { ' ' }, 2);
            var args = words.Length - 1;
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == args))
                {
                    object arg;
                    try
                    {
                        arg = args == 0 ? null : Convert(words[1], m.GetParameters()[0].ParameterType);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    Engine.Call(target, m, arg);
                    return;
                }
            }
            throw new ArgumentException("no method " + words[0] + (args == 0 ? "" : " taking " + words[1]));
        }

        /// <summary>A string, number, bool or enum member is set; another member holding a widget gets its value property set.</summary>
        static void Set(string text)
        {
            string name;
            var target = Live(ref text, out name);
            var words = text.Split(new[] { ' ' }, 2);
            var value = words.Length > 1 ? words[1] : "";
            FieldInfo f = null;
            for (var t = target.GetType(); f == null && t != null; t = t.BaseType)
            {
                f = t.GetField(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            var p = f == null ? target.GetType().GetProperty(name) : null;
            if (f == null && p == null)
            {
                throw new ArgumentException("no field " + words[0]);
            }
            var type = f != null ? f.FieldType : p.PropertyType;
            if (type == typeof(string) || type.IsPrimitive || type.IsEnum)
            {
                if (f != null)
                {
                    f.SetValue(target, Convert(value, type));
                }
                else
                {
                    p.SetValue(target, Convert(value, type));
                }
                return;
            }
            var holder = f != null ? f.GetValue(target) : p.GetValue(target);
            var prop = holder == null ? null : holder.GetType().GetProperties().FirstOrDefault(x => x.Name == "value" && x.CanWrite);
            if (prop == null)
            {
                throw new ArgumentException(words[0] + " has no value to set");
            }
            prop.SetValue(holder, Convert(value, prop.PropertyType));
        }

        static object Convert(string text, Type type)
        {
            if (type.IsArray)
            {
                var items = text.Split(',');
                var a = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    a.SetValue(Convert(items[i].Trim(), type.GetElementType()), i);
                }
                return a;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }
            if (type == typeof(bool))
            {
                return text == "1" || text != "0" && bool.Parse(text);
            }
            return type == typeof(object) ? text : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The active objects, indented by depth, with the non-empty text of their components. Objects the
        /// stand-in prefab rule made are left out unless they or their children carry text.
        /// </summary>
        public static string Show()
        {
            var sb = new StringBuilder();
            foreach (var go in Engine.all.ToArray().Where(go => !go.transform.parent && go.activeInHierarchy))
            {
                Show(go, 0, sb);
            }
            return sb.ToString();
        }

        static void Show(GameObject go, int depth, StringBuilder sb)
        {
            var texts = go.components.Select(c => c.GetType().GetProperties().FirstOrDefault(p => p.Name == "text" && p.PropertyType == typeof(string)))
                .Zip(go.components, (p, c) => p == null ? null : (string)p.GetValue(c)).Where(s => !string.IsNullOrEmpty(s)).ToArray();
            var inner = new StringBuilder();
            foreach (Transform t in go.transform)
            {
                if (t.gameObject.activeSelf)
                {
                    Show(t.gameObject, depth + 1, inner);
                }
            }
            if (!go.blank || go.clone || texts.Length > 0 || inner.Length > 0)
            {
                sb.Append(' ', depth * 2).Append(go.name);
                foreach (var s in texts)
                {
                    sb.Append(" \"").Append(s.Replace("\n", "\\n")).Append('"');
                }
                sb.AppendLine().Append(inner);
            }
        }
    }
}
