/*
 * Each test logs in through LoginTests.EnterGame, which returns the running local HTTP server,
 * then drives the profile window with clicks and frame steps and checks the player's state and the
 * sprites and labels on screen. The server is stopped in a finally block, so it stops even when an
 * assertion fails.
 */
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// The player's profile from the main city's head button: a new head icon (updateroleheadid)
// shows on the profile and the HUD, the settings window turns the music off, and the player logs out;
// the player renames.
public class ProfileTests
{
	[Fact]
	public void ProfileChangesTheHeadSetsMusicAndLogsOut()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor2/playerBtnGroup/playerBtnRow/playerBtn");
			LoginTests.Click("UI Root/PlayerMsg(Clone)/m_changeGroup/m_changeRow/m_change");
			// Four head choices must exist before one is picked by index. One more frame is
			// stepped after they appear, before the second choice is clicked.
			StartTests.RunUntil(l => Object.FindObjectsOfType<SelectHeadIconScript>().Length == 4);
			PlayerLoop.Step();
			Object.FindObjectsOfType<SelectHeadIconScript>()[1].selectBtn.SendMessage("OnClick");
			LoginTests.Click("UI Root/HeadIconSelect(Clone)/ensureBtnGroup/ensureBtnRow/ensureBtn");
			// RunUntil gives up after 60 seconds without failing, so the assertions below are what
			// fail the test if the reply never arrives.
			StartTests.RunUntil(l => GameMgr.GamePlayer.HEADID == 1002);
			Assert.Equal("1002", GameObject.Find("UI Root/PlayerMsg(Clone)/m_iconGroup/m_iconRow/m_icon").GetComponent<UISprite>().spriteName);
			Assert.Equal("1002", GameObject.Find("UI Root/Anchor2/playerHeadGroup/playerHeadRow/playerHead").GetComponent<UISprite>().spriteName);

			LoginTests.Click("UI Root/PlayerMsg(Clone)/m_settingGroup/m_settingRow/m_setting");
			LoginTests.Click("UI Root/SystemSettingWin(Clone)/musicBtnGroup/musicBtnRow/musicBtn");
			// The default of 1 makes an unset key read as music on, so reading 0 shows the click
			// wrote the setting.
			Assert.Equal(0, PlayerPrefs.GetInt("openmusic", 1));

			LoginTests.Click("UI Root/PlayerMsg(Clone)/logoutBtnGroup/logoutBtnRow/logoutBtn");
			StartTests.RunUntil(l => Application.loadedLevelName == "LoginScene");
			Assert.Equal("LoginScene", Application.loadedLevelName);
		}
		finally { server.Stop(); }
	}
	// A rename (changename): the first is free, as its dialog says, and the new name shows.
	[Fact]
	public void ProfileRenamesForThePriceItsDialogShows()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor2/playerBtnGroup/playerBtnRow/playerBtn");
			LoginTests.Click("UI Root/PlayerMsg(Clone)/changeNameGroup/changeNameRow/changeName");
			StartTests.RunUntil(l => GameObject.Find("UI Root/ChangeName(Clone)/nameInputGroup/nameInputRow/nameInput") != null);
			GameObject.Find("UI Root/ChangeName(Clone)/nameInputGroup/nameInputRow/nameInput").GetComponent<UIInput>().value = "Hero2";
			LoginTests.Click("UI Root/ChangeName(Clone)/sureBtnGroup/sureBtnRow/sureBtn");
			// RunUntil returns the active labels' texts, so Assert.Contains checks that the dialog
			// text is actually on screen.
			Assert.Contains("Renaming costs 0 crystals. Continue?", StartTests.RunUntil(l => l.Contains("Renaming costs 0 crystals. Continue?")));
			LoginTests.Click("UI Root/RefeshPanel(Clone)/ensurebuttonGroup/ensurebuttonRow/ensurebutton");
			Assert.Contains("Hero2", StartTests.RunUntil(l => l.Contains("Hero2")));
			Assert.Equal("Hero2", GameMgr.GamePlayer.NAME);
			// 3000 crystals after the rename matches the 0-crystal price the dialog showed.
			Assert.Equal(3000, GameMgr.GamePlayer.CRYSTAL);
		}
		finally { server.Stop(); }
	}
}
