using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The start, from the logo scene through the install and update checks to the login
// screen's server notice, against the game-server stand-in, as the host starts it.
public class StartTests
{
	internal static string Root()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.slnx"))) dir = Path.GetDirectoryName(dir);
		return dir;
	}

	// Starts the server stand-in with the given replies (JSON text) and the game as the host does,
	// with data/'s settings pointed at the server's port. The caller stops the server.
	internal static HttpListener Launch(string replies)
	{
		string root = Root(), work = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string settings = Path.Combine(work, "settings");
		Directory.CreateDirectory(settings);
		foreach (string f in Directory.GetFiles(Path.Combine(root, "data")))
			File.WriteAllText(Path.Combine(settings, Path.GetFileName(f)), File.ReadAllText(f).Replace("127.0.0.1:8800", "127.0.0.1:" + port));
		string file = Path.Combine(work, "replies.json");
		File.WriteAllText(file, replies.Replace("127.0.0.1:8800", "127.0.0.1:" + port)); // the server list points at this server too
		HttpListener server = GameServer.Start(port, file, Path.Combine(root, "stubs/GameServer/update"));
		PlayerLoop.Reset();
		LoginGlobalParam.relogin = false; // a new process: the first login screen, not a return to it
		GameMgr.s_fightType = FightType.NULL; // and no fight fought yet
		Program.Launch(root, work, settings);
		PlayerLoop.realTime = true; // the client's request timeouts count game time, as the host runs it
		PlayerPrefs.SetInt("finishcg", 1);
		return server;
	}

	// Runs frames until done holds for the active labels' texts (a minute at most, for a slower machine); returns them.
	internal static string[] RunUntil(Func<string[], bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(60);
		string[] labels = new string[0];
		while (!done(labels) && DateTime.Now < end)
		{
			PlayerLoop.Step();
			Thread.Sleep(2);
			labels = UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => l.gameObject.activeInHierarchy).Select(l => l.text).ToArray();
		}
		return labels;
	}

	// The login screen with the given getnotice reply, until a label shows what done looks for.
	static string[] StartGame(string notice, Func<string[], bool> done)
	{
		HttpListener server = Launch("{\"getnotice\": " + notice + "}");
		try
		{
			string[] labels = RunUntil(done);
			Assert.Equal("LoginScene", Application.loadedLevelName);
			return labels;
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void LoginScreenShowsTheServerNotice()
	{
		string[] labels = StartGame("{\"error\": 0, \"info\": \"Maintenance at noon.\"}", l => l.Contains("Maintenance at noon."));
		Assert.Contains("Maintenance at noon.", labels);
	}

	// A reply with a non-zero error shows that error's string in a dialog instead of the notice.
	[Fact]
	public void ErrorReplyShowsItsStringInADialog()
	{
		string text = null;
		string[] labels = StartGame("{\"error\": 1}", l => (text = DataMgr.GetString(1)) != "" && l.Contains(text));
		Assert.Contains(text, labels);

		// A second message, shown while the first still stands, takes its place and stays.
		Dialog.ShowBox("Try again later.");
		for (int i = 0; i < 3; i++) PlayerLoop.Step();
		Assert.Contains("Try again later.", RunUntil(l => l.Length > 0));
	}
}
