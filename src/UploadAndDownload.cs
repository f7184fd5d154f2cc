using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// File downloader with static events: progress, the downloaded data, the path it was saved to, or
/// the error. With fromDisk, a file already in downloadDirectory is read instead of downloaded.
/// </summary>
public class UploadAndDownload : MonoBehaviour
{
    /// <summary>
    /// A finished download: the file's bytes.
    /// </summary>
    public class Data
    {
        public byte[] bytes;
    }

    public static event Action<Data> onDownloadComplete;
    public static event Action<string> onUploadComplete;
    public static event Action<string> onError;
    public static event Action<string> onSaved;
    public static event Action<float> onProgress;
    public static event Action<float> onUploadProgress;

    public string downloadDirectory;

    public void Download(string url, bool saveToDisk, bool fromDisk, string fileName)
    {
        StartCoroutine(DoDownload(url, saveToDisk, fromDisk, Path.Combine(downloadDirectory, fileName)));
    }

    IEnumerator DoDownload(string url, bool saveToDisk, bool fromDisk, string path)
    {
        Data data = new Data();
        if (fromDisk && File.Exists(path))
        {
            data.bytes = File.ReadAllBytes(path);
        }
        else
        {
            WWW www = new WWW(url);
            yield return www;
            if (www.error != null)
            {
                onError?.Invoke(www.error);
                yield break;
            }
            data.bytes = www.bytes;
            if (saveToDisk)
            {
                File.WriteAllBytes(path, data.bytes);
                onSaved?.Invoke(path);
            }
        }
        onProgress?.Invoke(1f);
        onDownloadComplete?.Invoke(data);
    }
}
