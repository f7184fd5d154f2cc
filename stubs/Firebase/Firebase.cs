// Stands in for the Firebase SDK for Unity: FirebaseApp's dependency check (Firebase), main-thread task
// continuations (Firebase.Extensions), Analytics (Firebase.Analytics) and Remote Config
// (Firebase.RemoteConfig). Nothing leaves the device: logged events and user properties are kept in
// lists a test reads, and Remote Config has no server, so it answers the defaults the game set.
// Tasks complete at once; ContinueWithOnMainThread runs the continuation on the next engine frame.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    public enum DependencyStatus { Available }

    public class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
    }
}

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        static readonly ConcurrentQueue<Action> mainThread = new ConcurrentQueue<Action>();
        static TaskExtension() => EngineHost.AddFrameHook(() => { while (mainThread.TryDequeue(out var a)) a(); }, () => mainThread.Clear());

        public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation) =>
            task.ContinueWith(t => mainThread.Enqueue(() => continuation(t)), TaskContinuationOptions.ExecuteSynchronously);

        public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation) =>
            task.ContinueWith(t => mainThread.Enqueue(() => continuation(t)), TaskContinuationOptions.ExecuteSynchronously);
    }
}

namespace Firebase.Analytics
{
    public class Parameter
    {
        public string Name { get; }
        public object Value { get; }
        public Parameter(string parameterName, string parameterValue) { Name = parameterName; Value = parameterValue; }
        public Parameter(string parameterName, long parameterValue) { Name = parameterName; Value = parameterValue; }
        public Parameter(string parameterName, double parameterValue) { Name = parameterName; Value = parameterValue; }
    }

    public static class FirebaseAnalytics
    {
        static FirebaseAnalytics() => EngineHost.AddFrameHook(() => { }, () => { LoggedEvents.Clear(); UserProperties.Clear(); });

        /// <summary>Every event logged, in order, with its parameters.</summary>
        public static readonly List<(string name, Parameter[] parameters)> LoggedEvents = new List<(string, Parameter[])>();
        /// <summary>The user properties last set, by name.</summary>
        public static readonly Dictionary<string, string> UserProperties = new Dictionary<string, string>();

        public static void LogEvent(string name, params Parameter[] parameters) => LoggedEvents.Add((name, parameters));
        public static void LogEvent(string name, string parameterName, string parameterValue) => LogEvent(name, new Parameter(parameterName, parameterValue));
        public static void SetUserProperty(string name, string property) => UserProperties[name] = property;
    }
}

namespace Firebase.RemoteConfig
{
    public struct ConfigValue
    {
        readonly object value;
        internal ConfigValue(object value) { this.value = value; }
        public string StringValue => Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        public long LongValue => value == null ? 0 : Convert.ToInt64(value, CultureInfo.InvariantCulture);
        public double DoubleValue => value == null ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        public bool BooleanValue => value is bool b ? b : StringValue == "true";
    }

    public class FirebaseRemoteConfig
    {
        readonly Dictionary<string, object> defaults = new Dictionary<string, object>();
        public static FirebaseRemoteConfig DefaultInstance { get; } = new FirebaseRemoteConfig();

        public Task SetDefaultsAsync(IDictionary<string, object> defaults)
        {
            foreach (var pair in defaults) this.defaults[pair.Key] = pair.Value;
            return Task.CompletedTask;
        }

        /// <summary>There is no server to fetch from: the values stay the defaults; answers false (nothing new activated).</summary>
        public Task<bool> FetchAndActivateAsync() => Task.FromResult(false);

        public ConfigValue GetValue(string key) => new ConfigValue(defaults.TryGetValue(key, out var v) ? v : null);
    }
}
