/*
 * Shows what advancing the selected hero's equipment will cost, as a panel inside the parent
 * equipment panel: coin totals, the materials for the selected slot, and a before/after attribute
 * row for each of the four slots. Create attaches it to the parent and stores the parent
 * reference, which Start uses to build the four grid rows, hook material clicks and register for
 * the parent's selection callback. Selecting a slot refreshes icons, money and attribute rows. The
 * advance button checks locally, sends a server message and applies the reply to coins, equips,
 * skills and items. Clicking a material opens or reuses a detail sub-panel, which reports back
 * through CloseSecondUIOver.
 */
using UnityEngine;
using System;
using LitJson;
using System.Collections.Generic;

//需求合成道具界面
public class TalsaRiaEquipStrenghNeedPanel : MonoBehaviour {

	public UIButton updateItemLvlBtn;				//进阶装备按钮
	public UILabel updateAllItemMoney;				//一键进阶花费
    public UILabel selfMoney;						//玩家拥有金币
    public UILabel consumeMoney;					//消耗金币

	public UIGrid JieUpGrid;						//推荐列表
    public GameObject[] matrialList;				//材料
    /// <summary>
    /// Created on the first material click and reused after that; CloseSecondUIOver clears it.
    /// </summary>
    private TalsaRiaMatrialDetailInfoPanel secondScript;//二级界面脚本
	private TalsaRiaEquipInfoPanelScript parentScript;	//父级脚本
    /// <summary>
    /// Last slot index passed to OnEquipStrenghNeedPanelSelectItem; the coin-exchange callback uses
    /// it to refresh money.
    /// </summary>
    private int selectIndex;
    /// <summary>
    /// Static, so it is shared by every instance; OnEnable sets it false only while it replays the
    /// selection, then sets it back to true.
    /// </summary>
    public static bool needCloseSecondPanel = true;
	/// <summary>
	/// Item id of the last clicked material; clicking the same id again returns early, and
	/// CloseSecondUIOver resets it to 0 so the next click opens the sub-panel again.
	/// </summary>
	private int lastItemId;   						//上一个选中的id
	/// <summary>
	/// Set on disable so the next OnEnable re-syncs with the parent's current selection; Create
	/// starts it false, so the first enable does nothing and Start does the setup.
	/// </summary>
	private bool needRefreshItemItem;

	/// <summary>
	/// Loads the prefab under the parent's GameObject and keeps the parent reference, which must be
	/// set before Start runs because Start dereferences it.
	/// </summary>
	public static TalsaRiaEquipStrenghNeedPanel Create(TalsaRiaEquipInfoPanelScript parentScript) {
	 	TalsaRiaEquipStrenghNeedPanel temp = TalsaRiaMgr.LoadControl<TalsaRiaEquipStrenghNeedPanel>(parentScript.gameObject, "UIs/EquipList/Prefabs/EquipStrenghNeedPanel") as TalsaRiaEquipStrenghNeedPanel ;
        temp.needRefreshItemItem = false;
		temp.parentScript = parentScript;
		return temp;
	}

	void OnDisable(){
		needRefreshItemItem = true;
	}

	/// <summary>
	/// Runs only after a disable: replays the selection and material refresh for
	/// parentScript.selectId, then puts the parent back into the compound-info state with its back
	/// control enabled.
	/// </summary>
	void OnEnable(){
		if(needRefreshItemItem){
			needCloseSecondPanel = false;
			OnEquipStrenghNeedPanelSelectItem(parentScript.selectId);
			RefreshMatrialItemInfo(parentScript.selectId);
			needRefreshItemItem = false;
	        parentScript.enableBack.enabled = true;
	        parentScript.windowsState = TalsaRiaEquipInfoPanelScript.WindowsState.ShowCompoundInfo;
	        needCloseSecondPanel = true;
		}
	}

	void Start() {
        // Hides the parent's equip preview while this panel is open; OnDestroy shows it again.
        if (parentScript != null && parentScript.showEquip != null) {
            parentScript.showEquip.gameObject.SetActive(false);
            parentScript.showEquipAttribute.gameObject.SetActive(false);
        }

		// Builds the four attribute rows that RefreshItemInfo later reads by child index 0 to 3,
		// so they must exist before the first refresh below.
		for (int i = 0; i < 4; i++) {
			TalsaRiaEquipCurrentScript.Create(JieUpGrid.gameObject, null, null, null);
		}
        // Each material slot must carry a NewUiSingleBag; its click reports the slot index to
        // OnSelectMarialItem.
        foreach (GameObject obj in matrialList) {
            NewUiSingleBag script = obj.GetComponent<NewUiSingleBag>();
            script.clickSelectDelegateEvent += OnSelectMarialItem;
        }

        // Registers for the parent's slot selection; OnDestroy removes the same delegate.
        parentScript.AddBagScriptDelegate(OnEquipStrenghNeedPanelSelectItem);
        OnEquipStrenghNeedPanelSelectItem(parentScript.selectId);
		RefreshMatrialItemInfo(parentScript.selectId);
        RefreshBtnColor();
		//进阶按钮事件绑定
		EventDelegate.Add(updateItemLvlBtn.onClick,OnClickUpdateItemLvlBtn);
	}

	private void OnClickUpdateItemLvlBtn() {
		 Equip equipItem = parentScript.GetSelectItem();
        // Checks the selected item first. A material or level failure shows a message. A money
        // failure opens the coin exchange window, whose confirm refreshes money and button colors.
        // Each of these returns without sending.
        switch (Helper.CheckShengji(parentScript.GetSelectItem()))
        {
            case Helper.ErrorCode.cailiao:
                Dialog.ShowBox(DataMgr.GetString(23));
                return;
            case Helper.ErrorCode.Lv:
                Dialog.ShowBox(string.Format(DataMgr.GetString(71), equipItem.GetCurrentDengjieMaxLv()));
                return;
            case Helper.ErrorCode.money:
                TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin).OnClickSureDelegateEvent += delegate(TalsaRiaShopRefeshScript obj) { RefreshMoney(selectIndex); RefreshBtnColor(); };
                return;
        }
		JsonData jsd = Helper.GetNewJsonWithPlayerId();
		// Pets are identified by GUID, other heroes by id.
		bool isPet = parentScript.selectHero is Pet;
		if (isPet) {
			Pet pet = parentScript.selectHero as Pet;
			jsd["guid"] = pet.GUID;
		} else{
			jsd["id"] = parentScript.GetSelectHeroId();
		}
		string oldMessageType = "heroequipqallup";
		// The callback runs when the server replies; on success it applies the returned state, and
		// on error it maps the error id to a message.
		Message.Send(oldMessageType, jsd, delegate(JsonData item) {
			if (Helper.CheckBackMessageError(item)) {
				int oldCoinNum = GameMgr.GamePlayer.COIN;
				//更新玩家主界面的资源
				//增加进阶花销
				int decreaseValue = oldCoinNum - (int)item["gamecoin"];
				StatisticsScript.UseMoney(decreaseValue, StatisticsScript.UseMoneyType.EquipUp);
				TalsaRiaMainIconscripts.UpdateMainIconsDatas(item);
				// Saved so the selection can be restored with OnSelectItem at the end, after the
				// per-slot loop has called OnSelectItem for each slot.
				int oldSelectId = parentScript.selectId;

				//מעדכן הציוד
				JsonData heroEquips;
				// equips may arrive as a JSON string or as an already parsed value; both are
				// handled the same way.
				if (item["equips"].IsString)
					heroEquips = JsonMapper.ToObject(item["equips"].ToString());
				else
					heroEquips = item["equips"];

				//技能开启提示
				parentScript.selectHero.heroStar = (int)item["skillopen"];
				// Checks the first unlock threshold and then the second (1 and 2 for pets, 2 and 3
				// otherwise). The matching skill is read from the hero's skill list at an index
				// one lower for pets, so at most one notice shows.
				if (parentScript.selectHero.NotifySkillCanAdd(parentScript.selectHero is Pet ? 1 : 2)) {
					JsonData skills = JsonMapper.ToObject(parentScript.selectHero.Data.Skills);
					int skillIndex = 1;
					if (parentScript.selectHero is Pet) {
						skillIndex = 0;
					}
					SkillData skill = DataMgr.GetSkill((int)skills[skillIndex], 1);
					Dialog.ShowBoxNoBox(string.Format(DataMgr.GetString(5410), skill.Name));
				} else if (parentScript.selectHero.NotifySkillCanAdd(parentScript.selectHero is Pet ? 2 : 3)) {
					JsonData skills = JsonMapper.ToObject(parentScript.selectHero.Data.Skills);
					int skillIndex = 2;
					if (parentScript.selectHero is Pet) {
						skillIndex = 1;
					}
					SkillData skill = DataMgr.GetSkill((int)skills[skillIndex], 1);
					Dialog.ShowBoxNoBox(string.Format(DataMgr.GetString(5410), skill.Name));
				}

				// Each index of the returned equips is treated as an EquipType, then updated,
				// refreshed and animated.
				for (int i = 0; i < heroEquips.Count; i ++) {
					parentScript.selectHero.UpdateEquipDengji((EquipType)i);
					RefreshItemIconInfo(i);
					parentScript.PlayShengJieAnition((EquipType)i);
				}

				// For each returned item, the drop from the locally held count is logged as used
				// before the count is overwritten; holding 10 and receiving 7 logs 3.
				if (item.ContainsKey("haveitems")) {
					JsonData havaItems;
					if (item["haveitems"].IsString)
						havaItems = JsonMapper.ToObject(item["haveitems"].ToString());
					else
						havaItems = item["haveitems"];
					for (int i = 0; i < havaItems.Count; i++) {
						int itemId = (int)havaItems[i]["id"];
						int itemCount = (int)havaItems[i]["num"];
						int sourceItemCount = GameMgr.GamePlayer.GetItemNum(itemId);
						StatisticsScript.UseItem(DataMgr.GetItemName(itemId), sourceItemCount - itemCount);
						GameMgr.GamePlayer.SetItemNum(itemId, itemCount);
					}
				}

				//进阶，提升进阶节日活动强化马上强化
				if (GameMgr.EveryDayOpenUi != EveryDayOpenUIType.type_0) {
					GameMgr.IsHaveEveryDayActivity = true;
				}
				// The fight power shown in the role window is passed as the old value and the
				// hero's recomputed power as the new one.
				BattleValueTipScript.Create(parentScript.selectHero.ID, NewUiRoleMsgWindow.inst.GetFightCapacityValue(), parentScript.selectHero.GetFightCapacity());

				parentScript.Up2LvUpPanel();
				parentScript.OnSelectItem(oldSelectId);
                NewUiRoleMsgWindow.RefresgFightValueTips();
			} else {
				// Error 71 is formatted with the item's max level for its current tier, error 21
				// is shown with string id -2042, and any other id is used directly as the string
				// id.
				int wErrorId = Helper.GetErrorId(item);
				if (wErrorId == 71) {
					Dialog.ShowBox(string.Format(DataMgr.GetString(wErrorId), equipItem.GetCurrentDengjieMaxLv()));
				}
				else
					Dialog.ShowBox(DataMgr.GetString((wErrorId) == 21 ? -2042 : wErrorId));
			}
		});
	}

	/// <summary>
	/// Called by the parent's selection callback, Start and OnEnable: it clears material
	/// highlights, then refreshes the icon, money and all four attribute rows for the given slot
	/// index.
	/// </summary>
	public void OnEquipStrenghNeedPanelSelectItem(int index) {
        SetAllBagSelectImage(false);
		RefreshItemIconInfo(index);
		RefreshMoney(index);
        RefreshItemInfo(index);
        selectIndex = index;
	}

	void OnDestroy() {
        // Skips the icon refresh when the parent is in the UpdateItemLvl state; otherwise it
        // re-selects the parent's slot, hides the detail sub-panel and restores the parent's
        // preview.
        if (parentScript) {
            parentScript.SubBagScriptDelegate(OnEquipStrenghNeedPanelSelectItem);
            if (parentScript.windowsState != TalsaRiaEquipInfoPanelScript.WindowsState.UpdateItemLvl) {
                RefreshItemIconInfo(parentScript.selectId);
            }

            if (secondScript != null) {
                secondScript.gameObject.SetActive(false);
            }

            parentScript.showEquip.gameObject.SetActive(true);
            parentScript.showEquipAttribute.gameObject.SetActive(true);
            
        }
	}

	//刷新装备图标信息
	private void RefreshItemIconInfo(int index) {
		//刷新单个装备
		Equip equipItem = parentScript.selectHero.GetEquipItem((EquipType)index);
        int iMaxJinjieLevel = DataMgr.GetMaxEquipJinJie();
        // An item at the top tier, judged by its current tier or by QUA, closes the parent UI
        // instead of being selected.
        if (equipItem.GetCurrentDengjie() == iMaxJinjieLevel ||
            equipItem.QUA == iMaxJinjieLevel) {
            parentScript.CloseUi();
            return;
        }
		parentScript.OnSelectItem(index);
	}

	//刷新金币信息
	public void RefreshMoney(int index) {
		Equip equipItem = parentScript.selectHero.GetEquipItem((EquipType)index);
		// The all-slots cost comes from the hero and the per-slot cost from the selected equip;
		// the per-slot cost is shown as 0 once the equip is at the top tier.
		updateAllItemMoney.text = parentScript.selectHero.GetAutoEquitItemJingJieMoney().ToString();
		selfMoney.text = GameMgr.GamePlayer.COIN.ToString();
		consumeMoney.text = equipItem.GetCurrentJingjieMoney().ToString();
        if (equipItem.GetCurrentDengjie() == DataMgr.GetMaxEquipJinJie()) {
            consumeMoney.text = "0";
        }
		//更改颜色
		if (GameMgr.GamePlayer.COIN < equipItem.GetCurrentJingjieMoney()) {
			consumeMoney.color = Color.red;
		} else {
			consumeMoney.color = Color.white;
		}
	}

	//刷新左右属性加成
	public void RefreshItemInfo(int index) {
		// Holds up to four attribute strings, one per entry in the configured display list.
		String[] str = new String[4];
		for (EquipType wJinjieEquipType = EquipType.WEAPON; (int)wJinjieEquipType < 4; wJinjieEquipType++) {
			//当前强化装备
			Equip equipItem = null;
			equipItem = parentScript.selectHero.GetEquipItem(wJinjieEquipType);
			//现在的装备强化之后的装备
			Equip newItem = new Equip(equipItem);
			newItem.EquipUpDengJie(parentScript.selectHero.ID);
			newItem.CalcAttribute();
            Transform gridChild = JieUpGrid.GetChild((int)wJinjieEquipType);
            List<DataMgr.EquipLvup> array = DataMgr.GetFormatEquipLvupShowArray(equipItem.ItemId);// 属性值有升有降这里面只有配置了右侧显示的
            // 如果达到最大等级满星都要特殊处理
            if (equipItem.LV == DataMgr.GetEquipMaxLv() || equipItem.GetCurrentDengjie() == DataMgr.GetMaxEquipJinJie()) {
                int value = 0;
                foreach (DataMgr.EquipLvup temp in array) {
                    str[value++] = Helper.GetShowResultFormatValue(equipItem, (DataMgr.ItemAttributeUpValue)temp.type).ToString();
                }
            } else {
                int value = 0;
                foreach (DataMgr.EquipLvup temp in array) {
                    str[value++] = Helper.FormatShowRightLabelString(Helper.GetShowResultFormatValue(equipItem, (DataMgr.ItemAttributeUpValue)temp.type),
                                                Helper.GetShowResultFormatValue(newItem, (DataMgr.ItemAttributeUpValue)temp.type));
                }
            }
			if (gridChild == null)
			    continue;
			TalsaRiaEquipCurrentScript script = gridChild.gameObject.GetComponent<TalsaRiaEquipCurrentScript>();
			script.RefreshInfo(array,newItem,str,DataMgr.GetHeroAttrubute(parentScript.selectHero.ID));		
			JieUpGrid.Reposition();
			JieUpGrid.repositionNow = true;
		}
	
	}

	//刷新需要材料的信息
	public void RefreshMatrialItemInfo(int index) {
		Equip equipItem = parentScript.selectHero.GetEquipItem((EquipType)index);

		// Looks up the recipe for the next quality (QUA + 1) for this hero and equip type. A
		// result of 0 leaves the material slots as they were and only updates the button.
		int mixEffectId  = DataMgr.GetEquip(parentScript.selectHero.ID, equipItem.TYPE, equipItem.QUA + 1);

        SetAllBagSelectImage(false);

		if (mixEffectId != 0){
			//材料的种类
			int mixCount = DataMgr.GetMixMaterialKindCount(mixEffectId);
			// A single material kind uses the middle slot and hides the other two, so at least
			// three slots are needed.
			if (mixCount == 1) {
				matrialList[0].SetActive(false);
				matrialList[1].SetActive(true);
				matrialList[2].SetActive(false);
				NewUiSingleBag singleBagScript = matrialList[1].GetComponentInChildren<NewUiSingleBag>();
				if (singleBagScript != null) {
					int itemId = DataMgr.GetFirstMixMaterialItemId(mixEffectId);
                    singleBagScript._iconId = itemId;
                    singleBagScript.m_icon.spriteName = DataMgr.GetIcon(itemId);
					singleBagScript.m_quality.spriteName = DataMgr.GetQuality(itemId);
					UILabel label = Helper.GetItemByName<UILabel>(singleBagScript.gameObject, "Count");
					if (label != null) {
						int itemNum = DataMgr.GetFirstMixMaterialItemCount(mixEffectId);
						int haveItemNum = GameMgr.GamePlayer.GetItemNum(itemId);
						// Counts read owned/needed, for example 3/5, with the owned part wrapped
						// in color markup when it is short.
						if (haveItemNum < itemNum) {
							label.text = "[ff0000]" + haveItemNum + "[-]" + "/" + itemNum;
						} else {
							label.text = haveItemNum + "/" + itemNum;
						}
                        singleBagScript.enableRefsh = false;
					}
				}
			} else {
				// With several kinds, slot i shows the i-th material; slots at or past the kind
				// count are hidden and unhighlighted.
				for (int i = 0; i < matrialList.Length; i++) {
					
					if (i >= mixCount) {
                        SetBagSelectImage(i, false);
						matrialList[i].SetActive(false);
						continue;
					}
					matrialList[i].SetActive(true);
					//有效材料所在表中的第几个数据
					NewUiSingleBag singleBagScript = matrialList[i].gameObject.GetComponentInChildren<NewUiSingleBag>();
					//获取具体的材料
                    int itemId = DataMgr.GetMixMaterialItemId(mixEffectId, i);
					if (singleBagScript != null) {
						//品质
						singleBagScript._iconId = itemId;
						singleBagScript.m_quality.spriteName = DataMgr.GetQuality(itemId);
						singleBagScript.m_icon.spriteName = DataMgr.GetIcon(itemId);
                        singleBagScript.enableRefsh = false;
						UILabel label = Helper.GetItemByName<UILabel>(singleBagScript.gameObject, "Count");
						if (label != null) {
							int haveItemNum = GameMgr.GamePlayer.GetItemNum(itemId);
							int itemNum = DataMgr.GetMixMaterialItemCount(mixEffectId, i);
							if (haveItemNum < itemNum) {
								label.text = "[ff0000]" + haveItemNum + "[-]" + "/" + itemNum;
							} else {
								label.text = haveItemNum + "/" + itemNum;
							}
						}
					}
				}
			}
        }
        RefreshBtnColor();
	}

    private void SetAllBagSelectImage(bool show) {
        for (int i = 0; i < matrialList.Length; i++) {
            SetBagSelectImage(i, show);
        }
    }

    private void SetBagSelectImage(int i,bool show) {
        // Expects a child named SelectImage under the slot.
        GameObject selectZone = Helper.FindFirstAllItemByName(matrialList[i], "SelectImage");
        selectZone.SetActive(show);
    }

	private void SetAllMatrialList(bool show) {
		foreach(GameObject obj in matrialList) {
			obj.SetActive(show);
		}
	}

    private void RefreshBtnColor() {
        Equip equipItem = parentScript.GetSelectItem();
        Helper.ErrorCode ret = Helper.CheckShengji(equipItem);
        // Black when CheckShengji reports any error for the selected item, white otherwise.
        if (ret != Helper.ErrorCode.None) {
            updateItemLvlBtn.defaultColor = Color.black;
            updateItemLvlBtn.hover = Color.black;
            updateItemLvlBtn.pressed = Color.black;
            updateItemLvlBtn.disabledColor = Color.black;
        } else {
            updateItemLvlBtn.defaultColor = Color.white;
            updateItemLvlBtn.hover = Color.white;
            updateItemLvlBtn.pressed = Color.white;
            updateItemLvlBtn.disabledColor = Color.white;
        }
        //修复按钮变换颜色后，变色失效问题
        updateItemLvlBtn.enabled = false;
        updateItemLvlBtn.enabled = true;
    }

	/// <summary>
	/// Called when the detail sub-panel has finished closing. It drops the reference and lastItemId
	/// so the next material click creates a fresh panel, then returns the parent to the quality
	/// state with its role selector shown.
	/// </summary>
	public void CloseSecondUIOver() {
		lastItemId = 0;
		if (secondScript != null) {
			secondScript = null;
		}

		parentScript.ShowRoleSelectPanel(true);
		parentScript.SetWinState(TalsaRiaEquipInfoPanelScript.WindowsState.UpdateItemQuality);
        SetAllBagSelectImage(false);
	}

    public void CloseSecondUI() {
        // Does nothing when no sub-panel is open.
        if (secondScript != null) {
            secondScript.OnBackBtn();
        }
	}

    private void OnSelectMarialItem(int gidId) {

        // The clicked slot is highlighted even on a repeated click; the item id comes from that
        // slot's NewUiSingleBag.
        SetAllBagSelectImage(false);
        SetBagSelectImage(gidId, true);
	    int itemId =  matrialList[gidId].GetComponent<NewUiSingleBag>().ItemId;
        //如果是重复点击，直接返回，否则记录上一个ID
        if (itemId == lastItemId) {
            return;
        }
        lastItemId = itemId;

        // A new id creates or re-inits the sub-panel, slides it in, switches the parent to the
        // compound-info state and hides its role selector.
        if (secondScript == null) {
			secondScript = TalsaRiaMatrialDetailInfoPanel.Create(itemId,parentScript, this);
		} else {
            secondScript.Init(itemId);
		}

		secondScript.GetComponent<TweenPosition>().PlayForward();
		parentScript.SetWinState(TalsaRiaEquipInfoPanelScript.WindowsState.ShowCompoundInfo);
		parentScript.ShowRoleSelectPanel(false);
	}
}
