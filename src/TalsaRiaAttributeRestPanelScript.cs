/*
 * A Unity UI panel that asks the server for new rolls of an ornament's or medal's additional
 * attributes, shows each roll next to the current values, and then saves or discards it. The
 * static Create and CreateReset send an open request. Only on success do they build the window,
 * copy the free-roll timers and counts, and clone any pending roll from the reply into
 * refreshTagInfo; Start then wires the buttons and calls RefreshAll. Rolls come from
 * ReqRestAttributeInfoFromServer or SendRestMessage, which store a clone of info with the new
 * attributes in refreshTagInfo. ComitChangeAttribute saves that roll and clears it. The
 * reqMessageing flag blocks overlapping roll, reset and save requests.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;
using LitJson;

public class TalsaRiaAttributeRestPanelScript : MonoBehaviour {
	/// <summary>
	/// Create sets attributeRest and CreateReset sets refactor. In refactor mode, applying a roll
	/// asks for confirmation first, and the all-max check after saving is skipped.
	/// </summary>
	enum panelShowType {
		attributeRest,
		refactor,
	}

	public UILabel titleStr;
	public UILabel itemNameStr;
	public UILabel originalStr;
	public UILabel newStr;
	public UILabel[] originalAttribute;
	public UILabel[] newAttribute;
	public GameObject[] maxStr;
	public UILabel moneyStr;
	public UILabel crystalStr;
	public UILabel comTips;
	public UiSingleEuip item;
	
	public UIButton closeBtn;
	public UIButton lowXiLianBtn;
	public UIButton hightXiLianBtn;
	public UIButton applyBtn;
	public UIButton reqBtn;
	public UIButton reqRestBtn;
	
	public UILabel FreeMoneyStr;
	public UILabel FreeCrystalStr;

	public UILabel advCoin;
	
	public UILabel restCoin;
	
	public UILabel tenLabelStr;
	public UIButton tenBtn;
	
	public UIGrid itemListGrid;
	public UIScrollView itemScrollView;
	public UILabel equipWhoStr;
	public UILabel attrubuteStr;
	
	/// <summary>
	/// The item being edited. Create or CreateReset assigns it before Start runs, and picking
	/// another entry in the item list replaces it.
	/// </summary>
	Player.medals info;
	/// <summary>
	/// The pending rolled result, or null when no roll is pending. While it is non-null, closing
	/// the panel or switching items asks for confirmation first.
	/// </summary>
	Player.medals refreshTagInfo;

	/// <summary>
	/// Seconds left until the next free roll. RefreshMoneyTime and RefreshCrystalStr count these
	/// down once a second, and when one reaches zero the panel reloads both from the server.
	/// </summary>
	int crystalfreesecond;
	int coinfreesecond;
	
	/// <summary>
	/// Free rolls still left. While a count is nonzero, its label shows that count instead of a
	/// cost and no countdown is shown.
	/// </summary>
	int coinfreetimes;
	int crystalfreetimes;
	
	TalsaRiaDecorationPanelScript parent;

	public UIToggle[] radios;
	public UIToggle[] restRadios;
	
	/// <summary>
	/// The numeric values are sent as the "type" field of the roll request, so they must match what
	/// the server expects.
	/// </summary>
	enum reqType {
		Store = 1,
		Crystal = 2,
		MutilCrystal = 3,
		advancedStore = 4,
	};

	/// <summary>
	/// Set by the four radios and read by OnTouchReqBtn to pick the roll kind.
	/// </summary>
	reqType SelectIndex = reqType.Store;
	
	/// <summary>
	/// The 1-based slot chosen in reset mode. It holds invalidValue when no slot is chosen, which
	/// disables the reset request.
	/// </summary>
	int resetIndex = DataMgr.invalidValue;
	
	public UIButton helpBtn;
	
	/// <summary>
	/// Set in Start only when the prefab supplies restRadios. It switches the right column and the
	/// buttons into single-slot reset mode.
	/// </summary>
	bool isRestPanel = false;

	panelShowType currentPanelShowType;
	
	/// <summary>
	/// Sends the open message again with refresh = 1 so the server returns current timers and free
	/// counts, then calls RefreshTime to redraw them and restart the countdowns. The countdown
	/// handlers call this when their timer hits zero.
	/// </summary>
	void ReqInfoFromServer() {
		LitJson.JsonData jsd = Helper.GetNewJsonWithPlayerId();

		int guid = 0;

		string pname = string.Empty;

		if (info.IsOrnament()) {
			guid = info.guid;
			pname = "openornament";
		}
		else {
			guid = info.guid;
			pname = "openmedal";
		}

		jsd["guid"] = guid;
		jsd["refresh"] = 1;
			
		Message.Send(pname, jsd, json => {
			var error = (int)json["error"];

			if (error == 0) {
				coinfreesecond = (int)json["coinfreesecond"];
				crystalfreesecond = (int)json["crystalfreesecond"];

				coinfreetimes = (int)json["coinfreetimes"];
				crystalfreetimes = (int)json["crystalfreetimes"];

				RefreshTime();
			}
			else {
				Dialog.ShowInfo(DataMgr.GetString(error));
			}
		});
	}
	
	/// <summary>
	/// Saves the pending roll. On success the reply updates info, the left column is redrawn,
	/// refreshTagInfo is cleared so the right column empties, and the apply button is hidden.
	/// </summary>
	void ComitChangeAttribute() {
		if (reqMessageing == true) {
			return;
		}

		// After a save in attributeRest mode, if every attribute is at its maximum, the panel
		// closes and on the next frame calls OnTouchQiangHuaBtn on the decoration panel, or else
		// OnTouchAssistBtn on the bag detail panel. refreshTagInfo is already null at this point,
		// so the close goes through without a confirmation box.
		Action CheckFullValue = () => {
			if (IsAllMax()) {
				OnTouchCloseBtn();

				if (Global.inst != null) {
					Helper.NextFrameExecute(Global.inst, () => {
						if (TalsaRiaDecorationPanelScript.inst != null) {
							TalsaRiaDecorationPanelScript.inst.OnTouchQiangHuaBtn();
						}
						else if (TalsaRiaEquipBagDetailScript.inst != null) {
							TalsaRiaEquipBagDetailScript.inst.OnTouchAssistBtn();
						}
					});
				}
			}
		};

		LitJson.JsonData jsd = Helper.GetNewJsonWithPlayerId();

		// Set before sending and cleared first thing in the reply, on both success and error, so a
		// failed save does not lock the panel.
		reqMessageing = true;

		if (info.IsOrnament()) {
			Message.Send("saveornamentclean", jsd, json => {
				reqMessageing = false;
			
				var error = (int)json["error"];
				
				if (error == 0) {
					// The ornament reply carries the whole ornament object, so info is reparsed in
					// full here.
					info.ParseJson(json["ornament"]);
					RefreshLeftInfo();
					// Clearing the pending roll before RefreshRightInfo(null) blanks the right
					// column, hides apply, and lets a later close skip confirmation.
					refreshTagInfo = null;
					RefreshRightInfo(refreshTagInfo);

					TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);

					applyBtn.gameObject.SetActive(false);
					RefreshBtn();

					if (currentPanelShowType == panelShowType.attributeRest) {
						CheckFullValue();
					}
				}
				else {
					Dialog.ShowInfo(DataMgr.GetString(error));
				}
			});
		}
		else {
			Message.Send("savemedalclean", jsd, json => {
				reqMessageing = false;

				var error = (int)json["error"];
			
				if (error == 0) {
					// The medal reply only replaces the additional attributes of info; its other
					// fields keep their client values.
					info.ParseAddtionAttrByJson(json["medal"]["deputyatr"]);
					RefreshLeftInfo();
					refreshTagInfo = null;
					RefreshRightInfo(refreshTagInfo);

					TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);

					applyBtn.gameObject.SetActive(false);
					RefreshBtn();

					if (currentPanelShowType == panelShowType.attributeRest) {
						CheckFullValue();
					}
				}
				else {
					Dialog.ShowInfo(DataMgr.GetString(error));
				}
			});
		}
	}

	/// <summary>
	/// Opens the AttributeReset prefab in refactor mode and otherwise does the same as Create. The
	/// window exists only after a successful reply, so a failed open leaves no panel. Error 76
	/// shows string -2024 formatted with the xiLianLv level from the main condition data.
	/// </summary>
	public static void CreateReset(Player.medals info, TalsaRiaDecorationPanelScript parent) {
		LitJson.JsonData jsd = Helper.GetNewJsonWithPlayerId();
	
		int guid = 0;
	
		
		if (info.IsOrnament()) {
			guid = info.guid;
			jsd["guid"] = guid;
			jsd["refresh"] = 0;

			Message.Send("openornament", jsd, json => {
				var error = (int)json["error"];

				if (error == 0) {
					TalsaRiaAttributeRestPanelScript script = TalsaRiaMgr.CreateWindow<TalsaRiaAttributeRestPanelScript>("UIs/EquipList/Prefabs/AttributeReset");
					script.info = info;

					script.coinfreesecond = (int)json["coinfreesecond"];
					script.crystalfreesecond = (int)json["crystalfreesecond"];
	
					script.coinfreetimes = (int)json["coinfreetimes"];
					script.crystalfreetimes = (int)json["crystalfreetimes"];
	
					script.parent = parent;

					script.currentPanelShowType = panelShowType.refactor;

					// For ornaments the open reply carries the pending roll under "ornamentclean";
					// the medal branch reads "deputyatr".
					if (json.ContainsKey("ornamentclean")) {
						if (script.refreshTagInfo == null) {
							script.refreshTagInfo = new Player.medals();
						}
						
						Player.medals tag = script.refreshTagInfo;
						// Cloning first keeps every property of info on the preview, and then only
						// the additional attributes are overwritten with the roll.
						tag.Clone(info);
						tag.ParseAddtionAttrByJson(json["ornamentclean"]);
					}

					
				}
				else if (error == 76) {
					Dialog.ShowInfo(DataMgr.GetString(-2024, DataMgr.data_mainCondition.xiLianLv));
				}
				else {
					Dialog.ShowInfo(DataMgr.GetString(error));
				}
			});
		}
		else {
			guid = info.guid;
			jsd["guid"] = guid;
			jsd["refresh"] = 0;

			Message.Send("openmedal", jsd, json => {
				var error = (int)json["error"];
				
				if (error == 0) {
					TalsaRiaAttributeRestPanelScript script = TalsaRiaMgr.CreateWindow<TalsaRiaAttributeRestPanelScript>("UIs/EquipList/Prefabs/AttributeReset");
					script.info = info;

					script.coinfreesecond = (int)json["coinfreesecond"];
					script.crystalfreesecond = (int)json["crystalfreesecond"];
					
					script.coinfreetimes = (int)json["coinfreetimes"];
					script.crystalfreetimes = (int)json["crystalfreetimes"];
					
					script.parent = parent;

					script.currentPanelShowType = panelShowType.refactor;

					if (json.ContainsKey("deputyatr")) {
						script.refreshTagInfo = new Player.medals();
						Player.medals tag = script.refreshTagInfo;
						tag.Clone(info);
						tag.ParseAddtionAttrByJson(json["deputyatr"]);
					}
					
				}
				else if (error == 76) {
					Dialog.ShowInfo(DataMgr.GetString(-2024, DataMgr.data_mainCondition.xiLianLv));
				}
				else {
					Dialog.ShowInfo(DataMgr.GetString(error));
				}
			});
		}
	}

	/// <summary>
	/// Opens the AttributeRestPanel prefab in attributeRest mode. The server reply, the error
	/// handling and the restoring of a pending roll all match CreateReset.
	/// </summary>
	public static void Create(Player.medals info, TalsaRiaDecorationPanelScript parent) {
		LitJson.JsonData jsd = Helper.GetNewJsonWithPlayerId();
		
		int guid = 0;

		if (info.IsOrnament()) {
			guid = info.guid;
			jsd["guid"] = guid;
			jsd["refresh"] = 0;
			
			Message.Send("openornament", jsd, json => {
				var error = (int)json["error"];
			
				if (error == 0) {
					TalsaRiaAttributeRestPanelScript script = TalsaRiaMgr.CreateWindow<TalsaRiaAttributeRestPanelScript>("UIs/EquipList/Prefabs/AttributeRestPanel");
					script.info = info;

					script.coinfreesecond = (int)json["coinfreesecond"];
					script.crystalfreesecond = (int)json["crystalfreesecond"];

					script.coinfreetimes = (int)json["coinfreetimes"];
					script.crystalfreetimes = (int)json["crystalfreetimes"];

					script.parent = parent;

					script.currentPanelShowType = panelShowType.attributeRest;

					if (json.ContainsKey("ornamentclean")) {
						if (script.refreshTagInfo == null) {
							script.refreshTagInfo = new Player.medals();
						}
						
						Player.medals tag = script.refreshTagInfo;
						tag.Clone(info);
						tag.ParseAddtionAttrByJson(json["ornamentclean"]);
					}
				}
				else if (error == 76) {
					Dialog.ShowInfo(DataMgr.GetString(-2024, DataMgr.data_mainCondition.xiLianLv));
				}
				else {
					Dialog.ShowInfo(DataMgr.GetString(error));
				}
			});
		}
		else {
			guid = info.guid;
			jsd["guid"] = guid;
			jsd["refresh"] = 0;
			
			Message.Send("openmedal", jsd, json => {
				var error = (int)json["error"];

				if (error == 0) {
					TalsaRiaAttributeRestPanelScript script = TalsaRiaMgr.CreateWindow<TalsaRiaAttributeRestPanelScript>("UIs/EquipList/Prefabs/AttributeRestPanel");
					script.info = info;

					script.coinfreesecond = (int)json["coinfreesecond"];
					script.crystalfreesecond = (int)json["crystalfreesecond"];
					script.coinfreetimes = (int)json["coinfreetimes"];
					script.crystalfreetimes = (int)json["crystalfreetimes"];
					script.parent = parent;

					script.currentPanelShowType = panelShowType.attributeRest;

					if (json.ContainsKey("deputyatr")) {
						script.refreshTagInfo = new Player.medals();
						Player.medals tag = script.refreshTagInfo;
						tag.Clone(info);
						tag.ParseAddtionAttrByJson(json["deputyatr"]);
					}
				}
				else if (error == 76) {
					Dialog.ShowInfo(DataMgr.GetString(-2024, DataMgr.data_mainCondition.xiLianLv));
				}
				else {
					Dialog.ShowInfo(DataMgr.GetString(error));
				}
			});
		}
	}
	
	/// <summary>
	/// Shared by the roll, reset and save requests. While it is true, each of them returns at once,
	/// so only one request is in flight at a time.
	/// </summary>
	bool reqMessageing = false;
	/// <summary>
	/// Sends a roll request of the given type for the current item. On success the roll goes into
	/// refreshTagInfo, bag counts and timers are synced, the panel is redrawn, and apply is shown
	/// only if the roll improves something. Error 22 opens the coin exchange window instead of an
	/// error message.
	/// </summary>
	void ReqRestAttributeInfoFromServer(reqType type) {
		if (reqMessageing == true) {
			return;
		}

		// Copies the item counts from the reply into the player's bag and reports the amount used
		// to statistics. It takes new timers only when the local counter is already zero, so a
		// running countdown is not reset.
		Action<LitJson.JsonData> func = jsd => {
			if (jsd.ContainsKey("haveitems")) {
				LitJson.JsonData bag = null;
				
				// haveitems may arrive as a JSON-encoded string instead of an array, so it is
				// parsed before the loop.
				if (jsd["haveitems"].IsString) {
					bag = JsonMapper.ToObject(jsd["haveitems"].ToString());
				}
				else {
					bag = jsd["haveitems"];
				}
				
				for (int i = 0; i < bag.Count; i++) {
					int itemId = (int)bag[i]["id"];
					int itemNum = (int)bag[i]["num"];
					int playerNum = GameMgr.GamePlayer.GetItemNum(itemId);
					
					// The amount used is the old count minus the new one. For example, holding 10
					// with the reply saying 7 reports 3 used.
					StatisticsScript.UseItem(DataMgr.GetItemName(itemId), playerNum - itemNum);
					GameMgr.GamePlayer.SetItemNum(itemId, itemNum);
				}
			}
			
			if (jsd.ContainsKey("coinfreesecond") && coinfreesecond == 0) {
				coinfreesecond = (int)jsd["coinfreesecond"];
			}
			
			if (jsd.ContainsKey("crystalfreesecond") && crystalfreesecond == 0) {
				crystalfreesecond = (int)jsd["crystalfreesecond"];
			}
		};

		// Returns true when any non-empty slot of the roll is higher than the same slot's current
		// value in info. For example, a current 40 against a rolled 45 gives true; if every rolled
		// slot is equal or lower, it gives false and apply stays hidden.
		Func<Player.medals, bool> CheackAllSub = (jsd) => {
			for (int i = 0; i < jsd.addtionAttr.Length; i++) {
				Player.MedalsAttribute curMax = jsd.addtionAttr[i];

				if (curMax == null) {
					continue;
				}

				if (curMax.type == 0) {
					continue;
				}

				if ((curMax.value - info.GetValueByTypeAndIndex(i, (Hero.ExtraAttrType)curMax.type)) > 0) {
					return true;
				}
			}

			return false;
		};
		
		LitJson.JsonData req = Helper.GetNewJsonWithPlayerId();

		reqMessageing = true;

		//装备
		if (info.IsOrnament()) {
			req["guid"] = info.guid;
			req["type"] = (int)type;
			Message.Send("ornamentclean", req, jsd => {
				reqMessageing = false;

				var error = (int)jsd["error"];
				
				if (error == 0) {
					if (refreshTagInfo == null) {
						refreshTagInfo = new Player.medals();
					}
					
					Player.medals tag = refreshTagInfo;
					tag.Clone(info);
					tag.ParseAddtionAttrByJson(jsd["deputyatr"]);
					func(jsd);

					// RefreshAll draws the right column from tag. In reset mode it then clears
					// resetIndex and unchecks the slot radios.
					RefreshAll(tag);

					TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);

					applyBtn.gameObject.SetActive(CheackAllSub(tag));
				}
				else {
					// reqMessageing is already cleared above, so returning early here does not
					// leave the panel locked.
					if (error == 22) {
						TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin);
						return ;
					}
				
					Dialog.ShowInfo(DataMgr.GetString(error));
				}
			});
		}
		//配饰
		else {
			req["guid"] = info.guid;
			req["type"] = (int)type;
			Message.Send("medalclean", req, jsd => {
				reqMessageing = false;

				var error = (int)jsd["error"];
			
				if (error == 0) {
					if (refreshTagInfo == null) {
						refreshTagInfo = new Player.medals();
					}
					
					Player.medals tag = refreshTagInfo;
					tag.Clone(info);
					tag.ParseAddtionAttrByJson(jsd["deputyatr"]);
					func(jsd);

					RefreshAll(tag);

					TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);

					applyBtn.gameObject.SetActive(CheackAllSub(tag));
				}
				else {
					if (error == 22) {
						TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin);
						return ;
					}
				
					Dialog.ShowInfo(DataMgr.GetString(error));
				}
			});
		}
	}

	/// <summary>
	/// Writes one label per attribute slot of refresgInfo. An empty slot (type 0) gets empty text,
	/// showMax uses the "value / max" format strings, and a null item clears every label.
	/// originalAttribute needs at least as many labels as the item has slots, and refresgInfo must
	/// be a Player.medals for the cast below to work.
	/// </summary>
	public static void FillAttribute(ItemsData refresgInfo, UILabel[] originalAttribute, bool showMax) {
		if (refresgInfo == null) {
			for (int i = 0; i < originalAttribute.Length; ++i) {
				originalAttribute[i].text = string.Empty;
			}
			return;
		}
		
		Player.medals attInfo = refresgInfo as Player.medals;
		
		for (int i = 0; i < attInfo.addtionAttr.Length; i++) {
			
			//没有属性
			if (attInfo.addtionAttr[i].type == 0) {
				originalAttribute[i].text = string.Empty;
				continue ;
			}
			
			//有属性
			Player.MedalsAttribute tagAttInfo = attInfo.addtionAttr[i];
			
			switch ((Hero.ExtraAttrType)tagAttInfo.type) {
			case Hero.ExtraAttrType.ATK:
				// ATK reads its value through GetMedalsAttributeByIndex(i); the other types read
				// the slot directly.
				Player.MedalsAttribute atkInfo = attInfo.GetMedalsAttributeByIndex(i);
				if (showMax) {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5186), atkInfo.value, atkInfo.max);
				}
				else {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5138), atkInfo.value);
				}
				break;
				
			case Hero.ExtraAttrType.DEF:
				if (showMax) {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5187), tagAttInfo.value, tagAttInfo.max);
				}
				else {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5139), tagAttInfo.value);
				}
				break;
				
			case Hero.ExtraAttrType.HP:
				if (showMax) {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5188), tagAttInfo.value, tagAttInfo.max);
				}
				else {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5140), tagAttInfo.value);
				}
				break;
				
			case Hero.ExtraAttrType.AS:
				if (showMax) {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5189), tagAttInfo.value, tagAttInfo.max);
				}
				else {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5141), tagAttInfo.value);
				}
				break;
			case Hero.ExtraAttrType.CRI:
				if (showMax) {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5190), tagAttInfo.value, tagAttInfo.max);
				}
				else {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5163), tagAttInfo.value);
				}
				break;
			case Hero.ExtraAttrType.Anger:
				if (showMax) {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5191), tagAttInfo.value, tagAttInfo.max);
				}
				else {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5164), tagAttInfo.value);
				}
				break;
			case Hero.ExtraAttrType.ExtraDamage:
				if (showMax) {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5192), tagAttInfo.value, tagAttInfo.max);
				}
				else {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5165), tagAttInfo.value);
				}
				break;
			case Hero.ExtraAttrType.DecreaseDamage:
				if (showMax) {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5193), tagAttInfo.value, tagAttInfo.max);
				}
				else {
					originalAttribute[i].text = string.Format(DataMgr.GetString(5166), tagAttInfo.value);
				}
				break;
			// For this type the value is a skill id, and the label shows the name of that skill at
			// level 1. The log lines report which of label, slot or skill is missing before the
			// last line uses them.
			case Hero.ExtraAttrType.Buff:	//被动
				Player.MedalsAttribute passivenessInfo = tagAttInfo;
				if (originalAttribute[i] == null) {
					Debug.LogError("originalAttribute " + i + " = nil");
				}
				if (passivenessInfo == null) {
					Debug.LogError("tagAttInfo " + i + " = nil");
				}
				if (DataMgr.GetSkill(passivenessInfo.value, 1) == null) {
					Debug.LogError("GetSkill " + passivenessInfo.value + " = nil");
				}
				originalAttribute[i].text = string.Format(DataMgr.GetString(5167), DataMgr.GetSkill(passivenessInfo.value, 1).Name);
				break;
			}
		}
	}
	
	/// <summary>
	/// Fills the left column with current values and their maxima. The max markers are hidden only
	/// when there is no item.
	/// </summary>
	void RefreshLeftInfo() {
		FillAttribute(info, originalAttribute, true);
		if (info == null) {
			foreach (var item in maxStr) {
				item.SetActive(false);
			}
		}
		return ;
	}
	
	/// <summary>
	/// Returns attributeStr unchanged when the values are equal, or adds the absolute difference
	/// with string 5142 for a rise and 5143 for a drop. For example, front 40 and begfor 45 give
	/// format 5142 with 5, and 45 to 40 gives 5143 with 5.
	/// </summary>
	string GetCompartStr(int front, int begfor, string attributeStr) {
		int tagDelatvalue = begfor - front;
		
		if (tagDelatvalue == 0) {
			return attributeStr;
		}
		
		if (tagDelatvalue > 0) {
			return string.Format(DataMgr.GetString(5142), attributeStr, System.Math.Abs(tagDelatvalue));
		}
		
		return string.Format(DataMgr.GetString(5143), attributeStr, System.Math.Abs(tagDelatvalue));
	}

	/// <summary>
	/// Fills the right column from the roll. A null roll blanks all labels, hides the max markers
	/// and hides apply. Otherwise each slot is compared with the same slot of info, which lines up
	/// because the roll is cloned from info, and the max marker shows when the rolled value is at
	/// its maximum.
	/// </summary>
	void RefreshRightInfo(Player.medals tagInfo) {
		if (tagInfo == null) {
			foreach (var item in newAttribute) {
				item.text = string.Empty;
			}
			foreach (var item in maxStr) {
				item.SetActive(false);
			}

			applyBtn.gameObject.SetActive(false);
			return ;
		}

		Player.medals tag = tagInfo;
		Player.medals attInfo = info;
		
		for (int i = 0; i < tag.addtionAttr.Length; i++) {
			//没有属性
			if (tag.addtionAttr[i].type == 0) {
				newAttribute[i].text = string.Empty;
				maxStr[i].SetActive(false);
				continue ;
			}
			
			//有属性
			Player.MedalsAttribute oldAttr = attInfo.addtionAttr[i];
			Player.MedalsAttribute tagAttInfo = tag.addtionAttr[i];
			
			switch ((Hero.ExtraAttrType)tagAttInfo.type) {
			case Hero.ExtraAttrType.ATK:
				// In reset mode the text gets the 5612 suffix instead of the difference from the
				// current value.
				if (isRestPanel) {
					newAttribute[i].text = string.Format(DataMgr.GetString(5138), tagAttInfo.value) + DataMgr.GetString(5612);
				}
				else {
					newAttribute[i].text = GetCompartStr(oldAttr.value, tagAttInfo.value, string.Format(DataMgr.GetString(5138), tagAttInfo.value));
				}
				
				maxStr[i].SetActive(tagAttInfo.IsMax());
				break;
				
			case Hero.ExtraAttrType.DEF:
				if (isRestPanel) {
					newAttribute[i].text = string.Format(DataMgr.GetString(5139), tagAttInfo.value) + DataMgr.GetString(5612);
				}
				else {
					newAttribute[i].text = GetCompartStr(oldAttr.value, tagAttInfo.value, string.Format(DataMgr.GetString(5139), tagAttInfo.value));
				}
				
				maxStr[i].SetActive(tagAttInfo.IsMax());
				break;
				
			case Hero.ExtraAttrType.HP:
				if (isRestPanel) {
					newAttribute[i].text = string.Format(DataMgr.GetString(5140), tagAttInfo.value) + DataMgr.GetString(5612);
				}
				else {
					newAttribute[i].text = GetCompartStr(oldAttr.value, tagAttInfo.value, string.Format(DataMgr.GetString(5140), tagAttInfo.value));
				}
				
				maxStr[i].SetActive(tagAttInfo.IsMax());
				break;
				
			case Hero.ExtraAttrType.AS:
				if (isRestPanel) {
					newAttribute[i].text = string.Format(DataMgr.GetString(5141), tagAttInfo.value) + DataMgr.GetString(5612);
				}
				else {
					newAttribute[i].text = GetCompartStr(oldAttr.value, tagAttInfo.value, string.Format(DataMgr.GetString(5141), tagAttInfo.value));
				}
				
				maxStr[i].SetActive(tagAttInfo.IsMax());
				break;
			case Hero.ExtraAttrType.CRI:
				if (isRestPanel) {
					newAttribute[i].text = string.Format(DataMgr.GetString(5163), tagAttInfo.value) + DataMgr.GetString(5612);
				}
				else {
					newAttribute[i].text = GetCompartStr(oldAttr.value, tagAttInfo.value, string.Format(DataMgr.GetString(5163), tagAttInfo.value));
				}
				
				maxStr[i].SetActive(tagAttInfo.IsMax());
				break;
			case Hero.ExtraAttrType.Anger:
				if (isRestPanel) {
					newAttribute[i].text = string.Format(DataMgr.GetString(5164), tagAttInfo.value) + DataMgr.GetString(5612);
				}
				else {
					newAttribute[i].text = GetCompartStr(oldAttr.value, tagAttInfo.value, string.Format(DataMgr.GetString(5164), tagAttInfo.value));
				}
				
				maxStr[i].SetActive(tagAttInfo.IsMax());
				break;
			case Hero.ExtraAttrType.ExtraDamage:
				if (isRestPanel) {
					newAttribute[i].text = string.Format(DataMgr.GetString(5165), tagAttInfo.value) + DataMgr.GetString(5612);
				}
				else {
					newAttribute[i].text = GetCompartStr(oldAttr.value, tagAttInfo.value, string.Format(DataMgr.GetString(5165), tagAttInfo.value));
				}
				
				maxStr[i].SetActive(tagAttInfo.IsMax());
				break;
			case Hero.ExtraAttrType.DecreaseDamage:
				if (isRestPanel) {
					newAttribute[i].text = string.Format(DataMgr.GetString(5166), tagAttInfo.value) + DataMgr.GetString(5612);
				}
				else {
					newAttribute[i].text = GetCompartStr(oldAttr.value, tagAttInfo.value, string.Format(DataMgr.GetString(5166), tagAttInfo.value));
				}
				
				maxStr[i].SetActive(tagAttInfo.IsMax());
				break;
			// A skill slot never shows a difference or a max marker.
			case Hero.ExtraAttrType.Buff:	//被动
				if (isRestPanel) {
					newAttribute[i].text = string.Format(DataMgr.GetString(5167), DataMgr.GetSkill(tagAttInfo.value, 1).Name) + DataMgr.GetString(5612);
				}
				else {
					newAttribute[i].text = string.Format(DataMgr.GetString(5167), DataMgr.GetSkill(tagAttInfo.value, 1).Name);
				}
				
				maxStr[i].SetActive(false);
				break;
			}
		}
	
		// In reset mode every slot except resetIndex - 1 is blanked, because resetIndex is 1-based
		// (resetIndex 3 keeps slot 2). The kept label replays its TweenScale, and all max markers
		// are hidden.
		if (isRestPanel) {
			for (int i = 0; i < tag.addtionAttr.Length; ++i) {
				if (i != resetIndex - 1) {
					newAttribute[i].text = string.Empty;
				}
				else {
					var effectPlayer = newAttribute[i].GetComponentInChildren<TweenScale>();
					if (effectPlayer != null) {
						effectPlayer.ResetToBeginning();
						effectPlayer.PlayForward();
					}
				}
				maxStr[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Called every second by the InvokeRepeating started in RefreshTime. The label shows the value
	/// after the decrement, so 5 displays as 4. At zero the method stops its own repeat and reloads
	/// from the server, and that reload calls RefreshTime, which starts the repeat again.
	/// </summary>
	void RefreshCrystalStr() {
		if (crystalfreesecond != 0) {
			--crystalfreesecond;
			
			if (FreeCrystalStr != null) {
				FreeCrystalStr.text = string.Format(DataMgr.GetString(-2054), Helper.FormatSecondTimeToString(crystalfreesecond));
			}
		}
		else {
			CancelInvoke("RefreshCrystalStr");
			ReqInfoFromServer();
		}
	}
	
	/// <summary>
	/// Coin countdown, working the same way as RefreshCrystalStr.
	/// </summary>
	void RefreshMoneyTime() {
		if (coinfreesecond != 0) {
			--coinfreesecond;
			
			if (FreeMoneyStr != null) {
				FreeMoneyStr.text = string.Format(DataMgr.GetString(-2054), Helper.FormatSecondTimeToString(coinfreesecond));
			}
		}
		else {
			CancelInvoke("RefreshMoneyTime");
			ReqInfoFromServer();
		}
	}
	
	/// <summary>
	/// Compares the held count of item 69984 with usingCoin. String 5537 is used when the player
	/// has too few and 5538 when there are enough, each with "held, needed".
	/// </summary>
	void RefreshHaveXiLianItem(ref int usingCoin) {
		var playerCoin = GameMgr.GamePlayer.GetItemNum(69984);
		if (playerCoin < usingCoin) {
			if (moneyStr != null) {
				moneyStr.text = string.Format(DataMgr.GetString(5537), playerCoin.ToString(), usingCoin.ToString());
			}
		}
		else {
			if (moneyStr != null) {
				moneyStr.text = string.Format(DataMgr.GetString(5538), playerCoin.ToString(), usingCoin.ToString());
			}
		}
	}

	/// <summary>
	/// Same check for item 69974, written to the advCoin label.
	/// </summary>
	void RefreshAdvCoinXiLianItem(ref int usingCoin) {
		var playerCoin = GameMgr.GamePlayer.GetItemNum(69974);
		if (playerCoin < usingCoin) {
			if (advCoin != null) {
				advCoin.text = string.Format(DataMgr.GetString(5537), playerCoin.ToString(), usingCoin.ToString());
			}
		}
		else {
			if (advCoin != null) {
				advCoin.text = string.Format(DataMgr.GetString(5538), playerCoin.ToString(), usingCoin.ToString());
			}
		}
	}
	
	/// <summary>
	/// The reset cost comes from the resetcleannum config entry and is checked against the held
	/// count of item 69976.
	/// </summary>
	void RefreshRestItem() {
		var num = (int)DataMgr.Config["resetcleannum"];

		var playerCoin = GameMgr.GamePlayer.GetItemNum(69976);
		if (playerCoin < num) {
			if (restCoin != null) {
				restCoin.text = string.Format(DataMgr.GetString(5537), playerCoin.ToString(), num.ToString());
			}
		}
		else {
			if (restCoin) {
				restCoin.text = string.Format(DataMgr.GetString(5538), playerCoin.ToString(), num.ToString());
			}
		}
	}
	
	/// <summary>
	/// For coin and crystal in turn: with no free rolls left, it shows the countdown, starts the
	/// once-a-second repeat, and shows the cost read from a config table at index quality - 1
	/// (quality 1 reads the first entry). With free rolls left, it hides the countdown and shows
	/// the count. info.quality must be at least 1 and within each table.
	/// </summary>
	public void RefreshTime() {
		if (coinfreetimes == 0) {
			if (coinfreesecond != 0 && FreeMoneyStr != null) {
				FreeMoneyStr.gameObject.SetActive(true);
				FreeMoneyStr.text = string.Format(DataMgr.GetString(-2054), Helper.FormatSecondTimeToString(coinfreesecond));
			}
			// The IsInvoking check stops a second repeat from stacking on a running one, which
			// would make the countdown run twice as fast.
			if (!IsInvoking("RefreshMoneyTime")) {
				InvokeRepeating("RefreshMoneyTime", 1, 1);
			}
			
			int usingCoin = 0;
			LitJson.JsonData coinXiLianTable = DataMgr.Config["cleancoin"];
			usingCoin = (int)coinXiLianTable[info.quality - 1];
			RefreshHaveXiLianItem(ref usingCoin);
		}
		else {
			if (FreeMoneyStr != null) {
				FreeMoneyStr.gameObject.SetActive(false);
			}
			if (moneyStr != null) {
				moneyStr.text = string.Format(DataMgr.GetString(5145), coinfreetimes);
			}
		}

		if (crystalfreetimes == 0) {
			if (crystalfreesecond != 0 && FreeCrystalStr != null) {
				FreeCrystalStr.gameObject.SetActive(true);
				FreeCrystalStr.text = string.Format(DataMgr.GetString(-2054), Helper.FormatSecondTimeToString(crystalfreesecond));
			}
			if (!IsInvoking("RefreshCrystalStr")) {
				InvokeRepeating("RefreshCrystalStr", 1, 1);
			}
			
			LitJson.JsonData data = DataMgr.Config["cleancrystal"];
			int needCrystal = (int)data[info.quality - 1];

			if (crystalStr != null) {
				crystalStr.text = needCrystal.ToString();
			}
		}
		else {
			if (FreeCrystalStr != null) {
				FreeCrystalStr.gameObject.SetActive(false);
			}
			if (crystalStr != null) {
				crystalStr.text = string.Format(DataMgr.GetString(5145), crystalfreetimes);
			}
		}
		
		if (tenLabelStr != null) {
			LitJson.JsonData data = DataMgr.Config["fivecleancrystal"];
			int needItemNum = (int)data[info.quality - 1];
			tenLabelStr.text = needItemNum.ToString();
		}

		if (advCoin != null) {
			LitJson.JsonData data = DataMgr.Config["Expertclean"];
			int needItemNum = (int)data[info.quality - 1];
			RefreshAdvCoinXiLianItem(ref needItemNum);
		}

		if (isRestPanel) {
			RefreshRestItem();
		}
	}
	
	/// <summary>
	/// Passing false keeps resetIndex and the checked slot radio, which lets SendRestMessage reset
	/// the same slot again without a new selection.
	/// </summary>
	public void RefreshAll(Player.medals tag, bool needRefisRestPanel) {
		RefreshTime();
		RefreshLeftInfo();
		RefreshRightInfo(tag);
		RefreshItemInfo();
		RefreshBtn();
		RefreshItemName();
		if (isRestPanel && needRefisRestPanel) {
			resetIndex = DataMgr.invalidValue;
			RefreshBtn();
			RefreshResetSelect();
			InitResetSelect();
		}
	}

	/// <summary>
	/// In reset mode, RefreshRightInfo runs before resetIndex is cleared, so it still draws the
	/// previously chosen slot.
	/// </summary>
	public void RefreshAll(Player.medals tag) {
		RefreshTime();
		RefreshLeftInfo();
		RefreshRightInfo(tag);
		RefreshItemInfo();
		RefreshBtn();
		RefreshItemName();
		if (isRestPanel) {
			resetIndex = DataMgr.invalidValue;
			RefreshBtn();
			RefreshResetSelect();
			InitResetSelect();
		}
	}

	/// <summary>
	/// Fills the label only for the light, ice, fire and dark types; any other type leaves the text
	/// unchanged.
	/// </summary>
	public static void SetAttributeLabel(UILabel attributeLbl, Player.MedalsAttribute info) {
		switch ((TalsaRiaHeroAttributeInforScript.HeroAttribute)info.type) {
		case TalsaRiaHeroAttributeInforScript.HeroAttribute.light:
			attributeLbl.text = string.Format(DataMgr.GetString(5158), info.value);
			break;
		case TalsaRiaHeroAttributeInforScript.HeroAttribute.ice:
			attributeLbl.text = string.Format(DataMgr.GetString(5159), info.value);
			break;
		case TalsaRiaHeroAttributeInforScript.HeroAttribute.fire:
			attributeLbl.text = string.Format(DataMgr.GetString(5160), info.value);
			break;
		case TalsaRiaHeroAttributeInforScript.HeroAttribute.dark:
			attributeLbl.text = string.Format(DataMgr.GetString(5161), info.value);
			break;
		}
	}
	
	void RefreshItemInfo() {
		item.InitDropData(info.id, 1, false);
	}
	
	/// <summary>
	/// Refreshes the parent panel, shows the role view that Start hid, restores the main icon
	/// level, and then destroys the window.
	/// </summary>
	void DestroySelf() {
		if (parent != null) {
			parent.RefreshShow();
		}

		if (NewUiShowRoles.inst != null) {
			NewUiShowRoles.inst.gameObject.SetActive(true);
		}

		TalsaRiaMainIconscripts.ResetPanelLevel();
		if (TalsaRiaPlayInfoScript.inst != null) {
			TalsaRiaPlayInfoScript.inst.RefreshLvTiShi();
		}

		Destroy(gameObject);
	}
	
	/// <summary>
	/// A pending roll is discarded on close, so the player must confirm first.
	/// </summary>
	void OnTouchCloseBtn() {
		if (refreshTagInfo != null) {
			TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.CloseXiLianUi).OnClickSureDelegateEvent += delegate(TalsaRiaShopRefeshScript obj) {
				DestroySelf();
			};
		}
		else {
			DestroySelf();
		}
	}
	
	/// <summary>
	/// Fields set by Create are already assigned here, because Create sets them right after the
	/// window is built and Unity calls Start later, before the first Update. Buttons are wired
	/// first, then reset mode is detected from restRadios, and then the item data is shown.
	/// </summary>
	void Start() {
		GameMgr.SetAlreadyOpenUi(18);
		
		if (helpBtn != null) {
			EventDelegate.Add(helpBtn.onClick, OnTouchHelpBtn);
		}
		EventDelegate.Add(closeBtn.onClick, OnTouchCloseBtn);
		EventDelegate.Add(applyBtn.onClick, OnTouchApplyBtn);
		if (reqBtn != null) {
			EventDelegate.Add(reqBtn.onClick, OnTouchReqBtn);
		}

		if (reqRestBtn != null) {
			EventDelegate.Add(reqRestBtn.onClick, OnTouchReqRestBtn);
		}

		// Expects exactly the four roll-type radios whenever any are supplied.
		if (radios != null && radios.Length > 0) {
			EventDelegate.Add(radios[0].onChange, OnChangeRadio1);
			EventDelegate.Add(radios[1].onChange, OnChangeRadio2);
			EventDelegate.Add(radios[2].onChange, OnChangeRadio3);
			EventDelegate.Add(radios[3].onChange, OnChangeRadio4);
		}

		// Five slot radios are wired here, and their presence is what turns on reset mode.
		if (restRadios != null && restRadios.Length > 0) {
			EventDelegate.Add(restRadios[0].onChange, OnChangeRestRadios1);
			EventDelegate.Add(restRadios[1].onChange, OnChangeRestRadios2);
			EventDelegate.Add(restRadios[2].onChange, OnChangeRestRadios3);
			EventDelegate.Add(restRadios[3].onChange, OnChangeRestRadios4);
			EventDelegate.Add(restRadios[4].onChange, OnChangeRestRadios5);

			// This must be set before RefreshAll below, which branches on it.
			isRestPanel = true;
		}
		
		if (isRestPanel) {
			RefreshRestItem();
		}
		
		if (info != null) {
			titleStr.text = DataMgr.GetString(5122);
			if (comTips != null) {
				comTips.text = DataMgr.GetString(5126);
			}
			if (originalStr != null) {
				originalStr.text = DataMgr.GetString(5124);
			}
			if (newStr != null) {
				newStr.text = DataMgr.GetString(5125);
			}
			if (lowXiLianBtn != null) {
				var btnLbl = lowXiLianBtn.GetComponentInChildren<UILabel>();
				if (btnLbl != null) {
					btnLbl.text = DataMgr.GetString(5127);
				}
			}
			if (hightXiLianBtn != null) {
				var btnLbl = hightXiLianBtn.GetComponentInChildren<UILabel>();
				if (btnLbl != null) {
					btnLbl.text = DataMgr.GetString(5128);
				}
			}
			if (applyBtn != null) {
				applyBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5144);
				// Apply starts visible only when the open reply restored a pending roll.
				applyBtn.gameObject.SetActive(refreshTagInfo != null);
			}
			
			if (itemNameStr != null) {
				ItemsData data = DataMgr.GetItem(info.id);
				itemNameStr.text = DataMgr.AddStringColor(data.quality, data.name);
			}
			
			InitItemList();
			RefreshAll(refreshTagInfo);

			if (NewUiShowRoles.inst != null) {
				NewUiShowRoles.inst.gameObject.SetActive(false);
			}
			// Puts the main icons just above this panel; DestroySelf puts them back with
			// ResetPanelLevel.
			TalsaRiaMainIconscripts.SetPanelLevel(GetComponent<UIPanel>().depth + 1);

			if (tenBtn != null) {
				var btnLbl = tenBtn.GetComponentInChildren<UILabel>();
				if (btnLbl != null) {
					btnLbl.text = DataMgr.GetString(5554);
				}
			}
			RefreshResetSelect();
		}
	}

	void OnTouchHelpBtn() {
		var script = TalsaRiaGongHuiSomeStateScript.CreateLong(5747, 5748, true);
		(script.GetComponentInChildren<UIPanel>()).depth = gameObject.GetComponent<UIPanel>().depth + 2;
	}
	
	/// <summary>
	/// Unchecks every slot radio so that no slot stays chosen after a refresh.
	/// </summary>
	void InitResetSelect() {
		if (isRestPanel) {
			int activeCount = info.GetActiveCount();
			
			for (int i = 0; i < restRadios.Length; ++i) {
				restRadios[i].Set(false);
			}
		}
	}

	/// <summary>
	/// Shows only as many slot radios as the item has active slots. For example, 3 active slots
	/// show radios 0 to 2.
	/// </summary>
	void RefreshResetSelect() {
		if (isRestPanel) {
			int activeCount = info.GetActiveCount();
			
			for (int i = 0; i < restRadios.Length; ++i) {
				restRadios[i].gameObject.SetActive(i < activeCount);
			}
		}
	}
	
	/// <summary>
	/// The local free count drops by one before the request, so the RefreshAll that runs after the
	/// reply shows the count that remains.
	/// </summary>
	void OnTouchLowXiLianBtn() {
		
		if (IsAllMax()) {
			Dialog.ShowBox(DataMgr.GetString(5281));
			return ;
		}
		
		if (coinfreetimes != 0) {
			--coinfreetimes;
		}
		
		ReqRestAttributeInfoFromServer(reqType.Store);
	}

	/// <summary>
	/// In refactor mode the save waits for the player to confirm in a box showing the item name.
	/// The effect starts 0.1 s after the save is sent and does not wait for the reply.
	/// </summary>
	void OnTouchApplyBtn() {
		Action action = () => {
			ComitChangeAttribute();
			PlayTiHuanFinishAnim(0.1f);
		};

		if (currentPanelShowType == panelShowType.refactor) {
			TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ShiPingAttributRest, info.name).OnClickSureDelegateEvent += delegate {
				action();
			};
		}
		else {
			action();
		}
	}

	void OnTouchAdvancedStoreXiLianBtn() {
		
		if (IsAllMax()) {
			Dialog.ShowBox(DataMgr.GetString(5281));
			return ;
		}
		
		ReqRestAttributeInfoFromServer(reqType.advancedStore);
	}
	
	void OnTouchHightXiLianBtn() {
		
		if (IsAllMax()) {
			Dialog.ShowBox(DataMgr.GetString(5281));
			return ;
		}
		
		if (crystalfreetimes != 0) {
			--crystalfreetimes;
		}
		
		ReqRestAttributeInfoFromServer(reqType.Crystal);
	}

	public void PlayTiHuanFinishAnim(float time) {
		StartCoroutine(DelayPlayCompoudFinishAnim(time));
	}
	
	/// <summary>
	/// Loads the effect onto the item icon after the delay and destroys it 0.8 s later.
	/// </summary>
	IEnumerator DelayPlayCompoudFinishAnim(float time) {
		yield return new WaitForSeconds(time);
		GameObject obj = TalsaRiaMgr.LoadControl(item.gameObject, "UIs/Amination/equipJingjieEff");
		yield return new WaitForSeconds(0.8f);
		Destroy(obj);
	}

	bool IsAllMax() {
		return info.IsAllMax();
	}
	
	/// <summary>
	/// True when the number of active slots equals MaxMedalsAttribute.
	/// </summary>
	bool IsDengJieMax() {
		return info.GetActiveCount() == Player.medals.MaxMedalsAttribute;
	}
	
	/// <summary>
	/// Black and white tints only change how the buttons look. The handlers still run and do their
	/// own checks: OnTouchReqRestBtn checks resetIndex, and the roll handlers check IsAllMax.
	/// </summary>
	void RefreshBtn() {
		if (isRestPanel) {
			if (resetIndex == DataMgr.invalidValue) {
				var spr = reqRestBtn.gameObject.GetComponentInChildren<UISprite>();
				if (spr != null) {
					spr.color = Color.black;
				}
			}
			else {
				var spr = reqRestBtn.gameObject.GetComponentInChildren<UISprite>();
				if (spr != null) {
					spr.color = Color.white;
				}
			}
		}
		
		if (IsAllMax()) {
			if (reqBtn != null) {
				var spr = reqBtn.GetComponentInChildren<UISprite>();
				if (spr != null) {
					spr.color = Color.black;
				}
			}
		}
		else {
			if (reqBtn != null) {
				var spr = reqBtn.GetComponentInChildren<UISprite>();
				if (spr != null) {
					spr.color = Color.white;
				}
			}
		}
	}
	
	void OnTouchTenHightXiLianBtn() {
		
		if (IsAllMax()) {
			Dialog.ShowBox(DataMgr.GetString(5281));
			return ;
		}
		
		ReqRestAttributeInfoFromServer(reqType.MutilCrystal);
	}
	
	/// <summary>
	/// A bding of zero or less shows string 5175; otherwise the text names the hero the item is
	/// bound to.
	/// </summary>
	void RefreshItemName() {
		
		if (itemNameStr != null) {
			ItemsData data = DataMgr.GetItem(info.id);
			itemNameStr.text = DataMgr.AddStringColor(data.quality, data.name);
		}
		
		if (info.bding <= 0) {
			equipWhoStr.text = DataMgr.GetString(5175);
		}
		else {
			equipWhoStr.text = string.Format(DataMgr.GetString(5553), DataMgr.GetHero(info.bding).Name);
		}
	}
	
	/// <summary>
	/// Rebuilds the item list from the ornament bag or the medal bag, depending on the current
	/// item's kind. It highlights the current item and sorts the list with SortShiPin.
	/// </summary>
	void InitItemList() {
		Helper.DestroyImmediateChildren(itemListGrid.gameObject);
		
		Action<Player.medals> func = (item) => {
			SelectSingleEquipScript tempScript = SelectSingleEquipScript.CreateHightLight(itemListGrid.gameObject, 1, false, item);
			
			tempScript.SetSelectItem(item.guid == info.guid);
			
			tempScript.OnTouchItemEvent += script_OnTouchItemEvent;
		};
		
		if (info.IsOrnament()) {
			foreach (Player.medals item in GameMgr.GamePlayer.Bag_Ornament.Values) {
				func(item);
			}
		}
		else {
			
			foreach (Player.medals item in GameMgr.GamePlayer.Bag_Medals.Values) {
				func(item);
			}
		}
		
		itemListGrid.sorting = UIGrid.Sorting.Custom;
		itemListGrid.onCustomSort = SortShiPin;
		
		itemListGrid.repositionNow = true;
		itemListGrid.Reposition();
		
		itemScrollView.ResetPosition();
	}
	
	/// <summary>
	/// Highlights only the entry whose info is the same object as the given item.
	/// </summary>
	void CloseAllEx(Player.medals info) {
		var lstRef = itemListGrid.GetChildList();
		
		foreach (Transform item in lstRef) {
			var tagRef = item.GetComponent<SelectSingleEquipScript>();
			tagRef.SetSelectItem(tagRef.info == info);
		}
	}
	
	/// <summary>
	/// Tapping the current item does nothing. Switching items drops any pending roll, after a
	/// confirmation box when one exists, and redraws everything with an empty right column.
	/// </summary>
	void script_OnTouchItemEvent(UiSingleEuip icon, int itemId) {
		var script = icon as SelectSingleEquipScript;

		if (script.info == info) {
			return ;
		}

		Action refreshShiPing = () => {
			refreshTagInfo = null;
			info = script.info;
			CloseAllEx(script.info);
			RefreshAll(null);
		};

		if (refreshTagInfo != null) {
			TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ChangeShiPing).OnClickSureDelegateEvent += delegate(TalsaRiaShopRefeshScript obj) {
				refreshShiPing();
			};
		}
		else {
			refreshShiPing();
		}
	}
	
	/// <summary>
	/// Sorts by quality from highest to lowest; items of equal quality compare as 0.
	/// </summary>
	int SortShiPin(Transform x, Transform y)
	{
		var xrlt = x.GetComponent<SelectSingleEquipScript>();
		var yrlt = y.GetComponent<SelectSingleEquipScript>();
		
		if (xrlt.info.quality > yrlt.info.quality) {
			return -1;
		} 
		else if (xrlt.info.quality < yrlt.info.quality) {
			return 1;
		}
		return 0;
	}
	
	/// <summary>
	/// onChange also fires when a radio is turned off, so only the radio being turned on updates
	/// SelectIndex.
	/// </summary>
	void OnChangeRadio1() {
		if (radios[0].value) {
			SelectIndex = reqType.Store;
		}
	}
	
	void OnChangeRadio2() {
		if (radios[1].value) {
			SelectIndex = reqType.advancedStore;
		}
	}
	
	void OnChangeRadio3() {
		if (radios[2].value) {
			SelectIndex = reqType.Crystal;
		}
	}
	
	void OnChangeRadio4() {
		if (radios[3].value) {
			SelectIndex = reqType.MutilCrystal;
		}
	}
	
	/// <summary>
	/// Sends the roll kind chosen by the radios; each handler refuses to roll when all attributes
	/// are at their maximum.
	/// </summary>
	void OnTouchReqBtn() {
		switch (SelectIndex) {
		case reqType.Store:
			OnTouchLowXiLianBtn();
			break;
		case reqType.advancedStore:
			OnTouchAdvancedStoreXiLianBtn();
			break;
		case reqType.Crystal:
			OnTouchHightXiLianBtn();
			break;
		case reqType.MutilCrystal:
			OnTouchTenHightXiLianBtn();
			break;
		}
	}
	
	/// <summary>
	/// Slot radios store 1-based indices, so radio 0 selects slot 1.
	/// </summary>
	void OnChangeRestRadios1() {
		if (restRadios[0].value) {
			resetIndex = 1;
			RefreshBtn();
		}
	}
	
	void OnChangeRestRadios2() {
		if (restRadios[1].value) {
			resetIndex = 2;
			RefreshBtn();
		}
	}
	
	void OnChangeRestRadios3() {
		if (restRadios[2].value) {
			resetIndex = 3;
			RefreshBtn();
		}
	}
	
	void OnChangeRestRadios4() {
		if (restRadios[3].value) {
			resetIndex = 4;
			RefreshBtn();
		}
	}
	
	void OnChangeRestRadios5() {
		if (restRadios[4].value) {
			resetIndex = 5;
			RefreshBtn();
		}
	}
	
	/// <summary>
	/// Without a chosen slot it shows hint 5611 and sends nothing.
	/// </summary>
	void OnTouchReqRestBtn() {
		if (resetIndex == DataMgr.invalidValue) {
			Dialog.ShowInfo(DataMgr.GetString(5611));
			return ;
		}
		
		SendRestMessage(resetIndex);
	}
	
	/// <summary>
	/// Sends the chosen 1-based slot as "num". On success the result becomes the pending roll, bags
	/// are updated, and the panel is redrawn with the slot choice kept. Unlike a normal roll, apply
	/// is shown whether or not any value went up.
	/// </summary>
	void SendRestMessage(int restIndex) {
		if (reqMessageing == true) {
			return;
		}

		LitJson.JsonData req = Helper.GetNewJsonWithPlayerId();

		int guid = 0;

		string pname = string.Empty;

		if (info.IsOrnament()) {
			guid = info.guid;
			pname = "ornamentresetatr";
		}
		else {
			guid = info.guid;
			pname = "medalresetatr";
		}

		req["guid"] = guid;
		req["num"] = restIndex;

		reqMessageing = true;

		Message.Send(pname, req, jsd => {
			reqMessageing = false;

			var error = (int)jsd["error"];
			
			if (error == 0) {
				if (refreshTagInfo == null) {
					refreshTagInfo = new Player.medals();
				}
				
				Player.medals tag = refreshTagInfo;
				tag.Clone(info);
				tag.ParseAddtionAttrByJson(jsd["deputyatr"]);

				GameMgr.GamePlayer.UpdatePlayerBags(jsd);
				
				RefreshAll(tag, false);

				TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);

				applyBtn.gameObject.SetActive(true);
			}
			else {
				Dialog.ShowInfo(DataMgr.GetString(error));
			}
		});
	}
}
