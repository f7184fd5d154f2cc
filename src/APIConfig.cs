/*
 * Sends player progress and game configuration to a remote HTTP API and returns each outcome
 * through a RequestResult callback. Requests run as coroutines on one persistent instance of this
 * component. Login-dependent entry points check the Facebook login first and fail at once through
 * the callback if there is none. Each coroutine builds a WWWForm, posts it with UnityWebRequest
 * and passes back the raw reply body. The login sync compares server coin, gem and max level with
 * the local values, then either pushes local state through the force-set request or posts a
 * DetectInfoAfterLogin notification with the server values. PlayerPrefs flags record whether a
 * force-set push or a data choice is still pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The host object must survive scene loads because Unity stops a coroutine when its host object is
/// destroyed, which would drop any request still in flight.
/// </summary>
public class APIConfig : MonoBehaviour
    {
    /// <summary>
    /// Set by Awake for an instance placed in a scene, or created lazily by getInstance; it stays
    /// null until one of them runs.
    /// </summary>
    public static APIConfig instance;

    /// <summary>
    /// Each coroutine posts its form to one of these endpoints. The config endpoints send no user
    /// identity, while the user endpoints send the Facebook ID as username.
    /// </summary>
    string API_SUBMIT_KEY_PUSH = "https://gameapi.example/api/submit_key_push";
    string API_GET_AD_CONFIG = "https://gameapi.example/api/game_ads_config";
    string API_GET_BASE_CONFIG = "https://gameapi.example/api/game_base_config";

    //APIs User Data
    string API_GET_USER_DATA = "https://gameapi.example/api/get_user_data";
    string API_SET_USER_DATA = "https://gameapi.example/api/save_user_data";
    string API_SET_USER_DATA_MULTI = "https://gameapi.example/api/save_user_data_multi";
    string API_GET_USER_DATA_MULTI = "https://gameapi.example/api/get_user_data_multi";

    string API_SET_FORCE_SET_USER_INFO_SYNC = "https://gameapi.example/api/force_set_user_info_sync";
    string API_SET_FORCE_SET_USER_INFO_SYNC_BASIC = "https://gameapi.example/api/force_set_user_info_sync_basic";
    string API_USER_LOGIN = "https://gameapi.example/api/login_and_get_data";

    /// <summary>
    /// Appended last to the string that is hashed into the sign field of the set-data and force-set
    /// requests, so changing it changes every signature those requests send.
    /// </summary>
    string passPhrase = "YOUR_PASS_PHRASE";

    private void Awake()
    {
        // A second copy, for example from reloading a scene that contains this object, destroys
        // itself and returns early, so only the first instance is marked DontDestroyOnLoad.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// AddComponent on the new, active GameObject runs Awake immediately, so Awake sets instance
    /// and applies DontDestroyOnLoad before the assignment below, which stores the same component.
    /// </summary>
    public static APIConfig getInstance()
    {
        if (instance == null)
        {
            GameObject newGameObj = new GameObject();
            newGameObj.name = "APIConfig";
            instance = newGameObj.AddComponent<APIConfig>();
        }
        return instance;
    }

    /// <summary>
    /// Without a login the callback runs synchronously with a failure result. Otherwise the result
    /// arrives later, once the coroutine gets a reply. Every callback in this class may be null.
    /// </summary>
    public void DoSubmitKeyPush(string oldKey, string newKey, Action<RequestResult> callback)
    {
        if (!MyFacebookUtil.IsLoginFB())
        {
            if (callback != null)
            {
                callback(new RequestResult(false, "Not login facebook yet"));
            }
            return;
        }

        StartCoroutine(SubmitKeyPush(oldKey, newKey, callback));
    }

    /// <summary>
    /// The saved-key flag becomes true only when the reply status is "0". A non-zero status or a
    /// reply that fails to parse sets it to false, and a network error leaves it unchanged.
    /// </summary>
    IEnumerator SubmitKeyPush(string oldKey, string newKey, Action<RequestResult> callback)
    {
        FBUserInfo userInfo = MyFacebookUtil.GetFBUserInfo();
        WWWForm form = new WWWForm();
        form.AddField("username", userInfo.m_FBID);
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("old_key", oldKey);
        form.AddField("new_key", newKey);
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        // The URL-encoded form body is decoded here only for logging; the request itself is built
        // from the form object.
        string requestParams = System.Text.Encoding.UTF8.GetString(form.data);
        Debug.Log("OneSignal Submit Key Push Params: " + requestParams);

        UnityWebRequest uwr = UnityWebRequest.Post(API_SUBMIT_KEY_PUSH, form);
        yield return uwr.SendWebRequest();
        // Only transport failures take this branch. A reply carrying an HTTP error code is parsed
        // like any other reply.
        if (uwr.isNetworkError)
        {
            if (callback != null)
            {
                callback(new RequestResult(false, uwr.error));
            }
        }
        else
        {
            string jsonData = uwr.downloadHandler.text;

            try
            {
                // Any exception thrown while parsing or while reading status is caught below and
                // reported as "Parse JSON error.".
                JSONNode jsonNODE = JSON.Parse(jsonData);

                string status = jsonNODE["status"].Value;
                if (status.Equals("0"))
                {
                    Debug.Log("Sace key to server success");
                    GameSetting.SetIsSaveOneSignalID(true);
                    if (callback != null)
                    {
                        callback(new RequestResult(true, jsonData));
                    }
                }
                else
                {
                    GameSetting.SetIsSaveOneSignalID(false);
                    if (callback != null)
                    {
                        callback(new RequestResult(false, "Can't save key to database."));
                    }
                }
            }
            catch (Exception)
            {
                GameSetting.SetIsSaveOneSignalID(false);
                if (callback != null)
                {
                    callback(new RequestResult(false, "Parse JSON error."));
                }
            }
        }
    }

    /// <summary>
    /// Logs in, then reconciles server progress with local progress. The lambda runs when the login
    /// coroutine finishes. On success it passes the caller the original login result, or "Parse
    /// data error." if reading the reply throws; on a login failure it forwards that failure
    /// unchanged.
    /// </summary>
    public void RequestLoginAndGetUserInfoSync(Action<RequestResult> callback)
    {
        if (!MyFacebookUtil.IsLoginFB())
        {
            if (callback != null)
            {
                callback(new RequestResult(false, "Not login facebook yet"));
            }
            return;
        }

        StartCoroutine(DoRequestLoginAndGetUserInfoSync((obj) => {
            if (obj.request_state)
            {
                string jsonData = obj.request_data;
                try
                {
                    JSONNode jsonNODE = JSON.Parse(jsonData);

                    // An is_first_login value of 1 skips the comparison and pushes local state
                    // through RequestForceSetUserInfo with no callback.
                    int isFirstLogin = jsonNODE["data"]["is_first_login"].AsInt;
                    if (isFirstLogin == 1)
                    {
                        RequestForceSetUserInfo(null);
                    }
                    else
                    {
                        // int.Parse throws on an empty or non-numeric value, for example a missing
                        // coin field. That exception reaches the outer catch, so the caller gets a
                        // parse error instead of the login result.
                        int heart = int.Parse(jsonNODE["data"]["heart"].Value);
                        int gem = int.Parse(jsonNODE["data"]["gem"].Value);
                        int coin = int.Parse(jsonNODE["data"]["coin"].Value);
                        int maxLevel = int.Parse(jsonNODE["data"]["max_level"].Value);
                        int currLevel = int.Parse(jsonNODE["data"]["curr_level"].Value);
                        string type_user = jsonNODE["data"]["type_user"].Value;
                        string email = jsonNODE["data"]["email"].Value;
                        string birthday = jsonNODE["data"]["birthday"].Value;
                        string address = jsonNODE["data"]["address"].Value;
                        string last_client_info = jsonNODE["data"]["last_client_info"].Value;
                        string time_last_updated = jsonNODE["data"]["time_last_updated"].Value;

                        string items = jsonNODE["data"]["items"].Value;
                        string chars = jsonNODE["data"]["chars"].Value;
                        string level_star = jsonNODE["data"]["level_star"].Value;

                        string fullname = jsonNODE["data"]["fullname"].Value;
                        string avatar_url = jsonNODE["data"]["avatar_url"].Value;

                        // These two optional fields are read in their own try blocks, so a failure
                        // leaves the field null instead of aborting the whole sync.
                        string heart_time_bar_str = null;
                        try {
                            heart_time_bar_str = jsonNODE["data"]["heart_time_bar"].Value;
                    }
                        catch (Exception) {
                            heart_time_bar_str = null;
                        }

                        string upgrade_list_str = null;
                        try
                        {
                            upgrade_list_str = jsonNODE["data"]["upgrade_list"].Value;
                        }
                        catch (Exception)
                        {
                            upgrade_list_str = null;
                        }

                        // Local data wins when the server is not ahead on any of the three values.
                        // For example, server 100 coins, 5 gems and level 10 against local 120, 5
                        // and 10 differ, so the choice flag is cleared and local state is pushed.
                        // An exact match on all three values sends nothing.
                        if (coin <= GameConstan.GetCoin()
                            && gem <= GameConstan.GetGem()
                            && maxLevel <= GameConstan.getMaxLevelPassed())
                        {
                            //get data from local.
                            if(coin != GameConstan.GetCoin()
                            || gem != GameConstan.GetGem()
                            || maxLevel != GameConstan.getMaxLevelPassed())
                            {
                                PlayerPrefs.SetInt("NEED_CHOICE_DATA_SYNC", 0);
                                RequestForceSetUserInfo(null);
                            }
                        }
                        else
                        {
                            if (gem != GameConstan.GetGem()
                            || coin != GameConstan.GetCoin()
                            || maxLevel != GameConstan.getMaxLevelPassed())
                                {
                                // This branch runs when the server is ahead on at least one value,
                                // for example 150 server coins against 120 local. No data is
                                // overwritten here: the choice flag is set to 1 and the server
                                // values are handed to listeners of DetectInfoAfterLogin.
                                PlayerPrefs.SetInt("NEED_CHOICE_DATA_SYNC", 1);
                                //Post data.
                                try
                                    {
                                        // The model is built only from values read from the reply.
                                        // items, chars, level_star, heart_time_bar and
                                        // upgrade_list are passed on as the string Values read
                                        // above.
                                        APIUserDataModel apiUserData = new APIUserDataModel(coin, gem, heart, maxLevel, currLevel, type_user, email, birthday, address, last_client_info, time_last_updated);
                                        apiUserData.Items = items;
                                        apiUserData.Chars = chars;

                                        apiUserData.Avatar_url = avatar_url;
                                        apiUserData.Fullname = fullname;

                                        apiUserData.LevelStarPassed = level_star;

                                        apiUserData.HeartTimeBar = heart_time_bar_str;

                                        apiUserData.UpgradeList = upgrade_list_str;

                                        Hashtable hash = new Hashtable();
                                        hash.Add("data", apiUserData);

                                        // When no NotificationCenter exists the server snapshot is
                                        // dropped, but NEED_CHOICE_DATA_SYNC stays at 1.
                                        if (NotificationCenter.Instance)
                                        {
                                            NotificationCenter.Instance.PostNotification(this, "DetectInfoAfterLogin", hash);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        Debug.LogError(e);
                                    }
                                }
                        }
                    }
                    
                    // The caller receives the login reply right after reconciliation. On the
                    // first-login path and the local-wins path, this happens without waiting for
                    // the force-set request those paths started.
                    if (callback != null)
                    {
                        callback(obj);
                    }
                }
                catch (Exception)
                {
                    if (callback != null)
                    {
                        callback(new RequestResult(false, "Parse data error."));
                    }
                }
            }
            else
            {
                if (callback != null)
                {
                    callback(obj);
                }
            }
        }));
        // This runs right after the login coroutine starts, before any reply arrives, and whether
        // or not the login later succeeds.
        if(UIMapHandle.Instance != null)
        {
            UIMapHandle.Instance.OpenRewardFB();
        }
    }

    /// <summary>
    /// Sends the login identity, with getAvatarURL(128) and the display name. Any reply that is not
    /// a network error is reported as a success with its raw body, so the caller does all the
    /// parsing.
    /// </summary>
    IEnumerator DoRequestLoginAndGetUserInfoSync(Action<RequestResult> callback)
    {
        FBUserInfo userInfo = MyFacebookUtil.GetFBUserInfo();
        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("bundle_id", "com.belronex.CookingStarChef");
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("username", userInfo.m_FBID);
        form.AddField("avatar_url", userInfo.getAvatarURL(128));
        form.AddField("fullname", userInfo.m_FBName);
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        string requestParams = System.Text.Encoding.UTF8.GetString(form.data);
        Debug.Log("DoRequestLoginAndGetUserInfoSync: " + requestParams);
        Debug.Log("URL: " + API_USER_LOGIN);

        UnityWebRequest uwr = UnityWebRequest.Post(API_USER_LOGIN, form);
        yield return uwr.SendWebRequest();

        if (uwr.isNetworkError)
        {
            Debug.Log("User login Error While Sending: " + uwr.error);
            if (callback != null)
            {
                callback(new RequestResult(false, uwr.error));
            }
        }
        else
        {
            Debug.Log("User login Received: " + uwr.downloadHandler.text);
            string jsonData = uwr.downloadHandler.text;

            if (callback != null)
            {
                callback(new RequestResult(true, jsonData));
            }
        }
    }

    /// <summary>
    /// Reads the value stored under key for the current user. It dereferences the Facebook user
    /// info without its own login check, so the caller must confirm a login before starting it.
    /// </summary>
    IEnumerator DoRequestGetUserData(string key, Action<RequestResult> callback)
    {
        FBUserInfo userInfo = MyFacebookUtil.GetFBUserInfo();
        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("bundle_id", "com.belronex.CookingStarChef");
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("key", key);
        form.AddField("username", userInfo.m_FBID);
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        string requestParams = System.Text.Encoding.UTF8.GetString(form.data);
        Debug.Log("User data get coin: " + requestParams);
        Debug.Log("URL: " + API_GET_USER_DATA);

        UnityWebRequest uwr = UnityWebRequest.Post(API_GET_USER_DATA, form);
        yield return uwr.SendWebRequest();

        if (uwr.isNetworkError)
        {
            Debug.Log("User data Error While Sending: " + uwr.error);
            if (callback != null)
            {
                callback(new RequestResult(false, uwr.error));
            }
        }
        else
        {
            Debug.Log("User data Received: " + uwr.downloadHandler.text);
            string jsonData = uwr.downloadHandler.text;
            if (callback != null)
            {
                callback(new RequestResult(true, jsonData));
            }
        }
    }

    /// <summary>
    /// sign is the MD5 of the Facebook ID, key, value and passPhrase joined in that order. For
    /// example, ID 42, key coin and value 100 hash the string 42coin100 followed by the phrase;
    /// changing the order or any part changes the signature.
    /// </summary>
    IEnumerator DoRequestSetUserData(string key, string value, Action<RequestResult> callback)
    {
        FBUserInfo userInfo = MyFacebookUtil.GetFBUserInfo();

        string sign = MyUtils.Md5Sum(userInfo.m_FBID + key + value + passPhrase);

        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("bundle_id", "com.belronex.CookingStarChef");
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("key", key);
        form.AddField("value", value);
        form.AddField("sign", sign);
        form.AddField("username", userInfo.m_FBID);
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        string requestParams = System.Text.Encoding.UTF8.GetString(form.data);
        Debug.Log("User data set data: " + requestParams);
        Debug.Log("URL: " + API_SET_USER_DATA);

        UnityWebRequest uwr = UnityWebRequest.Post(API_SET_USER_DATA, form);
        yield return uwr.SendWebRequest();

        if (uwr.isNetworkError)
        {
            Debug.Log("User data Error While Sending: " + uwr.error);
            if (callback != null)
            {
                callback(new RequestResult(false, uwr.error));
            }
        }
        else
        {
            Debug.Log("User data Received: " + uwr.downloadHandler.text);
            string jsonData = uwr.downloadHandler.text;
            if (callback != null)
            {
                callback(new RequestResult(true, jsonData));
            }
        }
    }

    /// <summary>
    /// NeedDoRequestForceSetupUserInfo is set to 1 before sending, and only a successful reply
    /// clears it. A failed request, or one cut off when the app closes, therefore leaves the flag
    /// at 1 in PlayerPrefs.
    /// </summary>
    public void RequestForceSetUserInfo(Action<RequestResult> callback)
    {
        if (!MyFacebookUtil.IsLoginFB())
        {
            if (callback != null)
            {
                callback(new RequestResult(false, "Not login facebook yet"));
            }
            return;
        }
        PlayerPrefs.SetInt("NeedDoRequestForceSetupUserInfo", 1);
        StartCoroutine(DoRequestForceSetUserInfo(callback));
    }

    /// <summary>
    /// Sends a full snapshot of local progress read at the moment the coroutine starts: currencies,
    /// heart timer, max level, level stars, items, bought characters and upgrades.
    /// </summary>
    IEnumerator DoRequestForceSetUserInfo(Action<RequestResult> callback)
    {
        FBUserInfo userInfo = MyFacebookUtil.GetFBUserInfo();
        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("bundle_id", "com.belronex.CookingStarChef");
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("username", userInfo.m_FBID);
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        form.AddField("gem", GameConstan.GetGem());
        form.AddField("coin", GameConstan.GetCoin());
        form.AddField("heart", GameConstan.GetHeart());
        // heart_time_bar is sent only when TimeHeartVideo exists and parses, and it is rewritten
        // in the yyyy-MM-dd HH:mm:ss format. A bad stored value is logged, the field is left out,
        // and the rest of the request is still sent.
        if (PlayerPrefs.HasKey("TimeHeartVideo"))
        {
            try
            {
                DateTime heart_time = DateTime.Parse(PlayerPrefs.GetString("TimeHeartVideo"));
                form.AddField("heart_time_bar", heart_time.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }
        form.AddField("max_level", GameConstan.getMaxLevelPassed());
        form.AddField("level_star", JsonConvert.SerializeObject(GameConstan.getListLevelStarPassed()));
        // Consumable counts and boost counts go into a single JSON object, for example
        // {"not_fire":2,"fast_cook":0,...}. Add throws on a duplicate key, so each key must appear
        // only once.
        Dictionary<string, int> itemsD = new Dictionary<string, int>();
        itemsD.Add("not_fire", GameConstan.GetNumberNotFire());
        itemsD.Add("fast_cook", GameConstan.GetNumberFastCook());
        itemsD.Add("double_coin", GameConstan.GetNumberDoubleCoin());

        itemsD.Add("boost_nmc", GameSupport.GameData.boostNeedMoreCus);
        itemsD.Add("boost_nmt", GameSupport.GameData.boostNeedMoreTime);
        itemsD.Add("boost_2nd", GameSupport.GameData.boost2ndChance);
        itemsD.Add("boost_speed", GameSupport.GameData.boostShoeSpeed);
        itemsD.Add("boost_patience", GameSupport.GameData.boostPatience);
        itemsD.Add("boost_fastcook", GameSupport.GameData.boostFastCook);
        form.AddField("items", JsonConvert.SerializeObject(itemsD));

        // Only character slots 1 to 6 are checked. Bought slots are sent as a JSON array of their
        // numbers: slots 1 and 3 give [1,3], and none gives [].
        List<int> chars = new List<int>();
        for (int i = 1; i <= 6; i++)
        {
            if (PlayerPrefs.GetInt("IS_BOUGHT_CHARACTER_BURGER" + i, 0) == 1)
            {
                chars.Add(i);
            }
        }
        form.AddField("chars", JsonConvert.SerializeObject(chars));

        form.AddField("upgrade_list", JsonConvert.SerializeObject(GameSetting.GetUpgradeState()));

        // The signature covers only the ID, gem, coin and heart plus passPhrase, joined as a
        // string with no separators. For example, ID 42, gem 5, coin 120 and heart 3 hash 4251203
        // followed by the phrase.
        string sign = MyUtils.Md5Sum(userInfo.m_FBID + GameConstan.GetGem() + GameConstan.GetCoin() + GameConstan.GetHeart() + passPhrase);
        form.AddField("sign", sign);

        string requestParams = System.Text.Encoding.UTF8.GetString(form.data);
        Debug.Log("DoRequestForceSetUserInfo: " + requestParams);

        UnityWebRequest uwr = UnityWebRequest.Post(API_SET_FORCE_SET_USER_INFO_SYNC, form);
        yield return uwr.SendWebRequest();

        // This request also treats HTTP codes of 400 and above as failures, so the pending flag is
        // cleared only after a reply that is neither a network error nor an HTTP error.
        if (uwr.isNetworkError || uwr.isHttpError)
        {
            Debug.Log("DoRequestForceSetUserInfo Error: " + uwr.error);
            if (callback != null)
            {
                callback(new RequestResult(false, uwr.error));
            }
        }
        else
        {
            PlayerPrefs.SetInt("NeedDoRequestForceSetupUserInfo", 0);

            Debug.Log("DoRequestForceSetUserInfo Received: " + uwr.downloadHandler.text);
            string jsonData = uwr.downloadHandler.text;
            if (callback != null)
            {
                callback(new RequestResult(true, jsonData));
            }
        }
    }

    /// <summary>
    /// Runs the same login check as RequestForceSetUserInfo, but never reads or writes the
    /// NeedDoRequestForceSetupUserInfo flag.
    /// </summary>
    public void RequestForceSetUserInfoBasic(Action<RequestResult> callback)
    {
        if (!MyFacebookUtil.IsLoginFB())
        {
            if (callback != null)
            {
                callback(new RequestResult(false, "Not login facebook yet"));
            }
            return;
        }
        StartCoroutine(DoRequestForceSetUserInfoBasic(callback));
    }

    /// <summary>
    /// Builds the same snapshot and signature as the full force-set, except that level_star is left
    /// out, and posts it to the basic endpoint. Only network errors count as failure here.
    /// </summary>
    IEnumerator DoRequestForceSetUserInfoBasic(Action<RequestResult> callback)
    {
        FBUserInfo userInfo = MyFacebookUtil.GetFBUserInfo();
        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("bundle_id", "com.belronex.CookingStarChef");
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("username", userInfo.m_FBID);
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        form.AddField("gem", GameConstan.GetGem());
        form.AddField("coin", GameConstan.GetCoin());
        form.AddField("heart", GameConstan.GetHeart());
        if (PlayerPrefs.HasKey("TimeHeartVideo"))
        {
            try
            {
                DateTime heart_time = DateTime.Parse(PlayerPrefs.GetString("TimeHeartVideo"));
                form.AddField("heart_time_bar", heart_time.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }
        form.AddField("max_level", GameConstan.getMaxLevelPassed());
        Dictionary<string, int> itemsD = new Dictionary<string, int>();
        itemsD.Add("not_fire", GameConstan.GetNumberNotFire());
        itemsD.Add("fast_cook", GameConstan.GetNumberFastCook());
        itemsD.Add("double_coin", GameConstan.GetNumberDoubleCoin());

        itemsD.Add("boost_nmc", GameSupport.GameData.boostNeedMoreCus);
        itemsD.Add("boost_nmt", GameSupport.GameData.boostNeedMoreTime);
        itemsD.Add("boost_2nd", GameSupport.GameData.boost2ndChance);
        itemsD.Add("boost_speed", GameSupport.GameData.boostShoeSpeed);
        itemsD.Add("boost_patience", GameSupport.GameData.boostPatience);
        itemsD.Add("boost_fastcook", GameSupport.GameData.boostFastCook);
        form.AddField("items", JsonConvert.SerializeObject(itemsD));

        List<int> chars = new List<int>();
        for (int i = 1; i <= 6; i++)
        {
            if (PlayerPrefs.GetInt("IS_BOUGHT_CHARACTER_BURGER" + i, 0) == 1)
            {
                chars.Add(i);
            }
        }
        form.AddField("chars", JsonConvert.SerializeObject(chars));

        form.AddField("upgrade_list", JsonConvert.SerializeObject(GameSetting.GetUpgradeState()));

        string sign = MyUtils.Md5Sum(userInfo.m_FBID + GameConstan.GetGem() + GameConstan.GetCoin() + GameConstan.GetHeart() + passPhrase);
        form.AddField("sign", sign);

        string requestParams = System.Text.Encoding.UTF8.GetString(form.data);
        Debug.Log("DoRequestForceSetUserInfo: " + requestParams);

        UnityWebRequest uwr = UnityWebRequest.Post(API_SET_FORCE_SET_USER_INFO_SYNC_BASIC, form);
        yield return uwr.SendWebRequest();

        if (uwr.isNetworkError)
        {
            Debug.Log("DoRequestForceSetUserInfo Error: " + uwr.error);
            if (callback != null)
            {
                callback(new RequestResult(false, uwr.error));
            }
        }
        else
        {
            Debug.Log("DoRequestForceSetUserInfo Received: " + uwr.downloadHandler.text);
            string jsonData = uwr.downloadHandler.text;
            if (callback != null)
            {
                callback(new RequestResult(true, jsonData));
            }
        }
    }

    /// <summary>
    /// No login check is made, because the config requests identify only the game, bundle and OS,
    /// not the user.
    /// </summary>
    public void RequestAdConfig(Action<RequestResult> callback)
    {
        StartCoroutine(DoRequestAdConfig(callback));
    }

    /// <summary>
    /// The reply body is passed back unparsed; the callback must read the ad settings from it.
    /// </summary>
    IEnumerator DoRequestAdConfig(Action<RequestResult> callback)
    {
        string bundle_id = "com.belronex.CookingStarChef";
        string os = GameSetting.GetOSType();
        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("bundle_id", bundle_id);
        form.AddField("os", os);

        string requestParams = System.Text.Encoding.UTF8.GetString(form.data);
        Debug.Log("Admob Get ad config: " + requestParams);

        UnityWebRequest uwr = UnityWebRequest.Post(API_GET_AD_CONFIG, form);
        yield return uwr.SendWebRequest();

        if (uwr.isNetworkError)
        {
            Debug.Log("Admob Error While Sending: " + uwr.error);
            if (callback != null)
            {
                callback(new RequestResult(false, uwr.error));
            }
        }
        else
        {
            Debug.Log("Admob Received: " + uwr.downloadHandler.text);
            string jsonData = uwr.downloadHandler.text;
            if (callback != null)
            {
                callback(new RequestResult(true, jsonData));
            }
        }
    }

    public void RequestBaseConfig(Action<RequestResult> callback)
    {
        StartCoroutine(DoRequestBaseConfig(callback));
    }

    /// <summary>
    /// Works the same way as the ad config request but posts to the base config endpoint; the body
    /// is likewise passed back unparsed.
    /// </summary>
    IEnumerator DoRequestBaseConfig(Action<RequestResult> callback)
    {
        string bundle_id = "com.belronex.CookingStarChef";
        string os = GameSetting.GetOSType();
        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("bundle_id", bundle_id);
        form.AddField("os", os);

        string requestParams = System.Text.Encoding.UTF8.GetString(form.data);
        Debug.Log("Get base config: " + requestParams);

        UnityWebRequest uwr = UnityWebRequest.Post(API_GET_BASE_CONFIG, form);
        yield return uwr.SendWebRequest();

        if (uwr.isNetworkError)
        {
            Debug.Log("Base config Error While Sending: " + uwr.error);
            if (callback != null)
            {
                callback(new RequestResult(false, uwr.error));
            }
        }
        else
        {
            Debug.Log("Base config Received: " + uwr.downloadHandler.text);
            string jsonData = uwr.downloadHandler.text;
            if (callback != null)
            {
                callback(new RequestResult(true, jsonData));
            }
        }
    }
}
