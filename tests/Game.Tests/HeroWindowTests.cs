using System.Net;
using UnityEngine;
using Xunit;

public class HeroWindowTests
{
	// A talent opens only after the one before it is learned: the second is refused until the
	// first is learned ("herotalentup" answers the hero with it).
	[Fact]
	public void TalentsAreLearnedInOrder()
	{
		using (HttpListener server = CheckinTests.StartGame())
		{
			Hero hero = GameMgr.GamePlayer.initSingleHero(LitJson.JsonMapper.ToObject("{\"id\":1001,\"lv\":10}"));
			TalentPanelScript panel = TalentPanelScript.Create(hero);
			PlayerLoop.Step();
			UIButton[] slots = panel.grid.GetComponentsInChildren<UIButton>();
			EventDelegate.Execute(slots[1].onClick);
			PlayerLoop.Run(0.5f);
			Assert.Equal(0, hero.GetTalentListCount());

			EventDelegate.Execute(slots[0].onClick);
			CheckinTests.RunUntil(() => hero.GetTalentListCount() == 1);
			Assert.Equal(1, hero.GetTalentLvBySkillId(900101));
			Assert.Equal(4000, GameMgr.GamePlayer.COIN);
		}
	}

	// The combo picker lists a combo only when the player owns all its units.
	[Fact]
	public void ComboPickerListsOnlyCompleteCombos()
	{
		using (HttpListener server = CheckinTests.StartGame())
		{
			GameMgr.GamePlayer.initSingleHero(LitJson.JsonMapper.ToObject("{\"id\":1001,\"lv\":10}"));
			ComboSkillSelect win = ComboSkillSelect.Create(10);
			PlayerLoop.Step();
			Assert.Empty(win.grid.GetComponentsInChildren<TalsaRiaComboSkillCellScirpt>());
			Object.DestroyImmediate(win.gameObject);

			GameMgr.GamePlayer.initSingleHero(LitJson.JsonMapper.ToObject("{\"id\":1002,\"lv\":10}"));
			win = ComboSkillSelect.Create(10);
			PlayerLoop.Step();
			Assert.Single(win.grid.GetComponentsInChildren<TalsaRiaComboSkillCellScirpt>());
		}
	}

	// The smithy opens the smelter with its tables ("changeopen").
	[Fact]
	public void SmithyOpensTheSmelter()
	{
		using (HttpListener server = CheckinTests.StartGame())
		{
			TalsaRiaMgr.CreateWindow<TieJiangPuScript>("UIs/Smelter/TieJiangPu");
			CheckinTests.RunUntil(() => SplitPanelScript.inst != null);
			Assert.Equal(2, SplitPanelScript.inst.chipList.Count);
		}
	}
}
