using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loading screen. It shows itself, waits out its animation time, then asks for the scene by build
/// index and fills its bar with the load progress until the scene switches.
/// </summary>
public class ProcessLoading : MonoBehaviour
{
    public Image imgProgress;
    private bool isLoading;

    public void StartLoading(int sceneIndex)
    {
        StartLoading(GameConstan.time_run_animation_loading, sceneIndex);
    }

    /// <summary>
    /// timeAnimation is the real seconds the screen shows before the load is asked for. A second
    /// request while one is pending is dropped.
    /// </summary>
    public void StartLoading(int timeAnimation, int sceneIndex)
    {
        if (isLoading)
        {
            return;
        }
        isLoading = true;
        // Activated first: a coroutine cannot start on an inactive object.
        gameObject.SetActive(true);
        StartCoroutine(LoadNewScene(timeAnimation, sceneIndex));
    }

    /// <summary>
    /// The scene loads with activation held back, as in DownloadBundleRes: progress stops at 0.9
    /// until allowSceneActivation is set.
    /// </summary>
    IEnumerator LoadNewScene(int timeAnimation, int sceneIndex)
    {
        imgProgress.fillAmount = 0;
        yield return new WaitForSecondsRealtime(timeAnimation);
        AsyncOperation loadingScene = SceneManager.LoadSceneAsync(sceneIndex);
        loadingScene.allowSceneActivation = false;
        while (loadingScene.progress < 0.9f)
        {
            imgProgress.fillAmount = loadingScene.progress;
            yield return null;
        }
        imgProgress.fillAmount = 1;
        loadingScene.allowSceneActivation = true;
    }
}
