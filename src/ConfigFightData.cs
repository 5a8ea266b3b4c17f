/*
 * Sets up the rounds of a fight and fills the shared enemy and helper teams in GameMgr.gameData
 * from level table data. A level has six monster strings, chosen by GetLevelMonsterList from
 * either the hard or the normal columns. Each string is either the literal "null" or a JSON array
 * whose entries are [monsterId, position, level, strengthenId]. Init must run first: it sets
 * m_totalRound, and GetMonsterNum and HasBossEnter rely on it. After that, each AddOneRoundMonster
 * call builds the teams for m_currRound and then advances it. PvP skips the level data and counts
 * only one round.
 */
using UnityEngine;

public class ConfigFightData
{
	public ConfigFightData()
	{
	}

	/// <summary>
	/// Index into the six monster strings of the round to load next; AddOneRoundMonster raises it
	/// after it builds a round.
	/// </summary>
	private int m_currRound;//目前的回合数
	/// <summary>
	/// Count of non-"null" rounds, at least 1; HasNextRound and HasBossEnter treat it as the upper
	/// bound for m_currRound.
	/// </summary>
	private int m_totalRound;//总的回合数
    /// <summary>
    /// Total monsters over every round, summed once in Init and also settable from outside.
    /// </summary>
    private int monsterNum; //怪物数量

	public int MonsterNum
	{
		get { return monsterNum; }
		set { monsterNum = value; }
	}

	/// <summary>
	/// Resets the round state; in PvP it leaves the defaults of one round and does not touch
	/// monsterNum.
	/// </summary>
	public void Init()
	{
		m_currRound = 0;
		m_totalRound = 1;//默认至少一场战斗
		
		if (!IsPvp())
		{
			// GetTotalRound must run before GetMonsterNum, because GetMonsterNum stops at
			// m_totalRound.
			m_totalRound = GetTotalRound();

            // Starts at round 0, so the recursion sums all rounds, e.g. rounds of 3 and 2 monsters
            // give 5.
            monsterNum = GetMonsterNum(0);
		}
	}

	//判断是否游戏全部结束
	public bool HasNextRound()
	{
		// PvP always has exactly one round: true before the first AddOneRoundMonster call, false
		// after it.
		if (IsPvp())
		{
			return m_currRound < 1;
		}

		return CurrRoundProp < TotalRoundProp;
	}

	private bool IsPvp()
	{
		return Helper.IsPvP();
	}

	///
	// 仅用于AI
	// 获取目前是第几轮,小心可能不是想要的值
	///
	public int CurrRoundProp
	{
		get { return m_currRound; }
	}
	
	///
	// 仅用于AI
	// 本关总共有几轮战斗
	///
	public int TotalRoundProp
	{
		get { return m_totalRound; }
	}


	/// <summary>
	/// Counts rounds up to the first "null" string, capped at six; e.g. strings [A, B, "null", C,
	/// ...] give 2.
	/// </summary>
	private int GetTotalRound()
	{
		int roundCnt = 1;
		LevelData levle = DataMgr.GetLevel(GameMgr.gameData.levelId);
		if (levle != null)
		{
			var strs = GetLevelMonsterList(levle);
			// Starts at 1 because index 0 always counts as a round, even if it is "null"; an entry
			// after the first "null" is never counted.
			for (int i = 1; i < strs.Length; i++)
			{
			    string monsters = strs[i];
				if (monsters.Equals("null"))
				{
					return roundCnt;
				}
				roundCnt++;
			}
		}

		return roundCnt;
	}

    /// <summary>
    /// Main-line entry (TUITU) on Difficult uses the hard_1..hard_6 columns; every other case uses
    /// norm_1..norm_6. GetLevelDiff picks the matching key prefix.
    /// </summary>
    public static string[] GetLevelMonsterList(LevelData level)
    {
        if ((int)UiFormation.s_entryScene == (int) UiFormation.entryScene.TUITU && GameMgr.hardType == FightHarder.Difficult)
            return new string[] {level.hard_1, level.hard_2, level.hard_3, level.hard_4, level.hard_5, level.hard_6};

        return new string[] {level.norm_1, level.norm_2, level.norm_3, level.norm_4, level.norm_5, level.norm_6};
    }

	///
	// 该轮是否是Boss出场
	// 仅用于AI播放音乐判断，真正的判断由服务器指定
	public bool HasBossEnter()
	{
		// Only PVE and Fuben fights are checked; every other type reports no boss.
		if (GameMgr.s_fightType != FightType.PVE && GameMgr.s_fightType != FightType.Fuben) 
		{
			return false;
		}

		// Once all rounds are used, m_currRound would index past the last loaded round, so this
		// returns early.
		if (m_currRound >= m_totalRound)
		{
			return false;
		}

		LevelData level = DataMgr.GetLevel(GameMgr.gameData.levelId);
		if (level != null)
		{
		    string[] strs = GetLevelMonsterList(level);
		    // Looks at the round about to be added, so it should be called before
		    // AddOneRoundMonster raises m_currRound.
		    string monsters = strs[m_currRound];
			if (!monsters.Equals("null"))
			{
				LitJson.JsonData content = LitJson.JsonMapper.ToObject(monsters);
				if (content.IsArray)
				{
					for (int i = 0; i < content.Count; i++)
					{
						// The first field of each entry is the monster id; the monster table's
						// "Type" decides whether it is a boss.
						int monsterId = (int)content[i][0];
						LitJson.JsonData data = DataMgr.GetMonster(monsterId);
						if (data != null)
						{
							Monster.MonsterType type = (Monster.MonsterType)(int)data["Type"];
							if (type == Monster.MonsterType.Boss)
							{
								return true;
							}
						}
					}
				}
			}
		}
		
		return false;
	}

    /// <summary>
    /// Returns the parsed JSON array for the current round, or null if the string is "null" or not
    /// an array. QianCengTa reads the GH level table instead.
    /// </summary>
    private LitJson.JsonData GetLevelMonsters()
    {
        string levelMonsters = "null";
        if (GameMgr.s_fightType != FightType.QianCengTa)
        {
            LevelData level = DataMgr.GetLevel(GameMgr.gameData.levelId);
            if (level != null)
            {
                var roundMonsters = GetLevelMonsterList(level);
                levelMonsters = roundMonsters[m_currRound];
            }
        }
        else
        {
            GhlevelData level = DataMgr.GetGHLevel(GameMgr.gameData.levelId);
            if (level != null)
            {
                // In QianCengTa, norm_1 is used whatever m_currRound is, so every round there
                // reads the same list.
                levelMonsters = level.norm_1;
            }
        }

        if (!levelMonsters.Equals("null"))
        {
            LitJson.JsonData content = LitJson.JsonMapper.ToObject(levelMonsters);
            if (content.IsArray)
            {
                return content;
            }
        }

        return null;
    }

	/// <summary>
	/// Preloads the character bundle of each monster model in the current round without advancing
	/// the round. It also empties enemyTeam and replaces helpTeam as a side effect.
	/// </summary>
	public void CacheLevelBundle()
	{
		if (IsPvp())
		{
			return;
		}

        LitJson.JsonData monsters = GetLevelMonsters();
        if (monsters != null)
        {
            if (GameMgr.gameData.enemyTeam == null)
            {
                GameMgr.gameData.enemyTeam = new System.Collections.Generic.List<GameMgr.GameData.Slot>();
            }
            // enemyTeam is emptied in place, while helpTeam gets a new list, so outside references
            // to the old helpTeam keep their contents.
            GameMgr.gameData.enemyTeam.Clear();
            GameMgr.gameData.helpTeam = new System.Collections.Generic.List<GameMgr.GameData.Slot>();

            for (int i = 0; i < monsters.Count; i++)
            {
                int monsterId = (int)monsters[i][0];
                HeroData data = DataMgr.GetHero(monsterId);
                if (data != null)
                {
                    DataMgr.CacheCharacterBundle(data.Model);
                }
            }
        }
	}

	/// <summary>
	/// Builds enemyTeam and helpTeam for round m_currRound, then advances it. In PvP it only
	/// advances, so HasNextRound turns false.
	/// </summary>
	public void AddOneRoundMonster()
    {
        if (IsPvp())
        {
			m_currRound++;
			return;
        }

        // If the round has no monsters, the teams are left as they were, but the round still
        // advances below.
        LitJson.JsonData monsters = GetLevelMonsters();
        if (monsters != null)
        {
            if (GameMgr.gameData.enemyTeam == null)
            {
                GameMgr.gameData.enemyTeam = new System.Collections.Generic.List<GameMgr.GameData.Slot>();
            }
            GameMgr.gameData.enemyTeam.Clear();
            GameMgr.gameData.helpTeam = new System.Collections.Generic.List<GameMgr.GameData.Slot>();

            for (int i = 0; i < monsters.Count; i++)
            {
				int monsterId = (int)monsters[i][0];
				int position = (int)monsters[i][1];
				int level = (int)monsters[i][2];
				int strengthenId = (int)monsters[i][3];
				// Slot keeps the raw position; a value of 16 or more means an enemy on the field,
				// anything lower means a helper.
				GameMgr.GameData.Slot slot = new GameMgr.GameData.Slot();
				slot.slot = position;		

				//以16开始的为上阵的英雄（包含怪物），其他的为助阵的英雄
				if (position >= 16)
				{
					if (GameMgr.s_fightType == FightType.HuoDong)
					{
						// In HuoDong the table level is replaced by the player's level, except in
						// WuQiKu, where only a -1 level is replaced; e.g. WuQiKu with level 5
						// keeps 5.
						if (TalsaRiaNewActivityScript.activityType != TalsaRiaNewActivityScript.ActivityType.WuQiKu)
						{
							level = GameMgr.GamePlayer.LV;
						}
                        else if (level == -1)
                        {
                            level = GameMgr.GamePlayer.LV;
                        }
					}
                    // In QianCengTa a hero whose stored hpPer is 0 or less gets no slot.
                    if (GameMgr.s_fightType == FightType.QianCengTa && GuildManager.GetInstance().myQianCengEnemyHeros.ContainsKey(monsterId)) 
                    {
                        ZhanChang.HeroInfo info = GuildManager.GetInstance().myQianCengEnemyHeros[monsterId];
                        
                        if (info.hpPer <= 0)
                        {
                            continue;
                        }
                        
                    }

                    Monster monster = new Monster();
					monster.LV = level;
					monster.STRENGTHENID = strengthenId;
					monster.Data = DataMgr.GetHero(monsterId);
					slot.hero = monster;
					// Each skill is set to the monster's level, so skill strength follows the
					// round's level value.
					foreach (SkillInfo info in monster.skills.Values)
					{
						info.lv = level;
					}
					GameMgr.gameData.enemyTeam.Add(slot);
				}
				else
				{
					// Helpers are added only while the level is not yet passed at the current
					// difficulty; after it is passed, helpTeam stays empty.
					if (!GameMgr.IsPassLevel(GameMgr.hardType, GameMgr.gameData.levelId))
					{
						// The item type of the id decides whether the helper is built as a Pet or
						// as a Hero.
						if (DataMgr.GetItemType(monsterId) == ItemType.Pet)
						{
							Pet hero = new Pet();
							hero.LV = level;
							hero.STRENGTHENID = strengthenId;
							hero.Data = DataMgr.GetHero(monsterId);
							slot.hero = hero;
							GameMgr.gameData.helpTeam.Add(slot);
						}
						else
						{
							Hero hero = new Hero();
							hero.LV = level;
							hero.STRENGTHENID = strengthenId;
							hero.Data = DataMgr.GetHero(monsterId);
							slot.hero = hero;
							GameMgr.gameData.helpTeam.Add(slot);
						}
					}
				}
			}
        }
		
        // Reached even when GetLevelMonsters returned null, so an empty round is still used up.
        m_currRound++;
    }

	/// <summary>
	/// 获取关卡难易枚举
	/// </summary>
	public static string GetLevelDiff()
	{
		//副本数据，关卡数据
		string keyDiff = "norm_{0}";
		// Returns a format key that matches GetLevelMonsterList: "hard_{0}" only for main-line
		// entry on Difficult, otherwise "norm_{0}".
		if ((int)UiFormation.s_entryScene == (int)UiFormation.entryScene.TUITU)//本关卡为主线
		{
			if (GameMgr.hardType == FightHarder.Difficult)///难度模式，关卡数据
			{
				keyDiff = "hard_{0}";
			}
		}
		else//支线，探索进入关卡数据
		{
			keyDiff = "norm_{0}";
		}
		return keyDiff;
	}

    /// <summary>
    /// Recursively sums array lengths from round idx up to m_totalRound - 1. It stops early at a
    /// "null" or non-array string, which then adds 0.
    /// </summary>
    private int GetMonsterNum(int idx)
    {
        if (idx >= m_totalRound)
        {
            return 0;
        }
        int result = 0;

        LevelData level = DataMgr.GetLevel(GameMgr.gameData.levelId);
        if (level != null)
        {
            var strs = GetLevelMonsterList(level);
            string monsters = strs[idx];
            if (!monsters.Equals("null"))
            {
                LitJson.JsonData content = LitJson.JsonMapper.ToObject(monsters);
                if (content.IsArray)
                {
                    result += content.Count;
                    result += GetMonsterNum(idx + 1);
                }
            }
        }

        return result;
    }

	/// <summary>
	/// 获取怪物的阵型
	/// </summary>
	/// <param name="levelid">关卡</param>
	/// <param name="stage">波次</param>
	/// <returns></returns>
	public static System.Collections.Generic.List<Hero> GetMonsterZhenXing(int levelid, int stage,FightType fightType)
    {
        // Builds a fresh Hero list for one stage of any level, separate from the round state. It
        // clears GameMgr.gameData.enemyTeam but adds nothing to it.
        System.Collections.Generic.List<Hero> enemyTeam = new System.Collections.Generic.List<Hero>();

		LevelData level = DataMgr.GetLevel(levelid);
        if (level != null)
        {
            var strs = GetLevelMonsterList(level);
			string monsters = strs[stage];
			if (!monsters.Equals("null"))
			{
				LitJson.JsonData content = LitJson.JsonMapper.ToObject(monsters);
				if (content.IsArray)
				{
					// Creates enemyTeam if it is missing and then empties it, even though the
					// returned list is the one that gets filled.
					if (GameMgr.gameData.enemyTeam == null)
					{
						GameMgr.gameData.enemyTeam = new System.Collections.Generic.List<GameMgr.GameData.Slot>();
					}
					GameMgr.gameData.enemyTeam.Clear();

					for (int i = 0; i < content.Count; i++)
					{
						int monsterId = (int)content[i][0];
						int position = (int)content[i][1];
						int lv = (int)content[i][2];
						int strengthenId = (int)content[i][3];

						// The HuoDong override here has no -1 case: outside WuQiKu every entry
						// takes the player's level, and in WuQiKu the table value stays.
						if (fightType == FightType.HuoDong)
						{
                            if (TalsaRiaNewActivityScript.activityType != TalsaRiaNewActivityScript.ActivityType.WuQiKu)
							{
								lv = GameMgr.GamePlayer.LV;
							}
						}

						Monster monster = new Monster();
						monster.LV = lv;
						monster.STRENGTHENID = strengthenId;
						monster.Data = DataMgr.GetHero(monsterId);
						// Only positions 16 to 29 are valid; they map to a zero-based POSITION,
						// e.g. 18 → 2. Any other value gets 0 and an error log.
						if (position >= 16 && position < 30)
						{
							monster.POSITION = position - 16;
						}else
						{
							monster.POSITION = 0;
							Debug.LogError("level:" + levelid + " monsterid:" + monsterId + " (" + position + ")格子错误!");
						}

						foreach (SkillInfo info in monster.skills.Values)
						{
							info.lv = lv;
						}
						enemyTeam.Add(monster);
					}
				}
			}
		}
        return enemyTeam;
    }
}
