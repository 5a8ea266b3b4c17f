using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Update downloads over WWW. _Download hands the bytes of a URL to its callback, or null when the
/// request fails. Download fetches one file of the file list under downloadUrl, refuses it unless
/// its size and md5 match the list, and stores it in the staging folder (persistentDataPath/temp)
/// that UpdateDownload installs from.
/// </summary>
public class HttpDownload : MonoBehaviour
{
	public delegate void OnRecv(byte[] buf);
	public delegate void OnProgress(int size);

	// The versioned folder of the server's update files, set before the first Download.
	public static string downloadUrl;

	// Download is static, so its coroutines run on one object kept across scenes.
	private static HttpDownload runner;

	public static IEnumerator _Download(string url, OnRecv callback)
	{
		WWW www = new WWW(url);
		yield return www;
		byte[] buf = null;
		if (string.IsNullOrEmpty(www.error))
			buf = www.bytes;
		else
			Debug.LogError(url + " : " + www.error);
		www.Dispose();
		callback(buf);
	}

	public static void Download(string filename, string md5, int size, OnRecv callback, OnProgress progress)
	{
		if (runner == null)
		{
			GameObject go = new GameObject("HttpDownload");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<HttpDownload>();
		}
		runner.StartCoroutine(DownloadFile(filename, md5, size, callback, progress));
	}

	private static IEnumerator DownloadFile(string filename, string md5, int size, OnRecv callback, OnProgress progress)
	{
		WWW www = new WWW(downloadUrl + "/" + filename);
		while (!www.isDone)
		{
			progress((int)(www.progress * size));
			yield return null;
		}
		byte[] buf = www.bytes;
		string error = www.error;
		www.Dispose();
		// A failed, short or changed file is refused: nothing is stored and the callback is not
		// called, so the update stops at this file.
		if (!string.IsNullOrEmpty(error) || buf.Length != size
			|| !BitConverter.ToString(MD5.HashData(buf)).Replace("-", "").Equals(md5, StringComparison.OrdinalIgnoreCase))
		{
			Debug.LogError("download refused: " + filename + " " + error);
			yield break;
		}
		string path = Application.persistentDataPath + "/temp/" + filename;
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, buf);
		callback(buf);
	}
}
