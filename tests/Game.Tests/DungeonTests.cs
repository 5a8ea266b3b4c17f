using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Job 11, the portal activities: the armoury's difficulty picker.
public class DungeonTests
{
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
