using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The dungeon building of the main city (from level 8) loads the dungeon map; a tap on a
// dungeon's model opens its window, and a passed level is swept once (cleanbosscopy). The portal
// activities: the armoury's difficulty picker.
public class DungeonTests
{
	[Fact]
	public void DungeonMapOpensADungeonAndSweepsAPassedLevel()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("Main Camera/fuBenGroup/fuBenRow/fuBen");
			StartTests.RunUntil(l => GameObject.Find("fuben/map/caves") != null);
			Program.Tap(Screen.width / 2 + " " + Screen.height / 2); // where the map camera looks at the caves' model
			Assert.Contains("Tries 3/3", StartTests.RunUntil(l => l.Contains("Goblin Caves")));

			LoginTests.Click("FubenWindow(Clone)/levelIconGroup/levelIconRow/levelIcon/FubenIcon(Clone)/btnGroup/btnRow/btn");
			LoginTests.Click("FubenWindow(Clone)/saoDangBtnGroup/saoDangBtnRow/saoDangBtn");
			Assert.Contains("Tries 2/3", StartTests.RunUntil(l => l.Contains("Sweep 1")));
			Assert.Equal(5300, GameMgr.GamePlayer.COIN);
			Assert.Equal(4, GameMgr.GamePlayer.FIGHTSWEEPTIMES);
		}
		finally { server.Stop(); }
	}

	// The dungeon's newest level through the formation into its battle, won, with the result
	// (bosscopypkend): the level is marked with the fight's stars and its tries left.
	[Fact]
	public void DungeonLevelIsFoughtToItsResult()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("Main Camera/fuBenGroup/fuBenRow/fuBen");
			StartTests.RunUntil(l => GameObject.Find("fuben/map/caves") != null);
			Program.Tap(Screen.width / 2 + " " + Screen.height / 2);
			LoginTests.Click("FubenWindow(Clone)/enterBtnGroup/enterBtnRow/enterBtn");
			LoginTests.Click("Formation(Clone)/autoBuZhenBtnGroup/autoBuZhenBtnRow/autoBuZhenBtn");
			LoginTests.Click("Formation(Clone)/m_actionScriptGroup/m_actionScriptRow/m_actionScript");
			PlayerLoop.realTime = false; // the battle runs in game time
			for (int i = 0; i < 5000 && Object.FindObjectOfType<UIFightResult>() == null; i++) PlayerLoop.Step();
			PlayerLoop.realTime = true;
			StartTests.RunUntil(l => Object.FindObjectOfType<UIFightResult>() != null);
			FuBenLevel level = GameMgr.GamePlayer.GetFubenLevel(1001, GameMgr.gameData.levelId);
			Assert.InRange(level.star, 1, 3);
			Assert.Equal(2, level.remainNum);
			Assert.Equal(5600, GameMgr.GamePlayer.COIN);
		}
		finally { server.Stop(); }
	}

	// The daily activity's armoury task (from level 15) loads the portal; the armoury's page asks
	// bombshow for the tries and opens the difficulty picker; the easiest difficulty is entered.
	[Fact]
	public void PortalArmouryEntersThePickedDifficulty()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			GameMgr.GamePlayer.LV = 15;
			LoginTests.Click("main_background/activity");
			StartTests.RunUntil(l => l.Contains("Raid the armoury"));
			Object.FindObjectsOfType<EveryActivityCellScript>().First(c => c.GetComponentsInChildren<UILabel>().Any(l => l.text == "Raid the armoury")).goBtn.SendMessage("OnClick");
			StartTests.RunUntil(l => GameObject.Find("UI Root/activity/grid")?.GetComponent<UICenterOnChild>().centeredObject != null);
			LoginTests.Click("UI Root/activity/grid/Container3");
			Assert.Contains("Opens at level 20", StartTests.RunUntil(l => l.Contains("Opens at level 20")));
			Assert.False(GameObject.Find("UI Root").GetComponent<NfPortalLogic>().close.gameObject.activeSelf);

			LoginTests.Click("SelectDiffPanel(Clone)/diffGridGroup/diffGridRow/diffGrid/SelecImage(Clone)/touchBtnGroup/touchBtnRow/touchBtn");
			LoginTests.Click("SelectDiffPanel(Clone)/enterBtnGroup/enterBtnRow/enterBtn");
			StartTests.RunUntil(l => Object.FindObjectOfType<TalsaRiaActivityChildScript>() != null);
			Assert.Equal(32001, Object.FindObjectOfType<TalsaRiaActivityChildScript>().LevelId);
		}
		finally { server.Stop(); }
	}

	// The portal's goblin bomb, void and armoury pages, each through the formation into its battle,
	// to its result and back to the portal: bombpkend by the activity's type (the armoury after
	// bombshowbox's chests).
	[Fact]
	public void PortalFightsReachTheirResults()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("main_background/activity");
			StartTests.RunUntil(l => l.Contains("Raid the armoury"));
			Object.FindObjectsOfType<EveryActivityCellScript>().First(c => c.GetComponentsInChildren<UILabel>().Any(l => l.text == "Raid the armoury")).goBtn.SendMessage("OnClick");
			PortalFight("Container1", () => Object.FindObjectOfType<TalsaRiaActivityResultScript>() != null);
			Assert.Equal(5800, GameMgr.GamePlayer.COIN);
			PortalFight("Container2", () => Object.FindObjectOfType<TalsaRiaActivityResultScript>() != null);
			Assert.Equal(1500, GameMgr.GamePlayer.ADDEXP);
			PortalFight("Container3", () => Object.FindObjectOfType<UIFightResult>() != null);
			Assert.Equal(5500, GameMgr.GamePlayer.COIN);
			Assert.Equal(1, GameMgr.BombActivity);
			LoginTests.Click("UI Root/FightResult(Clone)/btn_nextlevelGroup/btn_nextlevelRow/btn_nextlevel");
			StartTests.RunUntil(l => Application.loadedLevelName == "portal");
			Assert.Equal("portal", Application.loadedLevelName);
		}
		finally { server.Stop(); }
	}

	// Enters a portal page (a click centres it, a second enters), fights its level from the
	// formation and runs until the result shows; a result before it is left by its close, back to
	// the portal.
	static void PortalFight(string page, System.Func<bool> result)
	{
		if (Application.loadedLevelName.StartsWith("zhenxing")) LoginTests.Click("DiJinActivity(Clone)/closeGroup/closeRow/close"); // shown once its counts end
		StartTests.RunUntil(l => Application.loadedLevelName == "portal" && GameObject.Find("UI Root/activity/grid")?.GetComponent<UICenterOnChild>().centeredObject != null);
		TalsaRiaActivityChildScript last = Object.FindObjectOfType<TalsaRiaActivityChildScript>(); // the portal keeps the last page's window
		if (last != null) last.close.SendMessage("OnClick");
		StartTests.RunUntil(l => Object.FindObjectOfType<TalsaRiaActivityChildScript>() == null);
		LoginTests.Click("UI Root/activity/grid/" + page);
		LoginTests.Click("UI Root/activity/grid/" + page);
		if (page == "Container3")
		{
			LoginTests.Click("SelectDiffPanel(Clone)/diffGridGroup/diffGridRow/diffGrid/SelecImage(Clone)/touchBtnGroup/touchBtnRow/touchBtn");
			LoginTests.Click("SelectDiffPanel(Clone)/enterBtnGroup/enterBtnRow/enterBtn");
		}
		StartTests.RunUntil(l => Object.FindObjectOfType<TalsaRiaActivityChildScript>() != null);
		Object.FindObjectOfType<TalsaRiaActivityChildScript>().enter.SendMessage("OnClick");
		LoginTests.Click("Formation(Clone)/autoBuZhenBtnGroup/autoBuZhenBtnRow/autoBuZhenBtn");
		LoginTests.Click("Formation(Clone)/m_actionScriptGroup/m_actionScriptRow/m_actionScript");
		PlayerLoop.realTime = false; // the battle runs in game time
		for (int i = 0; i < 5000 && !result(); i++) PlayerLoop.Step();
		PlayerLoop.realTime = true;
		Assert.True(result());
	}
}
