// Stands in for the UPLTV ad SDK (Polymer.UPSDK callbacks, Polymer.PolyBaseApi, Polymer.UPConstant). No ad
// network is reached: the stand-in device is outside the EU, a privacy notice is accepted, initPolyAdSDK
// starts the SDK at once, and once started every ad is loaded.
// An interstitial shows at once and closes on the next frame; a rewarded video opens at once and, on the
// next frame, gives its reward and closes, in that order. Each ad shown is kept in AdDevice.Shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Polymer
{
    public static class UPConstant
    {
        public enum UPAccessPrivacyInfoStatusEnum { UPAccessPrivacyInfoStatusUnknow, UPAccessPrivacyInfoStatusFailed, UPAccessPrivacyInfoStatusAccepted }
    }

    public static class UPSDK
    {
        public static Action<bool, string> UPSDKInitFinishedCallback;
        public static Action<string, string> UPInterstitialDidShowCallback, UPInterstitialDidClickCallback, UPInterstitialDidCloseCallback;
        public static Action<string, string> UPBannerDidShowCallback, UPBannerDidClickCallback, UPBannerDidRemoveCallback;
        public static Action<string, string> UPRewardDidOpenCallback, UPRewardDidClickCallback, UPRewardDidCloseCallback, UPRewardDidGivenCallback, UPRewardDidAbandonCallback;
        public static Action<string> UPExitAdDidShowCallback, UPExitAdDidClickCallback, UPExitAdDidClickMoreCallback, UPExitAdOnExitCallback, UPExitAdOnCancelCallback;
    }

    /// <summary>The device side of the stand-in, for a host or a test; EngineHost.Reset restores it.</summary>
    public static class AdDevice
    {
        /// <summary>Every ad shown: "interstitial" or "reward", and its place.</summary>
        public static readonly List<(string kind, string place)> Shown = new List<(string, string)>();
        internal static bool started;
        internal static UPConstant.UPAccessPrivacyInfoStatusEnum privacy;
        internal static readonly List<Action> nextFrame = new List<Action>();

        static AdDevice() => EngineHost.AddFrameHook(RunNextFrame, () =>
        {
            started = false; privacy = default;
            Shown.Clear(); nextFrame.Clear();
        });

        static void RunNextFrame()
        {
            var due = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (var a in due) a();
        }
    }

    public static class PolyBaseApi
    {
        public static UPConstant.UPAccessPrivacyInfoStatusEnum getAccessPrivacyInfoStatus() => AdDevice.privacy;

        /// <summary>The stand-in device is outside the EU.</summary>
        public static void isEuropeanUnionUser(Action<bool, string> callback) => callback(false, "");

        /// <summary>The notice is shown and the player accepts it.</summary>
        public static void notifyAccessPrivacyInfoStatus(Action<UPConstant.UPAccessPrivacyInfoStatusEnum, string> callback)
        {
            AdDevice.privacy = UPConstant.UPAccessPrivacyInfoStatusEnum.UPAccessPrivacyInfoStatusAccepted;
            callback(AdDevice.privacy, "");
        }

        public static void initPolyAdSDK(int zone)
        {
            AdDevice.started = true;
            UPSDK.UPSDKInitFinishedCallback?.Invoke(true, "");
        }

        /// <summary>Once the SDK has started, the interstitial is loaded: success is called at once.</summary>
        public static void setIntersitialLoadCallback(string placeId, Action<string, string> success, Action<string, string> fail) =>
            (AdDevice.started ? success : fail)?.Invoke(placeId, "");

        public static void setRewardVideoLoadCallback(Action<string, string> success, Action<string, string> fail) =>
            (AdDevice.started ? success : fail)?.Invoke("reward", "");

        /// <summary>Before the SDK has started, no ad is loaded and nothing happens.</summary>
        public static void showIntersitialAd(string placeId)
        {
            if (!AdDevice.started) return;
            AdDevice.Shown.Add(("interstitial", placeId));
            UPSDK.UPInterstitialDidShowCallback?.Invoke(placeId, "");
            AdDevice.nextFrame.Add(() => UPSDK.UPInterstitialDidCloseCallback?.Invoke(placeId, ""));
        }

        public static void showRewardAd(string placeId)
        {
            if (!AdDevice.started) return;
            AdDevice.Shown.Add(("reward", placeId));
            UPSDK.UPRewardDidOpenCallback?.Invoke(placeId, "");
            AdDevice.nextFrame.Add(() =>
            {
                UPSDK.UPRewardDidGivenCallback?.Invoke(placeId, "");
                UPSDK.UPRewardDidCloseCallback?.Invoke(placeId, "");
            });
        }
    }
}
