// Stand-in for Unity's MonoBehaviour, coroutines and yield instructions, and the engine's lifecycle calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public abstract class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine up to its first yield at once; it stops when the object is deactivated or destroyed.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            Engine.Resume(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.done = true;
            }
        }

        /// <summary>Unity stops by name only the coroutines started by name, which nothing here does.</summary>
        public void StopCoroutine(string methodName) { }

        public void StopAllCoroutines()
        {
            foreach (var c in Engine.coroutines.Where(c => ReferenceEquals(c.owner, this)))
            {
                c.done = true;
            }
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // When the call falls due, a name with no matching method is skipped without any
            // message, because Send only returns false, whereas Unity logs an error that the
            // method couldn't be called.
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, at = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke() { Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this)); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName); }
        public bool IsInvoking() { return Engine.invokes.Any(i => ReferenceEquals(i.target, this)); }
        public bool IsInvoking(string methodName) { return Engine.invokes.Any(i => ReferenceEquals(i.target, this) && i.method == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal int frame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }
    }

    /// <summary>The engine's side of the lifecycle: messages, activation, coroutines, invokes and destruction.</summary>
    internal static class Engine
    {
        internal sealed class Invocation
        {
            internal MonoBehaviour target;
            internal string method;
            internal float at, repeat;
        }

        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();

        /// <summary>The named method of any access, in the class or its bases, with args parameters if there is one.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            var key = Tuple.Create(type, name, args);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (var t = type; m == null && t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Where(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length <= 1)
                        .OrderBy(x => x.GetParameters().Length != args).FirstOrDefault();
                }
                methods[key] = m;
            }
            return m;
        }

        /// <summary>Calls a script method as the engine does: an exception is logged, a returned IEnumerator runs as a coroutine.</summary>
        internal static void Call(Component target, MethodInfo m, params object[] args)
        {
            try
            {
                var e = m.Invoke(target, m.GetParameters().Length == 0 ? null : args) as IEnumerator;
                if (e != null && target is MonoBehaviour)
                {
                    ((MonoBehaviour)target).StartCoroutine(e);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static bool Send(MonoBehaviour b, string name, object arg = null)
        {
            var m = FindMethod(b.GetType(), name, arg == null ? 0 : 1);
            if (m != null)
            {
                Call(b, m, arg);
            }
            return m != null;
        }

        internal static MonoBehaviour[] Behaviours()
        {
            return all.ToArray().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
        }

        internal static void Broadcast(MonoBehaviour[] list, string name)
        {
            foreach (var b in list.Where(b => b.started && b.isActiveAndEnabled))
            {
                Send(b, name);
            }
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (!b.enabledCalled && b.isActiveAndEnabled)
            {
                b.enabledCalled = true;
                Send(b, "OnEnable");
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    return;
                }
                if (!b.destroyed)
                {
                    Wake(b);
                }
            }
            foreach (Transform t in go.transform)
            {
                if (t.gameObject.activeInHierarchy)
                {
                    Activate(t.gameObject);
                }
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                Disable(b);
                foreach (var c in coroutines.Where(c => ReferenceEquals(c.owner, b)))
                {
                    c.done = true;
                }
            }
            foreach (Transform t in go.transform)
            {
                Deactivate(t.gameObject);
            }
        }

        static void Disable(MonoBehaviour b)
        {
            if (b.enabledCalled)
            {
                b.enabledCalled = false;
                Send(b, "OnDisable");
            }
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (!was && go.activeInHierarchy)
            {
                Activate(go);
            }
            else if (was && !go.activeInHierarchy)
            {
                Deactivate(go);
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            var b = behaviour as MonoBehaviour;
            if (b != null && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                if (b.enabled)
                {
                    Wake(b);
                }
                else
                {
                    Disable(b);
                }
            }
        }

        internal static void Resume(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    c.done = true;
                    Debug.LogException(e);
                    return;
                }
                if (c.done)
                {
                    return;
                }
                if (!more)
                {
                    c.stack.Pop();
                    c.done = c.stack.Count == 0;
                    continue;
                }
                if (top.Current is IEnumerator)
                {
                    c.stack.Push((IEnumerator)top.Current);
                    continue;
                }
                c.wait = top.Current;
                c.frame = Time.frameCount;
                c.resumeAt = c.wait is WaitForSeconds ? Time.time + ((WaitForSeconds)c.wait).seconds : 0;
                return;
            }
        }

        /// <summary>Resumes the coroutines whose wait is over: WaitForEndOfFrame ones at the end of the frame, the rest from the next frame on.</summary>
        internal static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy)
                {
                    c.done = true;
                }
                var other = c.wait as Coroutine;
                if (!c.done && (c.wait is WaitForEndOfFrame) == endOfFrame
                    && (endOfFrame || Time.frameCount > c.frame && Time.time >= c.resumeAt && (other == null || other.done)))
                {
                    Resume(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (!i.target)
                {
                    invokes.Remove(i);
                }
                else if (Time.time >= i.at && invokes.Contains(i))
                {
                    if (i.repeat > 0)
                    {
                        i.at += i.repeat;
                    }
                    else
                    {
                        invokes.Remove(i);
                    }
                    Send(i.target, i.method);
                }
            }
        }

        internal static void DestroyLater(Object o, float t)
        {
            doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t));
        }

        /// <summary>Runs the due destroys, including those their OnDestroy asks for.</summary>
        internal static void EndFrame()
        {
            while (true)
            {
                var due = doomed.Where(d => d.Value <= Time.time).ToArray();
                if (due.Length == 0)
                {
                    break;
                }
                doomed.RemoveAll(d => d.Value <= Time.time);
                foreach (var d in due.Where(d => d.Key))
                {
                    DestroyNow(d.Key);
                }
            }
            all.RemoveAll(go => go.destroyed);
        }

        /// <summary>OnDisable, then OnDestroy for what was awake; after that the objects equal null.</summary>
        internal static void DestroyNow(Object o)
        {
            var go = o as GameObject;
            var c = o as Component;
            if (c is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
            }
            else if (go != null)
            {
                if (go.activeInHierarchy)
                {
                    Deactivate(go);
                }
                var tree = go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToArray();
                foreach (var b in tree.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray().Where(b => b.awoken))
                {
                    Send(b, "OnDestroy");
                }
                go.transform.Detach();
                foreach (var g in tree)
                {
                    g.destroyed = true;
                    g.components.ForEach(x => x.destroyed = true);
                }
            }
            else if (c != null)
            {
                var b = c as MonoBehaviour;
                if (b != null)
                {
                    Disable(b);
                    if (b.awoken)
                    {
                        Send(b, "OnDestroy");
                    }
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else
            {
                o.destroyed = true;
            }
        }
    }
}
