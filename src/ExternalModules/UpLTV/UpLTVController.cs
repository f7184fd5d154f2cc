/*
 * Wraps the Polymer UPSDK ad SDK for interstitials and rewarded videos. Start waits 20 seconds,
 * then initSDK registers the SDK callbacks and checks the stored privacy status. If that status is
 * unknown or failed, the SDK is initialised only after the EU-user check and, for EU users, the
 * privacy notification. Otherwise it is initialised at once. The show methods store the caller's
 * callback and placement name, send a tracking event and show the ad under the platform's key.
 * Later SDK callbacks mute audio while an ad is up, restore it on close and tag tracking events
 * with the stored placement. On a rewarded close they pass the caller whether a reward was given.
 */
using System.Collections;
using UnityEngine;

namespace ExternalModules.UpLTV
{
    public class UpLtvController : Singleton<UpLtvController>
    {
        /// <summary>
        /// Makes sure the SDK callbacks are assigned only on the first initSDK call.
        /// </summary>
        private bool inited = false;

        /// <summary>
        /// Static placement names set by each show call and read by the later SDK callbacks, so
        /// each tracking event is tagged with the latest placement.
        /// </summary>
        public static string InterstitialAdName = "Default";
        public static string RewardVideAdPlace = "Default";

        /// <summary>
        /// The show methods use the iOS keys when running on iPhonePlayer and the Android keys on
        /// every other platform, including the editor.
        /// </summary>
        public string KEY_REWARD_VIDEO_ANDROID = "ci_rewarded_video_android";
        public string KEY_REWARD_VIDEO_IOS = "ci_rewarded_video_ios";
        public string KEY_INTERSTITIAL_ANDROID = "ci_interstitial_android";
        public string KEY_INTERSTITIAL_IOS = "ci_interstitial_ios";

        /// <summary>
        /// These are replaced only when a show call passes a non-null action; a null action leaves
        /// the previous callback in place, and it runs again on the next close.
        /// </summary>
        public System.Action<bool> m_OnVideoFinish;
        public System.Action m_OnInterstitialFinish;

        private IEnumerator Start()
        {
            // WaitForSeconds counts scaled time, so a timeScale of 0 holds back initialisation.
            yield return new WaitForSeconds(20);
            initSDK();
        }

        private void initSDK()
        {
            if (!inited)
            {
                Polymer.UPSDK.UPSDKInitFinishedCallback = actionForSdkInitFinish;
                Polymer.UPSDK.UPInterstitialDidClickCallback = actionForInterstitialDidClick;
                Polymer.UPSDK.UPInterstitialDidCloseCallback = actionForInterstitialDidClose;
                Polymer.UPSDK.UPInterstitialDidShowCallback = actionForInterstitialDidShow;
                Polymer.UPSDK.UPBannerDidShowCallback = actionForSdkBannerDidShow;
                Polymer.UPSDK.UPBannerDidClickCallback = actionForSdkBannerDidClick;
                Polymer.UPSDK.UPBannerDidRemoveCallback = actionForSdkBannerRemove;
                Polymer.UPSDK.UPRewardDidOpenCallback = actionForSdkRewardDidOpen;
                Polymer.UPSDK.UPRewardDidClickCallback = actionForSdkRewardDidClick;
                Polymer.UPSDK.UPRewardDidCloseCallback = actionForSdkRewardDidClose;
                Polymer.UPSDK.UPRewardDidGivenCallback = actionForSdkRewardDidGiven;
                Polymer.UPSDK.UPRewardDidAbandonCallback = actionForSdkRewardDidAbandon;
                Polymer.UPSDK.UPExitAdDidShowCallback = actionForSdkExitAdDidShow;
                Polymer.UPSDK.UPExitAdDidClickCallback = actionForSdkExitAdDidClick;
                Polymer.UPSDK.UPExitAdDidClickMoreCallback = actionForSdkExitAdDidClickMore;
                Polymer.UPSDK.UPExitAdOnExitCallback = actionForSdkExitAdOnExit;
                Polymer.UPSDK.UPExitAdOnCancelCallback = actionForSdkExitAdOnExit;
            }

            inited = true;

            // Only the Unknow and Failed statuses trigger the asynchronous EU check; any other
            // status initialises the SDK directly.
            Polymer.UPConstant.UPAccessPrivacyInfoStatusEnum status = Polymer.PolyBaseApi.getAccessPrivacyInfoStatus();
            if (status == Polymer.UPConstant.UPAccessPrivacyInfoStatusEnum.UPAccessPrivacyInfoStatusUnknow ||
                status == Polymer.UPConstant.UPAccessPrivacyInfoStatusEnum.UPAccessPrivacyInfoStatusFailed)
            {
                Polymer.PolyBaseApi.isEuropeanUnionUser(isEuropeanUserCallback);
            }
            else
            {
                Polymer.PolyBaseApi.initPolyAdSDK(2);
            }

            // The load callbacks are registered right after init is requested, whichever branch
            // ran, even when init is still waiting on the privacy callbacks.
            Polymer.PolyBaseApi.setIntersitialLoadCallback(Application.platform == RuntimePlatform.IPhonePlayer ? KEY_INTERSTITIAL_IOS : KEY_INTERSTITIAL_ANDROID, actionForIntsLoadSuccess, actionForIntsLoadFail);
            Polymer.PolyBaseApi.setRewardVideoLoadCallback(actionForRewardLoadSuccess, actionForRewardLoadFail);
        }


        /// <summary>
        /// A true result (EU user) asks for the privacy status first; accessPrivacyInforCallback
        /// then initialises. A false result initialises at once.
        /// </summary>
        private void isEuropeanUserCallback(bool result, string msg)
        {
            if (result)
            {
                Polymer.PolyBaseApi.notifyAccessPrivacyInfoStatus(accessPrivacyInforCallback);
            }
            else
            {
                Polymer.PolyBaseApi.initPolyAdSDK(2);
            }
        }
        
        private void accessPrivacyInforCallback(Polymer.UPConstant.UPAccessPrivacyInfoStatusEnum result, string msg)
        {
            // Initialises whatever privacy result came back; the result is only logged.
            Polymer.PolyBaseApi.initPolyAdSDK(2);
            Debug.LogError("===> accessPrivacyInforCallback Event result: " + result + "," + msg);
        }

        public void showInterstitial(System.Action action, string AdPlace)
        {
            // The stored level must exceed the minimum: with a minimum of 3, a level of 3 shows
            // nothing and 4 shows the ad. On every early return the SDK is never asked and the
            // caller's action is not invoked.
            if (PlayerPrefs.GetInt("Levels", 0) <= GameSetting.Interstitial_Min_Level || GameSetting.State_Ads != 1) return;

            // Having the NoAds key at all suppresses interstitials, whatever its value.
            if (PlayerPrefs.HasKey("NoAds")) return;
            InterstitialAdName = AdPlace;
            MyFirebaseTracking.ViewAdsInterstitial("Load_" + InterstitialAdName);
            if (action != null)
            {
                m_OnInterstitialFinish = action;
            }

            Polymer.PolyBaseApi.showIntersitialAd(Application.platform == RuntimePlatform.IPhonePlayer ? KEY_INTERSTITIAL_IOS : KEY_INTERSTITIAL_ANDROID);
        }

        public void showRewardVideo(System.Action<bool> action, string AdPlace)
        {
            // The load popup made here is removed in actionForSdkRewardDidClose via
            // GameSetting.RemoveLoadAds.
            if (GameSetting.popupLoadAds == null) GameSetting.InitLoadAds(5);
            if (action != null)
            {
                m_OnVideoFinish = action;
            }

            RewardVideAdPlace = AdPlace;
            MyFirebaseTracking.ClickViewRewardAds("Load_" + RewardVideAdPlace);

            Polymer.PolyBaseApi.showRewardAd(Application.platform == RuntimePlatform.IPhonePlayer ? KEY_REWARD_VIDEO_IOS : KEY_REWARD_VIDEO_ANDROID);
        }

        /// <summary>
        /// The exit-ad and load handlers below only log.
        /// </summary>
        private void actionForSdkExitAdDidShow(string msg)
        {
            Debug.Log("===> actionForSdkExitAdDidShow Callback");
        }

        private void actionForSdkExitAdDidClick(string msg)
        {
            Debug.Log("===> actionForSdkExitAdDidClick Callback");
        }

        private void actionForSdkExitAdDidClickMore(string msg)
        {
            Debug.Log("===> actionForSdkExitAdDidClickMore Callback");
        }

        private void actionForSdkExitAdOnExit(string msg)
        {
            Debug.Log("===> actionForSdkExitAdOnExit Callback");
        }

        private void actionForSdkExitAdDidOnCancel(string msg)
        {
            Debug.Log("===> actionForSdkExitAdDidOnCancel Callback");
        }

        private void actionForIntsLoadFail(string placeId, string msg)
        {
            Debug.LogError("===> actionForIntsLoadFail Callback at: " + placeId);
        }

        private void actionForIntsLoadSuccess(string placeId, string msg)
        {
            Debug.LogError("===> actionForIntsLoadSuccess Callback at: " + placeId);
        }

        private void actionForRewardLoadFail(string placeId, string msg)
        {
            Debug.LogError("===> actionForRewardLoadFail Callback at: " + placeId);
        }

        private void actionForRewardLoadSuccess(string placeId, string msg)
        {
            Debug.LogError("===> actionForRewardLoadSuccess Callback at: " + placeId);
        }

        private void actionForSdkRewardDidOpen(string placeId, string msg)
        {
            // Mutes all game audio while the video plays; actionForSdkRewardDidClose sets the
            // volume back to 1.
            AudioListener.volume = 0;
            Debug.LogError("===> actionForSdkRewardDidOpen Callback at: " + placeId);
            MyFirebaseTracking.ClickViewRewardAds("Open_" + RewardVideAdPlace);
        }

        private void actionForSdkRewardDidClick(string placeId, string msg)
        {
            Debug.LogError("===> actionForSdkRewardDidClick Callback at: " + placeId);
            MyFirebaseTracking.ClickViewRewardAds("Click_" + RewardVideAdPlace);
        }

        private void actionForSdkRewardDidClose(string placeId, string msg)
        {
            GameSetting.RemoveLoadAds();

            Debug.LogError("===> actionForSdkRewardDidClose Callback at: " + placeId);

            AudioListener.volume = 1;
            if (m_OnVideoFinish != null)
            {
                // Passes true only if actionForSdkRewardDidGiven fired before this close. An
                // abandoned video never sets the flag, so the caller gets false.
                m_OnVideoFinish(rewardedDidGiven);
            }

            // Resets the flag so the next video starts out as not rewarded.
            rewardedDidGiven = false;
            MyFirebaseTracking.ClickViewRewardAds("Close_" + RewardVideAdPlace);

        }
        bool rewardedDidGiven = false;
        private void actionForSdkRewardDidGiven(string placeId, string msg)
        {
            Debug.LogError("===> actionForSdkRewardDidGiven Callback at: " + placeId);
            // The SDK fires this before the close callback, which reads the flag.
            rewardedDidGiven = true;
            MyFirebaseTracking.ClickViewRewardAds("Reward_" + RewardVideAdPlace);
        }

        private void actionForSdkRewardDidAbandon(string placeId, string msg)
        {
            Debug.LogError("===> actionForSdkRewardDidAbandon Callback at: " + placeId);
        }

        private void actionForSdkBannerRemove(string placeId, string msg)
        {
            Debug.LogError("===> actionForSdkBannerRemove Callback at: " + placeId);
        }

        private void actionForSdkBannerDidClick(string placeId, string msg)
        {
            Debug.LogError("===> actionForSdkBannerDidClick Callback at: " + placeId);
        }

        private void actionForSdkBannerDidShow(string placeId, string msg)
        {
            Debug.LogError("===> actionForSdkBannerDidShow Callback at: " + placeId);
        }

        /// <summary>
        /// The init result is only logged; nothing waits on it.
        /// </summary>
        private void actionForSdkInitFinish(bool result, string msg)
        {
            Debug.LogError("===> actionForSdkInitFinish Callback r: " + result + ", msg: " + msg);
        }

        void actionForInterstitialDidShow(string placeId, string msg)
        {
            // Audio stays muted until actionForInterstitialDidClose.
            AudioListener.volume = 0;
            Debug.LogError("===> actionForInterstitialDidShow Callback at: " + placeId);
            MyFirebaseTracking.ViewAdsInterstitial("Show_" + InterstitialAdName);
        }

        void actionForInterstitialDidClick(string placeId, string msg)
        {
            Debug.LogError("===> actionForInterstitialDidClick Callback at: " + placeId);
            MyFirebaseTracking.ViewAdsInterstitial("Click_" + InterstitialAdName);
        }

        void actionForInterstitialDidClose(string placeId, string msg)
        {
            AudioListener.volume = 1;
            Debug.LogError("===> actionForInterstitialDidClose Callback at: " + placeId);
            // The stored callback is not cleared, so a later close runs it again unless
            // showInterstitial has replaced it.
            if (m_OnInterstitialFinish != null)
            {
                m_OnInterstitialFinish();
            }
        }

        /// <summary>
        /// Empty body, so calling it has no effect.
        /// </summary>
        public void getPathWithSetConfigurationFile()
        {
        }
    }
}
