// Stands in for Google Play Games (GooglePlayGames.PlayGamesPlatform) and Unity's Social API
// (UnityEngine.Social.localUser, UnityEngine.SocialPlatforms.ILocalUser) it plugs into. There is no
// Play Games service: the device has one local player, "Local Player", whom Authenticate signs in at
// once. EngineHost.Reset signs the player out.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser => GooglePlayGames.PlayGamesPlatform.Instance.localUser;
    }
}

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback?.Invoke(true);
        }
    }

    public class PlayGamesPlatform
    {
        static PlayGamesPlatform instance;
        PlayGamesPlatform() { }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayGamesPlatform();
                    EngineHost.AddFrameHook(() => { }, () => instance.localUser = new PlayGamesLocalUser());
                }
                return instance;
            }
        }

        public PlayGamesLocalUser localUser { get; private set; } = new PlayGamesLocalUser();

        /// <summary>Makes Play Games the Social platform (the stand-in's only one).</summary>
        public static PlayGamesPlatform Activate() => Instance;

        public bool IsAuthenticated() => localUser.authenticated;
        public string GetUserDisplayName() => localUser.authenticated ? "Local Player" : "";
    }
}
