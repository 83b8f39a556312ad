// Stand-in for Unity's Resources and asset types (TextAsset, Texture, Texture2D, Material, Shader, Font).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The project ships no assets. A TextAsset is read from src/Assets/Resources/&lt;path&gt;.txt under
    /// ProjectRoot. A prefab is a blank object carrying the MonoBehaviour named by the path's last segment,
    /// its serialized references filled by the stand-in prefab rule. Other art is a blank placeholder.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> _cache = new Dictionary<string, Object>();
        static string _root;

        /// <summary>The folder holding src/Assets, found upwards from the program's folder or the current one unless set.</summary>
        public static string ProjectRoot
        {
            get { return _root ?? (_root = FindRoot(AppContext.BaseDirectory) ?? FindRoot(Directory.GetCurrentDirectory())); }
            set { _root = value; }
        }

        static string FindRoot(string dir)
        {
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                if (Directory.Exists(Path.Combine(d.FullName, "src", "Assets")))
                {
                    return d.FullName;
                }
            }
            return null;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            var key = systemTypeInstance.FullName + ":" + path;
            Object o;
            if (!_cache.TryGetValue(key, out o) || !o)
            {
                o = _cache[key] = Make(path, systemTypeInstance);
            }
            return o;
        }

        static Object Make(string path, Type type)
        {
            var name = path.Substring(path.LastIndexOf('/') + 1);
            var file = ProjectRoot == null ? null : Path.Combine(ProjectRoot, "src", "Assets", "Resources", path + ".txt");
            if (type == typeof(TextAsset) || type == typeof(Object) && File.Exists(file))
            {
                return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = name } : null;
            }
            if (type != typeof(Object) && type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            {
                // Any type other than text, Object, GameObject or a component gets a blank
                // placeholder even when no such asset exists, unlike Unity, whose Resources.Load
                // gives null for a path with no asset.
                return Object.Blank(type, name, null, 0);
            }
            // A GameObject is built for any path, with or without a matching script, so a missing
            // prefab never gives null here, unlike Unity.
            var go = new GameObject(name) { asset = true, blank = true };
            var script = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetReferencedAssemblies().Any(r => r.Name == typeof(Object).Assembly.GetName().Name))
                .SelectMany(Types).FirstOrDefault(t => t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract);
            if (script != null)
            {
                go.Add(script, 5);
            }
            return typeof(Component).IsAssignableFrom(type) ? (Object)go.GetComponent(type) : go;
        }

        static IEnumerable<Type> Types(Assembly a)
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var key in _cache.Where(p => ReferenceEquals(p.Value, assetToUnload)).Select(p => p.Key).ToArray())
            {
                _cache.Remove(key);
            }
        }
    }

    public class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }

        public string text { get; private set; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    /// <summary>Holds no pixels; LoadImage takes the size from a PNG or JPEG header.</summary>
    public class Texture2D : Texture
    {
        Texture2D() : this(1, 1) { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        public bool LoadImage(byte[] data)
        {
            Func<int, int> be16 = i => data[i] << 8 | data[i + 1];
            if (data == null || data.Length < 24)
            {
                return false;
            }
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = be16(18);
                height = be16(22);
                return true;
            }
            for (int i = 2; data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length && data[i] == 0xFF; i += 2 + be16(i + 2))
            {
                int marker = data[i + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    height = be16(i + 5);
                    width = be16(i + 7);
                    return true;
                }
            }
            return false;
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader, unlike Unity, whose Shader.Find gives null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        Material() { }

        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
    }

    public class Font : Object { }
}
