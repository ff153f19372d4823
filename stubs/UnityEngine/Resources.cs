// Part of the stand-in for the Unity engine: Resources (text files beside the program, host-registered assets).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// Makes an asset loadable under a Resources path (e.g. "Prefabs/Ball").
        public static void Register(string path, Object asset) => assets[path] = asset;

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        static Object Load(string path, Type type)
        {
            if (assets.TryGetValue(path, out Object asset) && asset && type.IsInstanceOfType(asset)) return asset;
            // Any file found on disk loads only as a TextAsset; other types not registered give
            // null, where Unity would load the asset.
            if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
            string file = FindFile(path);
            return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
        }

        static string FindFile(string path)
        {
            string baseName = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(baseName + ".txt")) return baseName + ".txt";
            string dir = Path.GetDirectoryName(baseName);
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir, Path.GetFileName(baseName) + ".*").FirstOrDefault(f => !f.EndsWith(".meta"));
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }
}
