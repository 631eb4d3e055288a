// Stand-in for Firebase Analytics (Firebase.Analytics): prints each event as one line.
using UnityHost;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        /// <summary>
        /// Unlike Firebase Analytics, which records each event and uploads it to the project,
        /// nothing is recorded or sent here.
        /// </summary>
        public static void LogEvent(string name) => Engine.Print("firebase event: " + name);
        public static void LogEvent(string name, string parameterName, string value) => LogEvent(name, new Parameter(parameterName, value));
        public static void LogEvent(string name, string parameterName, long value) => LogEvent(name, new Parameter(parameterName, value));
        public static void LogEvent(string name, params Parameter[] parameters) =>
            Engine.Print("firebase event: " + name + " " + string.Join(", ", System.Array.ConvertAll(parameters, p => p.name + "=" + p.value)));
    }

    /// <summary>One named value of an event.</summary>
    public class Parameter
    {
        internal readonly string name;
        internal readonly object value;
        public Parameter(string name, string value) { this.name = name; this.value = value; }
        public Parameter(string name, long value) { this.name = name; this.value = value; }
    }
}
