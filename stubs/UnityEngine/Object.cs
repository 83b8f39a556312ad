// Stand-in for Unity's Object: null semantics, Destroy, Instantiate, and the prefab rule for serialized references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static implicit operator bool(Object o) { return !Dead(o); }

        public static bool operator ==(Object a, Object b)
        {
            bool da = Dead(a), db = Dead(b);
            return da || db ? da && db : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj, float t = 0)
        {
            if (obj)
            {
                Engine.DestroyLater(obj, t);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj)
            {
                Engine.DestroyNow(obj);
            }
        }

        /// <summary>The object's root survives Player.Clear, as it would a scene load.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            // Unity does this only for root GameObjects or components on them, and logs a warning
            // otherwise; this stub marks the root of whatever it is given, so passing a child
            // keeps that child's whole hierarchy.
            var go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.kept = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Engine.all.ToArray().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.Cast<Object>().Prepend(go)).Where(type.IsInstanceOfType).ToArray();
        }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

        public static Object Instantiate(Object original) { return Clone(original, null); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }

        /// <summary>
        /// Copies the object's hierarchy. Serialized fields are copied, with references into the copied
        /// hierarchy pointing to the copies; Awake and OnEnable run once the copy is complete.
        /// </summary>
        static Object Clone(Object original, Transform parent)
        {
            var comp = original as Component;
            var src = comp ? comp.gameObject : original as GameObject;
            if (src == null)
            {
                // Unity copies only the serialized fields when it instantiates such an object;
                // this stub makes a memberwise copy, so non-serialized fields and shared
                // references inside the object come along too.
                var copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(src, null, map);
            root.name = src.name + "(Clone)";
            root.clone = true;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                foreach (var f in Fields(pair.Key.GetType()))
                {
                    f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
                }
            }
            // Unity leaves unassigned references null in a copy. Here, when the source is a blank
            // object that the prefab rule made, each component of the copy is filled to depth 5
            // instead.
            if (src.blank)
            {
                foreach (var c in root.components.ToArray())
                {
                    Fill(c, 5);
                }
            }
            if (parent)
            {
                root.transform.SetParent(parent, false);
            }
            else
            {
                root.transform.position = src.transform.position;
                root.transform.rotation = src.transform.rotation;
            }
            root.asset = false;
            if (root.activeInHierarchy)
            {
                Engine.Activate(root);
            }
            return comp ? (Object)map[comp] : root;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { asset = true, blank = src.blank, layer = src.layer, active = src.active };
            var t = go.transform;
            map[src] = go;
            map[src.transform] = t;
            t.localPosition = src.transform.localPosition;
            t.localRotation = src.transform.localRotation;
            t.localScale = src.transform.localScale;
            if (parent)
            {
                go.asset = false;
                t.SetParent(parent, false);
            }
            foreach (var c in src.components.Where(c => !(c is Transform)))
            {
                map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            }
            foreach (Transform child in src.transform)
            {
                CloneTree(child.gameObject, t, map);
            }
            return go;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o;
            if (v is Object)
            {
                return map.TryGetValue((Object)v, out o) ? o : v;
            }
            var a = v as Array;
            if (a != null && a.Rank == 1)
            {
                a = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++)
                {
                    a.SetValue(Remap(a.GetValue(i), map), i);
                }
                return a;
            }
            if (v is IList && v.GetType().IsGenericType)
            {
                var list = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in (IList)v)
                {
                    list.Add(Remap(e, map));
                }
                return list;
            }
            return v;
        }

        /// <summary>
        /// The fields Unity serializes: public or [SerializeField] of a serializable type, not static, readonly
        /// or [NonSerialized].
        /// The engine's own components keep all their state.
        /// </summary>
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (var t = type; t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (t.Assembly == typeof(Object).Assembly
                        || (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType)))
                    {
                        yield return f;
                    }
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray)
            {
                return Serializable(t.GetElementType());
            }
            if (t.IsGenericType)
            {
                return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
            }
            // Unity serializes only primitive, enum, its own and [Serializable] structs, and no
            // arrays or lists nested in arrays or lists. Here every value type passes, and nested
            // arrays or lists pass when their innermost element type does.
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
        }

        static int _filling;

        /// <summary>
        /// The stand-in prefab rule: each null serialized field of an Object type gets a blank object of that
        /// type, a child for components and GameObjects; an array gets 4 elements, blank ones for Object types, and the null
        /// elements of an array of Object type that its initializer made get blank ones. Depth bounds the nesting, and
        /// so does a cap on fills started from the Awake of filled objects.
        /// </summary>
        internal static void Fill(Component c, int depth)
        {
            if (_filling > 4)
            {
                return;
            }
            _filling++;
            try
            {
                foreach (var f in Fields(c.GetType()).Where(f => f.DeclaringType.Assembly != typeof(Object).Assembly
                    && (f.GetValue(c) == null || f.FieldType.IsArray && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))).ToArray())
                {
                    var t = f.FieldType;
                    if (t.IsArray && t.GetArrayRank() == 1)
                    {
                        var a = (Array)f.GetValue(c) ?? Array.CreateInstance(t.GetElementType(), 4);
                        for (int i = 0; typeof(Object).IsAssignableFrom(t.GetElementType()) && i < a.Length; i++)
                        {
                            a.SetValue(a.GetValue(i) ?? Blank(t.GetElementType(), f.Name + i, c.transform, depth), i);
                        }
                        f.SetValue(c, a);
                    }
                    else if (typeof(Component).IsAssignableFrom(t) && Ancestor(c.transform.parent, t) != null)
                    {
                        f.SetValue(c, Ancestor(c.transform.parent, t));
                    }
                    else if (typeof(Object).IsAssignableFrom(t))
                    {
                        // A TextAsset field gets the text that the project ships under the field's name.
                        var text = t == typeof(TextAsset) ? Resources.Load<TextAsset>(f.Name) : null;
                        f.SetValue(c, (object)text ?? Blank(t, f.Name, c.transform, depth));
                    }
                }
            }
            finally
            {
                _filling--;
            }
        }

        static Component Ancestor(Transform t, Type type)
        {
            for (; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponents(type);
                if (c.Length > 0) return c[0];
            }
            return null;
        }

        /// <summary>A blank object of the type: a child of parent for GameObjects and components, else a placeholder.</summary>
        internal static Object Blank(Type t, string name, Transform parent, int depth)
        {
            if (t.IsAbstract)
            {
                return null;
            }
            if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))
            {
                var o = (Object)Activator.CreateInstance(t, true);
                o.name = name;
                return o;
            }
            var go = new GameObject(name) { blank = true };
            go.transform.SetParent(parent, false);
            if (t == typeof(GameObject))
            {
                return go;
            }
            return t == typeof(Transform) ? go.transform : go.Add(t, depth - 1);
        }
    }
}
