using System.IO;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Log in with an account, pick the server and enter the game, up to the main city's HUD,
// against the server stand-in's replies, as the host starts it.
public class LoginTests
{
	// Runs frames until the object shows and one more (its Start wires the button), then sends it
	// OnClick as NGUI's camera does.
	internal static void Click(string path)
	{
		StartTests.RunUntil(l => GameObject.Find(path) != null);
		PlayerLoop.Step();
		GameObject.Find(path).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	// Logs in with an account, picks the server and enters the game (with the stand-in's replies
	// unless other replies are given); the caller stops the server.
	internal static HttpListener EnterGame(string replies = null)
	{
		HttpListener server = StartTests.Launch(replies ?? File.ReadAllText(Path.Combine(StartTests.Root(), "stubs/GameServer/replies.json")));
		Click("PublicInfoPanel(Clone)/goBtnGroup/goBtnRow/goBtn");
		StartTests.RunUntil(l => GameObject.Find("LoginUserPanel(Clone)/userGroup/userRow/user") != null);
		GameObject.Find("LoginUserPanel(Clone)/userGroup/userRow/user").GetComponent<UIInput>().value = "tester";
		GameObject.Find("LoginUserPanel(Clone)/passwdGroup/passwdRow/passwd").GetComponent<UIInput>().value = "secret";
		Click("LoginUserPanel(Clone)/enterBtnGroup/enterBtnRow/enterBtn");
		Click("LoginAreaSelectPanel(Clone)/EnterBtnGroup/EnterBtnRow/EnterBtn");
		StartTests.RunUntil(l => l.Contains("Player1"));
		return server;
	}

	[Fact]
	public void LoginAndEnterGameShowsThePlayerInTheMainCity()
	{
		HttpListener server = EnterGame();
		try
		{
			Assert.Equal("zhucheng", Application.loadedLevelName);
			Assert.Equal("Player1", GameObject.Find("UI Root/Anchor2/uilabelNameGroup/uilabelNameRow/uilabelName").GetComponent<UILabel>().text);
		}
		finally { server.Stop(); }
	}

	// An account whose server check fails can be tried again: the next login goes on to the servers.
	[Fact]
	public void AFailedServerCheckLetsTheLoginBeTriedAgain()
	{
		HttpListener server = StartTests.Launch(File.ReadAllText(Path.Combine(StartTests.Root(), "stubs/GameServer/replies.json"))
			.Replace("\"ownnerlogin\":", "\"ownnerlogin user=old\": {\"error\": 0, \"sid\": \"old\"}, \"checklogin sid=old\": {\"error\": 1}, \"ownnerlogin\":"));
		try
		{
			Click("PublicInfoPanel(Clone)/goBtnGroup/goBtnRow/goBtn");
			StartTests.RunUntil(l => GameObject.Find("LoginUserPanel(Clone)/userGroup/userRow/user") != null);
			PlayerLoop.Step(); // the panel's Start fills in the saved account first
			GameObject.Find("LoginUserPanel(Clone)/userGroup/userRow/user").GetComponent<UIInput>().value = "old";
			Click("LoginUserPanel(Clone)/enterBtnGroup/enterBtnRow/enterBtn");
			Assert.Contains("The request failed.", StartTests.RunUntil(l => l.Contains("The request failed.")));
			GameObject.Find("LoginUserPanel(Clone)/userGroup/userRow/user").GetComponent<UIInput>().value = "tester";
			Click("LoginUserPanel(Clone)/enterBtnGroup/enterBtnRow/enterBtn");
			StartTests.RunUntil(l => GameObject.Find("LoginAreaSelectPanel(Clone)") != null);
			Assert.NotNull(GameObject.Find("LoginAreaSelectPanel(Clone)"));
		}
		finally { server.Stop(); }
	}

	// A request answered in game with a stale-login error (20021) opens the relogin window with its
	// text.
	[Fact]
	public void StaleLoginReplyOpensTheReloginWindow()
	{
		HttpListener server = EnterGame(File.ReadAllText(Path.Combine(StartTests.Root(), "stubs/GameServer/replies.json")).Replace("\"sevendayinfo\": {\"error\": 0,", "\"sevendayinfo\": {\"error\": 20021,"));
		try
		{
			Click("UI Root/Anchor2/sevenDayBtnGroup/sevenDayBtnRow/sevenDayBtn");
			Assert.Contains("You have been signed out. Please log in again.", StartTests.RunUntil(l => l.Contains("You have been signed out. Please log in again.")));
		}
		finally { server.Stop(); }
	}

	// The app sent to the background in game with stamina not full: Global schedules the
	// stamina-full notification in the receiver; back in the app, it is cleared (others stay pending).
	[Fact]
	public void PauseSchedulesTheStaminaNotification()
	{
		HttpListener server = EnterGame();
		try
		{
			Application.SendPause(true);
			Assert.Contains(AndroidJavaObject.notifications.Values, n => n.Contains("stamina is full")); // beside others a pool not yet full schedules
			Application.SendPause(false);
			Assert.DoesNotContain(AndroidJavaObject.notifications.Values, n => n.Contains("stamina is full"));
		}
		finally { server.Stop(); }
	}
}
