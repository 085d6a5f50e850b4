// Plain stand-in for the game's engine (UnityEngine), which is not rebuilt: only the members the plug-in calls.
// An asset bundle here is the placeholder's list of asset paths, one a line.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object { }

    public class MonoBehaviour : Object { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public class AssetBundle : Object
    {
        private HashSet<string> assets;

        // A null stream throws, as in the engine.
        public static AssetBundle LoadFromStream(Stream stream) =>
            new AssetBundle { assets = new HashSet<string>(new StreamReader(stream).ReadToEnd().Split('\n').Select(line => line.Trim())) };

        // An object named after the asset when the bundle holds it, else null.
        public T LoadAsset<T>(string name) where T : Object, new() =>
            assets.Contains(name) ? new T { name = name } : null;
    }
}
