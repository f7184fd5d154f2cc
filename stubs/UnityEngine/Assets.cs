// Stands in for Unity's assets and their loading: Resources.Load and AssetBundle.LoadAsset give blank
// placeholder assets of the asked type (the game's art is not here), or a prefab the host registered
// under that path with EngineHost.AddResource.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width = 1, height = 1;
    }

    /// <summary>Holds an image as its file's bytes: LoadImage keeps any bytes given (no pixels are decoded, so the size
    /// stays as made) and EncodeToPNG gives them back.</summary>
    public class Texture2D : Texture
    {
        byte[] data = new byte[0];
        Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public bool LoadImage(byte[] bytes) { data = bytes ?? new byte[0]; return data.Length > 0; }
        public byte[] EncodeToPNG() => data;
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture?.name };
    }

    public class AudioClip : Object { public float length = 1f; }
    public class GUISkin : Object { }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(GameObject));
        public static Object Load(string path, Type type)
        {
            if (registered.TryGetValue(path, out var asset) && type.IsInstanceOfType(asset)) return asset;
            return Placeholder(placeholders, path, type);
        }

        internal static Object Placeholder(Dictionary<(string, Type), Object> cache, string name, Type type)
        {
            if (cache.TryGetValue((name, type), out var found)) return found;
            Object made = type == typeof(GameObject) ? EngineHost.CreatePrefab(Path.GetFileName(name)) : (Object)Activator.CreateInstance(type, true);
            made.name = Path.GetFileName(name);
            return cache[(name, type)] = made;
        }
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<(string, Type), Object> assets = new Dictionary<(string, Type), Object>();
        /// <summary>Gives a bundle when the file exists (its content is not read: the art is not here), else null.</summary>
        public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path) } : null;
        public T LoadAsset<T>(string name) where T : Object => (T)Resources.Placeholder(assets, name, typeof(T));
    }
}
