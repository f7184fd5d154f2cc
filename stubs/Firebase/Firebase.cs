// Stands in for the Firebase SDK for Unity: Analytics (Firebase.Analytics) and Remote Config
// (Firebase.RemoteConfig); the game names Firebase.Extensions only in a `using` line (see UsingOnly).
// Nothing leaves the device: no analytics service receives the logged events and user properties, and
// Remote Config has no server, so activating brings no new values.
using System.Threading.Tasks;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public Parameter(string parameterName, string parameterValue) { }
        public Parameter(string parameterName, long parameterValue) { }
        public Parameter(string parameterName, double parameterValue) { }
    }

    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, params Parameter[] parameters) { }
        public static void SetUserProperty(string name, string property) { }
    }
}

namespace Firebase.RemoteConfig
{
    public class FirebaseRemoteConfig
    {
        public static FirebaseRemoteConfig DefaultInstance { get; } = new FirebaseRemoteConfig();

        /// <summary>Makes the last fetched values live; nothing is ever fetched, so it answers false (nothing activated).</summary>
        public Task<bool> ActivateAsync() => Task.FromResult(false);
    }
}
