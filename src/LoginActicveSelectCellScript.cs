/*
 * Drives one row of an activity reward list: it fills its labels, reward icons and claim button
 * from one option's JSON (info), plus activity-wide counters (totalInfo), according to the
 * activity type. Create instantiates the row and records info, index, type and totalInfo before
 * Unity calls Start, which formats the label and lays out the rewards. RefreshComboSkillPanel is a
 * separate entry point that builds the combo-skill layout, for which Start returns early. The
 * button's look comes from info["state"] through SetInfoBtnState and RefreshBtn, and a click is
 * passed out through touchEvent. Pressing a reward icon opens an item tip, and releasing it or
 * destroying the row closes it.
 */
using UnityEngine;
using LitJson;

public class LoginActicveSelectCellScript : MonoBehaviour
{
    /// <summary>
    /// Shown only when the row's type is limitTimeBuy; Create toggles it.
    /// </summary>
    public GameObject limitBuyObj;

    public UILabel limitCoutLabel;

    /// <summary>
    /// In limitTimeBuy rows, shows the purchase price: the item type comes from info["type"] and
    /// the amount from info["price"].
    /// </summary>
    public UiSingleEuip limitTagObj;
    /// <summary>
    /// Reward slots for limitTimeBuy rows, filled in order; slots after the last reward are hidden.
    /// There must be at least as many slots as reward entries.
    /// </summary>
    public UiSingleEuip[] limitEquip;

    public UILabel lbl_info;
    /// <summary>
    /// General reward slots. The layout in Start uses indices 0 to 2, filling item rewards first
    /// and then gold and power in the free slots.
    /// </summary>
    public UiSingleEuip[] items;
    public UIButton btn;

    /// <summary>
    /// Replaces the button when the reward is not yet claimable or already claimed, and is hidden
    /// for rank rows.
    /// </summary>
    public SevenDayUnfinishedScript unselStr;

    /// <summary>
    /// Holds one option's data. Its "state" entry is overwritten by SetInfoBtnState, so it stays
    /// the current state that GetInfoBtnState reads back.
    /// </summary>
    public JsonData info;//选项数据
    /// <summary>
    /// Activity-wide progress counters (for example "nowusecrystal" or "nowrank") that Start shows
    /// next to the option's target.
    /// </summary>
    private JsonData totalInfo;//内含的数据
    /// <summary>
    /// Position of this option, passed back unchanged through touchEvent.
    /// </summary>
    public int index;

    /// <summary>
    /// Picks the label format and reward layout in Start and the button text in RefreshBtn.
    /// RefreshComboSkillPanel forces it to comboSkill.
    /// </summary>
    private LoginActicveWindowsScript.EventType type;

    /// <summary>
    /// Ordering key set by RefreshBtn: 0 when claimable, 1 when unfinished, 2 when already claimed.
    /// Any other state leaves the previous value.
    /// </summary>
    public int sortAssistNum;

    /// <summary>
    /// Raised by OnTouchBtn with this row, its info, its index and its type as an int.
    /// </summary>
    public event System.Action<LoginActicveSelectCellScript, JsonData, int, int> touchEvent;

    public System.Action touchRewardOk;

    public LoginActicveSelectBtnCellScript btnScript;
    public UILabel skillName;
    public UISprite skilIcon;
    public UIGrid heroListGrid;
    public UIGrid rewardGrid;
    /// <summary>
    /// The assignments happen right after Instantiate, so they are in place before Unity runs Start
    /// on the new object. The three rank types carry no usable "state", so for them the button is
    /// left untouched here. The cell is parented under tag with scale reset to one, so it does not
    /// take on the model's scale.
    /// </summary>
    public static LoginActicveSelectCellScript Create(GameObject tag, GameObject model, JsonData info, int index, LoginActicveWindowsScript.EventType type,JsonData totalInfo1)
    {
        GameObject obj = GameObject.Instantiate(model) as GameObject;
        obj.transform.parent = tag.transform;
        obj.transform.localScale = Vector3.one;

        LoginActicveSelectCellScript script = obj.GetComponent<LoginActicveSelectCellScript>();
        script.info = info;
        script.index = index;
        script.type = type;

        if (type != LoginActicveWindowsScript.EventType.guildActiveRank && type != LoginActicveWindowsScript.EventType.jyFuBenRank && type != LoginActicveWindowsScript.EventType.zhandouliRank)//新加的几种活动 不是用这个来做状态的
        {
            script.SetInfoBtnState((int)info["state"]);
        }

        script.totalInfo = totalInfo1;

        script.limitBuyObj.SetActive(type == LoginActicveWindowsScript.EventType.limitTimeBuy);

        return script;
    }

    /// <summary>
    /// Writes the new state into info before refreshing, so a later GetInfoBtnState and any
    /// touchEvent subscriber see the same value.
    /// </summary>
    public void SetInfoBtnState(int state)
    {
        info["state"] = (JsonData)state;
        RefreshBtn();

    }

    public void SetTotalJson(JsonData js)
    {
        totalInfo = js;
    }
    /// <summary>
    /// Builds the combo-skill panel from the first element of infoparam, and does nothing when
    /// infoparam is null. The skill name and icon come from level 1 of the "comboskill" group.
    /// </summary>
    public void RefreshComboSkillPanel(JsonData infoparam)
    {
        if (infoparam == null)return;
        info = infoparam[0];
        type = LoginActicveWindowsScript.EventType.comboSkill;
        SetInfoBtnState((int)info["state"]);
        int skillGroup = (int)info["comboskill"];
        SkillData skilldata = DataMgr.GetSkill(skillGroup, 1);
        skillName.text = string.Format(DataMgr.GetString(5287), skilldata.Name);
        skilIcon.spriteName = skilldata.icon.ToString();
        skilIcon.MakePixelPerfect();

        JsonData rewardData = info["reward"]["itemid"];

        // DestroyImmediate removes the old icons from the grids at once, so Reposition below lays
        // out only the new children.
        var targets = heroListGrid.GetChildList();
        foreach (Transform target in targets)
        {
            GameObject.DestroyImmediate(target.gameObject);
        }
         targets=rewardGrid.GetChildList();
        foreach (Transform target in targets)
        {
            GameObject.DestroyImmediate(target.gameObject);
        }

        // Each hero or pet of the combo is drawn white if the player owns it as a hero or a pet,
        // and black otherwise. The skill icon turns black if any one is missing, and stays white
        // if the list is empty.
        System.Collections.Generic.List<int> allHeroList = Helper.GetComboSkillAllHero(skillGroup);
        bool  isHeroAllHas = true;
        foreach (int it in allHeroList)
        {
            UiSingleEuip script1 = UiSingleEuip.Create(heroListGrid.gameObject, it,1, false);
            if (GameMgr.GamePlayer.Bag_heroes.ContainsKey(it) || GameMgr.GamePlayer.Bag_pets.ContainsKey(it))
            {
                script1.SetSpriteWhiteColor();
            }
            else
            {
                script1.SetSpriteBalckColor();
                isHeroAllHas = false;
            }
            // Unsubscribing before subscribing keeps each handler attached only once, even when
            // the same icon is set up again.
            script1.OnPressEventSetQ -= HandleOnPressEvent;
            script1.OnReslaseEvent -= HandleOnReslaseEvent;
            script1.OnPressEventSetQ += HandleOnPressEvent;
            script1.OnReslaseEvent += HandleOnReslaseEvent;
        }
        if (isHeroAllHas)
        {
            skilIcon.color = Color.white;
        }
        else
        {
            skilIcon.color = Color.black;
        }

        // Each reward entry is an [itemId, count] pair. For example, [[1001,5]] gives one icon
        // with item 1001 and count 5.
        for (int i = 0; i < rewardData.Count; i++)
        {
            int id = (int)rewardData[i][0];
            int num = (int)rewardData[i][1];
            UiSingleEuip script1=UiSingleEuip.Create(rewardGrid.gameObject, id, num,true);
            script1.OnPressEventSetQ -= HandleOnPressEvent;
            script1.OnReslaseEvent -= HandleOnReslaseEvent;
            script1.OnPressEventSetQ += HandleOnPressEvent;
            script1.OnReslaseEvent += HandleOnReslaseEvent;
        }
        rewardGrid.Reposition();
        rewardGrid.repositionNow = true;
        heroListGrid.Reposition();
        heroListGrid.repositionNow = true;
    }

    /// <summary>
    /// Casts the int in info["state"] straight to the enum, so the server's numbers must match its
    /// values.
    /// </summary>
    public LoginActicveSelectCellStateEnum GetInfoBtnState()
    {
        return (LoginActicveSelectCellStateEnum)(int)info["state"];
    }

    /// <summary>
    /// 刷新限时购买右侧的cell
    /// </summary>
    public void RefreshLimitRightCell()
    {
        // Puts the remaining count from info["times"] into string 5615.
        limitCoutLabel.text = string.Format(DataMgr.GetString(5615), (int)info["times"]);
    }

    /// <summary>
    /// Most progress types format the text as target, current value and target again. For example,
    /// xiLian with info["times"]=10 and totalInfo["nowcleanomtimes"]=3 passes (10, 3, 10) to string
    /// 5570.
    /// </summary>
    void Start()
    {
        EventDelegate.Add(btn.onClick, OnTouchBtn);
        switch (type)
        {
            case LoginActicveWindowsScript.EventType.SummationLogin:
                lbl_info.text = string.Format(DataMgr.GetString(5320), (int)info["day"]);
                break;
            case LoginActicveWindowsScript.EventType.singleDayChongZhi:
                lbl_info.text = string.Format(DataMgr.GetString(5321), (int)info["price"]);
                break;
            case LoginActicveWindowsScript.EventType.timeChongZhi:
                lbl_info.text = string.Format(DataMgr.GetString(5481), (int)info["price"], (int)totalInfo["weekprice"], (int)info["price"]);
                break;
            case LoginActicveWindowsScript.EventType.singleDayUseCrystal:

                int num1 = (int)info["usecrystal"];
                int num2 = (int)totalInfo["nowusecrystal"];
                lbl_info.text = string.Format(DataMgr.GetString(5409), num1, num2, num1);
                break;
            case LoginActicveWindowsScript.EventType.xiLian:
                {
                    int times1 = (int)info["times"];
                    int times2 = (int)totalInfo["nowcleanomtimes"];
                    lbl_info.text = string.Format(DataMgr.GetString(5570), times1, times2, times1);
                }
                break;
            case LoginActicveWindowsScript.EventType.qiangHuaShiPing:
                {
                    int times1 = (int)info["times"];
                    int times2 = (int)totalInfo["nowstrongomtimes"];
                    lbl_info.text = string.Format(DataMgr.GetString(5571), times1, times2, times1);
                }
                break;
            case LoginActicveWindowsScript.EventType.getChip:
                {
                    int times1 = (int)info["times"];
                    int times2 = (int)totalInfo["nowgetchiptimes"];
                    lbl_info.text = string.Format(DataMgr.GetString(5572), times1, times2, times1);
                }
                break;
            case LoginActicveWindowsScript.EventType.qiangDan:
                {
                    int times1 = (int)info["times"];
                    int times2 = (int)totalInfo["nowlooteggtimes"];
                    lbl_info.text = string.Format(DataMgr.GetString(5573), times1, times2, times1);
                }
                break;
            case LoginActicveWindowsScript.EventType.fuDan:
                {
                    int times1 = (int)info["times"];
                    int times2 = (int)totalInfo["nowhatcheggtimes"];
                    lbl_info.text = string.Format(DataMgr.GetString(5574), times1, times2, times1);
                }
                break;
            case LoginActicveWindowsScript.EventType.tianTi:
                {
                    int times1 = (int)info["times"];
                    int times2 = (int)totalInfo["nowuseworldpowertimes"];
                    lbl_info.text = string.Format(DataMgr.GetString(5715), times1, times2, times1);
                }
                break;
            case LoginActicveWindowsScript.EventType.usePower:
                {
                    int times1 = (int)info["times"];
                    int times2 = (int)totalInfo["nowusepowertimes"];
                    lbl_info.text = string.Format(DataMgr.GetString(5716), times1, times2, times1);
                }
                break;
            case LoginActicveWindowsScript.EventType.tianTiPvpRank:
                {
                    int times1 = (int)info["rank"];
                    int times2 = (int)totalInfo["nowrank"];
                    // A current rank of 0 uses string 5719, which takes only the target rank.
                    // Otherwise string 5718 gets both the target and the current rank.
                    if(times2==0)
                    {
                        lbl_info.text = string.Format(DataMgr.GetString(5719), times1);
                    }
                    else
                    {
                        lbl_info.text = string.Format(DataMgr.GetString(5718), times1, times2);
                    }
                }
                break;
            case LoginActicveWindowsScript.EventType.gamePlayeLv:
                lbl_info.text = string.Format(DataMgr.GetString(5482), (int)info["lv"]);
                break;
            // The limit-buy layout replaces the general one. It hides the text label and the
            // general item slots, fills limitEquip, then returns before the general reward code
            // runs.
            case LoginActicveWindowsScript.EventType.limitTimeBuy:
                lbl_info.gameObject.SetActive(false);
                RefreshLimitRightCell();
                int type1 = (int)info["type"];
                limitTagObj.InitDropData(type1, (int)info["price"], true);
                limitTagObj.OnPressEventSetQ -= HandleOnPressEvent;
                limitTagObj.OnReslaseEvent -= HandleOnReslaseEvent;
                limitTagObj.OnPressEventSetQ += HandleOnPressEvent;
                limitTagObj.OnReslaseEvent += HandleOnReslaseEvent;


                JsonData rewardData = info["reward"];

                JsonData itemInfo = rewardData["itemid"];

                // itemid may arrive as something other than an array. It is reparsed from its
                // text, and if that still gives no array, every limitEquip slot is hidden.
                if(!itemInfo.IsArray)
                {
                    itemInfo = JsonMapper.ToObject(itemInfo.ToString());
                }

                if (itemInfo.IsArray)
                {
                    int i = 0;
                    for (; i < itemInfo.Count; i++)
                    {
                        limitEquip[i].InitDropData((int)itemInfo[i][0], (int)itemInfo[i][1], true);


                        limitEquip[i].OnPressEventSetQ -= HandleOnPressEvent;
                        limitEquip[i].OnReslaseEvent -= HandleOnReslaseEvent;
                        limitEquip[i].OnPressEventSetQ += HandleOnPressEvent;
                        limitEquip[i].OnReslaseEvent += HandleOnReslaseEvent;
                    }
                    for (int j = i; j < limitEquip.Length; j++)
                    {
                        limitEquip[j].gameObject.SetActive(false);
                    }
                }
                else
                {
                    foreach (var it in limitEquip)
                    {
                        it.gameObject.SetActive(false);
                    }
                }


                   SetInfoBtnState((int)info["state"]);


                for (int i = 0; i < items.Length; i++)
                {
                    items[i].gameObject.SetActive(false);
                }
                // Runs after SetInfoBtnState, so the label is changed only when the state left the
                // button visible.
                if (btn != null && btn.gameObject.activeSelf)
                {
                    btn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5713);
                }
                return;
            // Returns here because RefreshComboSkillPanel fills the combo-skill layout.
            case LoginActicveWindowsScript.EventType.comboSkill:
                return;
            // The rank rows hide both the button and the unfinished marker and show only the rank
            // text. They then fall through to the general reward layout below.
            case LoginActicveWindowsScript.EventType.zhandouliRank:
            case LoginActicveWindowsScript.EventType.jyFuBenRank:
            case LoginActicveWindowsScript.EventType.guildActiveRank:
                //公会后的排名活动
                unselStr.gameObject.SetActive(false);
                if (btn != null && btn.gameObject.activeSelf)
                {
                    btn.gameObject.SetActive(false);
                }
                if (type == LoginActicveWindowsScript.EventType.zhandouliRank)
                {
                    lbl_info.text = string.Format(DataMgr.GetString(5741),(int)info["rank"]);
                }
                else if (type == LoginActicveWindowsScript.EventType.jyFuBenRank)
                {
                    lbl_info.text = string.Format(DataMgr.GetString(5743), (int)info["rank"]);
                }
                else if (type == LoginActicveWindowsScript.EventType.guildActiveRank)
                {
                    lbl_info.text = string.Format(DataMgr.GetString(5742), (int)info["rank"]);
                }
                break;
        }

        // Gold ("gamecoin") and power are optional; a missing key counts as 0.
        JsonData rewardData1 = info["reward"];

        JsonData itemData = rewardData1["itemid"];

        int powerNumber = 0;

        if (rewardData1.ContainsKey("power"))
        {
            powerNumber = (int)rewardData1["power"];
        }

        int goldNumber = 0;

        if (rewardData1.ContainsKey("gamecoin"))
        {
            goldNumber = (int)rewardData1["gamecoin"];
        }
        // An entry is [itemId, count] or [itemId, count, quality]; the third value is passed to
        // SetQ.
        for (int i = 0; i < itemData.Count; i++)
        {
            items[i].InitDropData((int)itemData[i][0], (int)itemData[i][1], true,false);
            if (itemData[i].Count == 3)
            {
                items[i].SetQ((int)itemData[i][2]);
            }

            items[i].OnPressEventSetQ += HandleOnPressEvent;
            items[i].OnReslaseEvent += HandleOnReslaseEvent;
        }
        // With two items, only the third slot is free, so gold takes it if present, else power,
        // else it is hidden. When both are present, power is not shown.
        if (itemData.Count == 2)
        {
            if (goldNumber != 0)
            {
                items[2].InitDropData(69998, goldNumber, true, false);

                items[2].OnPressEventSetQ += HandleOnPressEvent;
                items[2].OnReslaseEvent += HandleOnReslaseEvent;
            }
            else if (powerNumber != 0)
            {
                items[2].InitDropData(69991, powerNumber, true,false);

                items[2].OnPressEventSetQ += HandleOnPressEvent;
                items[2].OnReslaseEvent += HandleOnReslaseEvent;
            }
            else
            {
                items[2].gameObject.SetActive(false);
            }
        }
        else if (itemData.Count == 1)
        {
            bool goldReady=false;
            if (goldNumber != 0)
            {
                items[1].InitDropData(69998, goldNumber, true,false);
                goldReady = true;

                items[1].OnPressEventSetQ += HandleOnPressEvent;
                items[1].OnReslaseEvent += HandleOnReslaseEvent;
            }
            else
            {
                if (powerNumber != 0)
                {
                    items[1].InitDropData(69991, powerNumber, true,false);
                    items[2].gameObject.SetActive(false);
                    items[1].OnPressEventSetQ += HandleOnPressEvent;
                    items[1].OnReslaseEvent += HandleOnReslaseEvent;
                    // This early return skips the final SetInfoBtnState; the state was already
                    // applied in Create.
                    return;
                }
                else
                {
                    items[2].gameObject.SetActive(false);
                }
            }
            if (powerNumber != 0)
            {
                if (goldReady)
                {
                    items[2].InitDropData(69991, powerNumber, true, false);
                    items[2].OnPressEventSetQ += HandleOnPressEvent;
                    items[2].OnReslaseEvent += HandleOnReslaseEvent;
                }
                else
                {
                    items[1].InitDropData(69991, powerNumber, true, false);
                    items[1].OnPressEventSetQ += HandleOnPressEvent;
                    items[1].OnReslaseEvent += HandleOnReslaseEvent;
                }
            }
            else
            {
                if (goldReady)
                {
                    items[2].gameObject.SetActive(false);
                }
                else
                {
                    items[1].gameObject.SetActive(false);
                }
            }
        }
        else if (itemData.Count == 0)
        {
            items[2].gameObject.SetActive(false);
            bool goldReady=false;
            if (goldNumber != 0)
            {
                items[0].InitDropData(69998, goldNumber, true, false);
                goldReady = true ;

                items[0].OnPressEventSetQ += HandleOnPressEvent;
                items[0].OnReslaseEvent += HandleOnReslaseEvent;
            }
            else
            {
                if (powerNumber != 0)
                {
                    items[0].InitDropData(69991, powerNumber, true,false);
                    items[0].OnPressEventSetQ += HandleOnPressEvent;
                    items[0].OnReslaseEvent += HandleOnReslaseEvent;
                    items[1].gameObject.SetActive(false);
                    return;
                }
                else
                {
                    items[1].gameObject.SetActive(false);
                }
            }
            if (powerNumber != 0)
            {
                if (goldReady)
                {
                    items[1].InitDropData(69991, powerNumber, true, false);
                    items[1].OnPressEventSetQ += HandleOnPressEvent;
                    items[1].OnReslaseEvent += HandleOnReslaseEvent;
                }
                else 
                {
                    items[0].InitDropData(69991, powerNumber, true, false);
                    items[0].OnPressEventSetQ += HandleOnPressEvent;
                    items[0].OnReslaseEvent += HandleOnReslaseEvent;
                }
            }
            else
            {
                if (goldReady)
                {
                    items[1].gameObject.SetActive(false);
                }
                else
                {
                    items[0].gameObject.SetActive(false);
                }
            }
        }
        // Applies the state again after the rewards are laid out, for the same types that Create
        // handles.
        if (type != LoginActicveWindowsScript.EventType.guildActiveRank && type != LoginActicveWindowsScript.EventType.jyFuBenRank && type != LoginActicveWindowsScript.EventType.zhandouliRank)//新加的几种活动 不是用这个来做状态的
        {
            SetInfoBtnState((int)info["state"]);
        }
    }



    /// <summary>
    /// Closes the tip opened by HandleOnPressEvent when the press ends.
    /// </summary>
    private void HandleOnReslaseEvent(UiSingleEuip icon, int itemId)
    {
        Tip.Close();
    }

    /// <summary>
    /// Shows the activity tip for the pressed item, anchored to the icon, with q passed on as the
    /// quality.
    /// </summary>
    private void HandleOnPressEvent(UiSingleEuip icon, int itemId,int q)
    {

        Tip.Create(itemId, Tip.TipType.huodongTips, icon.gameObject,q);

    }

    /// <summary>
    /// Assumes btn and unselStr are set. For limitTimeBuy rows, a claimable state shows string 5035
    /// instead of -2039, and a claimed state rewrites the label of unselStr.showStr[2] to string
    /// 5290.
    /// </summary>
    public void RefreshBtn()
    {

        switch (GetInfoBtnState())
        {
            case LoginActicveSelectCellStateEnum.weiwancheng:
                btn.gameObject.SetActive(false);
                unselStr.gameObject.SetActive(true);
                unselStr.SetState(SvenDayPanelScript.runState.weichongzhi);

                sortAssistNum = 1;
                break;

            case LoginActicveSelectCellStateEnum.kelingjiang:
                btn.gameObject.SetActive(true);

                if (type == LoginActicveWindowsScript.EventType.limitTimeBuy)
                {
                    btn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5035);
                }
                else
                {
                    btn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(-2039);
                }


                Helper.SetButtonBackGropuImageWhiteColor(btn);
                unselStr.gameObject.SetActive(false);
                sortAssistNum = 0;
                break;

            case LoginActicveSelectCellStateEnum.yijinglingqu:
                btn.gameObject.SetActive(false);
                unselStr.gameObject.SetActive(true);
                unselStr.SetState(SvenDayPanelScript.runState.unshow);
                if (type == LoginActicveWindowsScript.EventType.limitTimeBuy)
                {
                    unselStr.showStr[2].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5290);
                }
                sortAssistNum = 2;
                break;
        }
    }

    /// <summary>
    /// Does nothing when no handler is attached; the row does not change state by itself on a
    /// click.
    /// </summary>
    private void OnTouchBtn()
    {
        if (touchEvent != null)
        {
            touchEvent(this, info, index, (int)type);
        }
    }
    /// <summary>
    /// Closes any open tip so it does not stay on screen after the row is destroyed during a press.
    /// </summary>
    void OnDestroy()
    {
        Tip.Close();
    }
}
