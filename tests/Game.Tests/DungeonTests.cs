using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Job 11: the dungeon building of the main city (from level 8) loads the dungeon map; a tap on a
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
}
