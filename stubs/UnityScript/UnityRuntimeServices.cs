// Stand-in for the UnityScript runtime (UnityScript.Lang): the loop helpers that compiled
// UnityScript code calls. Array is not declared, so the scripts' System.Array casts stay unambiguous.
using System.Collections;

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj)
        {
            return ((IEnumerable)obj).GetEnumerator();
        }

        /// <summary>Writes a changed loop value back to its collection; the loops here walk Transforms, which need none.</summary>
        public static void Update(IEnumerator enumerator, object newValue)
        {
        }
    }
}
