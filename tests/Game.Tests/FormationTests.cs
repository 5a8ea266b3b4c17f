using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// The formation window from the campaign map: a hero placed in a chosen place, auto place
// for the rest (from level 3 passed), and the lineup saved with the fight (updatelayout).
public class FormationTests
{
	// With levels 1-8 passed at three stars (the shipped player), opens the campaign map from the
	// main city and enters the newest level's formation; returns the labels the map showed.
	internal static string[] OpenFormation()
	{
		LoginTests.Click("Main Camera/yuanZhengGroup/yuanZhengRow/yuanZheng");
		string[] map = StartTests.RunUntil(l => l.Contains("The Shore") && l.Contains("9/21"));
		LoginTests.Click("EasyLevelWindow/enterBtnGroup/enterBtnRow/enterBtn");
		StartTests.RunUntil(l => l.Contains("Place your heroes and start the fight."));
		return map;
	}

	[Fact]
	public void PlaceAHeroAutoPlaceTheRestAndSaveTheLineup()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			OpenFormation();
			LoginTests.Click("m_UiCreatePlaceScript/Place_1");
			LoginTests.Click("m_heroScrollView/grid/singleRole(Clone)");
			Assert.Equal(1001, UiFormation.m_formationList[1].roleId);
			LoginTests.Click("Formation(Clone)/autoBuZhenBtnGroup/autoBuZhenBtnRow/autoBuZhenBtn");
			Assert.Equal(new[] { 1001, -1, -1, -1, 2001 }, UiFormation.m_formationList.Values.Take(5).Select(g => g.roleId));

			LoginTests.Click("Formation(Clone)/m_actionScriptGroup/m_actionScriptRow/m_actionScript");
			StartTests.RunUntil(l => Application.loadedLevelName.StartsWith("zhenxing"));
			Assert.Equal(new[] { 1001, 2001 }, GameMgr.gameData.myTeam.Select(s => s.hero.ID));
			Assert.Equal(1, UiFormation.dropNum);
		}
		finally { server.Stop(); }
	}
}
