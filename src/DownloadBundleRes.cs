/*
 * Downloads one of three asset bundles into Application.persistentDataPath while showing a
 * progress panel, then either loads it for an upgrade view or loads its scene. A Start method
 * stores which bundle (1 to 3) in IndexDownload, resets the flags and starts the DownloadFile
 * coroutine. Network errors restart that coroutine, and CheckDisconnect can abandon it from
 * outside. On success OnSavedToDisk writes a PlayerPrefs marker and branches on
 * GameSetting.isDownloadBundleUpgrade. The static Instance is set only while the component is
 * enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using System.IO;
using System;
using System.Collections;
using Firebase.RemoteConfig;
using System.Collections.Generic;

public class DownloadBundleRes : MonoBehaviour
{
    [SerializeField]
    private GameObject UIDowload;
    public bool fromDisk = false;
    public UploadAndDownload downloader;
    private float percentage;
    private FileStream fs;
    private bool isError = false;
    private int IndexDownload;
    [SerializeField]
    private Text txtProgress;
    [SerializeField]
    private Image processLoading;

    private AsyncOperation loadingScene;
    /// <summary>
    /// Download addresses for the three bundles; each is saved under the file name passed with it
    /// in the matching Start method.
    /// </summary>
    private string UrlBundleBBQ = "https://firebasestorage.googleapis.com/v0/b/YOUR_PROJECT_ID.appspot.com/o/AssetsBundle%2Fbbq?alt=media&token=YOUR_DOWNLOAD_TOKEN";
    private string UrlBundleSeafood = "https://firebasestorage.googleapis.com/v0/b/YOUR_PROJECT_ID.appspot.com/o/AssetsBundle%2Fseafood?alt=media&token=YOUR_DOWNLOAD_TOKEN";
    private string UrlBundleSteakhouse = "https://firebasestorage.googleapis.com/v0/b/YOUR_PROJECT_ID.appspot.com/o/AssetsBundle%2Fsteakhouse?alt=media&token=YOUR_DOWNLOAD_TOKEN";
    public static DownloadBundleRes Instance { get; set; }
    private void OnEnable()
    {
        Instance = this;
    }
    private void OnDisable()
    {
        Instance = null;
    }
    /// <summary>
    /// isDisconect ends the running download loop and suppresses every result branch; startDownload
    /// marks a download in progress; progressCurrent holds the progress reached when the last
    /// network error forced a retry.
    /// </summary>
    private bool isDisconect = false;
    private bool startDownload;
    float progressCurrent = 0;
    /// <summary>
    /// Abandons the download and shows the no-connection view unless none is running or it is past
    /// 95%; a disconnect reported at 96% is ignored and the download is left to finish.
    /// </summary>
    public void CheckDisconnect()
    {
        if (percentage > 95 ||!startDownload)
        {
            return;
        }
            startDownload = false;
            isDisconect = true;
            UIDowload.gameObject.SetActive(false);
            UIMapHandle.Instance.OnInitUINoInternetBundle();
    }

    /// <summary>
    /// Streams the response straight to the file pathName under persistentDataPath and updates the
    /// progress UI while the request runs.
    /// </summary>
    IEnumerator DownloadFile(string Url, string pathName)
    {
        UnityWebRequest uwr = new UnityWebRequest(Url);
        string savePath = Path.Combine(Application.persistentDataPath, pathName);
        uwr.downloadHandler = new DownloadHandlerFile(savePath);
        uwr.SendWebRequest();
        while (!uwr.isDone&&!isDisconect)
        {
            // After a retry, the UI only moves once the new request passes the progress the failed
            // one had reached, so the bar does not fall back toward zero.
            if (progressCurrent < uwr.downloadProgress)
            {
                OnProgress(uwr.downloadProgress);
            }
            yield return uwr;
        }
        // On a network error the whole request restarts in a new coroutine. It keeps
        // retrying until it succeeds or CheckDisconnect sets isDisconect. An HTTP error ends
        // the download, hides the panel and shows the no-connection view.
        if (uwr.isHttpError)
        {
            if (!isDisconect)
            {
                startDownload = false;
                UIDowload.gameObject.SetActive(false);
                UIMapHandle.Instance.OnInitUINoInternetBundle();
            }
        }
        else if (uwr.isNetworkError) {

            if (!isDisconect)
            {
                progressCurrent = uwr.downloadProgress;
                StartCoroutine(DownloadFile(Url, pathName));
            }
        }
        else
        {
            
            if (!isDisconect)
            {
                OnSavedToDisk();
            }
        }
            
    }

    /// <summary>
    /// Used after an upgrade download: loads the bundle into GameSetting only if it is not yet
    /// loaded, then opens the matching upgrade view; indices 0 and 4 do nothing.
    /// </summary>
    void LoadBundle()
    {
        switch (IndexDownload)
        {
            case 0:
                break;
            case 1:
                if (GameSetting.myBundleBBQ == null)
                {
                    GameSetting.LoadBundleBBQ("bbq");
                }
                UIMapHandle.Instance.onShowUpgradeBBQ();
                break;
            case 2:
                if (GameSetting.myBundleSeafood == null)
                {
                    GameSetting.LoadBundleSeafood("seafood");
                }
                UIMapHandle.Instance.onShowUpgradeSeafood();
                break;
            case 3:
                if (GameSetting.myBundleSteakhouse == null)
                {
                    GameSetting.LoadBundleSteakhouse("steakhouse");
                }
                UIMapHandle.Instance.onShowUpgradeSteakHouse();
                break;
            case 4:
                break;
        }
    }

    /// <summary>
    /// Each Start method sets the index and flags, resets the bar to 0% and shows the panel before
    /// the coroutine starts, because CheckDisconnect and OnSavedToDisk read that state.
    /// </summary>
    public void StartDownloadBundleBBQ()
    {
        IndexDownload = 1;
        startDownload = true;
        isDisconect = false;
        OnProgress(0);
        UIDowload.SetActive(true);
        StartCoroutine(DownloadFile(UrlBundleBBQ, "bbq"));
    }
    public void StartDownloadBundleSeafood()
    {
        IndexDownload = 2;
        isDisconect = false;
        startDownload = true;
        OnProgress(0);
        UIDowload.SetActive(true);
        StartCoroutine(DownloadFile(UrlBundleSeafood, "seafood"));
    }
    public void StartDownloadBundleSteakhouse()
    {
        IndexDownload = 3;
        isDisconect = false;
        startDownload = true;
        OnProgress(0);
        UIDowload.SetActive(true);
        StartCoroutine(DownloadFile(UrlBundleSteakhouse, "steakhouse"));
    }
    /// <summary>
    /// Takes progress from 0 to 1. For example, 0.437 gives percentage 43.7, the text "43%" by
    /// truncation and a fill of 0.437. percentage also feeds the 95% cutoff in CheckDisconnect.
    /// </summary>
    void OnProgress(float progress)
    {
        percentage = progress * 100;
        txtProgress.text = ""+(int)percentage+"%";
        processLoading.fillAmount = progress;
    }

    /// <summary>
    /// Writes the "OK" marker for the finished bundle. In upgrade mode it then opens the upgrade
    /// view and hides the panel; otherwise it leaves the panel up and loads the scene.
    /// </summary>
    void OnSavedToDisk()
    {
        isDisconect = false;
        startDownload = false;
        switch (IndexDownload)
        {
            case 0:
                break;
            case 1:
                PlayerPrefs.SetString("BundleBBQ", "OK");
                break;
            case 2:
                PlayerPrefs.SetString("BundleSeafood", "OK");
                break;
            case 3:
                PlayerPrefs.SetString("BundleSteakhouse", "OK");
                break;
            case 4:
                break;
        }
        if (GameSetting.isDownloadBundleUpgrade)
        {
            LoadBundle();
            GameSetting.isDownloadBundleUpgrade = false;
            UIDowload.gameObject.SetActive(false);
        }
        else
        {
            OnLoadScene();
        }
    }

    /// <summary>
    /// Waits 0.2 s, then loads with activation held back; Unity stops async progress at 0.9 until
    /// activation is allowed, so the loop ends there and activation follows. Clearing loadingScene
    /// lets StartLoading run again.
    /// </summary>
    IEnumerator LoadNewScene(int idScene)
    {
        yield return new WaitForSeconds(0.2f);
        loadingScene = SceneManager.LoadSceneAsync(idScene, LoadSceneMode.Single);
        loadingScene.allowSceneActivation = false;

        while (loadingScene.progress < 0.9f)
        {
            yield return null;
        }
        loadingScene.allowSceneActivation = true;
        loadingScene = null;
    }

    /// <summary>
    /// Ignores the call while a load started by LoadNewScene is still pending.
    /// </summary>
    public void StartLoading(int nextScene)
    {
        if (loadingScene != null)
        {
            return;
        }
        StartCoroutine(LoadNewScene(nextScene));
    }
   
    /// <summary>
    /// Loads the bundle if needed and starts the scene load for the chosen index.
    /// ManageSprite.LoadSprite runs in the same frame, before the 0.2 s wait in LoadNewScene ends,
    /// so the current scene is still active when it runs.
    /// </summary>
    void OnLoadScene() {
        if (isError) return;

        switch (IndexDownload)
        {
            case 0:
                break;
            case 1:
                if(GameSetting.myBundleBBQ == null) {
                    GameSetting.LoadBundleBBQ("bbq");
                }
                StartLoading(GameConstan.id_BBQ);
                break;
            case 2:
                if (GameSetting.myBundleSeafood == null)
                {
                    GameSetting.LoadBundleSeafood("seafood");
                }
                StartLoading(GameConstan.id_seadfood);
                break;
            case 3:
                if (GameSetting.myBundleSteakhouse == null)
                {
                    GameSetting.LoadBundleSteakhouse("steakhouse");
                }
                StartLoading(GameConstan.id_steakhouse);
                break;
            case 4:
                break;
        }
        
        ManageSprite.LoadSprite(GameSetting.IDRestaurant);
    }
}
