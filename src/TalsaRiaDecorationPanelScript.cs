/*
 * Shows one hero's equipped ring or medal slot next to a grid of the player's other items of that
 * kind, and routes the unequip, refine, upgrade and reset buttons. Create checks the player level,
 * loads the window and looks up the hero's equipped item. Start then wires the buttons and calls
 * RefreshAll, which leads into RefreshShow: it fills the slot labels, rebuilds the grid through
 * RefShowTable, recolors the buttons and sets the title. The item on show is held in result, and
 * other panels that receive this script can hand a new item back through RefreshAll. A successful
 * unequip clears result and plays floating attribute text through a coroutine kept in the static
 * obj field, which every instance shares.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using static Player;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 饰品界面逻辑（戒指和勋章）。
/// </summary>
public class TalsaRiaDecorationPanelScript : MonoBehaviour
{
    /// <summary>
    ///     关闭按钮
    /// </summary>
    public UIButton colseBtn;

    /// <summary>
    /// 卸载按钮。
    /// </summary>
    public UIButton xiezaiBtn;

    /// <summary>
    /// 洗炼按钮。
    /// </summary>
    public UIButton xilianBtn;

    /// <summary>
    /// 强化按钮。
    /// </summary>
    public UIButton qianghuaBtn;

    /// <summary>
    /// 重置按钮。
    /// </summary>
    public UIButton restBtn;

    /// <summary>
    /// 显示饰品。
    /// </summary>
    public UiSingleEuip item;

    /// <summary>
    /// 详细信息.
    /// </summary>
    public UILabel[] attributes;

    /// <summary>
    /// The item list.
    /// </summary>
    public UIScrollView itemList;

    /// <summary>
    /// item列表Grid.
    /// </summary>
    public UIGrid itemsGridList;

    /// <summary>
    /// 是什么字样。.
    /// </summary>
    public UILabel titleStr;

    /// <summary>
    /// 饰品名字。
    /// </summary>
    public UILabel heroNameStr;

    /// <summary>
    /// 类型.
    /// </summary>
    public UILabel classValue;

    /// <summary>
    /// 属性生效.
    /// </summary>
    public UILabel attributeActiveStr;

    /// <summary>
    /// 属性未生效.
    /// </summary>
    public UILabel activeStr;

    /// <summary>
    /// The list object.
    /// </summary>
    public UIGrid listObj;

    /// <summary>
    /// 动画节点.
    /// </summary>
    public GameObject[] aniStringPos;

    /// <summary>
    ///     单个飘字的显示间隔。
    /// </summary>
    public float showChangeEquipStringTime = 0.35f;

    /// <summary>
    /// 单个飘字从哪个开始飘。
    /// </summary>
    public int singleStartIndex = 3;

    /// <summary>
    /// 变化节点.
    /// </summary>
    public GameObject changeObj;

    /// <summary>
    /// 名字.
    /// </summary>
    public UILabel changeName;

    /// <summary>
    /// The inst.
    /// </summary>
    public static TalsaRiaDecorationPanelScript inst = null;

    /// <summary>
    /// 英雄id.
    /// </summary>
    private int heroId;

    /// <summary>
    /// 显示的类型.
    /// </summary>
    private type showType;
    /// <summary>
    /// The result.
    /// </summary>
    private Player.medals result;

    /// <summary>
    /// The 饰品动效 Coroutine.
    /// </summary>
    private static Coroutine obj;

    /// <summary>
    /// The show type.
    /// </summary>
    public enum type
    {
        /// <summary>
        ///     戒指
        /// </summary>
        jiezhi,

        /// <summary>
        /// 勋章.
        /// </summary>
        huizhang
    }

    /// <summary>
    /// The create.
    /// </summary>
    /// <param name="heroId"> The hero id. </param>
    /// <param name="showType"> The show type. </param>
    /// <returns>
    /// The <see cref="TalsaRiaDecorationPanelScript"/>.
    /// </returns>
    public static TalsaRiaDecorationPanelScript Create(int heroId, type showType)
    {
        // Players below the configured unlock level get a box with the required level and a null
        // return, so callers must check for null before using the window.
        if (GameMgr.GamePlayer.LV < DataMgr.data_mainCondition.openEquipShiPinLv)
        {
            Dialog.ShowBox(string.Format(DataMgr.GetString(-2024), DataMgr.data_mainCondition.openEquipShiPinLv));
            return null;
        }

        // heroId, showType and result are set right after the window is created, before its Start
        // runs, because Start calls RefreshAll with whatever result holds by then.
        var win = TalsaRiaMgr.CreateWindow<TalsaRiaDecorationPanelScript>("UIs/EquipList/Prefabs/DecorationPanel");
        win.heroId = heroId;
        win.showType = showType;
        // Rings are found with GetOrnament and medals with GetMedalsItemByHeroId; either lookup
        // may leave result null, and that null is what the rest of the panel treats as an empty
        // slot.
        if (win.showType == type.jiezhi)
        {
            win.result = GameMgr.GamePlayer.GetOrnament(heroId);
        }
        else
        {
            win.result = GameMgr.GamePlayer.GetMedalsItemByHeroId(heroId);
        }

        return win;
    }

    // Use this for initialization
    private void Awake()
    {
        // Every child of listObj becomes one floating-text anchor, in child order, and this
        // replaces any array set in the Inspector; PlayAniStringFunc indexes these anchors by
        // position.
        var aniChild = this.listObj.GetChildList();
        this.aniStringPos = new GameObject[aniChild.Count];
        var index = 0;
        foreach (Transform child in aniChild)
        {
            this.aniStringPos[index++] = child.gameObject;
        }
    }

    /// <summary>
    /// 刷新ItemTable.
    /// </summary>
    public void RefShowTable()
    {
        //读取统计数量.
        List<Transform> childList = itemsGridList.GetChildList();
        // i counts the items actually shown, so it is also the index of the next grid child that
        // can be reused.
        int i = 0;
        if (showType == type.jiezhi)
        {
            List<Player.medals> list = new List<medals>();

            foreach (medals orn in GameMgr.GamePlayer.Bag_Ornament.Values)
            {
                list.Add(orn);
            }

            // Sorts by quality in ascending order, so lower-quality items come first in the grid;
            // equal qualities compare as 0 and keep no set order.
            list.Sort(delegate (medals befor, medals after)
            {
                if (befor.quality < after.quality)
                {
                    return -1;
                }
                else if (befor.quality > after.quality)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            });

            foreach (medals orn in list)
            {
                //已经装备上不显示.
                if (orn.bding == this.heroId && this.heroId != 0)
                {
                    continue;
                }
                else
                {
                    // Existing grid children are reused in order and only refreshed. For example,
                    // with 5 children and 3 items to show, children 0 to 2 are refilled here and
                    // children 3 and 4 are destroyed after the loop.
                    if (i < childList.Count)
                    {
                        SelectSingleEquipScript selectt =
                            childList[i].GetComponent<SelectSingleEquipScript>();
                        if (selectt != null)
                        {
                            // An item is marked as selected whenever it is bound to any hero
                            // (bding not 0), which here can only be another hero, since items
                            // bound to this hero were skipped above.
                            selectt.SetSelectItem(!(orn.bding == 0));
                            selectt.RefreshOrnamentInfo(orn);
                            selectt.InitDropData(orn.id);
                        }
                    }
                    else if (i >= childList.Count)
                    {
                        // New icons are only made once the existing children run out; their touch
                        // handler opens the detail panel for the touched item, with this hero and
                        // this panel as context.
                        var icon = SelectSingleEquipScript.Create(this.itemsGridList.gameObject, 1, false, orn);
                        icon.OnTouchItemEvent +=
                            delegate(UiSingleEuip icon2, int itemId)
                                {
                                    SelectSingleEquipScript icon21 = icon2 as SelectSingleEquipScript;
                                    TalsaRiaDecorationDetailPanelScript.Create(icon21.info, heroId, this);
                                };

                        icon.SetSelectItem(!(orn.bding == 0));
                        icon.gameObject.AddComponent<UIButtonScale>();
                        icon.gameObject.GetComponent<UIButtonScale>().pressed = new Vector3(0.95f, 0.95f, 0f);
                    }

                    ++i;
                }
            }
            // Removes the children left over after the last shown item. Destroy is deferred to the
            // end of the frame, so these objects are still in childList for the drag loop below.
            if (i < childList.Count)
            {
                for (int j = i; j < childList.Count; ++j)
                {
                    UnityEngine.Object.Destroy(childList[j].gameObject);
                }
            }
        }
        else
        {
            List<Player.medals> list = new List<medals>();

            foreach (medals orn in GameMgr.GamePlayer.Bag_Medals.Values)
            {
                list.Add(orn);
            }

            list.Sort(delegate (medals befor, medals after)
            {
                if (befor.quality < after.quality)
                {
                    return -1;
                }
                else if (befor.quality > after.quality)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            });

            foreach (medals medal in list)
            {
                //已经装备上不显示..
                if (medal.bding == this.heroId && this.heroId != 0)
                {
                    continue;
                }
                else
                {
                    if (i < childList.Count)
                    {
                        SelectSingleEquipScript selectt =
                            childList[i]
                                    .GetComponent
                                    <SelectSingleEquipScript>();
                        if (selectt != null)
                        {
                            selectt.SetSelectItem(!(medal.bding == 0));
                            selectt.RefreshOrnamentInfo(medal);
                            selectt.InitDropData(medal.id);
                        }
                    }
                    else if (i >= childList.Count)
                    {
                        var icon = SelectSingleEquipScript.Create(this.itemsGridList.gameObject, 1, false, medal);
                        icon.OnTouchItemEvent +=
                            delegate(UiSingleEuip icon2, int itemId)
                                    {
                                        SelectSingleEquipScript icon21 = icon2 as SelectSingleEquipScript;
                                        TalsaRiaDecorationDetailPanelScript.Create(icon21.info, heroId, this);
                                    };

                        icon.SetSelectItem(!(medal.bding == 0));
                        icon.gameObject.AddComponent<UIButtonScale>();
                        icon.gameObject.GetComponent<UIButtonScale>().pressed = new Vector3(0.95f, 0.95f, 0f);
                    }

                    ++i;
                }
            }

            if (i < childList.Count)
            {
                for (int j = i; j < childList.Count; ++j)
                {
                    UnityEngine.Object.Destroy(childList[j].gameObject);
                }
            }
        }

        // Dragging the scroll view from an icon is only turned on when childList holds more than
        // 20 entries; this list was taken before any icons were created or destroyed in this call.
        foreach (Transform child in childList)
        {
            child.GetComponent<UIDragScrollView>().enabled = childList.Count > 20;
        }

        // The grid is laid out again at once and the scroll view is moved back to its start, so
        // the list shows from the top after every refresh.
        this.itemsGridList.repositionNow = true;
        this.itemsGridList.Reposition();
        this.itemList.ResetPosition();
    }

    /// <summary>
    /// The refresh show description.
    /// </summary>
    public void RefreshShow()
    {
        // 戒指
        if (this.showType == type.jiezhi)
        {
            {
                // Rings have no main-attribute type or activation line, so these three labels are
                // hidden whether or not a ring is equipped.
                this.classValue.gameObject.SetActive(false);
                this.attributeActiveStr.gameObject.SetActive(false);
                this.activeStr.gameObject.SetActive(false);
                // With nothing equipped the slot shows an empty placeholder, the upgrade button's
                // parent is hidden, and FillAttribute is still called with the null result to
                // refresh the attribute labels.
                if (result == null)
                {
                    this.heroNameStr.text = DataMgr.GetString(5148);
                    this.qianghuaBtn.transform.parent.gameObject.SetActive(false);
                    this.item.InitDropData(0, 0, false);
                    this.item.m_qualitySprite.spriteName = DataMgr.GetQuality(0);
                    Helper.SetNullShiPinIcon(this.item.m_iconSprite, 69996);
                    TalsaRiaAttributeRestPanelScript.FillAttribute(this.result, this.attributes, false);
                }
                else
                {
                    this.heroNameStr.text = string.Format(DataMgr.GetString(5146), DataMgr.GetHero(heroId).Name);
                    this.qianghuaBtn.transform.parent.gameObject.SetActive(true);
                    this.item.InitDropData(this.result.id, 1, false);
                    TalsaRiaAttributeRestPanelScript.FillAttribute(this.result, this.attributes, false);
                    // The upgrade button background turns white when every attribute is at its
                    // maximum and black otherwise; the refine button set below uses the opposite
                    // colors.
                    if (result.IsAllMax())
                    {
                        Helper.SetButtonBackGropuImageWhiteColor(this.qianghuaBtn);
                    }
                    else
                    {
                        Helper.SetButtonBackGropuImageBlackColor(this.qianghuaBtn);
                    }
                }
            }
        }
        else
        {
            {
                // The empty medal slot is handled like the empty ring slot, using a different
                // placeholder icon id.
                if (result == null)
                {
                    this.classValue.gameObject.SetActive(false);
                    this.attributeActiveStr.gameObject.SetActive(false);
                    this.activeStr.gameObject.SetActive(false);
                    this.heroNameStr.text = DataMgr.GetString(5148);
                    this.qianghuaBtn.transform.parent.gameObject.SetActive(false);
                    this.item.InitDropData(0, 0, false);
                    this.item.m_qualitySprite.spriteName = DataMgr.GetQuality(0);
                    Helper.SetNullShiPinIcon(this.item.m_iconSprite, 69995);
                    TalsaRiaAttributeRestPanelScript.FillAttribute(this.result, this.attributes, false);
                }
                else
                {
                    this.heroNameStr.text = string.Format(DataMgr.GetString(5146), DataMgr.GetHero(heroId).Name);
                    this.qianghuaBtn.transform.parent.gameObject.SetActive(true);
                    this.item.InitDropData(this.result.id, 1, false);
                    TalsaRiaAttributeRestPanelScript.FillAttribute(this.result, this.attributes, false);
                    this.classValue.gameObject.SetActive(true);
                    this.activeStr.gameObject.SetActive(true);
                    TalsaRiaAttributeRestPanelScript.SetAttributeLabel(this.classValue, this.result.mainAtrr);

                    // A medal's main attribute counts for this hero only when its type equals the
                    // hero's own attribute type. If they differ, the extra notice label is shown
                    // and activeStr gets the not-active text; if they match, only activeStr is
                    // shown, with the active text.
                    AttributeType heroAttr = DataMgr.GetHeroAttrubute(heroId);
                    if (heroAttr != (AttributeType)result.mainAtrr.type)
                    {
                        this.attributeActiveStr.gameObject.SetActive(true);
                        this.attributeActiveStr.text = DataMgr.GetString(5172);
                        this.activeStr.text = DataMgr.GetString(5171);
                    }
                    else
                    {
                        this.attributeActiveStr.gameObject.SetActive(false);
                        this.activeStr.text = DataMgr.GetString(5173);
                    }

                    if (result.IsAllMax())
                    {
                        Helper.SetButtonBackGropuImageWhiteColor(this.qianghuaBtn);
                    }
                    else
                    {
                        Helper.SetButtonBackGropuImageBlackColor(this.qianghuaBtn);
                    }
                }
            }
        }

        // Runs after both branches, so the grid, the button colors and the title are refreshed
        // even when the slot is empty.
        RefShowTable();
        this.RefreshBtnColor(xilianBtn);
        this.RefreshBtnColorWithCheckQ(restBtn);

        this.RefreshItemName();
    }

    private void RefreshItemName()
    {
        // An empty slot shows a fixed title string in place of an item name.
        if (result == null)
        {
            this.titleStr.text = DataMgr.GetString(5117);
            return;
        }

        // The title uses the item name from the item table, colored by that table's quality for
        // the item.
        var item = DataMgr.GetItem(result.id);
        this.titleStr.text = DataMgr.AddStringColor(item.quality, item.name);
    }

    /// <summary>
    /// The refresh all.
    /// </summary>
    /// <param name="info"> The info. </param>
    public void RefreshAll(medals info)
    {
        // A null argument keeps the current result instead of clearing it, so this method cannot
        // empty the slot; unequip sets result to null directly.
        if (info != null)
        {
            this.result = info;
        }

        this.RefreshShow();
    }

    private void RefreshBtnColorWithCheckQ(UIButton btn)
    {
        if (result == null)
        {
            return;
        }

        // Black marks the reset button as blocked: every attribute is maxed and the quality is
        // still below the top ring ratio level. This is the same test that OnTouchRestBtn refuses
        // on; every other case gives white.
        if (this.result.IsAllMax() && result.quality < DataMgr.GetMaxRingRatioLv())
        {
            var btnSprite = btn.GetComponentInChildren<UISprite>();
            if (btnSprite != null)
            {
                btnSprite.color = Color.black;
            }
        }
        else
        {
            var btnSprite = btn.GetComponentInChildren<UISprite>();
            if (btnSprite != null)
            {
                btnSprite.color = Color.white;
            }
        }
    }

    private void RefreshBtnColor(UIButton btn)
    {
        if (result == null)
        {
            return;
        }

        // Black when every attribute is maxed, which is the case OnTouchXiLianBtn refuses; white
        // otherwise. Both color helpers leave the button unchanged when the slot is empty.
        if (this.result.IsAllMax())
        {
            var btnSprite = btn.GetComponentInChildren<UISprite>();
            if (btnSprite != null)
            {
                btnSprite.color = Color.black;
            }
        }
        else
        {
            var btnSprite = btn.GetComponentInChildren<UISprite>();
            if (btnSprite != null)
            {
                btnSprite.color = Color.white;
            }
        }
    }

    // Use this for initialization
    private void Start()
    {
        // inst points to the most recently started panel and is cleared in OnDestroy.
        inst = this;

        EventDelegate.Add(
            this.colseBtn.onClick, 
            delegate
                {
                    UnityEngine.Object.Destroy(base.gameObject);
                });
        EventDelegate.Add(xiezaiBtn.onClick, this.OnTouchXieZaiBtn);
        EventDelegate.Add(xilianBtn.onClick, this.OnTouchXiLianBtn);
        EventDelegate.Add(qianghuaBtn.onClick, this.OnTouchQiangHuaBtn);
        EventDelegate.Add(restBtn.onClick, OnTouchRestBtn);

        this.changeObj.gameObject.SetActive(false);

        this.qianghuaBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5119);
        this.xilianBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5118);

        // Passes the result set by Create; RefreshAll keeps it when it is null, and the whole view
        // is drawn for the first time here.
        this.RefreshAll(this.result);
    }

    private void OnDestroy()
    {
        // Tells the role window, if it is open, to refresh its ornament display once this panel
        // closes.
        if (NewUiRoleMsgWindow.inst != null)
        {
            NewUiRoleMsgWindow.inst.RefreshOrnament();
        }

        // Destroys every grid icon together with the panel.
        List<Transform> childList = itemsGridList.GetChildList();
        foreach (Transform transform in childList)
        {
            UnityEngine.Object.Destroy(transform.gameObject);
        }
        TalsaRiaDecorationPanelScript.inst = null;
    }

    /// <summary>
    /// 检查饰品等阶提升条件是否满足.
    /// </summary>
    /// <param name="result1"> 饰品详细内容. </param>
    /// <returns>
    /// 是否可以提升.
    /// </returns>
    public static bool CheckShiPingAttrubuteCanDengJieUp(medals result1)
    {
        // Ornaments and medals pass the same test: they may move up a grade only when every
        // attribute is at its maximum, otherwise a box is shown and false is returned.
        if (result1.IsOrnament())
        {
            if (!result1.IsAllMax())
            {
                Dialog.ShowBox(DataMgr.GetString(5400));
                return false;
            }
        }
        else
        {
            if (!result1.IsAllMax())
            {
                Dialog.ShowBox(DataMgr.GetString(5400));

                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The on touch qiang hua btn.
    /// </summary>
    public void OnTouchQiangHuaBtn()
    {
        // The upgrade has its own level gate, separate from the unlock level in Create, and that
        // gate is checked before the attribute test.
        int lvMin = DataMgr.GetShiPinQiangHuaMinLv();
        bool openLv = GameMgr.GamePlayer.LV >= lvMin;
        if (!openLv)
        {
            Dialog.ShowInfo(string.Format(DataMgr.GetString(5294), lvMin));
            return;
        }

        if (!CheckShiPingAttrubuteCanDengJieUp(this.result))
        {
            return;
        }

        TalsaRiaStrengthenDecorationPanelScript.Create(this, this.result);
    }

    /// <summary>
    /// The on touch xie zai btn.
    /// </summary>
    private void OnTouchXieZaiBtn()
    {
        if (this.result == null)
        {
            Debug.LogError("OnTouchXieZaiBtn NoHavaItem");
            return;
        }

        // Unequipping is sent as a change request that uses 0 as the replacement guid, and the
        // item's current guid as the old one.
        JsonData jsonData = Helper.GetNewJsonWithPlayerId();
        jsonData["id"] = this.heroId;

        if (this.result.IsOrnament())
        {
            jsonData["replace_ornament_guid"] = 0;
            // The item is kept in a local variable because result is set to null in the reply
            // handler before the floating text is built from this item's attributes.
            var selfInfo = this.result;
            jsonData["old_ornament_guid"] = selfInfo.guid;
            Message.Send(
                "ornamentchange", 
                jsonData, 
                delegate (JsonData json)
                    {
                        // error 0 means success. Any other value is used as a string id for the
                        // message shown to the player, and the local state is left untouched.
                        int error = (int)json["error"];
                        if (error == 0)
                        {
                            // Clearing bding marks the item as unbound, so RefShowTable lists it
                            // again with selection off; RefreshShow then draws the empty slot.
                            selfInfo.bding = 0;
                            this.result = null;
                            this.RefreshShow();
                            this.RefShowTable();
                            this.RefreshItemName();
                            NewUiRoleMsgWindow.RefresgFightValueTips();
                            List<string> item = selfInfo.GetAttributeStringList(
                                AddType.sub, 
                                DataMgr.GetHeroAttrubute(heroId));
                            // The item's attributes are built as subtractions for this hero's
                            // attribute type and played with DelayMove true, which is the
                            // staggered multi-anchor style.
                            this.PalyAniString(item,true);
                        }
                        else
                        {
                            Dialog.ShowInfo(DataMgr.GetString(error));
                        }
                    });
        }
        else
        {
            // Medals go through the same flow as rings, but use the medalchange message and the
            // medal guid keys.
            var selfInfo = this.result;
            jsonData["old_medal_guid"] = selfInfo.guid;
            jsonData["replace_medal_guid"] = 0;
            Message.Send(
                "medalchange", 
                jsonData, 
                delegate (JsonData json)
                    {
                        int error = (int)json["error"];
                        if (error == 0)
                        {
                            selfInfo.bding = 0;
                            this.result = null;
                            this.RefreshShow();
                            this.RefShowTable();
                            this.RefreshItemName();
                            NewUiRoleMsgWindow.RefresgFightValueTips();
                            List<string> item = selfInfo.GetAttributeStringList(
                                AddType.sub, 
                                DataMgr.GetHeroAttrubute(heroId));
                            this.PalyAniString(item, true);
                        }
                        else
                        {
                            Dialog.ShowInfo(DataMgr.GetString(error));
                        }
                    });
        }
    }

    /// <summary>
    /// Plays the ani string.
    /// </summary>
    /// <param name="item"> The equip property lists. </param>
    /// <param name="DelayMove"> the animation should be Delayed for a period of time to discription. </param>
    public void PalyAniString(List<string> item, bool DelayMove)
    {
        // A run that is still playing is stopped first, and its labels are destroyed at once so
        // they do not overlap the new ones.
        if (obj != null)
        {
            this.StopCoroutine(obj);
            obj = null;
            TalsaRiaMoveSingleLabelScript[] comps = this.GetComponentsInChildren<TalsaRiaMoveSingleLabelScript>();
            foreach (TalsaRiaMoveSingleLabelScript t in comps)
            {
                DestroyImmediate(t.gameObject);
            }
        }

        // Also removes leftover labels when no coroutine is tracked, such as labels whose
        // coroutine has already ended.
        TalsaRiaMoveSingleLabelScript[] comps2 = this.GetComponentsInChildren<TalsaRiaMoveSingleLabelScript>();
        foreach (TalsaRiaMoveSingleLabelScript t in comps2)
        {
            DestroyImmediate(t.gameObject);
        }

        // The handle goes into the static obj, so a later call from any instance sees that a run
        // is active; the coroutine sets obj back to null when it ends.
        obj = this.StartCoroutine(this.PlayAniStringFunc(item, DelayMove));
    }
    /// <summary>
    /// The play number of ani string show.
    /// </summary>
    /// <param name="lists">The equip property lists. </param>
    /// <param name="DelayMove"> the animation should be Delayed for a period of time to discription. </param>
    /// <returns>
    /// The <see cref="IEnumerator"/>.
    /// </returns>
    private IEnumerator PlayAniStringFunc(List<string> lists, bool DelayMove)
    {
        // The change header shows the hero's name for as long as the strings float, and it is
        // hidden again at the end of the coroutine.
        this.changeObj.gameObject.SetActive(true);
        this.changeName.text = DataMgr.GetHero(heroId).Name;
        float waitingTime = 0;
        if (DelayMove)
        {
            // In staggered mode each string gets its own anchor, in order, and a start delay of
            // 0.15 seconds times its 1-based position. There must therefore be no more strings
            // than anchors in aniStringPos.
            int index = 1;
            float dtime = 0.15f;
            foreach (string i in lists)
            {
                GameObject createParentPosObj = aniStringPos[index - 1];
                var pos3 = aniStringPos[index - 1].transform.position;
                // waitingTime keeps only the delay reported by the last label created.
                waitingTime = TalsaRiaMoveSingleLabelScript.CreateEquipShiPin(createParentPosObj, pos3, i, dtime * index++).GetMoveDelayTime();
            }

            // Example: 3 strings get delays of 0.15, 0.30 and 0.45 seconds; index ends at 4, so
            // the wait is 0.6 seconds plus the last label's delay.
            yield return new WaitForSeconds(dtime * index + waitingTime);
        }
        else
        {
            foreach (string i in lists)
            {
                // In sequential mode every string starts from the single anchor at
                // singleStartIndex, and that index must lie within aniStringPos.
                var pos = aniStringPos[this.singleStartIndex].transform.position;
                waitingTime = TalsaRiaMoveSingleLabelScript.CreateEquipShiPin(
                    this.aniStringPos[this.singleStartIndex], 
                    pos, 
                    i).GetMoveDelayTime();

                // Each string waits for its own move delay plus showChangeEquipStringTime before
                // the next one is created. With the default of 0.35 seconds and a delay of 1
                // second, strings start 1.35 seconds apart.
                yield return new WaitForSeconds(waitingTime + this.showChangeEquipStringTime);
            }
        }
        
        // Only sequential mode gets an extra pause of showChangeEquipStringTime after the last
        // string, before the header is hidden.
        if (!DelayMove)
        {
            yield return new WaitForSeconds(this.showChangeEquipStringTime);
        }
        this.changeObj.gameObject.SetActive(false);
        this.changeName.text = string.Empty;
        // Clears the shared handle so the next PalyAniString call does not try to stop a coroutine
        // that has already finished.
        TalsaRiaDecorationPanelScript.obj = null;
    }

    /// <summary>
    /// The on touch xi lian btn.
    /// </summary>
    private void OnTouchXiLianBtn()
    {
        // Refining is refused once every attribute is maxed, so the refine panel is only opened
        // for items that can still improve.
        if (this.result.IsAllMax())
        {
            Dialog.ShowInfo(DataMgr.GetString(5613));
            return;
        }

        TalsaRiaAttributeRestPanelScript.Create(this.result, this);
    }

    /// <summary>
    /// The on touch rest btn.
    /// </summary>
    private void OnTouchRestBtn()
    {
        int maxLv = DataMgr.GetMaxRingRatioLv();
        // Resetting is refused when every attribute is maxed but the quality is below the top ring
        // ratio level; in every other case the reset panel opens.
        if (result.IsAllMax() && result.quality < maxLv)
        {
            Dialog.ShowBox(
                 5619);
            return;
        }

        TalsaRiaAttributeRestPanelScript.CreateReset(this.result, this);
    }
}
