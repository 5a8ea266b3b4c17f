/*
 * Shows the result window after a battle and applies the server's battle rewards to the player. A
 * static Create* entry point first sets the shared static StarNum, either from the survivor ratio
 * in CalcStarNum or as a fixed value. It then sends the mode's result message, and the reply
 * callback creates the matching prefab and stores the reply in jsdRewards, or loads the lost
 * screen instead. Start on the new instance reads StarNum and jsdRewards, builds the hero
 * experience strip, and picks a handler by GameMgr.s_fightType; the handler writes player state
 * and fills the drops list. Count-up coroutines run last. Close leaves the screen, and OnDestroy
 * writes the server's hero levels back onto the team.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class UIFightResult : MonoBehaviour
{
	public UILabel ItemNameLbl;

	public UiSingleEuip eggInfoIcon;

	public GameObject[] cuipianicons;

	public UILabel[] uilabelnums;

	public UISprite[] heros_icons;

	public UISprite[] heros_kuas;

	public GameObject[] dropIcon;

	public GameObject[] dropkuang;

	public GameObject[] stars;

	public GameObject[] shengjiFlash;

	public GameObject heroExpPrefrab;

	public UIGrid heroExpGrid;

	public UIWidget heroExpDrag;

	public UICenterOnChild centerOnChild;

	/// <summary>
	/// Heroes first, then pets, without mercenaries; Start fills it and HandleWinResult searches it
	/// by hero ID.
	/// </summary>
	private List<Hero> MyTeams;

	/// <summary>
	/// One icon per MyTeams entry, in the same order; HandleWinResult and onCenterChild index into
	/// it.
	/// </summary>
	private List<HeroExpIcon> heroExpIcons = new List<HeroExpIcon>();

	public UISlider slider;

	public UISlider[] slider_hero;

	public UILabel[] label_hero;

	public GameObject btn_nextlevel;

	public UILabel uiFightExp;

	public UILabel uiFightCoin;

	public UILabel uiFightName;

	public UILabel expTitleString;

	public UILabel expTipsDetailString;

	public GameObject expGameObj;

	public GameObject[] eggbgs;

	public UILabel ssname;

	public GameObject[] exphandle;

	/// <summary>
	/// Reward total that CoinAnimation counts up in uiFightCoin; handlers and some Create* methods
	/// set it before Start starts the coroutine.
	/// </summary>
	private int getcoin;

	/// <summary>
	/// Reward total that ExpAnimation counts up in uiFightExp.
	/// </summary>
	private int getexp;

	/// <summary>
	/// Rewards shown by ShowDropIcon; at most five are displayed, and more than five shows none.
	/// </summary>
	private List<ItemReward> drops = new List<ItemReward>();

	public UILabel uiRewardCoin;

	public UILabel uiRewardPower;

	public UILabel uiRewardDkp;

	private List<Hero> MyTeam_heros = new List<Hero>();

	private List<Hero> MyTeam_pets = new List<Hero>();

	/// <summary>
	/// Server reply for this battle. The Create* methods assign it right after the window is
	/// created, before Start reads it; it is null for the NULL and PlayBack modes.
	/// </summary>
	private JsonData jsdRewards;

	public GameObject[] teachObj;

	public BoxCollider boxCollider;

	/// <summary>
	/// Seconds the count-up animations take to reach their final value.
	/// </summary>
	public float speed = 5f;

	/// <summary>
	/// The layoutresult array of [heroId, level, exp] entries, kept so OnDestroy can apply it to
	/// the team again.
	/// </summary>
	private JsonData heroData;

	public UIGrid qiancengtaUIGrid;

	public UIScrollView qiancengtaUIScroll;

	public UILabel qiancengtadkp;

	public UILabel qiancengtaTotalDkp;

	public UILabel qiancengtaLevelName;

	public UILabel smallBattleTipStr;

	/// <summary>
	/// Shared between the static Create* methods, which set it, and Start, which hides the stars
	/// above this count; 0 hides all three.
	/// </summary>
	private static int StarNum = 1;

	/// <summary>
	/// Computes stars from the survivor count num, then reports a win for the current fight type.
	/// For NULL and PlayBack it opens the window with no server call. For the other handled types
	/// it opens the window only after the server replies. Other fight types do nothing.
	/// </summary>
	public static void CreateWin(int num)
	{
		CalcStarNum(num);
		// PVE, Fuben and arena replies open the standard result prefab; egg PvP uses action2 and
		// its own prefab.
		Action<JsonData> action = delegate(JsonData jsd)
		{
			UIFightResult component = TalsaRiaMgr.CreateWindow<UIFightResult>("UIs/FightResult/Prefab/FightResult");
			component.jsdRewards = jsd;
			StatisticsScript.WinLevel(GameMgr.gameData.StatisticsPassLevelName);
		};
		Action<JsonData> action2 = delegate(JsonData jsd)
		{
			UIFightResult component = TalsaRiaMgr.CreateWindow<UIFightResult>("UIs/FightResult/Prefab/qiangdanResult");
			component.jsdRewards = jsd;
			StatisticsScript.WinLevel(GameMgr.gameData.StatisticsPassLevelName);
		};
		switch (GameMgr.s_fightType)
		{
		case FightType.ARENA_PVP:
		{
			GameMgr.ArenaRefresh = 0;
			JsonData mInitialMsgObj = new JsonData
			{
				["uid"] = GameMgr.GamePlayer.UID,
				["otheruid"] = GameMgr.s_fightEggPlayerUID,
				["result"] = 1
			};
			Message.Send("pvppkend", mInitialMsgObj, delegate(JsonData jsd)
			{
				action(jsd);
			}, delegate(int err)
			{
				// Failures only show the text looked up from the error code; no result window is
				// created.
				Dialog.ShowBox(DataMgr.GetString(err));
			});
			break;
		}
		case FightType.EGG_PVP:
		{
			JsonData mInitialMsgObj2 = new JsonData
			{
				["uid"] = GameMgr.GamePlayer.UID,
				["otheruid"] = GameMgr.s_fightEggPlayerUID,
				["id"] = GameMgr.s_fightEggId,
				["result"] = 1
			};
			Message.Send("looteggpk", mInitialMsgObj2, delegate(JsonData jsd)
			{
				action2(jsd);
			}, delegate(int err)
			{
				Dialog.ShowBox(DataMgr.GetString(err));
			});
			break;
		}
		case FightType.PVE:
		{
			JsonData mInitialMsgObj5 = new JsonData
			{
				["uid"] = GameMgr.GamePlayer.UID,
				["level"] = GameMgr.gameData.levelId,
				["star"] = StarNum,
				["result"] = 1,
				["hard"] = (int)GameMgr.hardType
			};
			Message.Send("pk", mInitialMsgObj5, delegate(JsonData jsd)
			{
				// On a successful PVE win, the current formation is saved locally before the
				// window opens.
				LocalData.setFormation(UiFormation.formationToString(), 0);
				TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd, false);
				action(jsd);
				StatisticsScript.GetMoney((int)jsd["getgamecoin"], StatisticsScript.GetMoneyType.TuiTu);
				// Each hard-mode win adds one to the player's pktimes counter on the client side.
				if (GameMgr.hardType == FightHarder.Difficult)
				{
					GameMgr.GamePlayer.pktimes++;
				}
			}, delegate(int err)
			{
				Dialog.ShowBox(DataMgr.GetString(err));
			});
			break;
		}
		case FightType.Fuben:
		{
			JsonData mInitialMsgObj3 = new JsonData
			{
				["uid"] = GameMgr.GamePlayer.UID,
				["chapterid"] = NfFuben.FubenId,
				["level"] = GameMgr.gameData.levelId,
				["star"] = StarNum,
				["result"] = 1
			};
			Message.Send("bosscopypkend", mInitialMsgObj3, delegate(JsonData jsd)
			{
				TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
				action(jsd);
				StatisticsScript.GetMoney((int)jsd["getgamecoin"], StatisticsScript.GetMoneyType.FuBen);
			}, delegate(int err)
			{
				Dialog.ShowBox(DataMgr.GetString(err));
			});
			break;
		}
		case FightType.NULL:
		case FightType.PlayBack:
			// No request is sent, so jsdRewards stays null; for NULL, Start fills the window with
			// zero rewards through CgResult.
			action(null);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Stars come from the fraction of the team still alive, compared against the two thresholds in
	/// the "starlevel" config, which must be JSON doubles for the casts. Example: 4 survivors out
	/// of 5 gives 0.8; with thresholds of 0.8 and 0.5 that is 3 stars, and 2 survivors (0.4) gives
	/// 1 star. An empty team makes the float division produce infinity or NaN; NaN fails both
	/// comparisons and gives 1 star. The value is stored in StarNum and also returned.
	/// </summary>
	private static int CalcStarNum(int num)
	{
		float num2 = (float)num / (float)GameMgr.gameData.myTeam.Count;
		JsonData jsonData = DataMgr.Config["starlevel"];
		if (num2 >= (float)(double)jsonData[0])
		{
			StarNum = 3;
		}
		else if (num2 >= (float)(double)jsonData[1])
		{
			StarNum = 2;
		}
		else
		{
			StarNum = 1;
		}
		// On easy difficulty, PVE levels listed in "allStarLevel" always give 3 stars, whatever
		// the survivor ratio.
		if (GameMgr.s_fightType == FightType.PVE && GameMgr.hardType == FightHarder.Simple)
		{
			JsonData jsonData2 = DataMgr.Config["allStarLevel"];
			for (int i = 0; i < jsonData2.Count; i++)
			{
				if (GameMgr.gameData.levelId == (int)jsonData2[i])
				{
					StarNum = 3;
					break;
				}
			}
		}
		else if (GameMgr.s_fightType == FightType.NULL)
		{
			StarNum = 3;
		}
		return StarNum;
	}

	/// <summary>
	/// Reports a finished bomb-activity fight with the reached layer boxNum and the team layout. On
	/// reply, it updates the remaining bomb attempts and opens the standard result window.
	/// </summary>
	public static void CreateBombWin(int num, int boxNum)
	{
		CalcStarNum(num);
		Action<JsonData> action = delegate(JsonData jsd)
		{
			UIFightResult component = TalsaRiaMgr.CreateWindow<UIFightResult>("UIs/FightResult/Prefab/FightResult");
			component.jsdRewards = jsd;
		};
		JsonData mInitialMsgObj = new JsonData();
		mInitialMsgObj["layout"] = new JsonData();
		// Each layout entry holds the slot position and a type of 2 for a pet or 1 for a hero.
		// Pets are identified by their GUID, heroes by their ID.
		for (int i = 0; i < GameMgr.gameData.myTeam.Count; i++)
		{
			JsonData jsonData = new JsonData();
			jsonData["position"] = GameMgr.gameData.myTeam[i].slot;
			jsonData["type"] = ((GameMgr.gameData.myTeam[i].hero is Pet) ? 2 : 1);
			jsonData["id"] = ((GameMgr.gameData.myTeam[i].hero is Pet) ? ((Pet)GameMgr.gameData.myTeam[i].hero).GUID : GameMgr.gameData.myTeam[i].hero.ID);
			mInitialMsgObj["layout"].Add(jsonData);
		}
		mInitialMsgObj["uid"] = GameMgr.GamePlayer.UID;
		mInitialMsgObj["layer"] = boxNum;
		mInitialMsgObj["level"] = GameMgr.gameData.levelId;
		mInitialMsgObj["type"] = (int)TalsaRiaNewActivityScript.activityType;
		Message.Send("bombpkend", mInitialMsgObj, delegate(JsonData jsd)
		{
			GameMgr.BombActivity = (int)jsd["boompktimes"];
			TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			action(jsd);
		}, delegate(int err)
		{
			Dialog.ShowBox(DataMgr.GetString(err));
		});
	}

	/// <summary>
	/// Ladder PvP stars are fixed at 3. A win opens the ladder prefab and presets getcoin from
	/// "getallpvpscore", which Start then counts up because the TianTiPvp branch leaves it
	/// untouched.
	/// </summary>
	public static void CreateTianTiPlayerPvp(bool win)
	{
		StarNum = 3;
		Action<JsonData> action = delegate(JsonData jsd)
		{
			if (win)
			{
				UIFightResult component = TalsaRiaMgr.CreateWindow<UIFightResult>("UIs/FightResult/Prefab/LadderPVPResult");
				component.jsdRewards = jsd;
				// A win also sets needRefHero so the ladder panel reloads its heroes.
				component.getcoin = (int)jsd["getallpvpscore"];
				LadderPVPPanelScript.needRefHero = true;
				StatisticsScript.WinLevel(GameMgr.gameData.StatisticsPassLevelName);
			}
			else
			{
				TalsaRiaMgr.LoadControl("UIs/FightResult/Prefab/FightLost");
				StatisticsScript.LoseLevel(GameMgr.gameData.StatisticsPassLevelName, "全部阵亡");
			}
		};
		JsonData newJsonWithPlayerId = Helper.GetNewJsonWithPlayerId();
		newJsonWithPlayerId["result"] = (win ? 1 : 0);
		Message.Send("worldpkresult", newJsonWithPlayerId, delegate(JsonData jsd)
		{
			TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			action(jsd);
		}, delegate(int err)
		{
			Dialog.ShowBox(DataMgr.GetString(err));
		});
	}

	/// <summary>
	/// Reports a friend duel against GameMgr.playerPvpId. A win with a non-zero "addexp" inside
	/// "rewardid" also opens the reward popup.
	/// </summary>
	public static void CreatePlayerPvp(bool win)
	{
		StarNum = 3;
		Action<JsonData> action = delegate(JsonData jsd)
		{
			if (win)
			{
				UIFightResult component = TalsaRiaMgr.CreateWindow<UIFightResult>("UIs/FightResult/Prefab/FightResult");
				component.jsdRewards = jsd;
				int num = (int)jsd["rewardid"]["addexp"];
				if (num != 0)
				{
					TalsaRiaJJCRewardScript.Create(DataMgr.GetString(2008), jsd);
				}
				StatisticsScript.WinLevel(GameMgr.gameData.StatisticsPassLevelName);
			}
			else
			{
				TalsaRiaMgr.LoadControl("UIs/FightResult/Prefab/FightLost");
				StatisticsScript.LoseLevel(GameMgr.gameData.StatisticsPassLevelName, "全部阵亡");
			}
		};
		JsonData newJsonWithPlayerId = Helper.GetNewJsonWithPlayerId();
		newJsonWithPlayerId["otheruid"] = GameMgr.playerPvpId;
		newJsonWithPlayerId["result"] = (win ? 1 : 0);
		Message.Send("friendpk", newJsonWithPlayerId, delegate(JsonData jsd)
		{
			TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			// If the opponent is in the friend list, they are marked as already challenged.
			Friend.Info friendListByUID = Friend.GetInstance().GetFriendListByUID(GameMgr.playerPvpId);
			if (friendListByUID != null)
			{
				friendListByUID.pkstate = true;
			}
			action(jsd);
			// The opponent ID is cleared only after the window has been created, because the
			// action does not read it.
			GameMgr.playerPvpId = DataMgr.invalidValue;
		}, delegate(int err)
		{
			Dialog.ShowBox(DataMgr.GetString(err));
		});
	}

	/// <summary>
	/// A loss is worth 0 stars. A win is scored by CalcStarNum and then capped at 2 when assist
	/// stars were used, or when the enemy life list is not empty. Example: 5 of 5 survivors with
	/// one assist gives min(3, 2) = 2.
	/// </summary>
	public static void CreateQianChengTaWin(bool win, int selfNum, int otherNum)
	{
		if (!win)
		{
			StarNum = 0;
		}
		else
		{
			CalcStarNum(selfNum);
			if (GameMgr.QianChengAssistNum != 0)
			{
				StarNum = Mathf.Min(StarNum, 2);
			}
			if (StarNum == 3 && GuildManager.GetInstance().qiancengEnemyfightlife.Count != 0)
			{
				StarNum = 2;
			}
		}
		Action<JsonData> action = delegate(JsonData jsd)
		{
			// The assist count is cleared in the reply callback, after "usestar" has already
			// carried it in the request.
			GameMgr.QianChengAssistNum = 0;
			if (win)
			{
				UIFightResult component = TalsaRiaMgr.CreateWindow<UIFightResult>("UIs/FightResult/Prefab/qianchengkaresultPanel");
				component.jsdRewards = jsd;
				StatisticsScript.WinLevel(GameMgr.gameData.StatisticsPassLevelName);
			}
			else
			{
				TalsaRiaMgr.LoadControl("UIs/FightResult/Prefab/FightLost");
				StatisticsScript.LoseLevel(GameMgr.gameData.StatisticsPassLevelName, "全部阵亡");
			}
		};
		JsonData jsonData = new JsonData();
		jsonData["uid"] = GameMgr.GamePlayer.UID;
		jsonData["level"] = GameMgr.gameData.levelId;
		jsonData["star"] = StarNum;
		jsonData["usestar"] = GameMgr.QianChengAssistNum;
		JsonData jsonData2 = new JsonData();
		jsonData2.SetJsonType(JsonType.Array);
		// Each hero is sent as an [id, hpPer, angerPer] triple so the server can keep its
		// remaining state for the next floor.
		foreach (ZhanChang.HeroInfo value in GuildManager.GetInstance().myQianCengHeros.Values)
		{
			JsonData jsonData3 = new JsonData();
			jsonData3.Add(value.id);
			jsonData3.Add(value.hpPer);
			jsonData3.Add(value.angerPer);
			jsonData2.Add(jsonData3);
		}
		jsonData["fighthero"] = jsonData2;
		Message.Send("towerfightresult", jsonData, delegate(JsonData jsd)
		{
			action(jsd);
		}, delegate(int err)
		{
			Dialog.ShowBox(DataMgr.GetString(err));
		});
	}

	/// <summary>
	/// Small guild battle result built from data the caller already holds, with no server call.
	/// result == 1 opens the win prefab, and anything else opens the loss prefab and hands
	/// resultJsd to UIFightLost.
	/// </summary>
	public static void CreteGongHuiSmallBattlePanel(int result, JsonData resultJsd)
	{
		StarNum = 3;
		GameMgr.gameData.StatisticsPassLevelName = "公会小队战";
		Action<JsonData> action = delegate(JsonData jsd)
		{
			if (result == 1)
			{
				UIFightResult uIFightResult = TalsaRiaMgr.CreateWindow<UIFightResult>("UIs/FightResult/Prefab/SmallGongHuiZhanResult");
				// Each window gets its own UIPanel at depth 4.
				uIFightResult.gameObject.AddComponent<UIPanel>();
				uIFightResult.gameObject.GetComponent<UIPanel>().depth = 4;
				uIFightResult.jsdRewards = jsd;
				// This prefab may lack the tip label, so it is checked for null before use.
				if (uIFightResult.smallBattleTipStr != null)
				{
					uIFightResult.smallBattleTipStr.gameObject.SetActive(true);
					uIFightResult.smallBattleTipStr.text = DataMgr.GetString(5739);
				}
				StatisticsScript.WinLevel(GameMgr.gameData.StatisticsPassLevelName);
			}
			else
			{
				GameObject gameObject = TalsaRiaMgr.CreateWindow("UIs/FightResult/Prefab/SmallGongHuiZhanLost");
				gameObject.AddComponent<UIPanel>();
				gameObject.GetComponent<UIPanel>().depth = 4;
				gameObject.GetComponent<UIFightLost>().rewardJson = resultJsd;
				StatisticsScript.LoseLevel(GameMgr.gameData.StatisticsPassLevelName, "全部阵亡");
			}
		};
		action(resultJsd);
	}

	/// <summary>
	/// Sends guild battle death and kill lists and derives stars from the returned score. Win or
	/// loss is taken from the reply's "result" field, and the win argument is not read.
	/// </summary>
	public static void CreteGongHuiZhan(bool win, int selfNum, int otherNum)
	{
		StarNum = 3;
		Action<JsonData> action = delegate(JsonData jsd)
		{
			int num = (int)jsd["score"];
			bool flag = (int)jsd["result"] == 1;
			// Score bands: 8–19 gives 1 star, 20–27 gives 2, 28 or more gives 3; below 8 keeps the
			// 3 set on entry. Example: a score of 22 gives 2 stars.
			if (num >= 8 && num < 20)
			{
				StarNum = 1;
			}
			else if (num >= 20 && num < 28)
			{
				StarNum = 2;
			}
			else if (num >= 28)
			{
				StarNum = 3;
			}
			// During a small battle, the score bands are replaced by the survivor-ratio stars.
			if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
			{
				CalcStarNum(selfNum);
			}
			if (flag)
			{
				UIFightResult uIFightResult = TalsaRiaMgr.CreateWindow<UIFightResult>("UIs/FightResult/Prefab/ZhanchangResult");
				uIFightResult.jsdRewards = jsd;
				if (GameMgr.isSmallBattle)
				{
					uIFightResult.smallBattleTipStr.gameObject.SetActive(true);
					uIFightResult.smallBattleTipStr.text = DataMgr.GetString(5738);
				}
				StatisticsScript.WinLevel(GameMgr.gameData.StatisticsPassLevelName);
			}
			else
			{
				TalsaRiaMgr.LoadControl("UIs/FightResult/Prefab/FightLost");
				StatisticsScript.LoseLevel(GameMgr.gameData.StatisticsPassLevelName, "全部阵亡");
			}
		};
		JsonData jsonData = new JsonData();
		jsonData["uid"] = GameMgr.GamePlayer.UID;
		jsonData["otheruid"] = GameMgr.playerPvpId;
		JsonData jsonData2 = new JsonData(Fight.Inst.myDeadHeroIds);
		jsonData["dienum"] = jsonData2;
		JsonData jsonData3 = new JsonData(Fight.Inst.enemyDeadHeroIds);
		jsonData["killnum"] = jsonData3;
		string text = "guildfightresult";
		// Small battles in the battle state use another message name and send a star count, which
		// is 0 when nobody survived.
		if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
		{
			if (selfNum == 0)
			{
				jsonData["star"] = 0;
			}
			else
			{
				jsonData["star"] = CalcStarNum(selfNum);
			}
			text = "smallfightresult";
		}
		Message.Send(text, jsonData, delegate(JsonData jsd)
		{
			action(jsd);
		}, delegate(int err)
		{
			Dialog.ShowBox(DataMgr.GetString(err));
		});
	}

	/// <summary>
	/// Battlefield result with both sides' remaining HP and anger plus the mercenary's state. A win
	/// marks the selected level as cleared, and a loss records level info instead.
	/// </summary>
	public static void CreateZhanChang(bool win)
	{
		StarNum = 3;
		Action<JsonData> action = delegate(JsonData jsd)
		{
			if (win)
			{
				UIFightResult uIFightResult = TalsaRiaMgr.CreateWindow<UIFightResult>("UIs/FightResult/Prefab/FightResult");
				uIFightResult.jsdRewards = jsd;
				GameMgr.zhanChang.SetSelectLevelWin();
				StatisticsScript.WinLevel(GameMgr.gameData.StatisticsPassLevelName);
			}
			else
			{
				GameMgr.zhanChang.AddLevelInfo();
				TalsaRiaMgr.LoadControl("UIs/FightResult/Prefab/FightLost");
				StatisticsScript.LoseLevel(GameMgr.gameData.StatisticsPassLevelName, "全部阵亡");
			}
		};
		JsonData jsonData = new JsonData();
		jsonData["uid"] = GameMgr.GamePlayer.UID;
		jsonData["result"] = (win ? 1 : 0);
		JsonData jsonData2 = new JsonData();
		jsonData2.SetJsonType(JsonType.Array);
		foreach (ZhanChang.HeroInfo value in GameMgr.zhanChang.myHeros.Values)
		{
			JsonData jsonData3 = new JsonData();
			jsonData3.Add(value.id);
			jsonData3.Add(value.hpPer);
			jsonData3.Add(value.angerPer);
			jsonData2.Add(jsonData3);
		}
		jsonData["hero"] = jsonData2;
		JsonData jsonData4 = new JsonData();
		jsonData4.SetJsonType(JsonType.Array);
		foreach (ZhanChang.HeroInfo value2 in GameMgr.zhanChang.GetEnemyHeros().Values)
		{
			JsonData jsonData5 = new JsonData();
			jsonData5.Add(value2.id);
			jsonData5.Add(value2.hpPer);
			jsonData5.Add(value2.angerPer);
			jsonData4.Add(jsonData5);
		}
		jsonData["enemy"] = jsonData4;
		jsonData["level"] = GameMgr.zhanChang.selLevel;
		JsonData jsonData6 = new JsonData();
		jsonData6.Add(GameMgr.zhanChang.mercenaryInfo.hpPer);
		jsonData6.Add(GameMgr.zhanChang.mercenaryInfo.angerPer);
		jsonData["lansquenet"] = jsonData6;
		Message.Send("fightresult", jsonData, delegate(JsonData jsd)
		{
			action(jsd);
			// Buffs from the reply are applied after the window is created.
			GameMgr.zhanChang.initBuff(jsd);
		}, delegate(int err)
		{
			Dialog.ShowBox(DataMgr.GetString(err));
		});
	}

	public static void CreateHeiShiPk(bool win)
	{
		UIFightResult.CreateHeiShiPk(win, true);
	}

	/// <summary>
	/// When Create is false, no window is shown, but statistics are still recorded and, on a loss,
	/// the server's black-market counters are still applied. On a win, the counters are applied by
	/// HandleHeiShiPvp when Start runs on the new window.
	/// </summary>
	public static void CreateHeiShiPk(bool win, bool Create)
	{
		StarNum = 3;
		Action<JsonData> action = delegate(JsonData jsd)
		{
			if (win)
			{
				if (Create)
				{
					UIFightResult uIFightResult = TalsaRiaMgr.CreateWindow<UIFightResult>("UIs/FightResult/Prefab/FightResult");
					uIFightResult.jsdRewards = jsd;
				}
				StatisticsScript.WinLevel(GameMgr.gameData.StatisticsPassLevelName);
			}
			else
			{
				if (Create)
				{
					TalsaRiaMgr.LoadControl("UIs/FightResult/Prefab/FightLost");
				}
				// A loss has no UIFightResult instance, so only the player-state part of
				// HandleHeiShiPvp runs.
				UIFightResult.HandleHeiShiPvp(null, jsd);
				StatisticsScript.LoseLevel(GameMgr.gameData.StatisticsPassLevelName, "全部阵亡");
			}
		};
		JsonData jsonData = new JsonData();
		jsonData["uid"] = GameMgr.GamePlayer.UID;
		jsonData["result"] = (win ? 1 : 0);
		Message.Send("blackpvppk", jsonData, delegate(JsonData jsd)
		{
			action(jsd);
			GameMgr.blackMarkWin = (int)jsd["blackpkwin"];
			GameMgr.blackMarkLost = (int)jsd["blackpklose"];
		}, delegate(int err)
		{
			Dialog.ShowBox(DataMgr.GetString(err));
		});
	}

	/// <summary>
	/// Records a defeat and returns the loaded lost screen to the caller.
	/// </summary>
	public static GameObject CreateLost()
	{
		StatisticsScript.LoseLevel(GameMgr.gameData.StatisticsPassLevelName, "全部阵亡");
		return TalsaRiaMgr.LoadControl("UIs/FightResult/Prefab/FightLost");
	}

	/// <summary>
	/// Applies an arena or battlefield reply. Popularity becomes the coin total, and experience is
	/// shown as 0.
	/// </summary>
	public void SendPvpWin(JsonData jsd)
	{
		getexp = 0;
		if (jsd.ContainsKey("getpvppopularity"))
		{
			getcoin = (int)jsd["getpvppopularity"];
		}
		int lV = GameMgr.GamePlayer.LV;
		// A level requirement that is not positive becomes 1 so the slider division cannot divide
		// by zero. Example: 300 EXP against a 1200 requirement sets the slider to 0.25.
		int num = ((DataMgr.GetPlayGrade(lV) > 0) ? DataMgr.GetPlayGrade(lV) : 1);
		slider.value = (float)GameMgr.GamePlayer.EXP / (float)num;
		uiFightExp.GetComponent<UILabel>().text = getexp.ToString();
		if (jsd.ContainsKey("rolepvppopularity"))
		{
			GameMgr.GamePlayer.PVPPOPULARITY = (int)jsd["rolepvppopularity"];
		}
		if (jsd.ContainsKey("addpopularity"))
		{
			GameMgr.GamePlayer.HONOR = (int)jsd["addpopularity"];
		}
		if (jsd.ContainsKey("title"))
		{
			GameMgr.GamePlayer.TITLE = (int)jsd["title"];
		}
		if (jsd.ContainsKey("rankrecord"))
		{
			GameMgr.GamePlayer.RANK = (int)jsd["rankrecord"];
		}
		// Nothing fills drops on this path, so every drop frame ends up hidden.
		ShowDropIcon();
		// A positive crystal gain also opens the reward popup.
		if (jsd.ContainsKey("getcrystal") && (int)jsd["getcrystal"] > 0)
		{
			TalsaRiaJJCRewardScript.Create(jsd);
		}
	}

	/// <summary>
	/// Counts the coin label from 0 up to getcoin over speed seconds, updating once per physics
	/// step. Example: with speed 5 and getcoin 100, the label reads 40 after 2 seconds. The final
	/// value is written once the clamped fraction reaches 1. Zero skips the animation.
	/// </summary>
	private IEnumerator CoinAnimation(int getcoin)
	{
		if (getcoin != 0)
		{
			float starttime = Time.time;
			while (true)
			{
				yield return new WaitForFixedUpdate();
				float b = Time.time - starttime;
				float value = b / speed;
				value = Mathf.Clamp(value, 0f, 1f);
				int addcoin = (int)(value * getcoin);
				if (addcoin >= getcoin)
				{
					uiFightCoin.GetComponent<UILabel>().text = getcoin.ToString();
					break;
				}
				uiFightCoin.GetComponent<UILabel>().text = addcoin.ToString();
			}
		}
	}

	/// <summary>
	/// Same count-up as CoinAnimation, applied to the experience label; the parameter receives
	/// getexp.
	/// </summary>
	private IEnumerator ExpAnimation(int getcoin)
	{
		if (getcoin != 0)
		{
			UILabel tag = uiFightExp.GetComponent<UILabel>();
			if (tag != null)
			{
				float starttime = Time.time;
				while (true)
				{
					yield return new WaitForFixedUpdate();
					float b = Time.time - starttime;
					float value = b / speed;
					value = Mathf.Clamp(value, 0f, 1f);
					int addcoin = (int)(value * getcoin);
					if (addcoin >= getcoin)
					{
						tag.text = getcoin.ToString();
						break;
					}
					tag.text = addcoin.ToString();
				}
			}
		}
	}

	/// <summary>
	/// Applies an egg-PvP reply. Egg counts are merged into EggDic, chips go through addSouls, and
	/// the icon and name label show the last entry processed, because each loop pass overwrites
	/// them.
	/// </summary>
	public void SendEggWin(JsonData jsd)
	{
		if (CheckParameter("petegg", jsd))
		{
			JsonData jsonData = jsd["petegg"];
			if (jsonData.IsArray)
			{
				for (int i = 0; i < jsonData.Count; i++)
				{
					Player.Egg egg = new Player.Egg();
					egg.id = (int)jsonData[i]["id"];
					egg.quality = DataMgr.GetIdQuality(egg.id);
					// An existing egg entry is replaced by a new one holding the summed count.
					// Example: owning 2 and receiving 1 stores 3.
					if (GameMgr.GamePlayer.EggDic.ContainsKey(egg.id))
					{
						int number = GameMgr.GamePlayer.EggDic[egg.id].number + (int)jsonData[i]["num"];
						GameMgr.GamePlayer.EggDic.Remove(egg.id);
						egg.number = number;
					}
					else
					{
						egg.number = (int)jsonData[i]["num"];
					}
					GameMgr.GamePlayer.EggDic.Add(egg.id, egg);
					eggInfoIcon.InitDropData(egg.id);
					ItemNameLbl.text = DataMgr.GetItemName((int)jsonData[i]["id"]);
					StatisticsItem(egg.id, egg.number);
				}
			}
		}
		if (CheckParameter("chip", jsd))
		{
			JsonData jsonData2 = jsd["chip"];
			GameMgr.GamePlayer.addSouls(jsonData2);
			if (jsonData2.IsArray)
			{
				for (int j = 0; j < jsonData2.Count; j++)
				{
					int id = (int)jsonData2[j]["id"];
					Debug.Log("id_soul:" + id);
					int number2 = (int)jsonData2[j]["num"];
					eggInfoIcon.InitDropData(id, number2, true);
					ItemNameLbl.text = DataMgr.GetItemName((int)jsonData2[j]["id"]);
					StatisticsItem(id, number2);
				}
			}
		}
		getcoin = 0;
		if (jsd.ContainsKey("getpvppopularity"))
		{
			getcoin = (int)jsd["getpvppopularity"];
		}
		if (jsd.ContainsKey("rolepvppopularity"))
		{
			GameMgr.GamePlayer.PVPPOPULARITY = (int)jsd["rolepvppopularity"];
		}
		if (jsd.ContainsKey("title"))
		{
			GameMgr.GamePlayer.TITLE = (int)jsd["title"];
		}
		// Popularity is shown in the experience label here; getcoin is also animated in the coin
		// label by Start.
		uiFightExp.GetComponent<UILabel>().text = getcoin.ToString();
	}

	private void Awake()
	{
		// Teaching overlays start hidden.
		ActiveTeach(false);
	}

	/// <summary>
	/// Runs once jsdRewards and StarNum are set. It builds the hero experience strip, then
	/// dispatches on the fight type so the matching handler fills getcoin, getexp and drops before
	/// the count-up coroutines start.
	/// </summary>
	private void Start()
	{
		if (centerOnChild != null)
		{
			centerOnChild.onCenter += onCenterChild;
		}
		btn_nextlevel.GetComponent<ButtonClick>().onClick += Close;
		if (GameMgr.s_fightType == FightType.NULL)
		{
			// For the NULL fight type, the button collider grows to 3000×3000 so a tap anywhere
			// closes the window.
			btn_nextlevel.GetComponent<BoxCollider>().size = new Vector3(3000f, 3000f, 0f);
		}
		if (GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.result)
		{
			// A small guild battle in the result state clears the team, so no hero experience
			// icons are built.
			GameMgr.gameData.myTeam = new List<GameMgr.GameData.Slot>();
		}
		for (int i = 0; i < GameMgr.gameData.myTeam.Count; i++)
		{
			Hero hero = GameMgr.gameData.myTeam[i].hero;
			if (hero.isMercenary)
			{
				continue;
			}
			// Mercenaries are always skipped, and in the NULL fight type heroes 1500, 1903 and
			// 1904 are skipped too.
			if (GameMgr.s_fightType == FightType.NULL && (hero.ID == 1500 || hero.ID == 1903 || hero.ID == 1904))
			{
				continue;
			}
			if (hero is Pet)
			{
				MyTeam_pets.Add(hero);
			}
			else
			{
				MyTeam_heros.Add(hero);
			}
		}
		MyTeams = new List<Hero>(MyTeam_heros);
		MyTeams.AddRange(MyTeam_pets);
		if (heroExpDrag != null)
		{
			// The drag area is one grid cell wide per icon and 247 high.
			heroExpDrag.SetDimensions((int)((float)MyTeams.Count * heroExpGrid.cellWidth), 247);
			foreach (Hero myTeam in MyTeams)
			{
				HeroExpIcon heroExpIcon = Helper.AddChild<HeroExpIcon>(heroExpGrid.gameObject, heroExpPrefrab);
				heroExpIcon.heroId = myTeam.ID;
				heroExpIcons.Add(heroExpIcon);
				heroExpIcon.lvTxt.text = string.Format(DataMgr.GetString(-2029), myTeam.LV);
			}
			heroExpGrid.repositionNow = true;
			if (centerOnChild != null)
			{
				// Centering is used only when more than five icons exist, and the strip then
				// starts centered on the fourth icon.
				centerOnChild.enabled = heroExpIcons.Count > 5;
			}
			if (heroExpIcons.Count > 5 && centerOnChild != null)
			{
				centerOnChild.CenterOn(heroExpIcons[3].transform);
			}
		}
		ActiveTeach(false);
		boxCollider.enabled = true;
		// Stars at index StarNum and above are hidden. Example: 2 stars hides only stars[2].
		for (int j = 0; j < 3; j++)
		{
			if (j >= StarNum)
			{
				stars[j].SetActive(false);
			}
		}
		if (GameMgr.s_fightType == FightType.QianCengTa)
		{
			GhlevelData gHLevel = DataMgr.GetGHLevel(GameMgr.gameData.levelId);
			// If the level has no name, fallback string -6 is shown.
			uiFightName.text = gHLevel.name ?? DataMgr.GetString(-6);
		}
		else
		{
			LevelData level = DataMgr.GetLevel(GameMgr.gameData.levelId);
			uiFightName.text = level.name ?? DataMgr.GetString(-6);
		}
		switch (GameMgr.s_fightType)
		{
		case FightType.GonghuiZhan:
		{
			UILabel component2 = uiFightExp.transform.parent.GetComponent<UILabel>();
			if (component2 != null)
			{
				component2.text = DataMgr.GetString(5307);
			}
			ssname.text = DataMgr.GetString(5308);
			// Guild battle totals come from HandleGongHuiZhan; small battles then replace the
			// titles and show both sides' scores and stars from the reply.
			HandleGongHuiZhan(this, jsdRewards);
			if (GameMgr.isSmallBattle && (GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle || GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.result))
			{
				uiFightName.text = DataMgr.GetString(5461);
				expTitleString.text = DataMgr.GetString(5464);
				expTipsDetailString.text = DataMgr.GetString(5465);
				if (ItemNameLbl != null)
				{
					ItemNameLbl.text = string.Format(DataMgr.GetString(5477), GuildManager.GetInstance().guildName);
				}
				if (qiancengtaLevelName != null)
				{
					qiancengtaLevelName.text = string.Format(DataMgr.GetString(5478), (int)jsdRewards["ownscore"], (int)jsdRewards["enemyscore"]);
				}
				if (qiancengtadkp != null)
				{
					qiancengtadkp.text = ((int)jsdRewards["ownstar"]).ToString();
				}
				if (qiancengtaTotalDkp != null)
				{
					qiancengtaTotalDkp.text = ((int)jsdRewards["enemystar"]).ToString();
				}
			}
			else
			{
				expTitleString.text = DataMgr.GetString(5462);
				expTipsDetailString.text = DataMgr.GetString(5463);
			}
			break;
		}
		case FightType.ZhanChang:
		case FightType.ARENA_PVP:
			if (GameMgr.EveryDayOpenUi == OpenUI.Arena)
			{
				GameMgr.IsHaveEveryDayActivity = true;
			}
			ssname.text = DataMgr.GetString(5307);
			SendPvpWin(jsdRewards);
			break;
		case FightType.EGG_PVP:
			if (GameMgr.EveryDayOpenUi == OpenUI.Cote)
			{
				GameMgr.IsHaveEveryDayActivity = true;
			}
			ssname.text = DataMgr.GetString(5307);
			SendEggWin(jsdRewards);
			break;
		case FightType.PlayerPvp:
			break;
		case FightType.PVE:
			sendPVE(jsdRewards);
			break;
		case FightType.Fuben:
			SendFubenWin(jsdRewards);
			break;
		case FightType.NULL:
			CgResult();
			break;
		case FightType.HuoDong:
			HandleWinResult(jsdRewards);
			break;
		case FightType.HeiShiPvp:
			ssname.text = DataMgr.GetString(5307);
			HandleHeiShiPvp(this, jsdRewards);
			break;
		case FightType.QianCengTa:
			uiFightName.text = DataMgr.GetString(5306);
			HandleQianCengTa(this, jsdRewards);
			break;
		case FightType.TianTiPvp:
			uiFightName.text = DataMgr.GetString(5587);
			break;
		case FightType.BossFight:
			uiFightName.text = DataMgr.GetString(5780);
			ShowDropIcon();
			break;
		case FightType.KuangZhan:
			uiFightName.text = DataMgr.GetString(5843);
			if (expGameObj != null)
			{
				expGameObj.SetActive(false);
			}
			if (expTitleString != null)
			{
				expTitleString.text = DataMgr.GetString(5844);
			}
			if (expTipsDetailString != null)
			{
				expTipsDetailString.text = DataMgr.GetString(5845);
			}
			if (uiFightCoin != null)
			{
				// The ladder prefab's coin label counts up "getscore" for KuangZhan.
				getcoin = (int)jsdRewards["getscore"];
			}
			break;
		default:
			break;
		}
		// Started after the switch so they animate the totals the handlers just set.
		StartCoroutine(CoinAnimation(getcoin));
		StartCoroutine(ExpAnimation(getexp));
		// Any daily entry point other than none or the task screen marks the daily activity as
		// done.
		if (GameMgr.EveryDayOpenUi != 0 && GameMgr.EveryDayOpenUi != OpenUI.task)
		{
			GameMgr.IsHaveEveryDayActivity = true;
		}
		if (jsdRewards != null && jsdRewards.ContainsKey("havenewmail"))
		{
			Main.HasNewMail = (bool)jsdRewards["havenewmail"];
		}
	}

	/// <summary>
	/// With five or more icons, keeps the first two and last two from being centered by snapping to
	/// index 2 or Count-3. Example: with 7 icons, centering index 5 or 6 moves to index 4.
	/// </summary>
	private void onCenterChild(GameObject centeredObject)
	{
		if (heroExpIcons.Count >= 5)
		{
			if (centeredObject == heroExpIcons[0].gameObject || centeredObject == heroExpIcons[1].gameObject)
			{
				centerOnChild.CenterOn(heroExpIcons[2].transform);
			}
			else if (centeredObject == heroExpIcons[heroExpIcons.Count - 1].gameObject || centeredObject == heroExpIcons[heroExpIcons.Count - 2].gameObject)
			{
				centerOnChild.CenterOn(heroExpIcons[heroExpIcons.Count - 3].transform);
			}
		}
	}

	/// <summary>
	/// Copies coin, added experience, popularity and title onto the player when present; a null
	/// reply is ignored.
	/// </summary>
	private static void HandleDefaultKey(JsonData jsd)
	{
		if (jsd == null)
		{
			return;
		}
		string text = "gamecoin";
		string text2 = "addexp";
		if (jsd.ContainsKey(text))
		{
			GameMgr.GamePlayer.COIN = (int)jsd[text];
		}
		if (jsd.ContainsKey(text2))
		{
			GameMgr.GamePlayer.ADDEXP = (int)jsd[text2];
		}
		if (jsd.ContainsKey("rolepvppopularity"))
		{
			GameMgr.GamePlayer.PVPPOPULARITY = (int)jsd["rolepvppopularity"];
		}
		if (jsd.ContainsKey("title"))
		{
			GameMgr.GamePlayer.TITLE = (int)jsd["title"];
		}
	}

	/// <summary>
	/// Sets the animated totals from "score" and "getpvppopularity" and fills the reward labels.
	/// Small-battle results read top-level fields and hide the power label, while normal guild
	/// battles read the "rewardid" object. "guildcoin" is read without a key check, so the reply
	/// must contain it.
	/// </summary>
	public static void HandleGongHuiZhan(UIFightResult ui, JsonData jsd)
	{
		if (ui != null)
		{
			if (jsd.ContainsKey("score"))
			{
				ui.getcoin = (int)jsd["score"];
			}
			if (jsd.ContainsKey("getpvppopularity"))
			{
				ui.getexp = (int)jsd["getpvppopularity"];
			}
			if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.result)
			{
				ui.uiRewardCoin.text = ((int)jsd["getgamecoin"]).ToString();
				ui.uiRewardPower.gameObject.SetActive(false);
				ui.uiRewardDkp.text = ((int)jsd["getguildcoin"]).ToString();
				ui.uiRewardDkp.GetComponentInParent<UIGrid>().repositionNow = true;
				ui.uiRewardDkp.GetComponentInParent<UIGrid>().Reposition();
			}
			else
			{
				JsonData jsonData = jsd["rewardid"];
				ui.uiRewardCoin.text = ((int)jsonData["gamecoin"]).ToString();
				ui.uiRewardPower.text = ((int)jsonData["addexp"]).ToString();
				ui.uiRewardDkp.text = ((int)jsonData["guildcoin"]).ToString();
			}
			HandleDefaultKey(jsd);
			GuildManager.GetInstance().guildCoin = (int)jsd["guildcoin"];
		}
	}

	/// <summary>
	/// Builds one reward icon per gain in the tower grid and merges items into the bag. The guild
	/// coin icon appears only when non-zero, and the guild point row is hidden when it is missing
	/// or 0.
	/// </summary>
	public static void HandleQianCengTa(UIFightResult ui, JsonData jsd)
	{
		if (ui == null)
		{
			return;
		}
		if (jsd.ContainsKey("getgamecoin"))
		{
			UiSingleEuip.Create(ui.qiancengtaUIGrid.gameObject, 69998, (int)jsd["getgamecoin"]);
		}
		int num = 0;
		if (jsd.ContainsKey("getguildcoin"))
		{
			num = (int)jsd["getguildcoin"];
			if (num != 0)
			{
				UiSingleEuip.Create(ui.qiancengtaUIGrid.gameObject, -1009, (int)jsd["getguildcoin"]);
			}
		}
		int num2 = 0;
		if (jsd.ContainsKey("getguildpoint"))
		{
			num2 = (int)jsd["getguildpoint"];
			if (num2 == 0)
			{
				ui.qiancengtaTotalDkp.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				ui.qiancengtaTotalDkp.text = num2.ToString();
			}
		}
		else
		{
			ui.qiancengtaTotalDkp.transform.parent.gameObject.SetActive(false);
		}
		ui.qiancengtaLevelName.text = string.Format(DataMgr.GetString(5329), DataMgr.GetGHLevel(GameMgr.gameData.levelId).name);
		if (jsd.ContainsKey("guildcoin"))
		{
			GuildManager.GetInstance().guildCoin = (int)jsd["guildcoin"];
		}
		if (jsd.ContainsKey("ornament"))
		{
			JsonData jsonData = jsd["ornament"];
			GameMgr.GamePlayer.AddOrnament(jsonData);
			for (int i = 0; i < jsonData.Count; i++)
			{
				int id = (int)jsonData[i]["id"];
				UiSingleEuip.Create(ui.qiancengtaUIGrid.gameObject, id, 1);
			}
		}
		if (jsd.ContainsKey("medal"))
		{
			JsonData jsonData2 = jsd["medal"];
			GameMgr.GamePlayer.AddMedals(jsonData2);
			for (int j = 0; j < jsonData2.Count; j++)
			{
				int id2 = (int)jsonData2[j]["id"];
				ui.GetDrop(id2, 1);
				UiSingleEuip.Create(ui.qiancengtaUIGrid.gameObject, id2, 1);
			}
		}
		if (ui.CheckParameter("item", jsd))
		{
			JsonData jsonData3 = jsd["item"];
			if (jsonData3.IsArray)
			{
				for (int k = 0; k < jsonData3.Count; k++)
				{
					int itemid = (int)jsonData3[k]["id"];
					int num3 = (int)jsonData3[k]["num"];
					if (GameMgr.GamePlayer.Bag_props.ContainsKey(itemid))
					{
						GameMgr.GamePlayer.Bag_props[itemid].NUM += num3;
					}
					else
					{
						Props props = new Props();
						props.ID = itemid;
						props.NUM = num3;
						GameMgr.GamePlayer.Bag_props.Add(itemid, props);
					}
					UiSingleEuip.Create(ui.qiancengtaUIGrid.gameObject, itemid, num3);
				}
			}
		}
		GameMgr.GamePlayer.UpdatePlayerBags(jsd);
		TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
		ui.qiancengtaUIGrid.repositionNow = true;
		ui.qiancengtaUIGrid.Reposition();
		ui.qiancengtaUIScroll.ResetPosition();
		// Calls RefreshqiancengtaUIGrid by name after 1.367 seconds, so renaming that method stops
		// the refresh.
		ui.Invoke("RefreshqiancengtaUIGrid", 1.367f);
	}

	/// <summary>
	/// Turns the scroll view off and on again so it rebuilds around the newly created icons.
	/// </summary>
	private void RefreshqiancengtaUIGrid()
	{
		qiancengtaUIScroll.gameObject.SetActive(false);
		qiancengtaUIScroll.gameObject.SetActive(true);
	}

	/// <summary>
	/// ui may be null, for a loss without a window; then only player and black-market state are
	/// updated. "rolepvppopularity", "blackpktimes", "blackpkwin", "blackpklose" and "blackusetype"
	/// are read without key checks.
	/// </summary>
	public static void HandleHeiShiPvp(UIFightResult ui, JsonData jsd)
	{
		if (ui != null)
		{
			ui.getcoin = 0;
			if (jsd.ContainsKey("getpvppopularity"))
			{
				ui.getcoin = (int)jsd["getpvppopularity"];
			}
			ui.uiFightCoin.text = ui.getcoin.ToString();
			ui.uiFightExp.transform.parent.gameObject.SetActive(false);
		}
		if (jsd.ContainsKey("rolepvppopularity"))
		{
			GameMgr.GamePlayer.PVPPOPULARITY = (int)jsd["rolepvppopularity"];
		}
		GameMgr.GamePlayer.PVPPOPULARITY = (int)jsd["rolepvppopularity"];
		GameMgr.GamePlayer.Blackpktimes = (int)jsd["blackpktimes"];
		GameMgr.blackMarkWin = (int)jsd["blackpkwin"];
		GameMgr.blackMarkLost = (int)jsd["blackpklose"];
		GameMgr.blackMarkTickType = (GameMgr.blackMarkTickTypeEnum)(int)jsd["blackusetype"];
	}

	/// <summary>
	/// Applies a dungeon win. The first clear of the selected level moves the selection forward
	/// when the next level ID belongs to a chapter. Example: a first clear of selected level 105,
	/// where 106 has a chapter, selects 106. The remaining attempts and stars are stored
	/// afterwards, so the star == 0 test sees the state from before this win.
	/// </summary>
	private void SendFubenWin(JsonData jsd)
	{
		HandleWinResult(jsd);
		int num = (int)jsd["level"];
		int num2 = (int)jsd["star"];
		int num3 = (int)jsd["times"];
		FuBenLevel fubenLevel = GameMgr.GamePlayer.GetFubenLevel(NfFuben.FubenId, num);
		if (fubenLevel.star == 0 && GameMgr.fubenSelLevelId == num)
		{
			int num4 = GameMgr.fubenSelLevelId + 1;
			if (DataMgr.GetChapterIdOfLevel(num4) != 0)
			{
				GameMgr.fubenSelLevelId++;
			}
		}
		fubenLevel.remainNum = num3;
		fubenLevel.star = num2;
	}

	/// <summary>
	/// Records PVE stars per level and advances the easy or hard selection on a first clear at that
	/// difficulty. Teach.lastNewLevel becomes this level on a first easy clear; otherwise it
	/// becomes the player's newest easy level.
	/// </summary>
	private void sendPVE(JsonData jsd)
	{
		HandleWinResult(jsd);
		int num = (int)jsd["level"];
		int num2 = (int)jsd["star"];
		FightHarder fightHarder = (FightHarder)(int)jsd["hard"];
		if (GameMgr.levelInfos.ContainsKey(num))
		{
			bool flag = false;
			GameMgr.Level level = GameMgr.levelInfos[num];
			if (fightHarder == FightHarder.Simple && level.easyStar == 0)
			{
				flag = true;
				Teach.lastNewLevel = num;
			}
			if (fightHarder == FightHarder.Simple)
			{
				if (level.easyStar == 0)
				{
					GameMgr.easySelLevelId++;
				}
				level.easyStar = num2;
			}
			else
			{
				int num3 = (int)jsd["times"];
				if (level.hardStar == 0)
				{
					GameMgr.hardSelLevelId++;
				}
				level.hardStar = num2;
				level.num = num3;
			}
			if (!flag)
			{
				Teach.lastNewLevel = GameMgr.GamePlayer.EasyNewLevelId;
			}
			GameMgr.showTongGuanLevel = false;
		}
		else
		{
			Teach.lastNewLevel = num;
			GameMgr.Level level2 = new GameMgr.Level();
			level2.levelId = num;
			if (fightHarder == FightHarder.Simple)
			{
				level2.easyStar = num2;
				int lasatChapterLevelIdByLevelId = DataMgr.GetLasatChapterLevelIdByLevelId(num);
				// Clearing the last level of a chapter for the first time on easy keeps the
				// selection there and raises showTongGuanLevel instead of advancing.
				if (num == lasatChapterLevelIdByLevelId)
				{
					GameMgr.easySelLevelId = num;
					GameMgr.showTongGuanLevel = true;
				}
				else
				{
					GameMgr.easySelLevelId++;
					GameMgr.showTongGuanLevel = false;
				}
			}
			else
			{
				level2.hardStar = num2;
				GameMgr.hardSelLevelId++;
			}
			GameMgr.levelInfos.Add(num, level2);
		}
	}

	/// <summary>
	/// Copies level, experience, power and other player fields from the reply. It collects every
	/// dropped reward into drops and merges items and eggs into the player's bags. "rolelv",
	/// "roleexp" and "power" are read without key checks. Hero experience animation depends on
	/// MyTeams and heroExpIcons, which Start builds before calling into here.
	/// </summary>
	private void HandleWinResult(JsonData jsd)
	{
		Debug.Log("pk 接口 successful");
		if (jsd.ContainsKey("getexp"))
		{
			getexp = (int)jsd["getexp"];
		}
		if (jsd.ContainsKey("getgamecoin"))
		{
			getcoin = (int)jsd["getgamecoin"];
		}
		int num = (int)jsd["rolelv"];
		int num2 = (int)jsd["roleexp"];
		int num3 = (int)jsd["power"];
		if (jsd.ContainsKey("gamecoin"))
		{
			GameMgr.GamePlayer.COIN = (int)jsd["gamecoin"];
		}
		GameMgr.GamePlayer.EXP = num2;
		GameMgr.GamePlayer.LV = num;
		GameMgr.GamePlayer.POWER = num3;
		if (jsd.ContainsKey("rolepvppopularity"))
		{
			GameMgr.GamePlayer.PVPPOPULARITY = (int)jsd["rolepvppopularity"];
		}
		if (jsd.ContainsKey("addpopularity"))
		{
			GameMgr.GamePlayer.HONOR = (int)jsd["addpopularity"];
		}
		if (jsd.ContainsKey("title"))
		{
			GameMgr.GamePlayer.TITLE = (int)jsd["title"];
		}
		if (jsd.ContainsKey("rankrecord"))
		{
			GameMgr.GamePlayer.RANK = (int)jsd["rankrecord"];
		}
		int lV = GameMgr.GamePlayer.LV;
		int num4 = ((DataMgr.GetPlayGrade(lV) > 0) ? DataMgr.GetPlayGrade(lV) : 1);
		slider.value = (float)GameMgr.GamePlayer.EXP / (float)num4;
		uiFightExp.text = getexp.ToString();
		if (jsd.ContainsKey("getdjcoin"))
		{
			// "getdjcoin" is listed as item 69989, which ShowDropIcon draws with the goblin coin
			// icon.
			ItemReward item = GetDrop(69989, (int)jsd["getdjcoin"]);
			drops.Add(item);
		}
		if (jsd.ContainsKey("ornament"))
		{
			GameMgr.GamePlayer.AddOrnament(jsd["ornament"]);
			for (int i = 0; i < jsd["ornament"].Count; i++)
			{
				ItemReward item2 = GetDrop((int)jsd["ornament"][i]["id"], 1);
				drops.Add(item2);
			}
		}
		if (jsd.ContainsKey("medal"))
		{
			GameMgr.GamePlayer.AddMedals(jsd["medal"]);
			for (int j = 0; j < jsd["medal"].Count; j++)
			{
				ItemReward item3 = GetDrop((int)jsd["medal"][j]["id"], 1);
				drops.Add(item3);
			}
		}
		if (CheckParameter("item", jsd))
		{
			JsonData jsonData = jsd["item"];
			if (jsonData.IsArray)
			{
				for (int k = 0; k < jsonData.Count; k++)
				{
					int itemid = (int)jsonData[k]["id"];
					int num5 = (int)jsonData[k]["num"];
					if (GameMgr.GamePlayer.Bag_props.ContainsKey(itemid))
					{
						GameMgr.GamePlayer.Bag_props[itemid].NUM += num5;
					}
					else
					{
						Props props = new Props();
						props.ID = itemid;
						props.NUM = num5;
						GameMgr.GamePlayer.Bag_props.Add(itemid, props);
					}
					drops.Add(GetDrop(itemid, num5));
				}
			}
		}
		if (CheckParameter("petegg", jsd))
		{
			JsonData jsonData2 = jsd["petegg"];
			if (jsonData2.IsArray)
			{
				for (int l = 0; l < jsonData2.Count; l++)
				{
					Player.Egg egg = new Player.Egg();
					egg.id = (int)jsonData2[l]["id"];
					egg.quality = DataMgr.GetIdQuality(egg.id);
					if (GameMgr.GamePlayer.EggDic.ContainsKey(egg.id))
					{
						int number = GameMgr.GamePlayer.EggDic[egg.id].number + (int)jsonData2[l]["num"];
						GameMgr.GamePlayer.EggDic.Remove(egg.id);
						egg.number = number;
					}
					else
					{
						egg.number = (int)jsonData2[l]["num"];
					}
					GameMgr.GamePlayer.EggDic.Add(egg.id, egg);
					drops.Add(GetDrop(egg.id, (int)jsonData2[l]["num"]));
				}
			}
		}
		if (CheckParameter("chip", jsd))
		{
			JsonData jsonData3 = jsd["chip"];
			GameMgr.GamePlayer.addSouls(jsonData3);
			if (jsonData3.IsArray)
			{
				for (int m = 0; m < jsonData3.Count; m++)
				{
					int num6 = (int)jsonData3[m]["id"];
					Debug.Log("id_soul:" + num6);
					int num7 = (int)jsonData3[m]["num"];
					// Chip counts are written straight into the count labels by index;
					// ShowDropIcon rewrites the labels it fills afterwards.
					uilabelnums[m].text = num7.ToString();
					drops.Add(GetDrop(num6, num7));
				}
			}
		}
		if (jsd.ContainsKey("layoutresult"))
		{
			int levelId = GameMgr.gameData.levelId;
			LevelData level = DataMgr.GetLevel(levelId);
			heroData = jsd["layoutresult"];
			for (int num8 = 0; num8 < heroData.Count; num8++)
			{
				int heroId = (int)heroData[num8][0];
				Hero hero = MyTeams.Find((Hero r) => r.ID == heroId);
				if (hero == null)
				{
					continue;
				}
				// Every hero in the layout gains the level's heroexp, doubled on hard difficulty.
				// Example: 50 becomes 100.
				int num9 = level.heroexp;
				if (GameMgr.hardType == FightHarder.Difficult)
				{
					num9 *= 2;
				}
				// The icon is picked by the entry's position in "layoutresult", not by the matched
				// hero's position in MyTeams.
				heroExpIcons[num8].expLabel.text = string.Format(DataMgr.GetString(5702), num9);
				// The animation gets the hero's old level and experience because the server values
				// overwrite them on the following lines.
				StartCoroutine(UpExp(hero, heroExpIcons[num8], hero.LV, hero.EXP, num9));
				int lV2 = (int)heroData[num8][1];
				int eXP = (int)heroData[num8][2];
				hero.EXP = eXP;
				hero.LV = lV2;
			}
		}
		ShowDropIcon();
	}

	/// <summary>
	/// Fills the window for the NULL fight type with zero rewards and hides hero slots 2 to 4.
	/// </summary>
	private void CgResult()
	{
		getexp = 0;
		getcoin = 0;
		int lV = GameMgr.GamePlayer.LV;
		int num = ((DataMgr.GetPlayGrade(lV) > 0) ? DataMgr.GetPlayGrade(lV) : 1);
		slider.value = (float)GameMgr.GamePlayer.EXP / (float)num;
		uiFightExp.GetComponent<UILabel>().text = getexp.ToString();
		ShowDropIcon();
		for (int i = 2; i < 5; i++)
		{
			shengjiFlash[i].SetActive(false);
			heros_kuas[i].gameObject.SetActive(false);
		}
		for (int j = 2; j < 5; j++)
		{
			label_hero[j].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Only checks that the key exists; the value may be of any JSON type.
	/// </summary>
	private bool CheckParameter(string str, JsonData jsd)
	{
		return jsd.ContainsKey(str);
	}

	/// <summary>
	/// Reports a gained item to statistics. Coins, crystals and hero experience are skipped, heroes
	/// and pets count as one item, and other types are reported with their count.
	/// </summary>
	private void StatisticsItem(int itemId, int itemNum)
	{
		ItemType itemType = DataMgr.GetItemType(itemId);
		if (itemType != ItemType.Coin && itemType != ItemType.Crystal && itemType != ItemType.HeroExp)
		{
			if (itemType == ItemType.Hero || itemType == ItemType.Pet)
			{
				StatisticsScript.GetOneItem(DataMgr.GetItemName(itemId));
			}
			else
			{
				StatisticsScript.GetItem(DataMgr.GetItemName(itemId), itemNum);
			}
		}
	}

	/// <summary>
	/// Fills a frame for each drop and hides the rest. With more than five drops it returns before
	/// touching any frame. Count labels appear only above 1, and chip or egg overlays are turned on
	/// by item type. Each shown drop is also reported to statistics.
	/// </summary>
	private void ShowDropIcon()
	{
		if (drops.Count > 5)
		{
			return;
		}
		for (int i = 0; i < drops.Count; i++)
		{
			dropkuang[i].GetComponent<UISprite>().spriteName = DataMgr.GetQuality(drops[i].itemid);
			UISprite component = dropIcon[i].GetComponent<UISprite>();
			if (drops[i].itemid == 69989)
			{
				component.atlas = TalsaRiaMgr.MainAltas;
				component.spriteName = Helper.GetMoneyIcon(MoneyType.GoblinCoin);
			}
			else
			{
				IconData iconSprite = Helper.GetIconSprite(DataMgr.GetIcon(drops[i].itemid));
				component.atlas = iconSprite.atlas;
				component.spriteName = iconSprite.name;
			}
			uilabelnums[i].text = drops[i].num.ToString();
			uilabelnums[i].gameObject.SetActive(drops[i].num > 1);
			if (DataMgr.GetItemType(drops[i].itemid) == ItemType.Pice)
			{
				cuipianicons[i].SetActive(true);
			}
			else if (DataMgr.GetItemType(drops[i].itemid) == ItemType.Egg)
			{
				eggbgs[i].SetActive(true);
			}
			dropkuang[i].SetActive(true);
			StatisticsItem(drops[i].itemid, drops[i].num);
		}
		for (int j = drops.Count; j < dropIcon.Length; j++)
		{
			dropkuang[j].SetActive(false);
		}
	}

	/// <summary>
	/// Animates one hero's experience bar after a 1.5 second delay. Every 1/30 second it adds a
	/// tenth of the current level's requirement, at least 1, without going past addexp. Example: a
	/// 200 requirement and addexp 50 gives steps of 20, 20 and 10. On reaching the requirement, the
	/// remainder carries into the next level and the level-up marker is shown. At the
	/// player-dependent maximum level the bar is filled and the loop stops.
	/// </summary>
	private IEnumerator UpExp(Hero h, HeroExpIcon heroExpIcon, int currLv, int currExp, int addexp)
	{
		yield return new WaitForSeconds(1.5f);
		int total = 0;
		int _lv = currLv;
		int gradeType = 1;
		if (h is Pet)
		{
			gradeType = 2;
		}
		int gradeExp = DataMgr.GetHeroGrade(gradeType, _lv);
		while (total < addexp)
		{
			yield return new WaitForSeconds(0.033333335f);
			int num = gradeExp / 10;
			int num2 = ((num > 0) ? num : 1);
			if (total + num2 > addexp)
			{
				num2 = addexp - total;
			}
			total += num2;
			currExp += num2;
			if (currExp >= gradeExp)
			{
				if (_lv >= DataMgr.GetMaxLevel(GameMgr.GamePlayer.LV))
				{
					currExp = gradeExp;
					heroExpIcon.expSlider.value = 1f;
					break;
				}
				currExp -= gradeExp;
				_lv++;
				gradeExp = DataMgr.GetHeroGrade(gradeType, _lv);
				heroExpIcon.expSlider.value = (float)currExp / (float)gradeExp;
				heroExpIcon.shengJiObj.SetActive(true);
				heroExpIcon.lvTxt.text = string.Format(DataMgr.GetString(-2029), _lv);
				heroExpIcon.SetLvInfoColor();
			}
			else
			{
				heroExpIcon.expSlider.value = (float)currExp / (float)gradeExp;
			}
		}
	}

	/// <summary>
	/// Frees unused assets and memory, then reloads the scene stored by the formation screen.
	/// </summary>
	private void NextLevel()
	{
		Resources.UnloadUnusedAssets();
		GC.Collect();
		Loading.LoadLevel(UiFormation.loadedLevelName);
	}

	private void FightResultReset()
	{
		Resources.UnloadUnusedAssets();
		GC.Collect();
		Loading.LoadLevel(UiFormation.loadedLevelName);
	}

	/// <summary>
	/// Pairs an item ID with its count for the drops list.
	/// </summary>
	private ItemReward GetDrop(int id, int num)
	{
		return new ItemReward
		{
			itemid = id,
			num = num
		};
	}

	/// <summary>
	/// Writes each [heroId, level, exp] entry from heroData onto the team hero with the same ID.
	/// Entries with no matching hero are ignored, and nothing happens when heroData was never set.
	/// </summary>
	private void InitHeroData()
	{
		if (heroData != null && heroData.IsArray)
		{
			for (int i = 0; i < heroData.Count; i++)
			{
				for (int j = 0; j < MyTeams.Count; j++)
				{
					if (MyTeams[j].ID == (int)heroData[i][0])
					{
						MyTeams[j].LV = (int)heroData[i][1];
						MyTeams[j].EXP = (int)heroData[i][2];
						break;
					}
				}
			}
		}
	}

	private void OnDestroy()
	{
		InitHeroData();
	}

	/// <summary>
	/// Leaves the result screen. A small guild battle in the result state returns the guild state
	/// to matching, toggles the small battle panel so its enable handlers run again, and destroys
	/// only this window. The NULL fight type goes to the login scene, and every other type reloads
	/// the formation's scene.
	/// </summary>
	private void Close()
	{
		if (GameMgr.isSmallBattle && GameMgr.s_fightType == FightType.GonghuiZhan && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.result)
		{
			GuildManager.GetInstance().smallFightState = GuildManager.SmallFightStateEnum.matching;
			GameObject gameObject = GameObject.Find("GhXiaoBattlePanel(Clone)");
			if (gameObject != null)
			{
				gameObject.SetActive(false);
				gameObject.SetActive(true);
			}
			GameMgr.isSmallBattle = false;
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else if (GameMgr.s_fightType == FightType.NULL)
		{
			GameMgr.LoadLevel("LoginScene");
		}
		else
		{
			NextLevel();
		}
	}

	/// <summary>
	/// Shows or hides every child of the collider object; Awake and Start both hide them.
	/// </summary>
	public void ActiveTeach(bool active)
	{
		foreach (Transform item in boxCollider.transform)
		{
			item.gameObject.SetActive(active);
		}
	}

	/// <summary>
	/// A loss shows the lost screen at once and sends nothing. A win sends the stars and, on reply,
	/// clears drops and fills them from the reply's "item" list before Start runs; the BossFight
	/// branch of Start then displays them.
	/// </summary>
	public static void CreateBossFight(bool win, int selfNum, int otherNum)
	{
		if (!win)
		{
			StarNum = 0;
		}
		else
		{
			CalcStarNum(selfNum);
		}
		Action<JsonData> action = delegate(JsonData jsd)
		{
			if (win)
			{
				UIFightResult uIFightResult = TalsaRiaMgr.CreateWindow<UIFightResult>("UIs/FightResult/Prefab/FightResult");
				uIFightResult.jsdRewards = jsd;
				uIFightResult.drops.Clear();
				if (jsd.ContainsKey("item"))
				{
					JsonData jsonData = jsd["item"];
					for (int i = 0; i < jsonData.Count; i++)
					{
						JsonData jsonData2 = jsonData[i];
						ItemReward item = uIFightResult.GetDrop((int)jsonData2["id"], (int)jsonData2["num"]);
						uIFightResult.drops.Add(item);
					}
				}
				StatisticsScript.WinLevel(GameMgr.gameData.StatisticsPassLevelName);
				if (GiftBossPanelScript.ins != null)
				{
					GiftBossPanelScript.ins.SetInfo(jsd);
				}
			}
			else
			{
				TalsaRiaMgr.LoadControl("UIs/FightResult/Prefab/FightLost");
				StatisticsScript.LoseLevel(GameMgr.gameData.StatisticsPassLevelName, "全部阵亡");
				if (GiftBossPanelScript.ins != null)
				{
					GiftBossPanelScript.ins.SetInfo(jsd);
				}
			}
		};
		if (!win)
		{
			TalsaRiaMgr.LoadControl("UIs/FightResult/Prefab/FightLost");
			StatisticsScript.LoseLevel(GameMgr.gameData.StatisticsPassLevelName, "全部阵亡");
			return;
		}
		JsonData jsonData = new JsonData();
		jsonData["uid"] = GameMgr.GamePlayer.UID;
		jsonData["star"] = StarNum;
		Message.Send("boss_pkend", jsonData, delegate(JsonData jsd)
		{
			action(jsd);
			TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			GameMgr.GamePlayer.UpdatePlayerBags(jsd);
		}, delegate(int err)
		{
			Dialog.ShowBox(DataMgr.GetString(err));
		});
	}

	/// <summary>
	/// Reports a mine battle against the target chosen on the mine battle panel. A win opens the
	/// ladder prefab with an empty drops list, and Start's KuangZhan branch counts up "getscore".
	/// </summary>
	public static void CreateKuangZhanFight(bool win)
	{
		Action<JsonData> action = delegate(JsonData jsd)
		{
			if (win)
			{
				UIFightResult uIFightResult = TalsaRiaMgr.CreateWindow<UIFightResult>("UIs/FightResult/Prefab/LadderPVPResult");
				uIFightResult.jsdRewards = jsd;
				uIFightResult.drops.Clear();
				StatisticsScript.WinLevel(GameMgr.gameData.StatisticsPassLevelName);
				if (GiftBossPanelScript.ins != null)
				{
					GiftBossPanelScript.ins.SetInfo(jsd);
				}
			}
			else
			{
				TalsaRiaMgr.LoadControl("UIs/FightResult/Prefab/FightLost");
				StatisticsScript.LoseLevel(GameMgr.gameData.StatisticsPassLevelName, "全部阵亡");
			}
		};
		JsonData jsonData = new JsonData();
		jsonData["uid"] = GameMgr.GamePlayer.UID;
		jsonData["otheruid"] = MineBattleFightPanelScript.ins.selectTagUid;
		jsonData["id"] = MineBattleFightPanelScript.ins.selectTagIndex;
		jsonData["result"] = (win ? 1 : 0);
		Message.Send("worldguildpkend", jsonData, delegate(JsonData jsd)
		{
			action(jsd);
			TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			GameMgr.GamePlayer.UpdatePlayerBags(jsd);
			if (MineBattleFightPanelScript.ins != null)
			{
				// After the reply, the mine panel may request its info automatically again.
				MineBattleFightPanelScript.ins.canAutoReqInfo = true;
			}
		}, delegate(int err)
		{
			Dialog.ShowBox(DataMgr.GetString(err));
		});
	}
}
