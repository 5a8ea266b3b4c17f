using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// A request the server takes and never answers shows the waiting window, then the timeout
// window; its retry sends the request again and goes on when the server answers.
public class NetworkTests
{
	[Fact]
	public void AnUnansweredRequestTimesOutAndItsRetryGoesOn()
	{
		HttpListener server = LoginTests.EnterGame();
		TcpListener silent = null;
		try
		{
			// The main city's own start-up requests are answered before the server goes: showadvert
			// sent (firstLogin cleared) and its Waiting window gone, getnewmail's mail, updateattack
			// sent, and no request in flight for a whole frame (one waiting for its turn takes it in
			// the frame's FixedUpdate). A request that ends destroys the Waiting window that the
			// task's request shares.
			int idle = 0;
			StartTests.RunUntil(l => !GameMgr.GamePlayer.firstLogin && GameObject.Find("Waiting(Clone)") == null && GameMgr.GamePlayer.JsonMailData.Count > 0 && GameMgr.SendAllFigthValue && (idle = Message.CanHttpReq ? idle + 1 : 0) > 1);
			Assert.True(idle > 1);
			int port = new Uri(Message.Url).Port;
			server.Stop();
			silent = new TcpListener(IPAddress.Loopback, port); // connects and never answers
			silent.Start();
			LoginTests.Click("main_background/task");
			Assert.Contains("Loading...", StartTests.RunUntil(l => l.Contains("Loading...")));
			StartTests.RunUntil(l => GameObject.Find("TimeOut(Clone)") != null);
			Assert.Null(GameObject.Find("Waiting(Clone)"));
			Assert.Null(GameObject.Find("TaskWindow(Clone)"));
			silent.Stop();
			string root = StartTests.Root();
			server = GameServer.Start(port, Path.Combine(root, "stubs/GameServer/replies.json"), Path.Combine(root, "stubs/GameServer/update"));
			LoginTests.Click("TimeOut(Clone)/btnGroup/btnRow/btn");
			Assert.Contains("First Victory", StartTests.RunUntil(l => l.Contains("First Victory")));
			Assert.Null(GameObject.Find("TimeOut(Clone)"));
		}
		finally
		{
			silent?.Stop();
			server.Stop();
		}
	}
}
