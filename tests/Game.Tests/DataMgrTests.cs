/*
 * Loads the game's tables from the repository's data folder once, in the static constructor, and
 * checks DataMgr's getters against known rows. The tests cover lookups by id, what missing ids
 * return, range and level searches, a table's binary round trip, and helpers that read these
 * tables. The folders are set before DataMgr.Init, LoadPlatform and _LoadTestFile run, so every
 * test sees the same loaded state.
 */
using System;
using System.IO;
using System.Reflection;
using LitJson;
using UnityEngine;
using Xunit;

public class DataMgrTests
{
	static DataMgrTests()
	{
		string root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "Game.slnx"))) root = Path.GetDirectoryName(root);
		Application.workFolder = Path.Combine(Path.GetTempPath(), "datamgr-tests");
		Application.dataFolder = Path.Combine(root, "data");
		Application.streamingAssetsFolder = root;
		DataMgr.Init();
		DataMgr.LoadPlatform();
		DataMgr._LoadTestFile();
	}

	[Fact]
	public void TablesFromDataAnswerTheirGetters()
	{
		Assert.True(DataMgr.isDone);
		Assert.Equal("Knight", DataMgr.GetHero(1001).Name);
		Assert.Equal("Knight Fragment", DataMgr.GetItemName(31001));
		Assert.Equal(ItemType.SuiPian, DataMgr.GetItemType(31001));
		Assert.Equal(ItemType.Equip, DataMgr.GetItemType(40100));
		Assert.Equal("Opens at level 5.", DataMgr.GetString(-2024, 5));
		Assert.StartsWith("http://127.0.0.1:", DataMgr.UpdateURL);
	}

	[Fact]
	public void RowsComeBackFromTheBinaryFormSaveWrites()
	{
		DataRowList<HeroData> json = new DataRowList<HeroData>();
		// hero.json is read directly as JSON here, so its rows can be compared with their binary
		// form.
		JsonData table = JsonMapper.ToObject(File.ReadAllText(Path.Combine(Application.dataFolder, "data.bytes/hero.json")));
		JsonData[] rows = new JsonData[table.Count];
		for (int i = 0; i < rows.Length; i++) rows[i] = table[i];
		json.Load(rows);
		MemoryStream ms = new MemoryStream();
		json.Save(new BinaryWriter(ms));
		DataRowList<HeroData> buff = new DataRowList<HeroData>();
		buff.LoadByBuff(ms.ToArray());

		Assert.Equal(json.datas.Length, buff.datas.Length);
		for (int i = 0; i < json.datas.Length; i++)
			foreach (FieldInfo f in typeof(HeroData).GetFields())
				Assert.Equal(f.GetValue(json.datas[i]), f.GetValue(buff.datas[i]));
	}

	[Fact]
	public void MissingIdsGiveWhatTheCallersCheckFor()
	{
		// Each getter has its own miss value: null for row lookups, 0 for a chapter id,
		// ItemType.Null for a type and an empty string for text.
		Assert.Null(DataMgr.GetHero(99999));
		Assert.Null(DataMgr.GetLevel(99999));
		Assert.Null(DataMgr.GetSkill(99999, 1));
		Assert.Equal(0, DataMgr.GetChapterIdOfLevel(99999));
		Assert.Equal(ItemType.Null, DataMgr.GetItemType(99999));
		Assert.Equal(string.Empty, DataMgr.GetString(99999));
		Assert.Null(DataMgr.getQualityUpgradeJDByTQ(1, 99));
		Assert.Null(DataMgr.GetNextBuZhenPetMaxNum(99));
	}

	[Fact]
	public void SkillRowIsTheHighestLevelNotAboveTheAskedOne()
	{
		// Level 19 gets the level-1 row, 25 gets the level-20 row, and 0, which is below every
		// row, gets null.
		Assert.Equal(1, DataMgr.GetSkill(100101, 19).LV);
		Assert.Equal(20, DataMgr.GetSkill(100101, 25).LV);
		Assert.Null(DataMgr.GetSkill(100101, 0));
	}

	[Fact]
	public void EquipmentCostsAddUpWithinTheRank()
	{
		Assert.Equal(40101, DataMgr.GetEquip(1001, EquipType.WEAPON, 1));
		// Going from level 3 to 5 costs the single-step costs at 3 and 4 added together; equal
		// levels cost 0.
		Assert.Equal(DataMgr.GetEquipLvUpNeedNum(40100, 3) + DataMgr.GetEquipLvUpNeedNum(40100, 4), DataMgr.GetEquipLvToSpLvUpNeedNum(40100, 3, 5));
		Assert.Equal(0, DataMgr.GetEquipLvToSpLvUpNeedNum(40100, 5, 5));
		Assert.Equal(DataMgr.GetEquipMaxLv(), DataMgr.GetEquipCurrentDengjieMaxLv(40101));
	}

	[Fact]
	public void RankRowsAndTalentLevelsComeFromTheirRanges()
	{
		Assert.Equal(3, (int)DataMgr.GetRankrewards(10)["id"]);
		Assert.Null(DataMgr.GetRankrewards(51));
		Assert.Equal(2, DataMgr.GetLadderPVPrewardDataInfoByRank(10).id);
		Assert.Equal(2, DataMgr.GetTalnetCengjiBySkillId(900102));
		Assert.Equal(2, DataMgr.GetTalnetMaxLvBySkillId(900102));
		Assert.Equal(DataMgr.invalidValue, DataMgr.GetSkillIdByTalnetLevel(1001, 3));
	}

	[Fact]
	public void RewardsOfAReplyLeaveExpOutUnlessAsked()
	{
		JsonData reply = JsonMapper.ToObject("{\"getgamecoin\":100,\"getaddexp\":50,\"getitems\":[[50001,2]]}");
		// Passing false leaves the exp out, so only two rewards come back, ids 69998 and 50001 in
		// that order; the default keeps the exp and gives three.
		Assert.Equal(new[] { 69998, 50001 }, DataMgr.GetRewardDataFromJsonGetVersion(reply, false).ConvertAll(r => r.itemid));
		Assert.Equal(3, DataMgr.GetRewardDataFromJsonGetVersion(reply).Count);
	}

	// Added helpers answer as their first-commit callers read them: a skill tip's values are
	// base + perLevel × the quality passed (Tip), skill n opens at hero[n - 1]["skilln"], the -3
	// link is the portal (its level tip is portal_machine's), the VIP limits table prices stamina,
	// a fight without a level name (arena, portal) is still recorded.
	[Fact]
	public void AddedHelpersAnswerAsTheirCallersRead()
	{
		Assert.Equal("Strike: attack + 26", Helper.GetSkillDescMultiParam(DataMgr.GetSkill(100101, 1), 3));
		Hero hero = new Hero();
		hero.heroStar = 2;
		Assert.True(hero.CanAddSkill(3));
		Assert.False(hero.CanAddSkill(4));

		GameMgr.GamePlayer = new Player();
		// Starting one level under portal_machine lets the two asserts fix the opening at exactly
		// that level.
		GameMgr.GamePlayer.LV = DataMgr.data_mainCondition.portal_machine - 1;
		Assert.False(Helper.IsOpenSystem(-3));
		GameMgr.GamePlayer.LV++;
		Assert.True(Helper.IsOpenSystem(-3));

		Assert.Equal(2, VipBuyInfoData.GetInstance().GetPowerLimitByVipLv(0));
		Assert.Equal(50, VipBuyInfoData.GetInstance().GetPowerMoneyByUseCount(0));

		// Null level names must pass without throwing; nothing else is asserted.
		StatisticsScript.BeginLevel(null);
		StatisticsScript.LoseLevel(null, "dead");
	}
}
