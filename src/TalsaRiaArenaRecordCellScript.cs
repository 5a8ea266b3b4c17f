/*
 * Builds one row of a battle-record list from a JsonData record, and for ordinary arena rows it
 * starts a replay when the row is clicked. A static factory loads the cell prefab under the
 * parent's UIGrid and stores the record and a display type; Start later fills the labels according
 * to that type. Arena and ladder records are arrays read by position, while friend records are
 * objects read by key. To replay, the cell sends the record's creation time, loads both teams and
 * the random seed from the reply, sets global fight state and switches scene.
 */
using LitJson;
using System;
using UnityEngine;

public class TalsaRiaArenaRecordCellScript : MonoBehaviour
{

	public UISprite playerIcon; // 头像.
	public UILabel playerName;
	public UILabel playerLv;
	public UILabel IsWin; // 是否胜利
	public UISprite PlayerJunXian;
	public UILabel StateRecord; // 状态
	public UILabel StateNum;  // 状态数量
	public UILabel StateTime;
	public UILabel zoneLabel;//赛区
	public UILabel StateName;//挑战点数标题
	private LitJson.JsonData jsdData;
	/// <summary>
	/// Set by the factory that created the cell. Start switches on it, so it must be set before the
	/// first frame.
	/// </summary>
	private TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType showType = TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType.nor;

	/// <summary>
	/// Values match the integer in the record's state slot. SetStat casts that integer directly, so
	/// any other value falls to the default branch and leaves the labels untouched.
	/// </summary>
	public enum ChallenageType
	{
		AttackWin = 1,
		AttackFail = 2,
		DefendWin = 3,
		DefendFail = 4,
	}

	public static void CreateFirendPK(GameObject parentGrid, LitJson.JsonData jsdRecordData)
	{
		// The cell is parented to the first UIGrid found under the given object, not to the object
		// itself.
		GameObject parenGridArenaRecord = parentGrid.GetComponentInChildren<UIGrid>().gameObject;
		TalsaRiaArenaRecordCellScript arenaRecordCell = TalsaRiaMgr.LoadControl<TalsaRiaArenaRecordCellScript>(parenGridArenaRecord, "UIs/ArenaRecord/ArenaRecordCell");
		arenaRecordCell.jsdData = jsdRecordData;
		// Friend records carry no point change, so the count label is hidden along with the zone
		// label.
		arenaRecordCell.StateNum.gameObject.SetActive(false);
		arenaRecordCell.showType = TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType.firend;
		arenaRecordCell.zoneLabel.gameObject.SetActive(false);
	}
	public static void CreateTianTiPK(GameObject parentGrid, LitJson.JsonData jsdRecordData)
	{
		GameObject parenGridArenaRecord = parentGrid.GetComponentInChildren<UIGrid>().gameObject;
		TalsaRiaArenaRecordCellScript arenaRecordCell = TalsaRiaMgr.LoadControl<TalsaRiaArenaRecordCellScript>(parenGridArenaRecord, "UIs/ArenaRecord/ArenaRecordCell");
		arenaRecordCell.jsdData = jsdRecordData;
		arenaRecordCell.StateNum.gameObject.SetActive(true);
		//判断奖杯的类型
		arenaRecordCell.StateName.text = DataMgr.GetString(5592);
		arenaRecordCell.showType = TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType.pvpTianTi;
		arenaRecordCell.zoneLabel.gameObject.SetActive(true);
	}
	/// <summary>
	/// Ordinary arena rows leave StateNum as the prefab has it and only hide the zone label.
	/// </summary>
	public static void Create(GameObject parentGrid, LitJson.JsonData jsdRecordData)
	{
		GameObject parenGridArenaRecord = parentGrid.GetComponentInChildren<UIGrid>().gameObject;
		TalsaRiaArenaRecordCellScript arenaRecordCell = TalsaRiaMgr.LoadControl<TalsaRiaArenaRecordCellScript>(parenGridArenaRecord, "UIs/ArenaRecord/ArenaRecordCell");
		arenaRecordCell.jsdData = jsdRecordData;
		arenaRecordCell.showType = TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType.nor;
		arenaRecordCell.zoneLabel.gameObject.SetActive(false);
	}

	private void SetStat(ChallenageType type)
	{
		// Both win states share one result string and both fail states share another; only the
		// record text differs per state.
		switch (type)
		{
			case ChallenageType.AttackWin:
				IsWin.text = DataMgr.GetString(-2021);
				StateRecord.text = DataMgr.GetString(-2010);
				break;
			case ChallenageType.AttackFail:
				IsWin.text = DataMgr.GetString(-2022);
				StateRecord.text = DataMgr.GetString(-2011);
				break;
			case ChallenageType.DefendWin:
				IsWin.text = DataMgr.GetString(-2021);
				StateRecord.text = DataMgr.GetString(-2012);
				break;
			case ChallenageType.DefendFail:
				IsWin.text = DataMgr.GetString(-2022);
				StateRecord.text = DataMgr.GetString(-2013);
				break;
			default:
				break;
		}
	}

	private void InitTianTiPk()
	{
		SetStat((ChallenageType)(int)jsdData[0]); ;
		StateTime.text = string.Format(DataMgr.GetString(5055), (string)jsdData[1]);
		// The sign of the point change picks the text: 5 uses the gain template with 5, -3 uses
		// the loss template with 3, and 0 uses a third string with no argument.
		int pkCount = (int)jsdData[2];
		if (pkCount > 0)
		{
			StateNum.text = string.Format(DataMgr.GetString(-2014), pkCount);
		}
		else if (pkCount < 0)
		{
			StateNum.text = string.Format(DataMgr.GetString(-2015), Mathf.Abs(pkCount));
		}
		else
		{
			StateNum.text = string.Format(DataMgr.GetString(-2016));
		}

		playerName.text = (string)jsdData[3];
		playerLv.text = ((int)jsdData[4]).ToString();

		// When slot 8 is a string it is shown as the zone name; otherwise the zone number from
		// slot 5 is formatted into a fixed template.
		if (jsdData[8].IsString)
		{
			zoneLabel.text = (string)jsdData[8];
		}
		else
		{
			zoneLabel.text = string.Format(DataMgr.GetString(5585), (int)jsdData[5]);
		}
		playerIcon.spriteName = ((int)jsdData[6]).ToString();

	}
	private void InitFirendPk()
	{
		// Friend records are objects, so fields are read by key rather than by position.
		playerName.text = (string)jsdData["name"];
		StateTime.text = string.Format(DataMgr.GetString(5055), (string)jsdData["data"]);
		//设置胜利或者失败状态
		SetStat((ChallenageType)(int)jsdData["state"]);
		playerIcon.spriteName = jsdData["headid"].ToString();
		playerLv.text = jsdData["lv"].ToString();
		PlayerJunXian.spriteName = jsdData["title"].ToString();
	}

	/// <summary>
	/// Unity runs Start after the factory has returned, so jsdData and showType are already set. A
	/// null record leaves the prefab as loaded.
	/// </summary>
	void Start()
	{
		// 创建以后的初始化操作
		if (jsdData != null)
		{
			switch (showType)
			{
				case TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType.firend:
					InitFirendPk();
					break;
				case TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType.nor:
					// Ordinary records are arrays: 0 is the state, 1 the time, 2 the point change,
					// 3 the name, 4 the level, 5 the title sprite and 6 the icon. Non-array data
					// fills nothing and gets no click handler.
					if (jsdData.IsArray)
					{
						SetStat((ChallenageType)(int)jsdData[0]);
						string DateTime = (string)jsdData[1];
						StateTime.text = string.Format(DataMgr.GetString(5055), DateTime);

						int pkCount = (int)jsdData[2];
						if (pkCount > 0)
						{
							StateNum.text = string.Format(DataMgr.GetString(-2014), pkCount);
						}
						else if (pkCount < 0)
						{
							StateNum.text = string.Format(DataMgr.GetString(-2015), Mathf.Abs(pkCount));
						}
						else
						{
							StateNum.text = string.Format(DataMgr.GetString(-2016));
						}
						playerIcon.spriteName = jsdData[6].ToString();
						playerLv.text = jsdData[4].ToString();
						playerName.text = jsdData[3].ToString();
						PlayerJunXian.spriteName = jsdData[5].ToString();
						// Only ordinary rows become clickable for replay.
						EventDelegate.Add(gameObject.GetComponent<UIButton>().onClick, OnClickPlayBack);
					}
					break;
				case TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType.pvpTianTi:
					InitTianTiPk();
					break;
				default:
					break;
			}
		}
	}
	private void OnClickPlayBack()
	{
		// Slot 8 is read as a 64-bit value and sent as the replay key.
		JsonData temp = Helper.GetNewJsonWithPlayerId();
		//录像创建时间
		temp["createtime"] = (Int64)jsdData[8];
		Message.Send("showpvppkplayer", temp, (JsonData json) =>
		{
			int err = (int)json["error"];
			// Both layouts are required; an error or a missing layout does nothing.
			if (err == 0 && json.ContainsKey("ownlayout") && json.ContainsKey("enemylayout"))
			{
				//uid 与反馈的json结构是一样的，
				//开始配置玩家  存储 实体数据
				Player own = new Player();
				own.InitPlayerData(json["ownlayout"]);
				Player enemy = new Player();
				enemy.InitPlayerData(json["enemylayout"]);

				//数据进来进行赋值
				Fight.randSeed = (int)json["rand"];
				UiFormation.FillMyTeam(own);
				UiFormation.FillEnemyTeam(enemy);
				//本地配置当前的世界
				GameMgr.gameData.teamSlot = TeamSlot.Slot14;
				GameMgr.s_fightType = FightType.PlayBack;
				//本地测试 放入关卡
				GameMgr.gameData.levelId = 10001;
				// Saves the current scene name in UiFormation before this scene is left.
				UiFormation.loadedLevelName = Application.loadedLevelName;
				//加载 levelid 指定的世界 战斗世界
				Loading.LoadLevel("zhenxing14");
			}
		});
	}
}
