// Stand-in for the Unity engine's asset bundles (UnityEngine.AssetBundle, Caching): a bundle is
// the file that WWW.LoadFromCacheOrDownload fetched (from this machine for a file:// address, or
// over HTTP); the cache remembers, for this run, which address was fetched at which version.
using System.Collections.Generic;
using UnityHost;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        public void Unload(bool unloadAllLoadedObjects) => Engine.DestroyNow(this);
    }

    public static class Caching
    {
        static readonly Dictionary<string, int> versions = new Dictionary<string, int>();

        public static bool ready => true;

        public static bool IsVersionCached(string url, int version)
        {
            lock (versions) return versions.TryGetValue(url, out int v) && v == version;
        }

        internal static void Add(string url, int version)
        {
            lock (versions) versions[url] = version;
        }
    }
}
