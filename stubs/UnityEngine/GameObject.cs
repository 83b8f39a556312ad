// Stand-in for Unity's GameObject: components, activation, messages and Find.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        /// <summary>A prefab or a copy under construction: never active in the hierarchy.</summary>
        internal bool asset;
        internal bool kept;
        /// <summary>Made by the stand-in prefab rule: GetComponent adds what it is asked for.</summary>
        internal bool blank;
        internal bool clone;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Engine.all.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any integer is kept, unlike Unity, which accepts only layers 0 to 31 and logs an error
        /// otherwise.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                var p = transform.parent;
                return active && !destroyed && (ReferenceEquals(p, null) ? !asset : p.gameObject.activeInHierarchy);
            }
        }

        public Animation animation { get { return GetComponent<Animation>(); } }

        public void SetActive(bool value)
        {
            if (value != active)
            {
                bool was = activeInHierarchy;
                active = value;
                Engine.ActiveChanged(this, was);
            }
        }

        internal Component Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            return c;
        }

        /// <summary>Adds a component; fill > 0 applies the stand-in prefab rule to it first. Awake runs on an active object.</summary>
        internal Component Add(Type type, int fill)
        {
            if (type == typeof(Transform))
            {
                return transform;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (var t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 }.Where(t => t != null && !t.IsAbstract && Find(t) == null))
                {
                    Add(t, 0);
                }
            }
            var c = Attach((Component)Activator.CreateInstance(type, true));
            if (fill > 0)
            {
                Fill(c, fill);
            }
            var b = c as MonoBehaviour;
            if (b != null && activeInHierarchy)
            {
                Engine.Wake(b);
            }
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)Add(typeof(T), 0); }
        public Component AddComponent(Type componentType) { return Add(componentType, 0); }

        Component Find(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public Component GetComponent(Type type)
        {
            var c = Find(type);
            // On a blank object a missing component is created and filled, where Unity's
            // GetComponent would give null.
            if (c == null && blank && !type.IsAbstract && typeof(Component).IsAssignableFrom(type))
            {
                c = Add(type, 5);
            }
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var list = new List<Component>();
            Collect(type, includeInactive, list);
            return list.ToArray();
        }

        void Collect(Type type, bool includeInactive, List<Component> list)
        {
            if (includeInactive || activeInHierarchy)
            {
                list.AddRange(GetComponents(type));
                foreach (Transform t in transform)
                {
                    t.gameObject.Collect(type, includeInactive, list);
                }
            }
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            return GetComponentsInChildren(type, includeInactive).FirstOrDefault();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

        public Component GetComponentInParent(Type type)
        {
            // Checks every ancestor, active or not, unlike Unity, whose GetComponentInParent
            // without includeInactive skips inactive objects.
            for (var t = transform; t; t = t.parent)
            {
                var c = t.gameObject.Find(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        /// <summary>Calls the named method, of any access, on every MonoBehaviour of an active object.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                {
                    received |= Engine.Send(b, methodName, value);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        /// <summary>An active object by name, or by path from a root ("A/B").</summary>
        public static GameObject Find(string name)
        {
            string first = name.TrimStart('/').Split('/')[0], rest = name.TrimStart('/').Substring(first.Length).TrimStart('/');
            foreach (var go in Engine.all.ToArray())
            {
                if (go.activeInHierarchy && go.name == first && (rest.Length == 0 || !go.transform.parent))
                {
                    var t = rest.Length == 0 ? go.transform : go.transform.Find(rest);
                    if (t && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                }
            }
            return null;
        }
    }
}
