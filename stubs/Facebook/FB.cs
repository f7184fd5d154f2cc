// Stands in for the Facebook SDK for Unity (Facebook.Unity): FB.Init, sign-in with read permissions, the
// Graph API, link sharing and app events. There is no Facebook: FacebookAccount is the one local account
// (its id, name, picture and friends with theirs, which a host or a test sets). Login signs it in and keeps
// the session in persistentDataPath, so FB.Init of a later launch finds it signed in, as the SDK keeps its
// token. FB.API answers GET /me, /me/picture, /me/friends and /<friend>/picture from it, keeps what is
// POSTed (and answers GETs of those paths with it) and needs a signed-in user. App events and purchases
// logged go nowhere, and a shared link is posted nowhere. Callbacks are called at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET, POST }

    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
        bool Cancelled { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }
    public interface ILoginResult : IResult { }
    public interface IGraphResult : IResult { Texture2D Texture { get; } }
    public interface IShareResult : IResult { string PostId { get; } }

    sealed class Result : ILoginResult, IGraphResult, IShareResult
    {
        public string Error { get; set; }
        public string RawResult { get; set; }
        public bool Cancelled { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object>();
        public Texture2D Texture { get; set; }
        public string PostId { get; set; }

        public static Result Of(object answer)
        {
            string raw = JsonConvert.SerializeObject(answer);
            return new Result { RawResult = raw, ResultDictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(raw) };
        }
    }

    public class AccessToken
    {
        internal AccessToken(string userId, IEnumerable<string> permissions) { UserId = userId; Permissions = permissions.ToList(); }
        /// <summary>The signed-in user's token, or null.</summary>
        public static AccessToken CurrentAccessToken => FacebookAccount.token;
        public string UserId { get; }
        public IEnumerable<string> Permissions { get; }
        public override string ToString() => "AccessToken(user " + UserId + ", " + string.Join(",", Permissions) + ")";
    }

    /// <summary>The device's one Facebook account and what the stand-in recorded; cleared by EngineHost.Reset.</summary>
    public static class FacebookAccount
    {
        static FacebookAccount() => EngineHost.AddFrameHook(() => { }, Reset);

        public static string UserId = "10000000001";
        public static string UserName = "Local Player";
        public static Texture2D Picture = new Texture2D(128, 128);
        /// <summary>Friends who also play: (id, name, picture).</summary>
        public static readonly List<(string id, string name, Texture2D picture)> Friends = new List<(string, string, Texture2D)>();
        /// <summary>What the game POSTed, by Graph path; a GET of that path answers it.</summary>
        public static readonly Dictionary<string, IDictionary<string, string>> Posted = new Dictionary<string, IDictionary<string, string>>();
        internal static bool initialized;
        internal static AccessToken token;
        /// <summary>The signed-in user's id, then the permissions, a line each; kept with the app's data across launches.</summary>
        internal static string SessionFile => Path.Combine(Application.persistentDataPath, "FacebookSession.txt");

        static void Reset()
        {
            UserId = "10000000001";
            UserName = "Local Player";
            Picture = new Texture2D(128, 128);
            Friends.Clear(); Posted.Clear();
            initialized = false;
            token = null;
        }
    }

    public static class FB
    {
        public static bool IsInitialized => FacebookAccount.initialized;
        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            FacebookAccount.initialized = true;
            if (FacebookAccount.token == null && File.Exists(FacebookAccount.SessionFile))
            {
                string[] session = File.ReadAllLines(FacebookAccount.SessionFile);
                FacebookAccount.token = new AccessToken(session[0], session.Skip(1));
            }
            onInitComplete();
        }

        /// <summary>Signs in the local account with those permissions.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            if (!IsInitialized) { callback(new Result { Error = "Not initialized" }); return; }
            FacebookAccount.token = new AccessToken(FacebookAccount.UserId, permissions);
            File.WriteAllLines(FacebookAccount.SessionFile, FacebookAccount.token.Permissions.Prepend(FacebookAccount.UserId));
            callback(Result.Of(new { user_id = FacebookAccount.UserId }));
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null)
        {
            callback(Answer(query, method, formData));
        }

        static Result Answer(string query, HttpMethod method, IDictionary<string, string> formData)
        {
            if (!IsLoggedIn) return new Result { Error = "Not signed in" };
            string path = query.Split('?')[0].Trim('/');
            if (method == HttpMethod.POST)
            {
                FacebookAccount.Posted[path] = new Dictionary<string, string>(formData ?? new Dictionary<string, string>());
                return Result.Of(new { success = true });
            }
            switch (path)
            {
                case "me": return Result.Of(new { id = FacebookAccount.UserId, name = FacebookAccount.UserName });
                case "me/picture": return Picture(FacebookAccount.Picture);
                case "me/friends": return Result.Of(new { data = FacebookAccount.Friends.Select(f => new { f.id, f.name }) });
            }
            foreach (var friend in FacebookAccount.Friends) if (path == friend.id + "/picture") return Picture(friend.picture);
            if (FacebookAccount.Posted.TryGetValue(path, out var fields)) return Result.Of(fields);
            return new Result { Error = "Nothing at " + path };
        }

        static Result Picture(Texture2D texture)
        {
            var picture = Result.Of(new { });
            picture.Texture = texture;
            return picture;
        }

        public static void ShareLink(Uri link, string title, string description, FacebookDelegate<IShareResult> callback) => callback(Result.Of(new { }));

        public static void LogAppEvent(string name, float? value, Dictionary<string, object> parameters) { }

        public static void LogPurchase(float amount, string currency, Dictionary<string, object> parameters) { }
    }
}
