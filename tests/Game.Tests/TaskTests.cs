using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// The task window from the main menu (gettask) claims a finished task (task), and the
// daily activity window (getdaytask, from level 10) claims a finished daily task (getdaytaskreward)
// and the activity box it opens (getdaytaskboxreward).
public class TaskTests
{
	[Fact]
	public void ClaimAFinishedTaskAndADailyTask()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("main_background/task");
			Assert.Contains("Into the Camp", StartTests.RunUntil(l => l.Contains("First Victory") && l.Contains("Into the Camp")));
			LoginTests.Click("Grid/singleTaskCell(Clone)/uibutton_backgroundGroup/uibutton_backgroundRow/uibutton_background");
			Assert.Contains("Task done: First Victory", StartTests.RunUntil(l => l.Contains("Task done: First Victory")));
			Assert.Equal(5500, GameMgr.GamePlayer.COIN);
			Assert.Equal(2, GameMgr.GamePlayer.taskGameTask.Single().t_id);

			GameMgr.GamePlayer.LV = 10;
			LoginTests.Click("main_background/activity");
			Assert.Contains("Activity 20/100", StartTests.RunUntil(l => l.Contains("Fight a level")));
			LoginTests.Click("EveryActivityCell(Clone)/getRewardBtnGroup/getRewardBtnRow/getRewardBtn");
			Assert.Contains("Activity 30/90", StartTests.RunUntil(l => l.Contains("Activity 30/90")));
			Assert.Equal(6000, GameMgr.GamePlayer.COIN);
			LoginTests.Click("box1/boxBtnGroup/boxBtnRow/boxBtn"); // the first activity box, open now, claimed (getdaytaskboxreward)
			Assert.Contains("Activity box 1", StartTests.RunUntil(l => l.Contains("Activity box 1")));
			Assert.Equal(7000, GameMgr.GamePlayer.COIN);
		}
		finally { server.Stop(); }
	}
}
