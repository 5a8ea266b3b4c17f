using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class CheckinTests
{
	static string Root()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.slnx")))
			dir = Path.GetDirectoryName(dir);
		return dir;
	}

	// The tables from data/, the game-server stand-in in-process with its replies file, a UI root,
	// the Global object that runs requests, and a signed-in level 10 player with the shipped player's
	// 5000 coin and local data, as after the login.
	internal static HttpListener StartGame()
	{
		PlayerLoop.Reset();
		TalsaRiaMgr.wins.Clear();
		Application.workFolder = Path.Combine(Path.GetTempPath(), "windows2-tests-" + Guid.NewGuid().ToString("N"));
		Application.dataFolder = Path.Combine(Root(), "data");
		Application.streamingAssetsFolder = Root();
		DataMgr.Init();
		DataMgr.LoadPlatform();
		DataMgr._LoadTestFile();
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener server = GameServer.Start(port, Path.Combine(Root(), "stubs/GameServer/replies.json"), Path.Combine(Root(), "stubs/GameServer/update"));
		new GameObject("UI Root");
		GameMgr.global = new GameObject("Global").AddComponent<Global>();
		Message.Url = "http://127.0.0.1:" + port;
		GameMgr.GamePlayer = new Player();
		GameMgr.GamePlayer.UID = 1;
		GameMgr.GamePlayer.LV = 10;
		GameMgr.GamePlayer.COIN = 5000;
		GameMgr.isInGame = true;
		LocalData.LoadLocalInfoFromFile();
		return server;
	}

	// Runs frames in real time until done or 10 seconds.
	internal static void RunUntil(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done() && DateTime.Now < end)
		{
			PlayerLoop.Step();
			Thread.Sleep(5);
		}
	}

	// The check-in table lists the month's days; the first day not done is today's: tapping another
	// day only shows its reward, tapping today's checks in once ("checkin" adds the coin and marks it).
	[Fact]
	public void OnlyTodaysRewardChecksInAndOnlyOnce()
	{
		using (HttpListener server = StartGame())
		{
			GameMgr.GamePlayer.ResetCheckin();
			TalsaRiaCheckinPanelScript panel = TalsaRiaCheckinPanelScript.CreateWindows();
			TalsaRiaCheckinButtonScript[] days = null;
			RunUntil(() => (days = panel.grid.GetComponentsInChildren<TalsaRiaCheckinButtonScript>()).Length == 30);
			Assert.False(days[0].checkedMark.activeSelf);

			days[1].OnTouchItem();
			Assert.NotNull(panel.GetComponentInChildren<TalsaRiaCheckinRewardWindowsPanel>());
			Assert.False(GameMgr.GamePlayer.isCheckin);

			days[0].OnTouchItem();
			RunUntil(() => GameMgr.GamePlayer.isCheckin);
			Assert.Equal(6000, GameMgr.GamePlayer.COIN);
			Assert.Equal(1, GameMgr.GamePlayer.checkinCount);
			Assert.True(days[0].checkedMark.activeSelf);

			days[0].OnTouchItem();
			PlayerLoop.Run(0.5f);
			Assert.Equal(1, GameMgr.GamePlayer.checkinCount);
		}
	}

	// A level gift is claimable once its level is reached and until it is claimed (state 2), so a
	// level-up makes it claimable without asking the server again.
	[Fact]
	public void LevelGiftIsClaimableFromItsLevelUntilClaimed()
	{
		GameMgr.GamePlayer = new Player();
		GameMgr.GamePlayer.LV = 9;
		LiBao.LiBaoData gift = new LiBao.LiBaoData();
		gift.lv = 10;
		Assert.False(gift.CanGet);
		GameMgr.GamePlayer.LV = 10;
		Assert.True(gift.CanGet);
		gift.state = 2;
		Assert.False(gift.CanGet);
	}
}
