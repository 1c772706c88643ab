// Stand-in for UnityEngine.Resources and UnityEngine.TextAsset (Unity engine). Load reads the
// project's Resources/ folder: text files by their own extension, prefabs from the plain text form
// (see PrefabReader), and art as a blank placeholder named after the path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] mBytes;

        public TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            mBytes = bytes;
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(mBytes); }
        }

        public byte[] bytes
        {
            get { return mBytes; }
        }
    }

    public static class Resources
    {
        private static readonly string[] TextExtensions = { ".txt", ".csv", ".xml", ".json", ".bytes" };
        private static readonly Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();

        internal static string Root
        {
            get { return Path.Combine(Application.dataPath, "Resources"); }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.Name + ":" + Path.Combine(Root, path);
            Object asset;
            if (!sLoaded.TryGetValue(key, out asset) || asset == null)
            {
                asset = Read(path, systemTypeInstance);
                sLoaded[key] = asset;
            }
            return asset;
        }

        private static Object Read(string path, Type type)
        {
            string file = Path.Combine(Root, path);
            if ((type == typeof(GameObject) || type == typeof(Object)) && File.Exists(file + ".prefab"))
            {
                return PrefabReader.Read(Path.GetFileName(path), File.ReadAllLines(file + ".prefab"));
            }
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                foreach (string ext in TextExtensions)
                {
                    if (File.Exists(file + ext))
                    {
                        return new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file + ext));
                    }
                }
                return null;
            }
            if (type == typeof(GameObject) || type.GetConstructor(Type.EmptyTypes) == null)
            {
                return null;
            }
            // No file is checked first, so in this stub an asset of such a type is never missing,
            // whereas Unity's Resources.Load gives null when nothing exists at the path.
            Object placeholder = (Object)Activator.CreateInstance(type);
            placeholder.name = path;
            return placeholder;
        }
    }
}
