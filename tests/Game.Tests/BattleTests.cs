using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Battles through Fight's own loop on the data/ tables, in a scene made as the host makes
// zhenxing4, with what its scene file holds: the slot positions and the intro camera's time.
public class BattleTests
{
    const int Knight = 1001, Ranger = 1002;
    const int GoblinCamp = 10101, TestField = 20000;
    const int StunBuff = 100202, MarkBuff = 100204;
    static bool luaStarted;

    static Fight StartBattle(int[] heroes, int lv, int levelId)
    {
        PlayerLoop.Reset();
        string root = Directory.GetCurrentDirectory();
        while (!File.Exists(Path.Combine(root, "Game.slnx"))) root = Path.GetDirectoryName(root);
        Application.dataFolder = Path.Combine(root, "data");
        Application.streamingAssetsFolder = root;
        DataMgr._LoadTestFile();
        // The battle tells the Lua side when both teams stand (OnFightInitFinish).
        if (!luaStarted)
        {
            LuaMgr.Init();
            LuaMgr.InitLua();
            luaStarted = true;
        }

        GameMgr.GamePlayer = new Player();
        GameMgr.s_fightType = FightType.PVE;
        GameMgr.gameData.levelId = levelId;
        GameMgr.gameData.teamSlot = TeamSlot.Slot4;
        GameMgr.gameData.myTeam = new List<GameMgr.GameData.Slot>();
        GameMgr.gameData.enemyTeam = new List<GameMgr.GameData.Slot>();
        for (int i = 0; i < heroes.Length; i++)
        {
            GameMgr.GameData.Slot s = new GameMgr.GameData.Slot();
            s.slot = i;
            s.hero = new Hero();
            s.hero.LV = lv;
            s.hero.Data = DataMgr.GetHero(heroes[i]);
            GameMgr.gameData.myTeam.Add(s);
        }

        new GameObject("UI Root");
        new GameObject("Camera").AddComponent<Camera>().transform.SetParent(GameObject.Find("UI Root").transform, false);
        GameObject cam = new GameObject("Main Camera");
        cam.AddComponent<Camera>();
        cam.tag = "MainCamera";
        GameObject go = new GameObject("Fight");
        go.SetActive(false);
        go.AddComponent<iTweenEvent>().Values["time"] = 0.5f;
        Fight fight = go.AddComponent<Fight>();
        fight.positionTransform = new Transform[Fight.EnemyBeginSlot + Fight.MaxSlotNum];
        for (int i = 0; i < Fight.MaxSlotNum; i++)
        {
            fight.positionTransform[i] = new GameObject("slot" + i).transform;
            fight.positionTransform[i].position = new Vector3(-3f - i / 4, 0f, i % 4 * 2f);
            fight.positionTransform[i + Fight.EnemyBeginSlot] = new GameObject("enemy" + i).transform;
            fight.positionTransform[i + Fight.EnemyBeginSlot].position = new Vector3(3f + i / 4, 0f, i % 4 * 2f);
        }
        PlayerLoop.MakePlaceholder(go);
        go.SetActive(true);
        RunUntil(() => fight.startFight, 20f);
        return fight;
    }

    static void RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0f; t < seconds && !done(); t += PlayerLoop.frameTime)
            PlayerLoop.Step();
        Assert.True(done());
    }

    // Two high-level heroes against both goblin waves (goblins, then a bomber and a sniper): the
    // turns run by speed, wave after wave, until the result hides the battle HUD.
    [Fact]
    public void StrongerTeamWinsThroughTheFightLoop()
    {
        Fight fight = StartBattle(new[] { Knight, Ranger }, 30, GoblinCamp);

        RunUntil(() => !fight.m_UiInGameScript.gameObject.activeSelf, 300f);

        Assert.True(fight.teams[1].TrueForAll(c => c.IsDead));
        Assert.True(fight.teams[0].TrueForAll(c => !c.IsDead));
        Assert.False(fight.startFight);
        Assert.Equal(new[] { 3001, 3002, 3004 }, fight.enemyDeadHeroIds.ToArray().OrderBy(i => i));
    }

    // A mark (NfAddDamBuff) on the target raises the next hit by its value and percent, once.
    [Fact]
    public void DamageBuffRaisesTheNextHitOnly()
    {
        Fight fight = StartBattle(new[] { Knight }, 1, TestField);
        fight.enableFight = false;
        Character hero = fight.teams[0][0], goblin = fight.teams[1][0];
        Func<int> hit = () =>
        {
            int hp = goblin.HP;
            goblin.BeHit(hero, 10, "null", false, "null", 0, "null");
            return hp - goblin.HP;
        };

        Assert.Equal(10, hit());
        goblin.AddBuff(hero, MarkBuff, 1);
        PlayerLoop.Step();
        Assert.Equal(10 + 20 + 1, hit());
        Assert.Equal(10, hit());
    }

    // A stunned hero is passed over while the goblin keeps its turns; the stun wears off after
    // its rounds.
    [Fact]
    public void StunnedHeroLosesItsTurns()
    {
        Fight fight = StartBattle(new[] { Knight }, 1, TestField);
        Character hero = fight.teams[0][0], goblin = fight.teams[1][0];
        hero.AddBuff(goblin, StunBuff, 1);
        PlayerLoop.Step();
        Assert.True(hero.IsDizzy);

        RunUntil(() => !hero.IsDizzy, 60f);

        Assert.Equal(goblin.MaxHp, goblin.HP);
        Assert.True(hero.HP < hero.MaxHp);
    }
}
