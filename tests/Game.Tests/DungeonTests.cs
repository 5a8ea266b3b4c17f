using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 11: the dungeon building of the main city (from level 8) loads the dungeon map; a tap on a
// dungeon's model opens its window, and a passed level is swept once (cleanbosscopy).
public class DungeonTests
{
	// A tap (press, then release a frame later) at the screen's centre, on the scene's 3D models.
	internal static void TapCentre()
	{
		Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		Input.mouseButtonsDown[0] = true;
		PlayerLoop.Step();
		Input.mouseButtonsDown[0] = false;
		Input.mouseButtonsUp[0] = true;
		PlayerLoop.Step();
		Input.mouseButtonsUp[0] = false;
	}

	[Fact]
	public void DungeonMapOpensADungeonAndSweepsAPassedLevel()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			GameMgr.GamePlayer.LV = 10;
			LoginTests.Click("Main Camera/fuBen");
			StartTests.RunUntil(l => GameObject.Find("fuben/map/caves") != null);
			TapCentre(); // where the map camera looks at the caves' model
			Assert.Contains("Tries 3/3", StartTests.RunUntil(l => l.Contains("Goblin Caves")));

			LoginTests.Click("FubenWindow(Clone)/levelIcon/FubenIcon(Clone)/btn");
			LoginTests.Click("FubenWindow(Clone)/saoDangBtn");
			Assert.Contains("Tries 2/3", StartTests.RunUntil(l => l.Contains("Sweep 1")));
			Assert.Equal(5300, GameMgr.GamePlayer.COIN);
		}
		finally { server.Stop(); }
	}
}
