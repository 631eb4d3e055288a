// Stand-in for Firebase Analytics (Firebase.Analytics): prints each event as one line.
using UnityHost;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name) => Engine.Print("firebase event: " + name);
    }
}
