using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An Image that shows a picture loaded from a URL (a Facebook avatar). On an error or past the
/// timeout it keeps the sprite it had.
/// </summary>
public class RemoteImage : MonoBehaviour
{
    public void LoadImageFromURL(string url, int timeout)
    {
        StartCoroutine(DoLoadImage(url, timeout));
    }

    IEnumerator DoLoadImage(string url, int timeout)
    {
        WWW www = new WWW(url);
        float endTime = Time.unscaledTime + timeout;
        while (!www.isDone && Time.unscaledTime < endTime)
        {
            yield return null;
        }
        if (!www.isDone || www.error != null)
        {
            yield break;
        }
        Texture2D texture = new Texture2D(2, 2);
        if (texture.LoadImage(www.bytes))
        {
            GetComponent<Image>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
    }
}
