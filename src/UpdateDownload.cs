/*
 * Runs the startup patch flow and then loads game data. Download compares the local version number
 * with the one served for this platform; if the server's is newer, it fetches the server file
 * list. CompareVersion queues files that are missing locally or whose MD5 differs, and once the
 * player accepts the size, DownLoadRes fetches them one by one. UpdateLocalVersionFile
 * decompresses the downloaded .bytes files from the temp folder into persistent data, writes the
 * new list and version, and deletes the temp folder. Finish either hands off to the app update
 * check or loads all data and opens the first scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;
using SimpleJSON;
using UnityEngine;

public class UpdateDownload : MonoBehaviour
{
	public UISlider slider = null;			//进度条
	public UILabel titleLabel = null;
	public UILabel progressLabel = null;

    public string checkUpdate; 
    public string updateLocal;
    public string downloadContentByMb;
    public string downloadContentByKb;
    public string loadConfig;

	private Dictionary<string, FileVerInfo> LocalResVersion = new Dictionary<string, FileVerInfo> ();
	private Dictionary<string, FileVerInfo> ServerResVersion = new Dictionary<string, FileVerInfo> ();

	private List<FileVerInfo> NeedDownFiles = new List<FileVerInfo>();
	/// <summary>
	/// Maps each queued file's bare name to its relative directory, so CopyFile can rebuild both
	/// paths from a name found in the temp tree.
	/// </summary>
	private Dictionary<string,string> DownFileDirs = new Dictionary<string, string>();

	private bool NeedUpdateLocalVersionFile = false;

	private string LocalVersionFile;

	private string LocalMD5File;

	private string localDir;
	private string serverDir;

	private string ServerMD5File;

	/// <summary>
	/// Raw server version text, written unchanged to the local version file.
	/// </summary>
	string strVersion;

	private int downloadCurrSize;
	private int downloadMaxSize;

	void Download()
	{
		int localver = 0;
		string verstr = DataMgr.LoadAssetString("version.txt");
		if (verstr!=null)
		{
			// With no local version.txt the local version is 0; text that is not an integer makes
			// int.Parse throw.
			localver = int.Parse(verstr);
		}
		Debug.Log("LocalVersion:"+localver);

        DataMgr.patcherVer = localver;

        string UpdateUrl = DataMgr.UpdateURL;
		string seververUrl= UpdateUrl+"/pc";

		if(Application.platform == RuntimePlatform.Android)
            seververUrl = UpdateUrl + "/android";
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
            seververUrl = UpdateUrl + "/ios";

        LocalResVersion.Clear();
		ServerResVersion.Clear();
		NeedDownFiles.Clear();
		DownFileDirs.Clear();
		NeedUpdateLocalVersionFile = false;

		string SeverVerFile = seververUrl + "/version.txt";
		
		titleLabel.text = checkUpdate;
		StartCoroutine(HttpDownload._Download(SeverVerFile,delegate(byte[] buf)
		                   {
			// A null reply keeps the local version, and unparsable text leaves 0 through TryParse;
			// for a non-negative local version both make the comparison below fail, so Finish runs
			// without updating.
			int serverver = localver;
			if(buf != null) 
			{
				strVersion = Encoding.Default.GetString(buf);
			
				int.TryParse(strVersion,out serverver);
            Debug.Log(SeverVerFile+ " ServerVersion:" + strVersion);
			}

			if(localver < serverver)
			{
                DataMgr.patcherVer = serverver;

				byte[] localbuf = DataMgr.LoadAssetBuffer("filelist.bytes");
				if(localbuf!=null)
				{
					using (MemoryStream stream = new MemoryStream (localbuf)) 
					{
						LocalResVersion = FileVerInfo.Read (stream);
					}
				}

				// Server files live under /v<version>; version 12 on Android reads
				// UpdateURL/android/v12/filelist.bytes, and HttpDownload.downloadUrl is set to
				// that same folder.
				ServerMD5File = seververUrl + "/v"+serverver+"/filelist.bytes";
                HttpDownload.downloadUrl = seververUrl + "/v" + serverver;

				StartCoroutine(HttpDownload._Download(ServerMD5File,delegate(byte[] buf2)
				{
					if(buf2 != null)
					{
						using (MemoryStream stream = new MemoryStream (buf2)) 
						{
							ServerResVersion = FileVerInfo.Read(stream);

							CompareVersion();
							
							string downtip = null;
                            
							// Totals of 1048576 bytes or more are shown in MB and smaller ones in
							// KB: 3145728 bytes gives 3.0 and 512000 bytes gives 500.
							if (downloadMaxSize >= 1048576) 
							{
								float maxsize = downloadMaxSize * 1.0f / 1048576;
                                downtip = DataMgr.GetString(5753, new object[] { maxsize });
							}
							else
							{
								float maxsize = downloadMaxSize * 1.0f / 1024;
                                downtip = DataMgr.GetString(5752, new object[] { maxsize });
							}

							// Accepting starts the download chain; declining quits the
							// application.
							DialogBox.Show(downtip,delegate()
							               {
								DownLoadRes();
							},delegate()
							               {
								Application.Quit();
							});
						}
					}
					else
					{
						Finish();
					}
				}));
			}
			else
			{
				Finish();
			}
		}));	
	}

    void Awake()
    {
        slider.value = 0;
        progressLabel.text = string.Empty;
        checkUpdate = DataMgr.GetString(-38);
        updateLocal = DataMgr.GetString(-37);
        downloadContentByMb = DataMgr.GetString(-36);
        downloadContentByKb = DataMgr.GetString(-35);
        loadConfig = DataMgr.GetString(-34);
        
    }


    void Start()
    {
        localDir = Application.persistentDataPath + "/";
        serverDir = Application.persistentDataPath + "/temp/";
        LocalVersionFile = Path.Combine(Application.persistentDataPath, "version.txt");
        LocalMD5File = Path.Combine(Application.persistentDataPath, "filelist.bytes");

        if (InstallRes.CheckUpdate)
        {
            Debug.Log("LocalVersionFile:" + LocalVersionFile);
            Download();
        }
        else
        {
            Finish();
        }
    }

	IEnumerator DownloadRes(string url, HttpDownload.OnRecv callback)
	{
		return HttpDownload._Download (url, callback);
	}

	void SetDownloadProgress(int downloadSize,int downloadMaxSize)
	{
		if(downloadMaxSize >= 1048576)
		{
			float currsize =  downloadSize*1f/1048576;
			float maxsize = downloadMaxSize*1f/1048576;

			titleLabel.text = string.Format(downloadContentByMb, currsize, maxsize);
		}
		else
		{
			float currsize =  downloadSize*1f/1024;
			float maxsize = downloadMaxSize*1f/1024;

			titleLabel.text = string.Format(downloadContentByKb, currsize, maxsize);
		}

		// The slider is a byte ratio: 786432 of 1048576 bytes gives 0.75 and shows 75%.
		slider.value = downloadSize*1f/downloadMaxSize;
		int progress = Mathf.FloorToInt(slider.value * 100);
		progressLabel.text = progress+"%";
	}
	
	//更新文件
	void DownLoadRes()
	{
		// Recursive chain: each completed download adds that file's listed size and calls
		// DownLoadRes again, so files arrive one at a time in queue order until the empty list
		// triggers the local copy.
		if(NeedDownFiles.Count == 0)
		{
			UpdateLocalVersionFile();
			return;
		}
		FileVerInfo info = NeedDownFiles[0];
		NeedDownFiles.RemoveAt(0);

		DownFileDirs.Add(Path.GetFileName(info.filename),Path.GetDirectoryName(info.filename));

		SetDownloadProgress( downloadCurrSize, downloadMaxSize );

        HttpDownload.Download(info.filename, info.md5, info.size, delegate(byte[] buf)
		{
			downloadCurrSize+=info.size;
            SetDownloadProgress( downloadCurrSize, downloadMaxSize );

            DownLoadRes();

        }, delegate(int size)
		{
			// Partial progress shows the bytes of the file in flight added to the completed total,
			// without storing them.
			SetDownloadProgress( downloadCurrSize+size, downloadMaxSize );
        });
	}


	void CopyFile(string filename)
	{
		// Only files queued in this run have an entry. Any other .bytes file left in the temp
		// folder is skipped here.
		string dir;
		if(!DownFileDirs.TryGetValue(filename, out dir)) return;
		dir += "/";
		string fromFile = serverDir + dir + filename;
        // The last extension is replaced with .bytes, and the file goes under the same relative
        // directory in localDir.
        string targetName = Path.GetFileNameWithoutExtension(filename);
        string toFile = localDir + dir + targetName + ".bytes";
		
		FileStream fin = new FileStream(fromFile,FileMode.Open);
		FileStream fout = new FileStream(toFile,FileMode.Create);

		// The temp file is decompressed into the target, not copied byte for byte.
		InstallRes.DecompressFile(fin, fout);

        fin.Close();
        fout.Close();
	}

	//拷贝目录
	void CopyDirectory(string srcDir)
	{
		// Walks the temp tree depth-first, handing only names containing .bytes to CopyFile, which
		// looks them up by bare name.
		DirectoryInfo srcDirInfo = new DirectoryInfo(srcDir);
		if(!srcDirInfo.Exists)
		{
			return;
		}

		FileInfo[] fileInfos = srcDirInfo.GetFiles();
		for (int i=0;i< fileInfos.Length;i++)
		{
			string file = fileInfos[i].Name;
			if(!file.Contains(".bytes"))continue;

            CopyFile(file);
		}

		DirectoryInfo[] dirInfos = srcDirInfo.GetDirectories();
		for (int i=0;i<dirInfos.Length;i++)
		{
			CopyDirectory(dirInfos[i].FullName);
		}
	}
	

	//更新本地文件
	void UpdateLocalVersionFile()
	{
		titleLabel.text = updateLocal;
		CopyDirectory(serverDir);
		
		// The file list is written only when CompareVersion queued at least one file, while the
		// version text is written on every run.
		if(NeedUpdateLocalVersionFile)
		{
			FileVerInfo.Write(LocalMD5File, ServerResVersion);
		}

		using (FileStream fs = new FileStream(LocalVersionFile,FileMode.Create))
		{			
			byte[] bytes =Encoding.UTF8.GetBytes(strVersion);
			fs.Write(bytes, 0, bytes.Length);
		}
		
		DirectoryInfo diServer = new DirectoryInfo(serverDir);
        // Removing the temp folder after copying leaves nothing for a later run's CopyDirectory to
        // pick up.
        if(diServer.Exists)diServer.Delete(true);
		Finish();
	}
	void Finish()
	{
		titleLabel.text = loadConfig;
		slider.value = 0f;
		progressLabel.text = "0%";

        // When Global.IsNeedUpdate is true, no data loading starts here.
        if (Global.IsNeedUpdate())
        {
            Global.CheckUpdate();
        }
        else
        {
            StartCoroutine(LoadAllFile());
        }


	}

    IEnumerator LoadAllFile()
    {
        yield return new WaitForSeconds(0.1f);

        // Bundles are destroyed and reloaded only when update checking is enabled.
        if (InstallRes.CheckUpdate)
        {
            DataMgr.DestroyAllBundle();
            DataMgr.LoadDataBundle(); 
        }
        
        DataMgr.LoadAllFile();


        // Polls DataMgr.isDone once per frame and mirrors DataMgr.progress on the slider and
        // label; a progress of 0.456 shows 45%.
        while (true)
        {
            if (DataMgr.isDone)
            {
                break;
            }

            yield return new WaitForEndOfFrame();

            slider.value = DataMgr.progress;
            int progress = (int)(slider.value * 100);
            progressLabel.text = progress.ToString() + "%";
        }

        slider.value = DataMgr.progress;
        progressLabel.text = "100%";

        yield return new WaitForEndOfFrame();

        DataMgr.UnloadDataBundle();
        LuaMgr.InitLua();
        
        // The finishcg flag sends the first launch to the cg scene and every later launch to
        // LoginScene.
        if (PlayerPrefs.GetInt("finishcg", 0) == 0)
        {
            PlayerPrefs.SetInt("finishcg", 1);
            Application.LoadLevel("cg");
        }
        else
        {
            Application.LoadLevel("LoginScene"); 
        }
    }

	//比较增加的文件数与长度
	void CompareVersion()
	{
		// Both counters restart at zero, and only server entries that are absent locally or have a
		// different MD5 add their size and are queued; files that exist only locally are ignored.
		downloadCurrSize = 0;
		downloadMaxSize = 0;
		
		foreach(KeyValuePair<string,FileVerInfo> kvp in ServerResVersion)
		{
			string filename = kvp.Key;
			FileVerInfo tmpInfo = kvp.Value;
			
			string md5 = tmpInfo.md5;
			//文件不存在
			if(!LocalResVersion.ContainsKey(filename))
			{
				downloadMaxSize+= tmpInfo.size;
				NeedDownFiles.Add(tmpInfo);
			}
			else
			{
				FileVerInfo localinfo = LocalResVersion[filename];
				string localmd5 = localinfo.md5;
				
				if(!md5.Equals(localmd5))
				{
					downloadMaxSize+= tmpInfo.size;
					NeedDownFiles.Add(tmpInfo);
				}
			}
		}
		
		NeedUpdateLocalVersionFile = NeedDownFiles.Count > 0;
		
		DirectoryInfo diServer = new DirectoryInfo(serverDir);
		// Ensures serverDir exists before any download starts.
		if(!diServer.Exists)
		{
			diServer.Create();
		}
	}
	
	/// <summary>
	/// Parses newline-separated name,md5,size lines: lines with fewer than three fields are
	/// skipped, a non-numeric size throws, and a repeated name throws on Add.
	/// </summary>
	void ParseVersionFile (string content, Dictionary<string, FileVerInfo> dict) 
	{
		if (content == null || content.Length == 0)
			return;
			
		string[] fileList = content.Split ('\n');
		foreach (var item in fileList) {
			string[] info = item.Split (',');
			if (info != null && info.Length > 2) {
                FileVerInfo fileInfo = new FileVerInfo();
				fileInfo.filename = info[0];
				fileInfo.md5 = info[1];
				fileInfo.size = int.Parse(info[2]);

				dict.Add(fileInfo.filename, fileInfo);
			}
		}
	}
}
