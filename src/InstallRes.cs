/*
 * Copies changed resource files from the packaged streaming-assets data folder into the app's
 * persistent data folder before the game moves on. Start compares a version number and an MD5 file
 * list from both places, and CompareVersion builds the queue of files to copy. InstallResToLocal
 * and HandleRes then call each other through LoadRes coroutines, so one file is read and written
 * at a time. The slider and labels show progress measured in bytes. When the queue is empty, the
 * local file list and version number are rewritten, and Finish loads base data and switches to the
 * update scene.
 */
using UnityEngine;
using System;
using System.Collections;
using Timer = System.Timers.Timer;
using System.IO;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.GZip;
using System.Text;

/// <summary>
/// 拷贝资源文件到本地InstallRes.
/// </summary>
public class InstallRes : MonoBehaviour {
    /// <summary>
    /// Name-to-entry map read from the local filelist.bytes. It stays empty when that file does not
    /// exist, so every existing local file then counts as changed.
    /// </summary>
    private Dictionary<String, FileVerInfo> LocalResVersion = new Dictionary<String, FileVerInfo>();
    /// <summary>
    /// Entries from the packaged filelist.bytes, saved as the new local list after every copy has
    /// succeeded.
    /// </summary>
    private Dictionary<String, FileVerInfo> streamingAssetsResVersion = new Dictionary<String, FileVerInfo>();
    public UISlider slider;
	public UILabel titleLabel;
	public UILabel progressLabel;
    public static bool CheckUpdate { get { return true; } }
    /// <summary>
    /// Set by CompareVersion when any file is queued, and cleared by HandleRes if a write fails so
    /// that the old local file list is kept.
    /// </summary>
    private bool NeedUpdateLocalVersionFile = false;
    String LocalVersionFile;
    String LocalMD5File;

    String streamingAssetsMD5File;
    public static string streamingAssetsDir;
    /// <summary>
    /// Raw text of the packaged version.txt, written back unchanged as the local version once
    /// installing ends.
    /// </summary>
    String strVersion;
    String localDir;
    /// <summary>
    /// Queue of relative file names, consumed from the front by InstallResToLocal.
    /// </summary>
    List<string> NeedDownFiles = new List<string>();

    /// <summary>
    /// maxSize sums the listed sizes of the queued files and currSize counts bytes written; their
    /// ratio drives the slider.
    /// </summary>
    int maxSize = 0;
    int currSize = 0;

    public delegate void HandleFinishDownload(string text);
    public delegate void HandleFinishDownloadBinary(byte[] buf, string inFile, string outFile);
    public delegate void HandleLoadBinary(byte[] buf);

    /// <summary>
    /// Inflates a GZip stream into output in chunks sized to input.Length, which is the compressed
    /// length, and loops until Read returns zero.
    /// </summary>
    public static void DecompressFileZip(Stream input, Stream output) {
        using (GZipInputStream inStream = new GZipInputStream(input)) {

            int size = 0;
            byte[] buffer = new byte[input.Length];
            while ((size = inStream.Read(buffer, 0, buffer.Length)) != 0) {
                output.Write(buffer, 0, size);
            } //end while
        } //end using
    }
    public static void NoDecompressFile(Stream input, Stream output) {
        byte[] buffer = new byte[input.Length];
        input.Read(buffer, 0, buffer.Length);
        output.Write(buffer, 0, buffer.Length);
    }
    /// <summary>
    /// Routes to the plain copy in NoDecompressFile rather than the GZip variant; CompressFile
    /// likewise routes to NoCompressFile.
    /// </summary>
    public static void DecompressFile(Stream input, Stream output) {

        NoDecompressFile(input, output);
    }

    /// <summary>
    /// Reads the whole input file into memory and writes it through a GZip stream into outFile,
    /// replacing any existing file.
    /// </summary>
    public static void CompressFileZip(string inFile, string outFile) {
        using (FileStream inStream = new FileStream(inFile, FileMode.Open)) {
            using (FileStream outStream = new FileStream(outFile, FileMode.Create)) {
                using (GZipOutputStream gzo = new GZipOutputStream(outStream)) {
                    byte[] buffer = new byte[inStream.Length];
                    inStream.Read(buffer, 0, buffer.Length);
                    gzo.Write(buffer, 0, buffer.Length);
                }
            }
        }
    }
    public static void NoCompressFile(string inFile, string outFile) {
        using (FileStream fs = new FileStream(inFile, FileMode.Open)) {
            using (FileStream fs2 = new FileStream(outFile, FileMode.Create)) {
                byte[] data = new byte[fs.Length];
                fs.Read(data, 0, data.Length);
                fs2.Write(data, 0, data.Length);
            }
        }
    }
    public static void CompressFile(string inFile, string outFile) {
        NoCompressFile(inFile, outFile);
    }
	void Awake() {
        // Hidden until CompareVersion finds files to copy.
        slider.gameObject.SetActive(false);
	}

    // Use this for initialization
    void Start() {
        slider.value = 0;

        localDir = Application.persistentDataPath;
        streamingAssetsDir = Application.streamingAssetsPath + "/data";
        LocalVersionFile = Path.Combine(localDir, "version.txt");
        String streamingAssetsVersion = Path.Combine(streamingAssetsDir, "version.txt");

        LocalMD5File = Path.Combine(localDir, "filelist.bytes");
        streamingAssetsMD5File = Path.Combine(streamingAssetsDir, "filelist.bytes");
        // Creates the model, ui, music and sound subfolders under the persistent path; a failure
        // is logged and startup continues.
        try {
            String modelPath = localDir + "/model";
            if (!Directory.Exists(modelPath)) {
                Directory.CreateDirectory(modelPath);
            }
            modelPath = localDir + "/ui";
            if (!Directory.Exists(modelPath)) {
                Directory.CreateDirectory(modelPath);
            }
            modelPath = localDir + "/music";
            if (!Directory.Exists(modelPath)) {
                Directory.CreateDirectory(modelPath);
            }
            modelPath = localDir + "/sound";
            if (!Directory.Exists(modelPath)) {
                Directory.CreateDirectory(modelPath);
            }
        } catch (Exception e) {
            Log.e(e);
        };


        Debug.Log("LocalVersionFile:" + LocalVersionFile);
        // A missing local version.txt counts as version 1, so any packaged version of 1 or more
        // goes on to the file comparison.
        int version = 1;
        if (File.Exists(LocalVersionFile)) {
            StreamReader readerst = File.OpenText(LocalVersionFile);


            using (readerst) {
                string text = readerst.ReadToEnd();
                version = int.Parse(text);
            }
        }
        StartCoroutine(LoadRes(streamingAssetsVersion, (string verText) => {
            strVersion = verText;
            int ver = int.Parse(strVersion);
            // Example: a local version of 3 with a packaged version of 5, or both at 5, goes on to
            // compare file lists; a packaged version of 2 skips copying and calls Finish at once.
            if (ver >= version) {
                StartCoroutine(LoadRes(streamingAssetsMD5File, (byte[] buf) => {
                    streamingAssetsResVersion = FileVerInfo.Read(new MemoryStream(buf));
                    if (File.Exists(LocalMD5File)) {
                        LocalResVersion = FileVerInfo.Read(LocalMD5File);
                    }
                    CompareVersion();
                    if (NeedUpdateLocalVersionFile) {

                        slider.gameObject.SetActive(true);

                        StartCoroutine(StartInstallResToLocal());

                    } else {
                        Finish();
                    }
                }));

            } else {
                Finish();
            }
        }));
    }
    /// <summary>
    /// Paths containing :// are fetched with WWW; plain paths are read straight from disk after one
    /// fixed-update wait, and the callback receives the text in both cases.
    /// </summary>
    IEnumerator LoadRes(string filePath, HandleFinishDownload callback) {
        if (filePath.Contains("://")) {
            WWW www = new WWW(filePath);
            yield return www;
            callback(www.text);
        } else {
            yield return new WaitForFixedUpdate();
            using (StreamReader sr = File.OpenText(filePath)) {
                string result = sr.ReadToEnd();
                callback(result);
            }
        }
    }
    /// <summary>
    /// Same split as the text overload, but it hands back raw bytes, and the disk branch waits for
    /// the end of the frame.
    /// </summary>
    IEnumerator LoadRes(string filePath, HandleLoadBinary callback) {
        if (filePath.Contains("://")) {
            WWW www = new WWW(filePath);
            yield return www;
            callback(www.bytes);
        } else {
            yield return new WaitForEndOfFrame();
            byte[] result = null;
            using (FileStream fs = File.OpenRead(filePath)) {
                result = new byte[fs.Length];
                fs.Read(result, 0, result.Length);
            }
            callback(result);
        }
    }
    /// <summary>
    /// Byte loader that also passes the source and destination names through to the callback; the
    /// WWW object is disposed before the callback runs.
    /// </summary>
    IEnumerator LoadRes(string filePath, string inFile, string outFile, HandleFinishDownloadBinary callback) {
        if (filePath.Contains("://")) {
            WWW www = new WWW(filePath);
            yield return www;
            byte[] buf = www.bytes;
            www.Dispose();
            callback(buf, inFile, outFile);
        } else {
            yield return new WaitForEndOfFrame();
            byte[] result = null;
            using (FileStream fs = File.OpenRead(filePath)) {
                result = new byte[fs.Length];
                fs.Read(result, 0, result.Length);
            }
            callback(result, inFile, outFile);
        }
    }
    /// <summary>
    /// Writes one copied file and advances progress, then always calls InstallResToLocal to start
    /// the next file, so the copy chain keeps going even after an error.
    /// </summary>
    void HandleRes(byte[] buf, string inFile, string outFile) {

        try {
            using (FileStream fs = new FileStream(outFile, FileMode.Create, FileAccess.Write, FileShare.Write)) {
                fs.Write(buf, 0, buf.Length);
            }

            // Example: with maxSize 1000 and currSize 50 from the 5% start, a 300-byte file brings
            // currSize to 350 and the label to 35%. The clamp stops the bar from passing 100% when
            // written bytes exceed the listed sizes.
            currSize += buf.Length;
            currSize = Mathf.Clamp(currSize, 0, maxSize);
            slider.value = currSize / (float)maxSize;

            int t1 = Mathf.FloorToInt(slider.value * 100);
            progressLabel.text = t1 + "%";

        } catch (Exception e) {
            if (buf == null) {

                Debug.LogError("copy to local error (buf==null):" + inFile);
            }
            // After a failed write the local file list must not be replaced by the packaged one,
            // so the next launch compares again.
            NeedUpdateLocalVersionFile = false;
            Debug.LogException(e);
        }
        InstallResToLocal();

    }
    /// <summary>
    /// Starts the bar at 5% of maxSize before any bytes are written, then waits 0.1 seconds before
    /// the first copy begins.
    /// </summary>
    IEnumerator StartInstallResToLocal() {

        currSize = Mathf.FloorToInt(maxSize * 0.05f);
        slider.value = currSize / (float)maxSize;

        int t1 = Mathf.FloorToInt(slider.value * 100);
        progressLabel.text = t1 + "%";

        yield return new WaitForSeconds(0.1f);

        InstallResToLocal();

    }
    /// <summary>
    /// Takes one name off the front of the queue and copies it from the packaged folder to the same
    /// relative path locally. HandleRes calls back here, so the queue drains one file per load. An
    /// empty queue ends the chain by saving the version data.
    /// </summary>
    void InstallResToLocal() {
        if (NeedDownFiles.Count == 0) {
            slider.value = 1;

            progressLabel.text = "100%";
            StartCoroutine(UpdateLocalVersionFile());
            return;
        }


        string file = NeedDownFiles[0];
        NeedDownFiles.RemoveAt(0);
        string inFile = Path.Combine(streamingAssetsDir, file);
        string outFile = Path.Combine(localDir, file);
        StartCoroutine(LoadRes(inFile, inFile, outFile, HandleRes));
    }
    /// <summary>
    /// This is reached only after copying started, so NeedUpdateLocalVersionFile is false only if
    /// some write failed. The file list is written only when all copies succeeded, but the packaged
    /// version number is written either way before Finish runs.
    /// </summary>
    IEnumerator UpdateLocalVersionFile() {
        //StremingAssets资源解压完成后创建一份最新版本的MD5文件
        yield return new WaitForFixedUpdate();
        try {
            if (NeedUpdateLocalVersionFile) {
                FileVerInfo.Write(LocalMD5File, streamingAssetsResVersion);

            }

            using (FileStream streamMD5 = File.Create(LocalVersionFile)) {
                byte[] dataMD5 = Encoding.UTF8.GetBytes(strVersion);
                streamMD5.Write(dataMD5, 0, dataMD5.Length);
            }
        } catch (Exception ex) {
            Debug.LogException(ex);
        }
        Finish();
    }
    /// <summary>
    /// Loads the data.bytes bundle and runs LoadBaseFile. It then unloads the bundle with
    /// Unload(true) and clears the reference before loading the font and switching to the update
    /// scene.
    /// </summary>
    void Finish() {
        Debug.Log("安装完成");
        DataMgr.bundle = DataMgr.LoadBundle("data.bytes");
        DataMgr.LoadBaseFile();
        if (DataMgr.bundle != null) {

            DataMgr.bundle.Unload(true);
            DataMgr.bundle = null;
        }
        DataMgr.LoadFont();
        Application.LoadLevel("update");
    }
    /// <summary>
    /// Queues a packaged file only when a copy already exists locally and the local list either has
    /// no entry for it or holds a different MD5. Files absent locally are skipped here.
    /// </summary>
    void CompareVersion() {

        foreach (var f in streamingAssetsResVersion) {
            string name = f.Key;
            FileVerInfo info = f.Value;
            string md5 = info.md5;
            string oldFilePath = Path.Combine(localDir, name);
            //判断是否在本地是否存在旧的文件
            if (!File.Exists(oldFilePath)) {
                continue;
            }
            //看看我们之前缓存的MD5文件中是否存在此文件，如果存在则看看MD5值是否相同，否则判定需要下载
            if (!LocalResVersion.ContainsKey(name)) {
                maxSize += info.size;
                NeedDownFiles.Add(name);
            } else {
                FileVerInfo oldInfo = LocalResVersion[name];
                string oldMD5 = oldInfo.md5;
                if (!md5.Equals(oldMD5)) {
                    maxSize += info.size;
                    NeedDownFiles.Add(name);
                }
            }
        }



        NeedUpdateLocalVersionFile = NeedDownFiles.Count > 0;
		progressLabel.text = "0%";
    }
    /// <summary>
    /// Parses lines of name,md5,size into dict. Lines with fewer than three comma-separated fields
    /// are skipped, and Dictionary.Add throws on a repeated name. Example: the line
    /// a/b.bytes,x1,120 gives key a/b.bytes with size 120.
    /// </summary>
    void ParseVersionFile(String content, Dictionary<String, FileVerInfo> dict) {

        if (content == null || content.Length == 0) {
            return;
        }
        String[] files = content.Split('\n');

        foreach (string keyValue in files) {
            string[] keyValuePair = keyValue.Split(',');

            if (keyValuePair != null && keyValuePair.Length > 2) {
                FileVerInfo info = new FileVerInfo();
                info.md5 = keyValuePair[1];
                info.size = int.Parse(keyValuePair[2]);
                dict.Add(keyValuePair[0], info);
            }
        }
    }
}
