using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// A new install plays the opening cutscene; skipping it starts the scripted first battle,
// which runs to its result, and the result's button leads to the login screen.
public class CutsceneTests
{
	/// <summary>
	/// Counts PlayerLoop.frameTime per step rather than wall-clock time, so the limit is simulated
	/// seconds; if frameTime were 0.02, 30 seconds would allow at most 1500 steps.
	/// </summary>
	static bool RunUntil(Func<bool> done, float seconds)
	{
		for (float t = 0f; t < seconds && !done(); t += PlayerLoop.frameTime) PlayerLoop.Step();
		return done();
	}

	[Fact]
	public void SkippedCutsceneBattleEndsAtTheLoginScreen()
	{
		string root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "Game.slnx"))) root = Path.GetDirectoryName(root);
		string work = Path.Combine(Path.GetTempPath(), "cutscene-tests-" + Guid.NewGuid().ToString("N")), settings = Path.Combine(work, "settings");
		// Binding port 0 lets the OS pick a free port, which is released again so that GameServer
		// can take it.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Directory.CreateDirectory(settings);
		foreach (string f in Directory.GetFiles(Path.Combine(root, "data")))
			File.WriteAllText(Path.Combine(settings, Path.GetFileName(f)), File.ReadAllText(f).Replace("127.0.0.1:8800", "127.0.0.1:" + port));
		HttpListener server = GameServer.Start(port, Path.Combine(root, "stubs/GameServer/replies.json"), Path.Combine(root, "stubs/GameServer/update"));
		try
		{
			PlayerLoop.Reset();
			LoginGlobalParam.relogin = false;
			Program.Launch(root, work, settings);
			Assert.True(RunUntil(() => GameObject.Find("UI Root/skipBtn") != null, 30f));
			PlayerLoop.Step();
			GameObject.Find("UI Root/skipBtn").SendMessage("OnClick");
			Assert.True(RunUntil(() => Application.loadedLevelName == "zhenxingcg" && UnityEngine.Object.FindObjectOfType<UIFightResult>() != null, 120f));

			Assert.True(Fight.Inst.teams[1].TrueForAll(c => c.IsDead));
			PlayerLoop.Step();
			UnityEngine.Object.FindObjectOfType<UIFightResult>().btn_nextlevel.SendMessage("OnClick");
			Assert.True(RunUntil(() => Application.loadedLevelName == "LoginScene", 30f));
		}
		finally { server.Stop(); }
	}
}
