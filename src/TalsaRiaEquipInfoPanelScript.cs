/*
 * Runs an equipment detail panel that opens over a role panel (NewUiShowRoles). Create loads one
 * instance from a prefab, and the static field blocks a second one until OnDestroy clears it.
 * Awake opens a TalsaRiaEquipStrenghPanel as secondUIPanel. Start then hooks the buttons, the hero
 * switch and the slot clicks, and selects the starting slot. _windowsState decides how
 * OnSelectItem fills the labels and which second panel it refreshes. OnQiangHuaItemBtn swaps in a
 * TalsaRiaEquipStrenghNeedPanel under UpdateItemQuality, while CloseUi and Up2LvUpPanel step back
 * to the level view or tear the whole panel down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TalsaRiaEquipInfoPanelScript : MonoBehaviour
{
    public UISprite notifyIcon = null;
    public Transform baseInfoPanel = null;
    public UIButton returnBtn;
    /// <summary>
    /// Slot objects in the same order as EquipType and as the hero's listEquips: a slot index is
    /// used in all three places and in hightLightList.
    /// </summary>
    public GameObject[] equipUIList;
    public UILabel[] equipAttributeUIList;
    public UISprite EquipItemIcon = null;
    public UILabel EquipItemName = null;
    public UILabel EquipItemLv = null;
    public UISprite EquipItemType = null;
    public UISprite EquipQuality = null;
    public UILabel jingJieTiShiInfo = null;
    public UILabel HeroName = null;
    public UIButton qianghua_ItemBtn = null;
    [HideInInspector]
    public Hero selectHero;
    [HideInInspector]
    public ushort selectId;
    [HideInInspector]
    public BoxCollider enableBack;
    NewUiShowRoles callPanel;
    /// <summary>
    /// Single live instance; Create returns early while it is set.
    /// </summary>
    static TalsaRiaEquipInfoPanelScript EquipInfoPanelScript = null;
    public enum WindowsState
    {
        ShowItemDetailInfo, UpdateItemLvl, UpdateItemLvlCompoundInfo, ShowCompoundInfo, UpdateItemQuality, ChangeHeroQuality
    }

    private WindowsState _lastwindowsState;
    private WindowsState _windowsState;
    public WindowsState windowsState
    {
        get { return _windowsState; }
        set { _windowsState = value; }
    }
    public GameObject showEquip;

    public GameObject showEquipAttribute;
    int selectIndex;

    public static void Create(NewUiShowRoles script, int index)
    {
        // Only one panel may exist, so a second Create call is ignored until OnDestroy resets the
        // field.
        if (EquipInfoPanelScript != null)
            return;

        EquipInfoPanelScript = TalsaRiaMgr.LoadControl<TalsaRiaEquipInfoPanelScript>(script.gameObject, "UIs/EquipList/Prefabs/EquipInfoPanel");
        // Start reads callPanel, so it must be set here before Start runs on a later frame.
        EquipInfoPanelScript.callPanel = script;
        EquipInfoPanelScript._windowsState = WindowsState.UpdateItemLvl;
        // The slot that Start passes to OnSelectItem.
        EquipInfoPanelScript.selectIndex = index;
    }
    [HideInInspector]
    Hero lastSelectHero = null;
    /// <summary>
    /// One highlight per slot, filled in equipUIList order so that SetSelHightLight can match
    /// positions.
    /// </summary>
    private List<UISprite> hightLightList = new List<UISprite>();

    /// <summary>
    /// True only while OnRefreshSelectHero runs OnSelectItem, so that call can tell a hero switch
    /// from a slot click.
    /// </summary>
    private bool isFromHero = false;

    void Awake()
    {
        jingJieTiShiInfo.gameObject.SetActive(false);
        foreach (GameObject equip in equipUIList)
        {

            // Each slot prefab is expected to hold a child sprite named SelectImage; it starts
            // hidden.
            UISprite highlight = Helper.GetItemByName<UISprite>(equip.gameObject, "SelectImage");
            hightLightList.Add(highlight);
            highlight.gameObject.SetActive(false);
        }
        // The level panel is opened at once, so secondUIPanel is already set when the first
        // OnSelectItem runs.
        OnShengJiItemBtn();
    }
    void Start()
    {

        EventDelegate.Add(qianghua_ItemBtn.onClick, OnQiangHuaItemBtn);
        // The role message window is hidden while this panel is open; CloseUi shows it again or
        // destroys the caller.
        callPanel.m_newUiRoleMsgWindowScript.gameObject.SetActive(false);
        EventDelegate.Add(returnBtn.onClick, CloseUi);
        callPanel.m_closeButtonClick.onClick += Close;
        selectHero = callPanel.m_newUiRoleMsgWindowScript.m_currHero;
        callPanel.m_newUiRoleWindowScript.clickRoleButtonByIdEvent += OnRefreshSelectHero;
        // Subscribes OnSelectItem on every slot, so a slot click reselects with that slot's index.
        SetBagScriptDelegate(true);
        OnSelectItem(selectIndex);
        callPanel.m_newUiRoleWindowScript.HideTable2SelectIcon();

        CheckIcon();

        // Kept so callers can toggle clicks on the return button.
        enableBack = returnBtn.GetComponent<BoxCollider>();
    }

    /// <summary>
    /// 检测是否强化黄点
    /// </summary>
    void CheckIcon()
    {
        // The icon shows only when CheckShengji returns OK for the selected slot's item and every
        // equip is at its current level cap.
        if (Helper.CheckShengji(selectHero.GetEquipItem((EquipType)selectId)) == ErrorCodeType.OK && CheckAllItemCanJingjie())
        {
            notifyIcon.gameObject.SetActive(true);
        }
        else
        {
            notifyIcon.gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        // Clears the static so Create can open a new panel next time.
        callPanel.m_closeButtonClick.onClick -= CloseUi;
        GameMgr.FightOpenUi = OpenUI.None;
        EquipInfoPanelScript = null;
    }

    private void OnRefreshSelectHero(UiFormation.gridMgr gm)
    {
        lastSelectHero = selectHero;
        isFromHero = true;
        // Pets come from Bag_pets by uidOrFlag; heroes come from Bag_heroes by roleId.
        if (gm.isPet)
            selectHero = GameMgr.GamePlayer.Bag_pets[gm.uidOrFlag];
        else
            selectHero = GameMgr.GamePlayer.Bag_heroes[gm.roleId];
        // Reference comparison: picking the hero already shown leaves the panel as it is.
        if ((object)lastSelectHero == (object)selectHero)
            return;

        // The message window's current hero is updated too, so the power value and attribute
        // refresh read the new hero.
        NewUiRoleMsgWindow.inst.m_currHero = selectHero;
        RefreshFightValue();

        SetWeaponIcon();

        // Reselects the same slot for the new hero; isFromHero stays true for this call only.
        OnSelectItem(selectId);

        isFromHero = false;
    }
    public void RefreshFightValue()
    {
        // Shows the power of the message window's current hero, not of selectHero.
        NewUiRoleMsgWindow.inst.m_fightingCapacity.text = NewUiRoleMsgWindow.inst.m_currHero.GetFightCapacity().ToString();
    }
    private void Close()
    {
    }
    /// <summary>
    /// 刷新角色信息UI
    /// </summary>
    public void RefreshPartenBagUI()
    {
        callPanel.m_newUiRoleMsgWindowScript.initBags();

        //刷新界面
        selectHero.CalcAtti();
        callPanel.m_newUiRoleMsgWindowScript.heroAttriPanel.SetHero(selectHero);

        // Turning the caller off and on again runs OnDisable and OnEnable on its components, so
        // they rebuild from the refreshed data.
        callPanel.gameObject.SetActive(false);
        callPanel.gameObject.SetActive(true);
        callPanel.m_newUiRoleMsgWindowScript.fillAttributeAgain();
    }
    /// <summary>
    /// 升一级
    /// </summary>
    public void Up2LvUpPanel()
    {
        // Only UpdateItemQuality leads back to the level view; in any other state the call does
        // nothing.
        switch (_windowsState)
        {
            case WindowsState.UpdateItemQuality:
                _lastwindowsState = _windowsState;
                _windowsState = WindowsState.UpdateItemLvl;
                baseInfoPanel.gameObject.SetActive(true);
                qianghua_ItemBtn.gameObject.SetActive(true);
                if (secondUIPanel != null)
                {
                    // The need panel is destroyed before OnShengJiItemBtn sets a new level panel
                    // into the same field.
                    Destroy(secondUIPanel);
                    secondUIPanel = null;
                    ShowRoleSelectPanel(true);
                }
                OnShengJiItemBtn();
                returnBtn.GetComponent<BoxCollider>().enabled = true;
                break;
            default: break;
        }
    }

    public void CloseUi()
    {
        // The level, compound and quality states close the whole panel. ChangeHeroQuality falls
        // back to the level view, and ShowCompoundInfo only closes the compound view.
        switch (_windowsState)
        {
            case WindowsState.UpdateItemLvl:
            case WindowsState.UpdateItemLvlCompoundInfo:
            case WindowsState.UpdateItemQuality:
                SetBagScriptDelegate(false);
                // Unhooks the hero switch event from the caller so the panel no longer reacts once
                // it is gone.
                callPanel.m_newUiRoleWindowScript.clickRoleButtonByIdEvent -= this.OnRefreshSelectHero;
                callPanel.m_newUiRoleWindowScript.ShowTable2SelectIcon();
                SetBagScriptDelegate(false);
                baseInfoPanel.gameObject.SetActive(true);
                if (secondUIPanel != null)
                {
                    // Hidden first, so the caller's off and on below does not enable it again.
                    secondUIPanel.SetActive(false);
                    Destroy(secondUIPanel);
                    secondUIPanel = null;
                }

                // Unity destroys the object at the end of the frame, so the steps below still run
                // on this instance.
                Destroy(this.gameObject);
                ShowRoleSelectPanel(true);
                RefreshPartenBagUI();
                // When either GameMgr open flag is set, the whole caller is destroyed instead of
                // showing its message window again.
                if (GameMgr.EveryDayOpenUi != OpenUI.None || GameMgr.FightOpenUi != OpenUI.None)
                {
                    Destroy(callPanel.gameObject);
                }
                else
                {
                    callPanel.m_newUiRoleMsgWindowScript.gameObject.SetActive(true);
                }
                break;
            // Reached from OnSelectItem when the hero changes during UpdateItemQuality: it returns
            // to UpdateItemLvl with a fresh level panel, as Up2LvUpPanel does.
            case WindowsState.ChangeHeroQuality:
                _lastwindowsState = _windowsState;
                _windowsState = WindowsState.UpdateItemLvl;
                baseInfoPanel.gameObject.SetActive(true);
                qianghua_ItemBtn.gameObject.SetActive(true);
                if (secondUIPanel != null)
                {
                    Destroy(secondUIPanel);
                    secondUIPanel = null;
                    ShowRoleSelectPanel(true);
                }
                OnShengJiItemBtn();
                returnBtn.GetComponent<BoxCollider>().enabled = true;
                break;

            case WindowsState.ShowCompoundInfo:
                _windowsState = WindowsState.UpdateItemLvl;

                if (secondUIPanel != null)
                {
                    var script = secondUIPanel.GetComponent<TalsaRiaEquipStrenghNeedPanel>();
                    if (script != null)
                    {
                        // The need panel closes its own child view first.
                        script.CloseSecondUI();
                    }
                    // DestroyImmediate removes the old panel at once, before OnShengJiItemBtn
                    // creates the new level panel.
                    DestroyImmediate(secondUIPanel);
                    secondUIPanel = null;
                    OnShengJiItemBtn();
                }
                ShowRoleSelectPanel(true);
                break;
            default: break;
        }
    }

    public void AddBagScriptDelegate(NewUiSingleBag.clickSelectDelegate process)
    {
        // Lets the second panels add their own slot click handlers next to OnSelectItem.
        SetBagScriptDelegate(true, process);
    }
    public void SubBagScriptDelegate(NewUiSingleBag.clickSelectDelegate process)
    {
        // Unity's == treats a destroyed object as null, so a call after teardown is skipped.
        if (gameObject == null)
        {
            return;
        }
        SetBagScriptDelegate(false, process);
    }
    private void SetBagScriptDelegate(bool add, NewUiSingleBag.clickSelectDelegate process)
    {
        if (gameObject == null)
        {
            return;
        }

        foreach (GameObject equip in equipUIList)
        {
            NewUiSingleBag bag = equip.GetComponent<NewUiSingleBag>();
            if (add)
            {
                // Each slot needs a NewUiSingleBag component here; the same handler is added once
                // per slot.
                bag.clickSelectDelegateEvent += process;
            }
            else
            {
                bag.clickSelectDelegateEvent -= process;
            }
        }
    }
    private void SetBagScriptDelegate(bool add)
    {
        if (gameObject == null)
        {
            return;
        }

        foreach (GameObject equip in equipUIList)
        {
            NewUiSingleBag bag = equip.GetComponent<NewUiSingleBag>();
            if (add)
            {
                // Removing before adding keeps repeated calls, such as Start's, from subscribing
                // OnSelectItem twice on one slot.
                bag.clickSelectDelegateEvent -= OnSelectItem;
                bag.clickSelectDelegateEvent += OnSelectItem;                
            }
            else
            {
                bag.clickSelectDelegateEvent -= OnSelectItem;
            }
        }
    }

    private void SetWeaponIcon()
    {
        // Slots and listEquips are walked in step, so listEquips needs at least as many entries as
        // equipUIList.
        int index = 0;
        foreach (GameObject equip in equipUIList)
        {
            NewUiSingleBag newUiSingleBag = equip.GetComponent<NewUiSingleBag>();
            var t = selectHero.listEquips[index];
            newUiSingleBag.Init(t.GetEquipQualityString(), t.ItemId, selectHero.GetHeroElement(), t.LV, selectHero);
            // Each slot rechecks its own red dot after being filled.
            newUiSingleBag.checkLvlUpHongDian();
            index++;
        }
    }

    private void SetSelHightLight(int index)
    {
        int i = 0;
        // Exactly one highlight is shown: the one at the given index. An index past the list hides
        // them all.
        foreach (UISprite highlight in hightLightList)
        {
            if (index == i)
            {
                highlight.gameObject.SetActive(true);
            }
            else
            {
                highlight.gameObject.SetActive(false);
            }
            i++;
        }
    }

    public int GetSelectHeroId()
    {
        // 0 stands for no hero selected.
        if (selectHero == null)
            return 0;
        return selectHero.ID;
    }

    public Equip GetSelectItem()
    {
        // selectId is unsigned, so only the upper bound can fail. A missing hero or a slot past
        // the list gives null.
        if (selectHero != null && selectId >= 0 && selectId < selectHero.listEquips.Count)
        {
            return selectHero.listEquips[selectId];
        }
        return null;
    }

    public EquipType GetSelectItemType()
    {
        if (selectHero != null && selectId >= 0 && selectId < selectHero.listEquips.Count)
        {
            var t = selectHero.listEquips[selectId];
            return t.TYPE;
        }
        // MaxEquipType is returned when there is no valid selection.
        return EquipType.MaxEquipType;
    }

    public bool CheckAllItemCanJingjie()
    {
        // True only if every equip sits exactly at its current level cap, and true for an empty
        // list. Levels 20, 20, 20 against caps of 20 give true; one item at 19 gives false.
        foreach (var d in selectHero.listEquips)
        {
            var maxLevel2Jingjie = DataMgr.GetEquipCurrentDengjieMaxLv(d.ItemId);
            if (d.LV != maxLevel2Jingjie)
            {
                return false;
            }
        }
        return true;
    }

    public void OnSelectItem(int selectId)
    {
        if (selectHero == null) return;
        HeroName.text = selectHero.NAME;
        this.selectId = (ushort)selectId;

        // Nothing below runs when the slot holds no item; the hero name, selectId and highlight
        // are still updated.
        var item = selectHero.GetEquipItem((EquipType)selectId);

        SetSelHightLight(selectId);
        if (item != null)
        {
            EquipItemIcon.spriteName = DataMgr.GetIcon(item.ItemId);
            EquipItemName.text = DataMgr.AddStringColor(DataMgr.GetIdQuality(item.ItemId), item.GetEquipName());
            EquipQuality.spriteName = DataMgr.GetQuality(item.ItemId);
            var nextLevel = item.GetCurrentDengjieMaxLv();

            switch (_windowsState)
            {
                case WindowsState.UpdateItemLvl://强化面板打开
                case WindowsState.UpdateItemLvlCompoundInfo:
                    {
                        // At the cap, key -2030 is formatted with the level alone. Otherwise key
                        // -2033 gets the current and next level: at LV 15 with a cap of 20 the
                        // arguments are 15 and 16.
                        if (nextLevel == item.LV)
                        {
                            EquipItemLv.text = string.Format(DataMgr.GetString(-2030), item.LV);
                        }
                        else
                        {
                            EquipItemLv.text = string.Format(DataMgr.GetString(-2033), item.LV, item.LV + 1);
                        }

                        // The open level panel is refreshed for the new slot; with no panel, the
                        // caller's role selector and close button are shown again.
                        if (secondUIPanel != null)//下方单个装备详细界面打开的情况下 刷新界面
                        {
                            var component = secondUIPanel.GetComponent<TalsaRiaEquipStrenghPanel>();
                            if (component != null)
                            {
                                component.RefreshItemInfo(selectId);
                                component.RefreshMoney(selectId);
                                component.RefreshMatrial(selectId);
                                component.RefreshBtnColor();
                            }
                        }
                        else
                        {
                            ShowRoleSelectPanel(true);
                        }

                        var maxjingjie = DataMgr.GetMaxEquipJinJie();
                        int currentlvl = DataMgr.GetLvDengji(item.LV);
                        // The quality button is hidden when the tier found from the level, or the
                        // item's QUA, equals the highest tier in DataMgr.
                        if (maxjingjie == currentlvl || item.QUA == maxjingjie)
                        {
                            qianghua_ItemBtn.gameObject.SetActive(false);
                        }
                        else
                        {
                            var btnParent = secondUIPanel.GetComponent<TalsaRiaEquipStrenghPanel>();
                            var isAll = CheckAllItemCanJingjie();
                            var maxLevel2Jingjie = DataMgr.GetEquipCurrentDengjieMaxLv(item.ItemId);
                            // At the cap, the update all button is hidden and the quality button
                            // shown. When all equips are also at their caps, OnQiangHuaItemBtn
                            // runs at once and swaps to the need panel.
                            if (maxLevel2Jingjie == item.LV)
                            {
                                if (btnParent != null)
                                {
                                    btnParent.updateAllItemLvlBtn.gameObject.SetActive(false);
                                }
                                qianghua_ItemBtn.gameObject.SetActive(true);
                                if (isAll)
                                {
                                    Helper.SetButtonBackGropuImageWhiteColor(qianghua_ItemBtn);
                                    jingJieTiShiInfo.gameObject.SetActive(false);
                                    OnQiangHuaItemBtn();
                                }
                                else
                                {
                                    qianghua_ItemBtn.gameObject.SetActive(false);
                                    btnParent.updateAllItemLvlBtn.gameObject.SetActive(true);
                                }
                            }
                            else
                            {
                                // Below the cap the update all button stays visible and the
                                // quality button is hidden. The tip label follows isAll and names
                                // the cap.
                                if (btnParent != null)
                                {
                                    btnParent.updateAllItemLvlBtn.gameObject.SetActive(true);
                                }
                                //不可进阶所有装备
                                jingJieTiShiInfo.gameObject.SetActive(isAll);
                                jingJieTiShiInfo.text = string.Format(DataMgr.GetString(5335), maxLevel2Jingjie);
                                qianghua_ItemBtn.gameObject.SetActive(false);
                            }
                        }
                        // The notify icon is rechecked after every change above.
                        CheckIcon();

                        // Recording the level state here lets the next UpdateItemQuality pass tell
                        // a fresh entry from staying in that state.
                        _lastwindowsState = WindowsState.UpdateItemLvl;
                    }
                    break;
                case WindowsState.UpdateItemQuality:
                    //强化提升,进阶开启
                    {
                        // A hero switch while already in the quality view goes through
                        // ChangeHeroQuality and CloseUi back to the level view. The return skips
                        // the slot icon refresh.
                        if (_lastwindowsState == WindowsState.UpdateItemQuality)//品阶跳转
                        {
                            if (lastSelectHero != null && (object)lastSelectHero != (object)selectHero && isFromHero == true)
                            {
                                _lastwindowsState = WindowsState.UpdateItemQuality;
                                _windowsState = WindowsState.ChangeHeroQuality;
                                CloseUi();
                                return;
                            }
                        }
                        _lastwindowsState = WindowsState.UpdateItemQuality;
                        // The header shows the next quality's item instead of the current one.
                        RefreshNextEquipIcon(item);
                        if (secondUIPanel != null)
                        {
                            var component = secondUIPanel.GetComponent<TalsaRiaEquipStrenghNeedPanel>();
                            if (component != null)
                            {
                                component.RefreshItemInfo(selectId);
                                component.RefreshMoney(selectId);
                                component.RefreshMatrialItemInfo(selectId);
                            }
                        }
                    }
                    break;
                case WindowsState.ShowCompoundInfo://消化,合成
                    //合成预览面板
                    {
                        // The state is set to UpdateItemQuality before the refresh, so the next
                        // selection takes the quality branch.
                        _windowsState = WindowsState.UpdateItemQuality;

                        RefreshNextEquipIcon(item);

                        var id = DataMgr.GetEquip(selectHero.ID, item.TYPE, item.QUA + 1);
                        if (secondUIPanel != null)
                        {
                            var component = secondUIPanel.GetComponent<TalsaRiaEquipStrenghNeedPanel>();
                            if (component != null)
                            {
                                // The need panel's static flag decides whether its child view is
                                // closed before the refresh.
                                if (TalsaRiaEquipStrenghNeedPanel.needCloseSecondPanel)
                                {
                                    component.CloseSecondUI();
                                }
                                component.RefreshItemInfo(selectId);
                                component.RefreshMoney(selectId);
                                component.RefreshMatrialItemInfo(selectId);
                            }
                        }
                    }
                    break;
            }

            EquipItemType.spriteName = Helper.GetHeroAttributeIconImageName(DataMgr.GetHeroAttrubute(selectHero.ID));
            // Slot icons are rebuilt for every selection that has an item.
            SetWeaponIcon();
        }
    }

    private void RefreshNextEquipIcon(Equip equip)
    {
        // Looks up the item one quality step up for this hero and slot type.
        int id = DataMgr.GetEquip(selectHero.ID, equip.TYPE, equip.QUA + 1);
        var nextMaxLevel = equip.GetCurrentDengjieMaxLv();

        // Key -2030 is used at the cap and key -2029 below it, both formatted with the cap value.
        if (nextMaxLevel == equip.LV)
        {
            EquipItemLv.text = string.Format(DataMgr.GetString(-2030), nextMaxLevel);
        }
        else
        {
            EquipItemLv.text = string.Format(DataMgr.GetString(-2029), nextMaxLevel);
        }

        // With no next item (id 0), or with the equip at its absolute max level, the current item
        // is shown instead.
        if (id == 0 || equip.LV == equip.GetEquipMaxLv())
        {
            id = equip.ItemId;
        }

        EquipItemIcon.spriteName = DataMgr.GetIcon(id);
        var name = DataMgr.AddStringColor(DataMgr.GetIdQuality(id), DataMgr.GetItemName(id));
        EquipItemName.text = string.Format(DataMgr.GetString(-2044), name);

        EquipQuality.spriteName = DataMgr.GetQuality(id);
    }

    /// <summary>
    /// update attribute big value
    /// </summary>
    private void RefreshSelectHeroAttrubute(int selectId)
    {
        // Indexes listEquips directly by the slot, with no range check.
        var id = selectHero.listEquips[selectId];
        foreach (var equip in equipAttributeUIList)
        {
            // The stat shown is picked by the label's parent name; a label under any other parent
            // is left unchanged.
            if (equip.transform.parent.name == "att")
            {
                equip.text = id.GetAttributeValue(DataMgr.ItemAttributeValue.ATKShow).ToString();
            }
            else if (equip.transform.parent.name == "def")
            {
                equip.text = id.GetAttributeValue(DataMgr.ItemAttributeValue.DEF).ToString();
            }
            else if (equip.transform.parent.name == "hp")
            {
                equip.text = id.GetAttributeValue(DataMgr.ItemAttributeValue.HP).ToString();
            }
            else if (equip.transform.parent.name == "avg")
            {
                equip.text = id.GetAttributeValue(DataMgr.ItemAttributeValue.AS).ToString();
            }
        }
    }

    [HideInInspector]
    public GameObject secondUIPanel;
    public GameObject movePoint;
    /// <summary>
    /// 点击升级按钮
    /// </summary>
    void OnShengJiItemBtn()
    {
        // Replaces the field without destroying an earlier panel; callers clear or destroy
        // secondUIPanel first where needed.
        secondUIPanel = TalsaRiaEquipStrenghPanel.Create(this).gameObject;
    }

    /// <summary>
    /// 点击强化按钮
    /// </summary>
    void OnQiangHuaItemBtn()
    {
        // Until every equip reaches its cap, only a message box naming the selected item's cap is
        // shown.
        if (!CheckAllItemCanJingjie())
        {
            var t = selectHero.GetEquipItem((EquipType)selectId);
            var maxLevel2Jingjie = DataMgr.GetEquipCurrentDengjieMaxLv(t.ItemId);
            var info = string.Format(DataMgr.GetString(5335), maxLevel2Jingjie);
            Dialog.ShowBox(string.Format(DataMgr.GetString(5335), maxLevel2Jingjie));
        }
        else
        {
            // The previous state is saved before entering UpdateItemQuality, and the level panel
            // is replaced by a need panel.
            _lastwindowsState = _windowsState;
            _windowsState = WindowsState.UpdateItemQuality;
            qianghua_ItemBtn.gameObject.SetActive(false);
            if (secondUIPanel != null)
            {
                Destroy(secondUIPanel);
            }
            secondUIPanel = TalsaRiaEquipStrenghNeedPanel.Create(this).gameObject;
        }
    }

    public void SetWinState(WindowsState state)
    {
        _windowsState = state;
    }

    public void ShowRoleSelectPanel(bool show)
    {
        // Each link is checked because the caller or its parts may already be destroyed; Unity's
        // == reports destroyed objects as null.
        if (callPanel != null && callPanel.m_newUiRoleWindowScript != null && callPanel.m_newUiRoleWindowScript.transform.parent != null && callPanel.m_newUiRoleWindowScript.transform.parent.gameObject != null)
        {
            callPanel.m_newUiRoleWindowScript.transform.parent.gameObject.SetActive(show);
        }
        if (callPanel != null && callPanel.m_closeButtonClick != null && callPanel.m_closeButtonClick.gameObject != null)
        {
            callPanel.m_closeButtonClick.gameObject.SetActive(show);
        }
    }

    public void SetEnableLeftIconTouch(bool enable)
    {
        // Turning the slot colliders off blocks slot clicks, and with them OnSelectItem.
        foreach (GameObject equip in equipUIList)
        {
            equip.GetComponent<BoxCollider>().enabled = enable;
        }
    }

    /// <summary>
    /// 强化装备进阶升级
    /// </summary>
    public void PlayLvUpAnition(EquipType type)
    {
        PlayAnition("UIs/Amination/equipLvUpEff", type);
    }

    /// <summary>
    /// 强化装备进阶结束动画
    /// </summary>
    public void PlayShengJieAnition(EquipType type)
    {
        PlayAnition("UIs/Amination/equipJingjieEff", type);
    }
    void PlayAnition(string path, EquipType type)
    {
        // The effect is placed under the slot whose index equals the EquipType value.
        var equipParent = equipUIList[(int)type];
        var guofeng = TalsaRiaMgr.LoadControl(equipParent, path);
        // After 0.8 seconds the effect is removed and the message window's bags are rebuilt.
        StartCoroutine(OnDestroyEff(guofeng, 0.8f));
    }
    IEnumerator OnDestroyEff(GameObject e, float time)
    {
        // Unity stops the coroutine if this object is destroyed first, so initBags would not run
        // then.
        yield return new WaitForSeconds(time);
        Destroy(e);
        InitRoleMsgBags();
    }

    public void InitRoleMsgBags()
    {
        this.callPanel.m_newUiRoleMsgWindowScript.initBags();
    }

    public void CheckEquipItem(int index)
    {
        // Out of range indexes are ignored.
        if (index < 0 || index >= equipUIList.Length)
        {
            return;
        }
        var equip = equipUIList[index].GetComponent<NewUiSingleBag>();
        equip.checkLvlUpHongDian();
    }
    public void CheckAllEquipItem()
    {
        // Rechecks the red dot of every slot, as CheckEquipItem does for one.
        foreach (var equip in equipUIList)
        {
            var item = equip.GetComponent<NewUiSingleBag>();
            item.checkLvlUpHongDian();
        }
    }
}
