/*
 * Drives the loading scene. On enable it sets the language to English, starts a country lookup
 * against an IP geolocation service, and keeps a per-version database file name in PlayerPrefs.
 * While enabled, it listens to the static UploadAndDownload events. Start sizes the scene ids to
 * the screen shape, then either shows the policy panel on a first launch or hands off to
 * DataController. OnLoadScene sends new players straight to the menu. Other players go through a
 * relogin that races a five-second realtime timeout, and the isLoginTimeout flag lets only the
 * first of the two load a scene; isError blocks scene loading once a download error has been
 * reported.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;
using UnityEngine.UI;
using System;
using System.Text;
using System.Net.NetworkInformation;
using DG.Tweening;
using Spine.Unity;
using LitJson;
using GooglePlayGames;

public class EasyDownloaderExample : MonoBehaviour
{
    [SerializeField] private SkeletonAnimation animlogo;
    string fileUrlForDownload = GameSetting.DB_URL;

    public string phpUrlForUpload = "http://www.myweb.com/upload_file.php";

    [SerializeField] private PolycyControl _policy;

    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    public ProcessLoading _loading;

    /// <summary>
    /// Passed straight through as the third argument of downloader.Download in StartDownload.
    /// </summary>
    public bool fromDisk;
    
    private bool isDownloadDBController;

    public UploadAndDownload downloader;

    /// <summary>
    /// Download progress on a 0–100 scale: OnProgress multiplies the reported fraction by 100, so
    /// 0.25 becomes 25, and OnDownloadComplete sets it to 100.
    /// </summary>
    private float percentage;
    /// <summary>
    /// Set by OnError and never cleared here; once true, OnNextScene and OnLoadScene return without
    /// doing anything.
    /// </summary>
    private bool isError;
    private JsonData jsonData;
    private int IndexDownload;
    private Coroutine _waitLoadscene;
    private bool isDownload;
    /// <summary>
    /// One-shot flag shared by OnDoLoginTimeOut and the DoRelogin callback: whichever sets it first
    /// loads the next scene, and the other sees it set and does nothing. It is never reset.
    /// </summary>
    private bool isLoginTimeout = false;
    /// <summary>
    /// Public gate: when false, OnLoadScene returns at once.
    /// </summary>
    public bool is_will_loadScene = true;

    private void OnSetDefaultLanguage()
    {
        I2.Loc.LocalizationManager.CurrentLanguage = "ENGLISH";
    }

    void OnEnable()
    {
        OnSetDefaultLanguage();
        StartCoroutine(OnGetPlayerCountry());
        // The key includes the app version, so each version keeps its own name. The first run of a
        // version records the current GameConstan.dataName, and later runs restore that value into
        // GameConstan.dataName, which StartDownload uses as the file name.
        if (!PlayerPrefs.HasKey("dataName" + Application.version.ToString()) )
        {
            PlayerPrefs.SetString("dataName" + Application.version.ToString(), GameConstan.dataName);
        }
        else
        {
            GameConstan.dataName = PlayerPrefs.GetString("dataName" + Application.version.ToString());
        }
        // Handlers are added only when a downloader is assigned; removing a handler that was never
        // added, as OnDisable may do, leaves the event unchanged.
        if (downloader == null)
        {
            Debug.LogWarning("Downloader not initialised!");
        }
        else
        {
            // These events are static, so without the matching removals in OnDisable they would
            // keep calling this component after it is disabled.
            UploadAndDownload.onDownloadComplete += OnDownloadComplete;
            UploadAndDownload.onUploadComplete += OnUploadComplete;
            UploadAndDownload.onError += OnError;
            UploadAndDownload.onProgress += OnProgress;
            UploadAndDownload.onUploadProgress += OnUploadProgress;
            UploadAndDownload.onSaved += OnSavedToDisk;
        }

        // Records the version of the first launch only; later versions never overwrite it.
        if (!PlayerPrefs.HasKey("ThanksVersion"))
        {
            PlayerPrefs.SetString("ThanksVersion", Application.version);
        }
    }

    void OnDisable()
    {
        UploadAndDownload.onDownloadComplete -= OnDownloadComplete;
        UploadAndDownload.onUploadComplete -= OnUploadComplete;
        UploadAndDownload.onError -= OnError;
        UploadAndDownload.onProgress -= OnProgress;
        UploadAndDownload.onUploadProgress -= OnUploadProgress;
        UploadAndDownload.onSaved -= OnSavedToDisk;
    }
    
    void Start()
    {    
        // Runs first because it rewrites the GameConstan scene ids that later scene loads use.
        OnCheckIPADDevice();
        // A missing FirstInteraction key marks a first launch: the policy panel is shown with
        // isDBDone already true instead of going on to OnNextScene.
        if(!PlayerPrefs.HasKey("FirstInteraction"))
        {
            _policy.gameObject.SetActive(true);
            _policy.isDBDone = true;
        }
        else
        {
            OnNextScene();
        }           
    }

    /// <summary>
    /// The file goes into persistentDataPath under GameConstan.dataName. Progress, completion and
    /// errors come back through the static events subscribed in OnEnable.
    /// </summary>
    public void StartDownload()
    {
        fileUrlForDownload = GameSetting.DB_URL;
        IndexDownload = 1;
        downloader.downloadDirectory = Application.persistentDataPath;
        isDownloadDBController = true;
        downloader.Download(fileUrlForDownload, true, fromDisk, GameConstan.dataName);
    }

    private void OnError(string error)
    {
        OnNextScene();
        isError = true;
    }
    
    /// <summary>
    /// Delegates the test-button and version checks to DataController, unless an error has been
    /// flagged.
    /// </summary>
    void OnNextScene()
    {
        if(isError)
        {
            return;
        }
        DataController.Instance.CheckOpenTestButton();
        DataController.Instance.CheckUpdateVersion();
    }

    void OnProgress(float progress)
    {
        percentage = progress * 100;
    }

    void OnSavedToDisk(string path)
    {

    }

    void OnUploadProgress(float progress)
    {
        Debug.Log("Uploading...  Please wait...");
    }

    /// <summary>
    /// Sets progress to 100 whatever the last reported fraction was.
    /// </summary>
    void OnDownloadComplete(UploadAndDownload.Data data)
    {
        percentage = 100;
    }

    
    void OnUploadComplete(string msg)
    {

    }

    public void OnLoadScene()
    {
        if(!is_will_loadScene) return;
        if(isError)
        {
            return;
        }
        
        // A missing Levels key or a value below 3 goes straight to the menu with no login: Levels
        // 2 loads the menu, while Levels 3 takes the login path.
        if (!PlayerPrefs.HasKey("Levels") || PlayerPrefs.GetInt("Levels") < 3 )
        {
            _loading.StartLoading(GameConstan.id_menu);
        }
        else
        {
            // With internet, an authenticated player asks for the display name and then logs in.
            // Otherwise, when GGPlayServices exists, sign-in runs first and its callback logs in
            // whether or not sign-in succeeded. Without internet, login is still tried, and the
            // timeout guarantees a scene loads.
            if(SkeletonIRVExample.HasInternet())
            {
                if(PlayerPrefs.HasKey("SYNC_USERNAME") && Social.localUser.authenticated)
                {
                    PlayGamesPlatform.Instance.GetUserDisplayName();
                    doLoginAndLoadScene();
                }
                else if(Social.localUser.authenticated)
                {
                    PlayGamesPlatform.Instance.GetUserDisplayName();
                    doLoginAndLoadScene();
                }
                else if(GGPlayServices.Instance)
                {
                    GGPlayServices.Instance.InitAndSigningToGGPlayService(new System.Action<bool>((success) => 
                    {   
                        doLoginAndLoadScene();
                    }));
                }
                else
                {
                    doLoginAndLoadScene();
                }
            }
            else
            {
                doLoginAndLoadScene();
            }
        }
    }

    /// <summary>
    /// Uses WaitForSecondsRealtime, so Time.timeScale does not stretch the five seconds. If the
    /// relogin callback has not claimed the flag by then, this loads the sync-choice scene when
    /// IS_NEED_CHOICE_SYNC exists and the menu otherwise.
    /// </summary>
    IEnumerator OnDoLoginTimeOut()
    {
        yield return new WaitForSecondsRealtime(5);
        if(!isLoginTimeout)
        {
            isLoginTimeout = true;
            if(PlayerPrefs.HasKey("IS_NEED_CHOICE_SYNC"))
            {
                Debug.Log("OnDoLoginTimeOut id_scene_SyncData");
                _loading.StartLoading(GameConstan.id_scene_SyncData);
            }
            else
            {
                Debug.Log("OnDoLoginTimeOut id_menu");
                _loading.StartLoading(GameConstan.id_menu);
            }
        }
    }
    public void doLoginAndLoadScene()
    {
        Debug.Log("doLoginAndLoadScene");
        // Started by name so that the StopCoroutine(nameof(...)) call in the callback can stop it;
        // Unity's string overload only stops coroutines started with a string.
        StartCoroutine(nameof(OnDoLoginTimeOut));
         UserDataSyncBehavior.Instance.DoRelogin(new Action<RequestResult>((res)=>
        {
            // Sync starts on a successful relogin even when the timeout has already loaded a
            // scene, because this runs before the timeout check.
            if(res.request_state)
            {
                if(UserDataSyncBehavior.Instance != null)
                {
                    Debug.Log("UserDataSyncBehavior.Instance.StartSync()");
                    UserDataSyncBehavior.Instance.StartSync();
                }
            }
            // The timeout already started a scene load, so returning here avoids loading twice.
            if(isLoginTimeout)
            {
                Debug.Log("DoRelogin callback but timeout. Not call loading scene again ");
                return;
            }
            // Stopping the timer and setting the flag together keep the coroutine from loading a
            // second scene after this one.
            StopCoroutine(nameof(OnDoLoginTimeOut));
            isLoginTimeout = true;
            if(PlayerPrefs.HasKey("IS_NEED_CHOICE_SYNC"))
            {
                Debug.Log("DoRelogin callback id_scene_SyncData");
                _loading.StartLoading(GameConstan.id_scene_SyncData);
            }
            else
            {
                Debug.Log("DoRelogin load scene  id_menu");
                _loading.StartLoading(GameConstan.id_menu);
            }
        }));
    }

    IEnumerator CheckDownloadConnection()
    {
        yield return new WaitForSeconds(10);
    }
    /// <summary>
    /// On a network error the coroutine ends silently and PLAYER_COUNTRY keeps its earlier value;
    /// any exception while parsing or reading the reply is logged and likewise leaves it unset.
    /// </summary>
    IEnumerator OnGetPlayerCountry()
    {
        WWW www = new WWW("http://ip-api.com/json");
        yield return www;

        if(www.error != null)
        {
            yield break;
        }
        else
        {
            try
            {
                jsonData = JsonMapper.ToObject(www.text);
                if(!string.Empty.Equals(jsonData["countryCode"]))
                {
                    UserDataUtils.SetString("PLAYER_COUNTRY", jsonData["countryCode"].ToString());
                }
                
            }
            catch (Exception ex) 
            {
                Debug.Log("OnGetPlayerCountry Exception" + ex.Message);
            }
        }
    }
    /// <summary>
    /// Divides the long side by the short side so the result does not depend on orientation. A
    /// ratio of 1.5 or less selects the tablet scene variants: 2048x1536 gives 1.33 and picks them,
    /// while 1920x1080 gives 1.78 and keeps the normal scenes.
    /// </summary>
    public void OnCheckIPADDevice()
    {
        var widthDevice = Screen.width;
        var heightDevice = Screen.height;
        float longByShortRatio = 0;
        if(widthDevice > heightDevice)
        {
            longByShortRatio = (float)widthDevice/ (float)heightDevice;
        }
        else
        {
            longByShortRatio = (float)heightDevice/ (float)widthDevice;
        }
        if(longByShortRatio <= 1.50f)
        {
            GameSetting.isSceneIPAD = true;
            GameConstan.id_burger = GameConstan.id_scene_gameplayIPAD;            
            GameConstan.id_seadfood = GameConstan.id_scene_seafoodIPAD;
            GameConstan.id_steakhouse = GameConstan.id_scene_steakhouseIPAD;
            GameConstan.id_BBQ = GameConstan.id_scene_BBQIPAD;
        }
        else
        {
            GameSetting.isSceneIPAD = false;
            GameConstan.id_burger = GameConstan.id_scene_gameplay;            
            GameConstan.id_seadfood = GameConstan.id_scene_seafood;
            GameConstan.id_steakhouse = GameConstan.id_scene_steakhouse;
            GameConstan.id_BBQ = GameConstan.id_scene_BBQ;
        }

        // A safe area smaller than the screen in either dimension sets isIphoneX; nothing here
        // sets it back to false.
        if(Screen.safeArea.width != Screen.width || Screen.safeArea.height != Screen.height)
        {
            GameSetting.isIphoneX = true;
        }
    }
}
