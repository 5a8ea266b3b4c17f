/*
 * Runs the equipment-strengthening panel for the hero or pet selected in the parent equip-info
 * panel. It shows the selected slot's next-level stat preview and the material it needs, and sends
 * single-slot or all-slot level-up requests to the server. The parent owns the selection
 * (selectHero, selectId) and calls OnSelectItem through a delegate that is registered in Start and
 * removed in OnDestroy. Server replies go through ProcessMessageBack or
 * ProcessAllItemLvUpMessageBack, which write bag counts and equipment levels and then redraw.
 * Clicking the material icon opens a material-detail panel, held in secondScript until it reports
 * back through CloseSecondUIOver.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class TalsaRiaEquipStrenghPanel : MonoBehaviour
{
    public UIButton autoUpdateItemLvlBtn;
    public UIButton updateItemLvlBtn;
    public UIButton updateAllItemLvlBtn;
    public UILabel updateAllItemMoney;
    public UILabel selfMoney;
    public UILabel consumeMoney;
    public UILabel attInfo;
    public UILabel defInfo;
    public UILabel hpInfo;
    public UILabel agileInfo;
    public NewUiSingleBag matrial;

    /// <summary>
    /// The open material-detail panel, or null. OnSelectMarialItem creates it on first use, and
    /// CloseSecondUIOver or OnDestroy drops the reference.
    /// </summary>
    private TalsaRiaMatrialDetailInfoPanel secondScript;
    private TalsaRiaEquipInfoPanelScript parentScript;
    private TalsaRiaAutoUpdateMaxLvPanel secondPanel;

    /// <summary>
    /// -1 means no slot has been drawn yet. OnSelectItem sets it, and OnEnable skips its redraw
    /// while it is still -1.
    /// </summary>
    private int reqItemIndex = -1;
    /// <summary>
    /// Blocks a second all-slot request while one is pending. It is set just before Message.Send
    /// and cleared in both branches of the reply callback.
    /// </summary>
    private bool isSend = false;
    private static TalsaRiaShopRefeshScript.OnClickSureDelegate adl;

    /// <summary>
    /// Loads the panel prefab under the parent panel's GameObject and links it back. parentScript
    /// must be set here, because Start dereferences it straight away.
    /// </summary>
    public static TalsaRiaEquipStrenghPanel Create(TalsaRiaEquipInfoPanelScript parentScript)
    {
        string equipEquipPanelStr = "UIs/EquipList/Prefabs/EquipStrenghPanel";
        TalsaRiaEquipStrenghPanel script = TalsaRiaMgr.LoadControl<TalsaRiaEquipStrenghPanel>(parentScript.gameObject, equipEquipPanelStr);
        script.parentScript = parentScript;
        return script;
    }
    void Start()
    {
        // Subscribes to later slot changes in the parent. OnDestroy removes the same method.
        parentScript.AddBagScriptDelegate(OnSelectItem);

        // Draws the slot the parent already has selected, without waiting for a selection change.
        OnSelectItem(parentScript.selectId);

        EventDelegate.Add(autoUpdateItemLvlBtn.onClick, OnAutoUpdateAllItemLvlBtn);
        EventDelegate.Add(updateItemLvlBtn.onClick, OnUpdateItemLvlBtn);
        // Both the all-slots button and the auto button end in SendAutoUpdateMaxLv. Only the auto
        // button's handler checks coins and max level before sending.
        EventDelegate.Add(updateAllItemLvlBtn.onClick, OnUpdateItemMaxLvlBtn);

        matrial.clickSelectDelegateEvent += OnSelectMarialItem;

        RefreshBtnColor();
    }
    /// <summary>
    /// Redraws the last shown slot's material and the button colour each time the panel is
    /// re-enabled, but only after a slot has been drawn once.
    /// </summary>
    void OnEnable()
    {
        if (reqItemIndex != -1)
        {
            RefreshMatrial(reqItemIndex);
            RefreshBtnColor();
        }
    }
    /// <summary>
    /// Stops at the first failed check, shows its message and returns false. The checks run in this
    /// order: the item is at the global max level; the item is at its current grade's cap; the
    /// item's level is at or above the hero's level while the hero is at or above the configured
    /// EquipUpLimit; the hero-side level check for all slots (CheckAll) or for this slot's type
    /// only. Example: with EquipUpLimit 60 and a level 60 hero, a level 60 item is refused at the
    /// third check, but a level 59 hero passes it.
    /// </summary>
    bool CanUpdateEquip(bool CheckAll)
    {
        Equip selectItem = parentScript.GetSelectItem();
        //满级
        if (selectItem.LV == DataMgr.GetEquipMaxLv())
        {
            Dialog.ShowBox(DataMgr.GetString(69)); return false;
        }
        //突破等级上限
        if (selectItem.LV == selectItem.GetCurrentDengjieMaxLv())
        {
            Dialog.ShowBox(DataMgr.GetString(70)); return false;
        }

        if (selectItem.LV >= parentScript.selectHero.LV && parentScript.selectHero.LV >= (int)DataMgr.Config["EquipUpLimit"])
        {
            Dialog.ShowBox(DataMgr.GetString(-2043));
            return false;
        }
        if (CheckAll)
        {
            if (parentScript.selectHero.CheckEquipItemLvEqualHeroLv() == false)
            {
                Dialog.ShowBox(DataMgr.GetString(-2043));
                return false;
            }
        }
        else
        {
            if (parentScript.selectHero.CheckEquipItemLvEqualHeroLvByType(selectItem.TYPE) == false)
            {
                Dialog.ShowBox(DataMgr.GetString(-2043));
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Compares the player's coins with the cost of raising all slots. If coins fall short, it
    /// opens the coin-exchange shop and stops; otherwise it refuses when CheckEquipItemLvMax is
    /// true and sends the request when it is false.
    /// </summary>
    void OnAutoUpdateAllItemLvlBtn()
    {
        if (parentScript == null || parentScript.selectHero == null) return;
        int needMoney = parentScript.selectHero.GetAutoUpdateEquitItemMoney();
        if (GameMgr.GamePlayer.COIN < needMoney)
        {
             TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin);
            return;
        }
        //判断是否可以升级
        if (parentScript.selectHero.CheckEquipItemLvMax())
        {
            Dialog.ShowBox(DataMgr.GetString(-2042));
            return;
        }
        SendAutoUpdateMaxLv(parentScript.selectHero);
    }

    /// <summary>
    /// Sends the request that raises every slot at once. A pet is sent by GUID with
    /// 'petequipablelvup', a hero by ID with 'heroequipablelvup'. On success the reply goes to
    /// ProcessAllItemLvUpMessageBack; on failure, error id 21 is shown as string -2042 and any
    /// other id as its own string.
    /// </summary>
    void SendAutoUpdateMaxLv(Hero hero)
    {
        if (isSend) return;
        string messageName = string.Empty;
        var jd = Helper.GetNewJsonWithPlayerId();
        var isPet = (hero is Pet);
        if (isPet)
        {
            var pet = hero as Pet;
            jd["guid"] = pet.GUID;
            messageName = "petequipablelvup";
        }
        else
        {
            jd["id"] = hero.ID;
            messageName = "heroequipablelvup";
        }
        // Set before sending so that clicks made while waiting return early at the guard above.
        isSend = true;
        Message.Send(messageName, jd, (JsonData jsd) =>
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                ProcessAllItemLvUpMessageBack(jsd, true);
                NewUiRoleMsgWindow.RefresgFightValueTips();
                isSend = false;
            }
            else
            {
                isSend = false;
                int id = Helper.GetErrorId(jsd);
                Dialog.ShowBox(DataMgr.GetString(id == 21 ? -2042 : id));
            }
        });
    }
    void OnUpdateItemMaxLvlBtn()
    {
        SendAutoUpdateMaxLv(parentScript.selectHero);
    }
    /// <summary>
    /// Runs the per-slot checks (CheckAll false), then sends a normal, non-auto level-up for the
    /// selected slot.
    /// </summary>
    void OnUpdateItemLvlBtn()
    {
        if (CanUpdateEquip(false) == false) return;
        SendOneItemLvup(false);
    }
    /// <summary>
    /// Steps EquipType from WEAPON up to integer value 3 and returns true as soon as one slot can
    /// level up. It returns false only when no slot in that range can.
    /// </summary>
    bool AllItemCanLevelUp()
    {
        EquipType type = EquipType.WEAPON;
        for (; (int)type < 4; type++)
        {
            //判断单个装备是否可以升级
            if (parentScript.selectHero.CheckEquitItemCanLvUp(type))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Whitens the all-slots button when any slot can level up and darkens it otherwise. It runs in
    /// Start, on re-enable and after each all-slot reply.
    /// </summary>
    public void RefreshBtnColor()
    {
        //判断是否可以升级按钮
        if (AllItemCanLevelUp())
        {
            Helper.SetButtonBackGropuImageWhiteColor(updateAllItemLvlBtn);
        }
        else
        {
            Helper.SetButtonBackGropuImageBlackColor(updateAllItemLvlBtn);
        }
    }
    void ProcessAllItemLvUpMessageBack(JsonData jsd, bool playAni)
    {
        // RefreshAllItem below calls the parent's OnSelectItem for every slot, so the current
        // selection is saved here and passed to OnSelectItem at the end.
        int itemIndex = parentScript.selectId;

        // 'haveitems' may arrive as a JSON string or as an array. In each entry, num is the new
        // absolute count, and the drop from the old count is logged as usage. Example: 10 held and
        // a reply num of 7 logs 3 used and stores 7.
        if (jsd.ContainsKey("haveitems"))
        {
            string haveitemsKey = "haveitems";
            JsonData haveitems = null;
            if (jsd[haveitemsKey].IsString)
            {
                haveitems = JsonMapper.ToObject(jsd[haveitemsKey].ToString());
            }
            else
            {
                haveitems = jsd[haveitemsKey];
            }
            for (int i = 0; i < haveitems.Count; i++)
            {
                int id = (int)haveitems[i]["id"];
                int num = (int)haveitems[i]["num"];
                int lastNum = GameMgr.GamePlayer.GetItemNum(id);
                StatisticsScript.UseItem(DataMgr.GetItemName(id), lastNum - num);
                GameMgr.GamePlayer.SetItemNum(id, num);
            }
        }

        string heroequipsKey = "heroequips";
        string petequipsKey = "petequips";
        JsonData heroequips = null;
        // New levels arrive under 'heroequips' for heroes or 'petequips' for pets, again as a
        // string or an array. If neither key is present, no level changes.
        if (jsd.ContainsKey(heroequipsKey))
        {
            if (jsd[heroequipsKey].IsString)
            {
                heroequips = JsonMapper.ToObject(jsd[heroequipsKey].ToString());
            }
            else
            {
                heroequips = jsd[heroequipsKey];
            }
        }
        else if (jsd.ContainsKey(petequipsKey))
        {
            if (jsd[petequipsKey].IsString)
            {
                heroequips = JsonMapper.ToObject(jsd[petequipsKey].ToString());
            }
            else
            {
                heroequips = jsd[petequipsKey];
            }
        }
            
        if (heroequips != null)
        {
            // Entry i belongs to slot (EquipType)i, and its first element is that slot's new
            // level.
            for (int i = 0; i < heroequips.Count; i++)
            {
                int lv = (int)heroequips[i][0];

                Equip equip = parentScript.selectHero.GetEquipItem((EquipType)i);
                // The animation plays only when the level actually rose, for example from 12 to 15
                // but not from 15 to 15. The comparison is made before the level is overwritten.
                var isPlay = equip.LV < lv;  //是否播放
                equip.EquipUpLvToSpecifiedLv(lv);
                DataMgr.GetEquipLvToSpLvUpNeedNum(equip.ItemId, equip.GetEquipDengjiToLv(), Helper.ConvertLvToDengjieLv(lv, equip.GetCurrentDengjie()));
                equip.CalcAttribute();
                if (isPlay)
                {
                    parentScript.PlayLvUpAnition(equip.TYPE);
                }
            }
        }
        // Redraw order: recheck all slots in the parent, update the main icons, refresh every
        // slot, reselect the saved slot, then recolour the all-slots button.
        parentScript.CheckAllEquipItem();
        TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
        RefreshAllItem();
        OnSelectItem(itemIndex);
        RefreshBtnColor();
        // Flags pending daily activity whenever a daily UI is set to open.
        if (GameMgr.EveryDayOpenUi != OpenUI.None)
        {
            GameMgr.IsHaveEveryDayActivity = true;
        }
    }

    /// <summary>
    /// Applies a single-slot reply to the selected equipment. It syncs bag counts from 'haveitems'
    /// the same way as the all-slot path, sets the level from 'lv', recalculates attributes,
    /// rechecks slot reqItemIndex in the parent, plays the animation if asked, and redraws the
    /// selected slot. It is also called for error 83 with playAni false, so that reply must carry
    /// 'lv' too.
    /// </summary>
    void ProcessMessageBack(JsonData jsd, bool playAni)
    {
        Equip item = parentScript.GetSelectItem();
        int lv = (int)jsd["lv"];
        var refreshUiId = DataMgr.GetEquipLvToSpLvUpNeedNum(item.ItemId, item.GetEquipDengjiToLv(), Helper.ConvertLvToDengjieLv(lv, item.GetCurrentDengjie()));
        if (jsd.ContainsKey("haveitems") == true)
        {
            JsonData haveitems = null;
            if (jsd["haveitems"].IsString)
            {
                haveitems = JsonMapper.ToObject(jsd["haveitems"].ToString());
            }
            else
            {
                haveitems = jsd["haveitems"];
            }
            for (int i = 0; i < haveitems.Count; i++)
            {
                int id = (int)haveitems[i]["id"];
                int num = (int)haveitems[i]["num"];
                int lastNum = GameMgr.GamePlayer.GetItemNum(id);
                StatisticsScript.UseItem(DataMgr.GetItemName(id), lastNum - num);
                GameMgr.GamePlayer.SetItemNum(id, num);
            }
        }
        item.EquipUpLvToSpecifiedLv(lv);
        item.CalcAttribute();
        parentScript.CheckEquipItem(reqItemIndex);
        if (playAni)
        {
            parentScript.PlayLvUpAnition(item.TYPE);
        }
        TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
        OnSelectItem(parentScript.selectId);
        if (GameMgr.EveryDayOpenUi != OpenUI.None)
        {
            GameMgr.IsHaveEveryDayActivity = true;
        }
    }
    /// <summary>
    /// Used when the slot sits at its grade cap. Helper.CheckShengji returns a code for missing
    /// materials, insufficient level or insufficient coins, and each code gets its own message or
    /// the coin shop. Any other code sends the grade-up request: 'petequipqup' by GUID for a pet,
    /// 'heroequipqup' by ID for a hero.
    /// </summary>
    void AutoUpdateItemDengJie()
    {
        Equip equipItem = parentScript.GetSelectItem();
        Helper.ErrorCode code = Helper.CheckShengji(equipItem);
        switch (code)
        {
            case Helper.ErrorCode.cailiao:
                Dialog.ShowBox(DataMgr.GetString(23));
                break;
            case Helper.ErrorCode.Lv:
                // The message is formatted with the level the current grade allows.
                Dialog.ShowBox(string.Format(DataMgr.GetString(71), equipItem.GetCurrentDengjieMaxLv()));
                break;
            case Helper.ErrorCode.money:
                TalsaRiaShopRefeshScript exchangeCoinObj = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin);
                exchangeCoinObj.OnClickSureDelegateEvent += (TalsaRiaShopRefeshScript obj) =>
                {

                };
                break;
            default:
                var sjd = Helper.GetNewJsonWithPlayerId();
                sjd["type"] = (int)parentScript.GetSelectItemType();
                var isPet = (parentScript.selectHero is Pet);
                if (isPet)
                {
                    var pet = parentScript.selectHero as Pet;
                    sjd["guid"] = pet.GUID;
                }
                else
                {
                    sjd["id"] = parentScript.GetSelectHeroId();
                }
                string messageName = string.Empty;
                if (isPet)
                {
                    messageName = "petequipqup";
                }
                else
                {
                    messageName = "heroequipqup";
                }
                Message.Send(messageName, sjd, (JsonData jsd) =>
                {
                    if (Helper.CheckBackMessageError(jsd))
                    {
                        // Money is logged from equipItem before UpdateEquipDengji on the next line
                        // changes the grade.
                        StatisticsScript.UseMoney(equipItem.GetCurrentJingjieMoney(), StatisticsScript.UseMoneyType.EquipUp);
                        parentScript.selectHero.UpdateEquipDengji(parentScript.GetSelectItemType());
                        RefreshItemIconInfo(parentScript.selectId);
						TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                        parentScript.PlayShengJieAnition(parentScript.GetSelectItemType());
                        if (jsd.ContainsKey("haveitems"))
                        {
                            JsonData haveitems = null;
                            if (jsd["haveitems"].IsString)
                            {
                                haveitems = JsonMapper.ToObject(jsd["haveitems"].ToString());
                            }
                            else
                            {
                                haveitems = jsd["haveitems"];
                            }
                            for (int i = 0; i < haveitems.Count; i++)
                            {
                                int id = (int)haveitems[i]["id"];
                                int num = (int)haveitems[i]["num"];
                                int lastNum = GameMgr.GamePlayer.GetItemNum(id);
                                StatisticsScript.UseItem(DataMgr.GetItemName(id), lastNum - num);
                                GameMgr.GamePlayer.SetItemNum(id, num);
                            }
                        }
                        if (GameMgr.EveryDayOpenUi != OpenUI.None)
                        {
                            GameMgr.IsHaveEveryDayActivity = true;
                        }
                    }
                    else
                    {
                        // Error 71 is formatted with the grade's max level, 21 is mapped to string
                        // -2042, and any other id is shown as its own string.
                        int id = Helper.GetErrorId(jsd);
                        if (id == 71)
                        {
                            Dialog.ShowBox(string.Format(DataMgr.GetString(id), equipItem.GetCurrentDengjieMaxLv()));
                        }
                        else
                        {
                            Dialog.ShowBox(DataMgr.GetString(id == 21 ? -2042 : id));
                        }
                    }
                });
                break;
        }
    }
    /// <summary>
    /// If the item is at its grade cap but below the equipment's overall max, the request becomes a
    /// grade-up through AutoUpdateItemDengJie. Example: a level 20 item whose grade caps at 20 and
    /// whose overall max is 80 takes that path. Otherwise one of four messages is chosen by the
    /// auto flag and by whether the owner is a pet or a hero.
    /// </summary>
    void SendOneItemLvup(bool auto)
    {
        Equip item = parentScript.GetSelectItem();
        if (item.LV == item.GetCurrentDengjieMaxLv() && item.LV != item.GetEquipMaxLv())
        {
            AutoUpdateItemDengJie();
            return;
        }

        var jd = Helper.GetNewJsonWithPlayerId();
        jd["type"] = (int)parentScript.GetSelectItemType();
        var isPet = (parentScript.selectHero is Pet);
        if (isPet)
        {
            var pet = parentScript.selectHero as Pet;
            jd["guid"] = pet.GUID;
        }
        else
        {
            jd["id"] = parentScript.GetSelectHeroId();
        }
        string messageName = string.Empty;
        if (auto)
        {
            if (isPet)
            {
                messageName = "petequipautolvup";
            }
            else
            {
                messageName = "heroequipautolvup";
            }
        }
        else
        {
            if (isPet)
            {
                messageName = "petequiplvup";
            }
            else
            {
                messageName = "heroequiplvup";
            }
        }
        Message.Send(messageName, jd, (JsonData jsd) =>
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                ProcessMessageBack(jsd, true);
                NewUiRoleMsgWindow.RefresgFightValueTips();
            }
            else
            {
                int id = Helper.GetErrorId(jsd);
                // For error 83 the reply is still applied, without the animation, and the error
                // text is shown afterwards as well.
                if (id == 83)
                {
                    ProcessMessageBack(jsd, false);
                }
                Dialog.ShowBox(DataMgr.GetString(id == 21 ? -2042 : id));
            }
        });
    }
    /// <summary>
    /// Refreshes the stat rows and the parent icon for each slot from WEAPON up to integer value 3.
    /// The rows are left showing the last slot, so callers reselect a slot afterwards.
    /// </summary>
    void RefreshAllItem()
    {
        EquipType type = EquipType.WEAPON;
        for (; (int)type < 4; type++)
        {
            RefreshItemInfo((int)type);
            RefreshItemIconInfo((int)type);
        }
    }
    /// <summary>
    /// Entry point for slot changes, whether from the parent's delegate or after a reply. It
    /// records the slot in reqItemIndex so that OnEnable and ProcessMessageBack can use it, then
    /// redraws money, stats, icon and material for that slot.
    /// </summary>
    void OnSelectItem(int itemId)
    {
        reqItemIndex = itemId;
        RefreshMoney(itemId);
        RefreshItemInfo(itemId);
        RefreshItemIconInfo(itemId);
        RefreshMatrial(itemId);
    }
    /// <summary>
    /// Runs only while the parent still exists, using Unity's object-alive check. If the detail
    /// panel is open, it starts that panel's closing tween and shows the role selector again. It
    /// then unregisters the selection delegate so the parent stops calling this panel.
    /// </summary>
    void OnDestroy()
    {
        if (parentScript)
        {
            if (secondScript != null)
            {
                secondScript.OnBackBtn();
                secondScript = null;
                parentScript.ShowRoleSelectPanel(true);
            }
            parentScript.SubBagScriptDelegate(OnSelectItem);
        }
    }
    void RefreshItemIconInfo(int index)
    {
        parentScript.OnSelectItem(index);
    }
    /// <summary>
    /// Ignores index and hides the parent object of the cost label.
    /// </summary>
    public void RefreshMoney(int index)
    {
        consumeMoney.transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// Writes a localized attribute name into the label. ATK and ATKShow share one string, and any
    /// type without a case leaves the text unchanged.
    /// </summary>
    public static void SetLabelInfoByEquipType(UILabel uilabel, DataMgr.ItemAttributeValue type)
    {
        switch (type)
        {
            case DataMgr.ItemAttributeValue.ATK:
            case DataMgr.ItemAttributeValue.ATKShow: uilabel.text = DataMgr.GetString(5211); break;
            case DataMgr.ItemAttributeValue.DEF: uilabel.text = DataMgr.GetString(5212); break;
            case DataMgr.ItemAttributeValue.HP: uilabel.text = DataMgr.GetString(5213); break;
            case DataMgr.ItemAttributeValue.AS: uilabel.text = DataMgr.GetString(5213); break;
        }
    }
    /// <summary>
    /// Fills up to four stat rows for slot index. Every row is hidden first, then one row is shown
    /// per entry of GetFormatEquipLvupShowArray, in order. Below the grade cap each row shows the
    /// current value against the next-level value, and the level-up button is shown and whitened.
    /// At the cap each row shows only the current value, and the button is hidden and darkened.
    /// </summary>
    public void RefreshItemInfo(int index)
    {
        UILabel[] uilabels = new UILabel[4];
        uilabels[0] = attInfo;
        uilabels[1] = defInfo;
        uilabels[2] = hpInfo;
        uilabels[3] = agileInfo;

        GameObject[] parentObjs = new GameObject[4];
        parentObjs[0] = attInfo.transform.parent.gameObject;
        parentObjs[1] = defInfo.transform.parent.gameObject;
        parentObjs[2] = hpInfo.transform.parent.gameObject;
        parentObjs[3] = agileInfo.transform.parent.gameObject;

        for (int i = 0; i < parentObjs.Length; i++)
        {
            parentObjs[i].SetActive(false);
        }
        Equip equip = parentScript.selectHero.GetEquipItem((EquipType)index);

        int maxLv = equip.GetCurrentDengjieMaxLv();
        if (equip.LV != maxLv)
        {
            List<DataMgr.EquipLvup> data = DataMgr.GetFormatEquipLvupShowArray(equip.ItemId);
            int count = 0;
            // count pairs the entries with rows 0 to 3 in order.
            foreach (DataMgr.EquipLvup item in data)
            {
                int lastNum = 0;
                lastNum = Helper.GetShowResultFormatValue(equip, (DataMgr.ItemAttributeUpValue)item.type);
                // testEquip is built from equip and raised one level to give the next-level value
                // for the preview.
                Equip testEquip = new Equip(equip);
                testEquip.EquipUpLv();
                testEquip.CalcAttribute();
                int curNum = 0;
                curNum = Helper.GetShowResultFormatValue(testEquip, (DataMgr.ItemAttributeUpValue)item.type);
                if (uilabels[count] != null)
                {
                    uilabels[count].text = Helper.FormatShowAddLabelString(lastNum, curNum);
                }
                if (parentObjs[count] != null)
                {
                    parentObjs[count].SetActive(true);
                    // The row's parent object may carry its own UILabel, which receives the
                    // attribute name.
                    var label = parentObjs[count].GetComponent<UILabel>();
                    if (label != null)
                    {
                        label.text = DataMgr.GetAttrubutStrByType(item.type);
                    }
                }
                count++;
            }

            if (updateItemLvlBtn != null && updateItemLvlBtn.gameObject != null)
            {
                updateItemLvlBtn.gameObject.SetActive(true);
            }
            Helper.SetButtonBackGropuImageColor(updateItemLvlBtn, Color.white);
        }
        else
        {
            List<DataMgr.EquipLvup> data = DataMgr.GetFormatEquipLvupShowArray(equip.ItemId);
            int count = 0;
            foreach (DataMgr.EquipLvup item in data)
            {
                if (uilabels[count] != null)
                {
                    uilabels[count].text = string.Format(DataMgr.GetString(-2032),
                            Helper.GetShowResultFormatValue(equip, (DataMgr.ItemAttributeUpValue)item.type));
                }
                if (parentObjs[count] != null)
                {
                    parentObjs[count].SetActive(true);
                }
                var label = parentObjs[count].GetComponent<UILabel>();
                if (label != null)
                {
                    label.text = DataMgr.GetAttrubutStrByType(item.type);
                }
                count++;
            }

            if (updateItemLvlBtn != null && updateItemLvlBtn.gameObject != null)
            {
                updateItemLvlBtn.gameObject.SetActive(false);
            }
            Helper.SetButtonBackGropuImageColor(updateItemLvlBtn, Color.black);
        }
    }
    /// <summary>
    /// Below the grade cap it shows the material row and the held/needed count. The warning format
    /// is used when the bags hold fewer than needed (for example 3 held of 5), and '{0}/{1}'
    /// otherwise. It also re-inits an open detail panel with the item. At the cap it hides the
    /// material row and starts closing the detail panel.
    /// </summary>
    public void RefreshMatrial(int index)
    {
        Equip equip = parentScript.selectHero.GetEquipItem((EquipType)index);

        int maxLv = equip.GetCurrentDengjieMaxLv();
        if (equip.LV != maxLv)
        {
            matrial.transform.parent.gameObject.SetActive(true);
            int count = DataMgr.GetEquipLvUpNeedNum(equip.ItemId, equip.GetEquipDengjiToLv());
            matrial.Init(DataMgr.GetHeroAttrubute(parentScript.selectHero.ID), equip, parentScript.selectHero);
            string enoughStr = string.Empty;
            if (GameMgr.GamePlayer.GetNumByBags(equip.ItemId) < count)
            {
                enoughStr = DataMgr.warningAllGlobalStrFormat;
            }
            else
            {
                enoughStr = "{0}/{1}";
            }
            matrial.uiCountStr.text = string.Format(enoughStr, GameMgr.GamePlayer.GetNumByBags(equip.ItemId), count);

            if (secondScript != null)
            {
                secondScript.Init(equip.ItemId);
            }
        }
        else
        {
            matrial.transform.parent.gameObject.SetActive(false);
            if (secondScript != null)
            {
                secondScript.OnBackBtn();
            }
        }
    }
    /// <summary>
    /// Creates the detail panel for the material's item, or re-inits the existing one. It then
    /// highlights the icon, slides the panel in, switches the parent's window state and hides the
    /// role selector.
    /// </summary>
    void OnSelectMarialItem(int gidId)
    {
        int itemId = matrial.ItemId;
        if (secondScript == null)
        {
            secondScript = TalsaRiaMatrialDetailInfoPanel.Create(itemId, parentScript, this);
        }
        else
        {
            secondScript.Init(itemId);
        }

        Helper.FindFirstAllItemByName(matrial.gameObject, "SelectImage").SetActive(true);
        secondScript.GetComponent<TweenPosition>().PlayForward();
        parentScript.SetWinState(TalsaRiaEquipInfoPanelScript.WindowsState.UpdateItemLvlCompoundInfo);
        parentScript.ShowRoleSelectPanel(false);
    }
    /// <summary>
    /// The detail panel calls this once its closing tween finishes. It drops the reference, clears
    /// the icon highlight and shows the role selector again.
    /// </summary>
    public void CloseSecondUIOver()
    {
        if (secondScript != null)
        {
            secondScript = null;
        }
        Helper.FindFirstAllItemByName(matrial.gameObject, "SelectImage").SetActive(false);
        parentScript.ShowRoleSelectPanel(true);
    }
}
