using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Small helpers: the MD5 signature of server requests, and saving a texture as a PNG file.
/// </summary>
public static class MyUtils
{
    /// <summary>
    /// The MD5 of the text's UTF-8 bytes, as 32 lowercase hex digits.
    /// </summary>
    public static string Md5Sum(string strToEncrypt)
    {
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt));
        StringBuilder hex = new StringBuilder();
        foreach (byte b in hash)
        {
            hex.Append(b.ToString("x2"));
        }
        return hex.ToString();
    }

    /// <summary>
    /// Writes the texture's PNG bytes to persistentDataPath, as name plus ".png".
    /// </summary>
    public static void SaveTextureToFile(Texture2D texture, string fileName)
    {
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, fileName + ".png"), texture.EncodeToPNG());
    }
}
