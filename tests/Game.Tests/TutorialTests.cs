using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// A new player (entergame's teachid 0) starts the tutorial; its first step in the main city
// shows until the player taps the button it points at, then the step is done and saved (saveteachid).
public class TutorialTests
{
	[Fact]
	public void TheFirstStepShowsUntilItsButtonIsTapped()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			Assert.Equal(1, GameMgr.GamePlayer.TeachId);
			Assert.Contains("Tap Tasks", StartTests.RunUntil(l => l.Contains("Tap Tasks")));
			LoginTests.Click("main_background/task");
			string[] labels = StartTests.RunUntil(l => l.Contains("First Victory"));
			Assert.DoesNotContain("Tap Tasks", labels);
			Assert.Equal(2, GameMgr.GamePlayer.TeachId);
		}
		finally { server.Stop(); }
	}
}
