// A stand-in for Unity's Resources: assets that the host placed at a path, in place of Unity's Resources folders.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

        /// <summary>
        /// Places an asset at a path, as an asset in a Resources folder of the editor
        /// </summary>
        public static void Place(string path, Object asset)
        {
            s_assets[path] = asset;
        }

        /// <summary>
        /// Return the asset at the path, or null when there is none of that type
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            return s_assets.TryGetValue(path, out Object asset) ? asset as T : null;
        }
    }
}
