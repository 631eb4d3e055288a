// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB): initialises at once and prints
// each app event and each share as one line.
using System.Collections.Generic;
using System.Linq;
using UnityHost;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static void Init() => IsInitialized = true;

        public static void ShareLink(string contentTitle, string contentDescription) =>
            Engine.Print("facebook share: " + contentTitle + ": " + contentDescription);

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) =>
            Engine.Print("facebook event: " + logEvent + (valueToSum.HasValue ? " " + valueToSum.Value : "") +
                (parameters == null ? "" : " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value))));
    }
}
