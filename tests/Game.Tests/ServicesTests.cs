using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using UnityEngine;
using Xunit;

public partial class ServicesTests
{
	// The repository's root, found from the test's folder.
	static string Root()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.slnx")))
			dir = Path.GetDirectoryName(dir);
		return dir;
	}

	// Runs frames (in real time, since the download is a real request) until done or 10 seconds.
	static void RunUntil(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done() && DateTime.Now < end)
		{
			PlayerLoop.Step();
			// Sleeping keeps the loop from spinning while the request runs on another thread.
			Thread.Sleep(5);
		}
	}

	// The game-server stand-in serving its update folder in-process; UpdateDownload's per-file
	// downloads resolve against downloadUrl as below.
	static HttpListener StartServer(out byte[] file)
	{
		PlayerLoop.Reset();
		Application.workFolder = Path.Combine(Path.GetTempPath(), "services-tests-" + Guid.NewGuid().ToString("N"));
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string update = Path.Combine(Root(), "stubs/GameServer/update");
		file = File.ReadAllBytes(Path.Combine(update, "android/version.txt"));
		// Points downloads at the android folder of the served update tree, the folder the
		// returned file comes from.
		HttpDownload.downloadUrl = "http://127.0.0.1:" + port + "/android";
		return GameServer.Start(port, Path.Combine(Root(), "stubs/GameServer/replies.json"), update);
	}

	[Fact]
	public void DownloadReachesItsCallbackWithTheFileAndStagesIt()
	{
		byte[] file;
		using (HttpListener server = StartServer(out file))
		{
			byte[] got = null;
			// The expected MD5 is the lowercase hex of the file's hash.
			string md5 = BitConverter.ToString(MD5.HashData(file)).Replace("-", "").ToLower();
			HttpDownload.Download("version.txt", md5, file.Length, buf => got = buf, size => { });
			RunUntil(() => got != null);
			Assert.Equal(file, got);
			Assert.Equal(file, File.ReadAllBytes(Application.persistentDataPath + "/temp/version.txt"));

			// _Download, as UpdateDownload asks for the server version, and a missing file gives null.
			byte[] version = null, missing = new byte[0];
			MonoBehaviour runner = new GameObject("runner").AddComponent<HttpDownload>();
			runner.StartCoroutine(HttpDownload._Download(HttpDownload.downloadUrl + "/version.txt", buf => version = buf));
			runner.StartCoroutine(HttpDownload._Download(HttpDownload.downloadUrl + "/v9/filelist.bytes", buf => missing = buf));
			RunUntil(() => version != null && missing == null);
			Assert.Equal(file, version);
			Assert.Null(missing);
		}
	}

	[Fact]
	public void DownloadRefusesAFileWhoseMd5DiffersFromTheList()
	{
		byte[] file;
		using (HttpListener server = StartServer(out file))
		{
			bool called = false;
			StringWriter log = new StringWriter();
			Debug.output = log;
			HttpDownload.Download("version.txt", "00000000000000000000000000000000", file.Length, buf => called = true, size => { });
			// Waits for the log line rather than the callback, since a refused download never
			// calls back.
			RunUntil(() => log.ToString().Contains("download refused"));
			// Output is restored before the asserts, because a failing assert throws and would
			// skip this line.
			Debug.output = Console.Error;
			Assert.Contains("download refused: version.txt", log.ToString());
			Assert.False(called);
			Assert.False(File.Exists(Application.persistentDataPath + "/temp/version.txt"));
		}
	}
}
