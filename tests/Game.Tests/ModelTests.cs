using System;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class ModelTests
{
	static string Root()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.slnx")))
			dir = Path.GetDirectoryName(dir);
		return dir;
	}

	// The tables from data/ and a signed-in player with nothing yet.
	static Player NewPlayer()
	{
		PlayerLoop.Reset();
		Application.workFolder = Path.Combine(Path.GetTempPath(), "model-tests-" + Guid.NewGuid().ToString("N"));
		Application.dataFolder = Path.Combine(Root(), "data");
		Application.streamingAssetsFolder = Root();
		DataMgr.LoadBaseFile();
		DataMgr.LoadAllFile();
		GameMgr.GamePlayer = new Player();
		return GameMgr.GamePlayer;
	}

	static int FirstOf(ItemType type)
	{
		return DataMgr.jsd_items.Keys.Concat(DataMgr.heroDatas.Keys).First(id => DataMgr.GetItemType(id) == type);
	}

	// A hero as the server sends it: level 1, grade 0, no equipment levels yet.
	[Fact]
	public void HeroStatsRiseWithLevelGradeAndEquipment()
	{
		Player player = NewPlayer();
		Hero hero = player.initSingleHero(JsonMapper.ToObject("{\"id\":" + FirstOf(ItemType.Hero) + ",\"lv\":1,\"q\":0}"));
		int hp = hero.MaxHp, fight = hero.GetFightCapacity();

		hero.LV = 10;
		hero.CalcAtti();
		Assert.True(hero.MaxHp > hp);
		hp = hero.MaxHp;

		hero.STRENGTHENID = 1;
		hero.CalcAtti();
		Assert.True(hero.MaxHp > hp);

		int shown = hero.ATKSHOW;
		Assert.True(hero.GetEquipItem(EquipType.WEAPON).EquipUpLv());
		hero.CalcAtti();
		Assert.True(hero.ATKSHOW > shown);
		Assert.True(hero.GetFightCapacity() > fight);
	}

	// A reward reply: a hero, items and coin go into the bags and read back by id.
	[Fact]
	public void RewardReplyFillsTheBags()
	{
		Player player = NewPlayer();
		int heroId = FirstOf(ItemType.Hero), itemId = FirstOf(ItemType.Material);
		player.UpdatePlayerBags(JsonMapper.ToObject("{\"hero\":[{\"id\":" + heroId + ",\"lv\":3}],"
			+ "\"item\":[{\"id\":" + itemId + ",\"num\":5}],\"reward\":[[69998,100],[" + itemId + ",2]]}"));

		Assert.Equal(1, player.GetNumByBags(heroId));
		Assert.Equal(3, player.Bag_heroes[heroId].LV);
		Assert.Equal(7, player.GetNumByBags(itemId));
		Assert.Equal(100, player.GetNumByBags(69998));
		Assert.Equal(100, player.COIN);
	}

	// Using more than is held is refused and the bag keeps its count; using all of it empties it.
	[Fact]
	public void UsingMoreItemsThanHeldIsRefused()
	{
		Player player = NewPlayer();
		int itemId = FirstOf(ItemType.Material);
		player.AddBagNum(itemId, 2);

		Assert.False(player.UseItems(itemId, 3));
		Assert.Equal(2, player.GetItemNum(itemId));
		Assert.True(player.UseItems(itemId, 2));
		Assert.False(player.HaveItem(itemId));
	}
}
