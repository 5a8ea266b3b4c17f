/*
 * Runs a three-tab smelting panel over the player's bags. Create asks the server ("changeopen")
 * for reward tables and for lists of ids that are locked by other modes, and builds the single
 * window only on success. Picking a tab sets selectIndex, clears every selection with Init and
 * rebuilds the right-hand list with Refresh. Clicking list icons flies them into slots and
 * recomputes cost and reward labels; multiShowList, selectItem and the two replace slots are the
 * shared selection state, and canAddSingle blocks clicks while a fly animation runs. The split
 * button sends one of three requests; on success bags are updated and DelayShow plays the forge
 * animation before showing the result.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Only one live instance is kept in the static inst. Create reuses it instead of opening a second
/// window.
/// </summary>
public class SplitPanelScript : MonoBehaviour
{
    /// <summary>
    /// One row of a reward table filled by ParesList. q is the key that GetHeroRongLianReward and
    /// GetSoulRongLianReward match against.
    /// </summary>
    [HideInInspector]
    public class resolve
    {
        /// <summary>
        /// For chip rows q comes from the "q" field; for hero rows it comes from "in" and is later
        /// compared with a hero's STRENGTHENID.
        /// </summary>
        public int q;
        public int rcoin;          //兑换水晶
        public int needMoney;      //兑换金币
    }

    /// <summary>
    /// Indices 0, 1 and 2 map to selectIndex 0, 1 and 2 in OnTabChanged. InitString also reads the
    /// labels of the first three entries, so at least three are needed.
    /// </summary>
    public UIButton[] m_tabButtons;
    /// <summary>
    /// The single slot used by tab 1. An ItemId greater than 0 means a hero or pet has been chosen
    /// for smelting.
    /// </summary>
    public UiSingleEuip selectItem;
    /// <summary>
    /// Tab 0 uses only index 1 (the summed chip reward). Tab 1 fills all three, and Refresh hides 0
    /// and 2 on the other tabs, so at least three entries are required.
    /// </summary>
    public UiSingleEuip[] rewardItems;
    public UIGrid rewadGrid;
    public UIScrollView selectItemScrollView;
    /// <summary>
    /// Children are the right-hand list icons. They are destroyed and rebuilt on every list
    /// refresh, and SetAllTypeColor and OnTouchItemEventFunc search them by ItemId.
    /// </summary>
    public UIGrid selectItemGrid;
 
    /// <summary>
    /// Children are the tab-0 chip slots. A slot whose ItemId is 0 or less counts as free.
    /// </summary>
    public UIGrid rewardItemGrid;

    public UILabel stringTipsStr;
    /// <summary>
    /// Shows the cost of the current selection. After a successful request it is read back with
    /// int.Parse for statistics, so it must hold a plain integer at that point.
    /// </summary>
    public UILabel rewardMoneyStr;

    public UILabel title;
    public UILabel rewardTipsStr;

    public UISprite useCrytal;
    public UISprite useCoin;
    public UIButton shuomingBtn;

    public UIButton splitBtn;
    public UIButton closeBtn;
    
    /// <summary>
    /// Root of the tab-2 area. Refresh shows it only on tab 2.
    /// </summary>
    public GameObject replaceGameObj;
    public GameObject replacetishiGameObj;
    public GameObject ronglianTishiGameObj;
    /// <summary>
    /// The two tab-2 slots. The "from" slot is always filled first because GetReplaceEmptySolt
    /// checks it before replacetoHero.
    /// </summary>
    public UiSingleEuip replacefromHero;
    public UiSingleEuip replacetoHero;



    [HideInInspector]
    public static SplitPanelScript inst;
    [HideInInspector]
    public List<resolve> chipList = new List<resolve>();
    [HideInInspector]
    public List<resolve> heroList = new List<resolve>();

    private TieJiangPuScript tieJiangPuScript;

    /// <summary>
    /// Ids of heroes and pets locked by other modes, taken from the server reply. Tab 1 refuses to
    /// select them and draws them dark with a state icon.
    /// </summary>
    private List<int> pvpstateList = new List<int>();
    private List<int> pvpeggstateList = new List<int>();
    private List<int> pvpguildstateList = new List<int>();
    private List<int> pvpguildYongBinList = new List<int>();

    /// <summary>
    /// The list icon whose item was last sent to the tab-1 slot. Its sub button is hidden when a
    /// different item takes its place.
    /// </summary>
    private UiSingleEuip lastHeroIcon;

    //玩家选择的标签页
    private int selectIndex = DataMgr.invalidValue;
    //三个标签页的名字
    private UILabel[] tableString = new UILabel[3];

    //存放所有用于熔炼的碎片数量
    private Dictionary<int, int> multiShowList = new Dictionary<int, int>(); 

    //处理重生动画过程中的异常，必须动画结束过后才继续后续的动画点击

    private bool canAddSingle = true;

    /// <summary>
    /// The reward popup built after a successful smelt. DelayShow hides it, then ShowSelf shows it
    /// and drops the reference.
    /// </summary>
    private TalsaRiaIsGetTaskRewardScript RewardScript;
    //UI Method

    public static void Create(TieJiangPuScript secenscript)
    {
        // Reactivating the existing window raises OnEnable, which redraws the current tab without
        // another server call.
        if (inst != null)
        {
            inst.SetShow(true);
            return;
        }

        JsonData js = Helper.GetNewJsonWithPlayerId();

        // The window is built only when the reply's error is 0, so the scene script and the parsed
        // tables are stored together. Any other code is shown as a dialog using its string id.
        Message.Send("changeopen", js, (JsonData jsd) =>
            {
                int error = (int)jsd["error"];
                if (error == 0)
                {
                    SplitPanelScript script = TalsaRiaMgr.CreateWindow<SplitPanelScript>("UIs/Smelter/SmelterPanel");
                    inst = script;
                    inst.tieJiangPuScript = secenscript;
                    // Must run before any tab is used, since the reward rows and lock lists used
                    // by every tab come only from this reply.
                    inst.ParesList(jsd);

                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(error));

                }



            }
        );

    }


    /// <summary>
    /// Clearing the static lets the next Create build a fresh window and repeat the server request.
    /// </summary>
    void OnDestroy()
    {

        if (inst != null)
        {

            inst = null;
        }
    }

    /// <summary>
    /// Bound to the close button in Start. Destroying the object runs OnDestroy.
    /// </summary>
    void Close()
    {
        Destroy(gameObject);
    }

    public void SetShow(bool show)
    {
        gameObject.SetActive(show);

    }




    /// <summary>
    /// Runs whenever the window is reactivated, for example by SetShow(true) after a reward panel
    /// closes. Refresh itself does nothing until a tab has been chosen.
    /// </summary>
    void OnEnable()
    {
        if (inst == null)
        {
            //already destroy
            return;
        }
        inst.Refresh();
    }


    /// <summary>
    /// Reads two reward tables and four id arrays from the reply. Every value is cast with (int),
    /// and a null reply leaves all lists empty.
    /// </summary>
    void ParesList(JsonData info)
    {
        if (info == null)
        {
            return;
        }

        JsonData tempJson;
        int count;

        tempJson = info["resolvechip"];
        count = tempJson.Count;
        for (int i = 0; i < count; i++)
        {
            resolve reInfo = new resolve();

            // Chip rows read crystal from "r" and money from "pg". The hero rows below use "in"
            // and "pc" for the same fields.
            reInfo.q = (int)tempJson[i]["q"];
            reInfo.rcoin = (int)tempJson[i]["r"];
            reInfo.needMoney = (int)tempJson[i]["pg"];

            chipList.Add(reInfo);
        }


        tempJson = info["resolevehero"];
        count = tempJson.Count;
        for (int i = 0; i < count; i++)
        {
            resolve reInfo = new resolve();

            reInfo.q = (int)tempJson[i]["in"]; //英雄等级;
            reInfo.rcoin = (int)tempJson[i]["r"];  //奖励水晶数量
            reInfo.needMoney = (int)tempJson[i]["pc"]; //金币数量

            heroList.Add(reInfo);

        }
        // The four arrays below are plain id lists that feed the IsIn…List checks.
        tempJson = info["pvpstate"];
        count = tempJson.Count;
        for (int i = 0; i < count; i++)
        {
            int value = (int)tempJson[i];
            pvpstateList.Add(value);
        }

        tempJson = info["pvpeggstate"];
        count = tempJson.Count;
        for (int i = 0; i < count; i++)
        {
            int value = (int)tempJson[i];
            pvpeggstateList.Add(value);
        }

        tempJson = info["pvpguildstate"];
          count = tempJson.Count;
          for (int i = 0; i < count; i++)
        {
            int value = (int)tempJson[i];
            pvpguildstateList.Add(value);
        }

        tempJson = info["lansquenetstate"];
          count = tempJson.Count;
          for (int i = 0; i < count; i++)
        {
            int value = (int)tempJson[i];
            pvpguildYongBinList.Add(value);
        }

    }

    #region 刷新UI界面逻辑
       /// <summary>
       /// DestroyImmediate removes the children at once. With a deferred Destroy, the list rebuilt
       /// and repositioned in the same frame would still contain the old icons.
       /// </summary>
       void DestroyCurrentSelectItemGameObject()
    {
       List< Transform> list = selectItemGrid.GetChildList();
        foreach ( Transform child in list)
        {
            DestroyImmediate(child.gameObject);
        }
    }

    //终？极Func，处理点击物品后的相关逻辑
    void HandleOnTouchItemEvent(UiSingleEuip icon, int itemId)
    {
        // selectIndex picks the mode. Case 0 adds one more chip per click into the slot grid, case
        // 1 puts a single hero or pet into selectItem, and case 2 fills the two replace slots with
        // items of the same type.
        switch (selectIndex)
        {
            case 0: //魂献熔炼
                {
                    // A slot that already shows this chip only gets its count raised; otherwise a
                    // free slot is taken. totalNum is the owned count from the bag.
                    UiSingleEuip sameEuip =  GetSameSingleEuip(itemId);
                    int totalNum = GameMgr.GamePlayer.Bag_souls[itemId].NUM;
                    if (sameEuip != null)
                    {
                        int num = multiShowList[itemId];
                        // The selection can never exceed what is owned. For example, with 3 owned
                        // and 3 already selected, a click only shows dialog 5422.
                        if (num >= totalNum)
                        {

                            Dialog.ShowBox(5422);
                        }
                        else
                        {
                            // The count is raised at once, so rapid clicks are checked against the
                            // new value. The slot picture is updated in the callback with the
                            // captured num + 1; for example num 2 stores 3 and shows 3.
                            multiShowList[itemId]++;

                            TalsaRiaMoveSingleEquipScript.CreateSingle(icon.gameObject, sameEuip.gameObject, () =>
                                {
                                    RefreshRongLianRewardSoulAndMoney();
                                    sameEuip.InitDropData(itemId, num + 1, true);
                                });

                            TalsaRiaSubSingleEquipScript script = icon as TalsaRiaSubSingleEquipScript;
                            // The list icon shows selected/owned through format string -2176.
                            script.m_num.text = string.Format(DataMgr.GetString(-2176), num+1,totalNum);

                        }
                    }
                    else
                    {
                        // A chip that is not yet selected takes the first free slot. When every
                        // slot is occupied, dialog 5423 is shown and nothing changes.
                        sameEuip = GetEmptySingleEuip();
                        if (sameEuip != null)
                        {
                            
                            // The key is added before the animation so a second click during the
                            // flight finds the slot through GetSameSingleEuip and takes the
                            // increment path.
                            multiShowList.Add(itemId, 1);
                            sameEuip.InitDropData(itemId, 1, true);

                            TalsaRiaMoveSingleEquipScript.CreateSingle(icon.gameObject, sameEuip.gameObject, () =>
                            {
                                RefreshRongLianBtn();
                                RefreshRongLianRewardSoulAndMoney();
                            });


                            TalsaRiaSubSingleEquipScript script = icon as TalsaRiaSubSingleEquipScript;
                            script.subBtn.gameObject.SetActive(true);
                            script.m_num.text = string.Format(DataMgr.GetString(-2176), 1, totalNum);

                        }
                        else
                        {
                            Dialog.ShowBox(5423);
                        }
                    }
                }
                break;
            case 1: //魂契熔炼
                {
			
			
                    // The lock checks run in this order and the first match picks the message. A
                    // locked item never reaches the slot.
                    if (IsInPvpList(itemId))
                    {
                        Dialog.ShowBox(5419);
                    }
                    else if (IsInPvpEggList(itemId))
                    {
                        Dialog.ShowBox(5418);
                    }
                    else if (IsInPvpYongBinList(itemId))
                    {
                        Dialog.ShowBox(5430);
                    }
                    else if (IsInPvpGuildList(itemId))
                    {
                        Dialog.ShowBox(5420);
                    }
                    else
                    {
                        ItemType t = DataMgr.GetItemType(itemId);
                        if (t == ItemType.Hero)
                        {

                            // The last remaining hero, or the last remaining pet, cannot be
                            // smelted: a count of 1 or less is refused.
                            if (GameMgr.GamePlayer.Bag_heroes.Count <= 1)
                            {
                                Dialog.ShowBox(DataMgr.GetString(5444));
                                return;
                            }
                        }
                        else if (t == ItemType.Pet)
                        {

                            if (GameMgr.GamePlayer.Bag_pets.Count <= 1)
                            {

                                Dialog.ShowBox(DataMgr.GetString(5444));
                                return;
                            }

                        }


                        // Checked after the lock and count messages, so those dialogs still appear
                        // while an animation is running.
                        if (!canAddSingle)
                        {
                            return;
                        }

                        // The previous icon's sub button is hidden only when a different item is
                        // chosen. Re-clicking the same item keeps it visible.
                        if (lastHeroIcon != null)
                        {
                            TalsaRiaSubSingleEquipScript script1 = lastHeroIcon as TalsaRiaSubSingleEquipScript;
                            if (lastHeroIcon.ItemId != itemId)
                            {
                                script1.subBtn.gameObject.SetActive(false);
                            }
                        }
                        lastHeroIcon = icon;

                        // Clicking the item that is already in the slot does nothing further.
                        if (itemId != selectItem.ItemId)
                        {
                            //阻塞后续标签的点击


                            canAddSingle = false;
                            TalsaRiaMoveSingleEquipScript.CreateSingle(icon.gameObject, selectItem.gameObject,
                                () =>
                                {
                                    // The slot is filled only when the flight ends, so the reward
                                    // refresh reads the new ItemId. canAddSingle opens again here.
                                    selectItem.InitDropData(itemId);
                                    RefreshRongLianBtn();
                                    RefreshRongLianRewardItemAndMoney();
                                    canAddSingle = true;

                                });


                            TalsaRiaSubSingleEquipScript script = icon as TalsaRiaSubSingleEquipScript;
                            script.subBtn.gameObject.SetActive(true);
                        }
                    }
                }
                break;
            // Tab 2 swaps between two heroes or two pets. A click either removes an item already
            // in a slot or fills the next empty slot.
            case 2: //信物转换
                if (!canAddSingle)  return;
		
                UiSingleEuip tempHeroIcon;
                    
                ItemType type = DataMgr.GetItemType(itemId);
                //如果是玩家是第一个点击转生按钮的英雄时，将自身置灰，触发条件
                bool isFirstBtn = GetFromSolt() == 0;

                //直接返回，判断该次点击是否是取消操作
                if (IsInReplaceSolt(itemId))
                {
                    // Clicking an item that is already in a slot clears that slot. The colours are
                    // then reset from whatever is left in the other slot.
                    UiSingleEuip tempshit = GetSameReplaceSolt(itemId);
                    tempshit.InitDropData(0, 0, false);

                    UiSingleEuip other = GetHaveItemReplaceSolt();
                    if (other == null)
                    {
                        //都是空的话
                        SetAllTypeColor(ItemType.SuiPian, true);
                    }
                    else
                    {
                        //另外一个是空的
                        ItemType otherType = DataMgr.GetItemType(other.ItemId);
                        // With one slot still filled, the dark sprite is applied to every list
                        // icon of that remaining item's type.
                        SetAllTypeColor(otherType == ItemType.Hero ?ItemType.Hero:ItemType.Pet, false);
                    }

                    TalsaRiaSubSingleEquipScript scss = icon as TalsaRiaSubSingleEquipScript;
                    // The clicked list icon returns to white with its sub button disabled, and the
                    // cost and button state follow the emptied slot.
                    scss.SetSpriteWhiteColorWithDisableSubBtn();
                    //设置所有的按钮恢复白色，除了可转生状态道具颜色
                    RefreshReplaceMoney();
                    RefreshRongLianBtn();
                }
                else //是否是第三次点击
                {
                    // Both slots already hold items, so a third pick is refused with dialog 5580.
                    if (IsAllReplaceSoltFull())
                    {
                        Dialog.ShowBox(5580);
                        return;
                    }

                    // SuiPian stands for "no slot filled yet". The second pick must match the
                    // first item's type; a mismatched click is silently ignored.
                    ItemType otherItemType = GetHaveItemReplaceSoltItemType();
                    //如果是第一次点击或者是第二次点击类同种类型，就可以
                    if (otherItemType == ItemType.SuiPian || otherItemType == type)
                    {
                        // The hero or pet record is looked up only for its LV, which the slot
                        // label shows through format string -2029.
                        Hero tagHero = null;
                        if (type == ItemType.Hero)
                        {
                            tagHero = GameMgr.GamePlayer.Bag_heroes[itemId];
                        }
                        else if (type == ItemType.Pet)
                        {
                            tagHero = GameMgr.GamePlayer.Bag_pets[itemId];
                        }
                        // Not null here because the full case returned above. The "from" slot is
                        // filled before the "to" slot.
                        tempHeroIcon = GetReplaceEmptySolt(); 
                        if (itemId != tempHeroIcon.ItemId)
                        {
                            //阻塞后续标签的点击


                            canAddSingle = false;
                            TalsaRiaMoveSingleEquipScript.CreateSingle(icon.gameObject, tempHeroIcon.gameObject,
                                () =>
                                {
                                    tempHeroIcon.InitDropData(itemId, 1, true);
                                    tempHeroIcon.m_num.gameObject.SetActive(true);
                                    tempHeroIcon.m_num.text = string.Format(DataMgr.GetString(-2029), tagHero.LV);


                                    RefreshRongLianBtn();
                                    RefreshReplaceMoney();
                                    canAddSingle = true;
                                });


                            TalsaRiaSubSingleEquipScript script = icon as TalsaRiaSubSingleEquipScript;
                            // The chosen list icon turns dark and its sub button is enabled so it
                            // can be removed from the list side.
                            script.SetSpriteBalckColorWithEnableSubBtn();

                            //处理显示逻辑
                            if (isFirstBtn)
                            {
                                // On the first pick, every list icon of the chosen type gets the
                                // dark sprite.
                                SetAllTypeColor(type == ItemType.Hero ?ItemType.Hero:ItemType.Pet, false);

                            
                            }
                        }
                    }
                }
                break;
                
        }
    }

    /// <summary>
    /// Undo path for a list icon's sub button, also reached from the slots through
    /// OnTouchItemEventFunc. Each case reverses one click of HandleOnTouchItemEvent.
    /// </summary>
    void HandleOnTouchSubBtn(int itemid, int guid, TalsaRiaSubSingleEquipScript script)
    {

        switch (selectIndex)
        {
            case 0:
                UiSingleEuip sameEuip = GetSameSingleEuip(itemid);
                int totalNum = GameMgr.GamePlayer.Bag_souls[itemid].NUM;
                if (sameEuip != null)
                {


                    // At a count of 1 the chip leaves its slot entirely, and the list label falls
                    // back to the plain owned count. Otherwise the count drops by one, for example
                    // from 3 to 2, shown as 2/owned.
                    if (multiShowList[itemid] == 1)
                    {
                         
                            
                        if (script.subBtn != null)
                        {
                            script.subBtn.gameObject.SetActive(false);

                        }
                        sameEuip.InitDropData(0, 0, false);
                        multiShowList.Remove(itemid);

                        script.m_num.text = totalNum.ToString();
                    
                    }
                    else
                    {
                        int temp = --multiShowList[itemid];
                        sameEuip.InitDropData(itemid, temp, true);

                        script.m_num.text = string.Format(DataMgr.GetString(-2176), temp, totalNum);
               
                    }

                    RefreshRongLianRewardSoulAndMoney();

                    // When the last chip is removed, Init resets every slot, reward icon, cost
                    // label and the button colour.
                    if (multiShowList.Count == 0)
                    {
                        Init();
                    }
                }

                break;
            // Removing the tab-1 item is done with Init, which empties selectItem and zeroes the
            // rewards. It is blocked while a fly animation is running.
            case 1:
             

                if (!canAddSingle)
                {
                    return;
                }

                if (script.subBtn != null)
                {
                    script.subBtn.gameObject.SetActive(false);
                
                }
                Init();
                break;
            case 2:
                if (!canAddSingle)
                {

                    return;
                }
                // Mirrors the slot-clearing branch of HandleOnTouchItemEvent case 2, including the
                // colour reset from the other slot.
                UiSingleEuip Temp = GetSameReplaceSolt(itemid);
                Temp.InitDropData(0, 0, false);

                UiSingleEuip other = GetHaveItemReplaceSolt();
                if (other == null)
                {
                    //都是空的话
                    SetAllTypeColor(ItemType.SuiPian, true);
                }
                else
                {
                    //另外一个是空的
                    ItemType otherType = DataMgr.GetItemType(other.ItemId);
                    SetAllTypeColor(otherType == ItemType.Hero ? ItemType.Hero : ItemType.Pet, false);
                }

                script.SetSpriteWhiteColorWithDisableSubBtn();
                RefreshReplaceMoney();
                RefreshRongLianBtn();
                
                break;

        }
    }

    /// <summary>
    /// For each selected chip id, the gallery entry at id − 30000 gives a quality, and its chipList
    /// row gives per-unit cost and crystal. For example, 2 chips at 100/5 plus 1 chip at 300/20
    /// give a cost of 500 and a crystal of 30. The crystal total is shown under item id 69986.
    /// </summary>
    void RefreshRongLianRewardSoulAndMoney()
    {
        int sumNeedMoney = 0;
        int sumReceideRcoin = 0;
        foreach (int k in multiShowList.Keys)
        {
            GalleryData galleryData = DataMgr.GetGalleryDatasByHeroId(k - 30000);
            resolve r = GetSoulRongLianReward(galleryData.q);
 
            sumNeedMoney += multiShowList[k] * r.needMoney;
            sumReceideRcoin += multiShowList[k] * r.rcoin;

        }
        rewardItems[1].InitDropData(69986, sumReceideRcoin, true);
        rewardMoneyStr.text = sumNeedMoney.ToString(); ;

    }

    /// <summary>
    /// Computes the tab-1 rewards for selectItem. Crystal and cost come from the heroList row
    /// matching STRENGTHENID, a second amount comes from the average skill level, and a third comes
    /// from the grade. If the slot holds neither a hero nor a pet, nothing changes.
    /// </summary>
    void RefreshRongLianRewardItemAndMoney()
    {
        ItemType t = DataMgr.GetItemType(selectItem.ItemId);
        Hero h = null;

        int temp = 0;
        if (t == ItemType.Hero)
        {
            h = GameMgr.GamePlayer.Bag_heroes[selectItem.ItemId];
            // temp is the grade from GetHeroGrade with 1 for heroes and 2 for pets. At the end it
            // is multiplied by 8.5 and truncated; for example, 3 becomes 25.
            temp = DataMgr.GetHeroGrade(1, h.LV);
        }
        else if ( t == ItemType.Pet )
        {
            h = GameMgr.GamePlayer.Bag_pets[selectItem.ItemId];
             temp = DataMgr.GetHeroGrade(2, h.LV);
   
        }
        if (h == null)
        {
            return;
        }

        resolve reInfo = GetHeroRongLianReward(h.STRENGTHENID);
        rewardMoneyStr.text = reInfo.needMoney.ToString();
        rewardItems[0].InitDropData(69986, reInfo.rcoin, true);

        HeroData data = DataMgr.GetHero(h.ID);    
        // data.Skills is a JSON array of skill indices. Each index selects an entry in h.skills
        // whose lv is summed.
        JsonData jd = LitJson.JsonMapper.ToObject(data.Skills);
        
        int sum = 0;
        for (int i = 0; i < jd.Count; i++)
        {
            int index = (int)jd[i];

            sum += (int)h.skills[index].lv;
        }
        // size is the floored average skill level. For example, levels 3, 4 and 4 sum to 11, and
        // 11/3 floors to 3, giving row index 2 of upgradeSkillList. The index is clamped at 0 when
        // the average is below 1.
        int size = (int)System.Math.Floor((double)((float)sum / (float)jd.Count));
        int skillLvIndex = size - 1;
        skillLvIndex = skillLvIndex < 0 ? 0 : skillLvIndex;
        int skillWeeklyZhunBei = (int)(DataMgr.upgradeSkillList[skillLvIndex]["skill" + 1]);
   
        // The "skill1" value is scaled by 3 × (1 + (size − 1)/5). For example, a value of 10 with
        // size 3 gives 10 × 3 × 1.4 = 42. With size 0 the factor is 0.8.
        int temp2 = (int)System.Math.Floor(skillWeeklyZhunBei * 3 * (1.0f + (size-1) / 5f));
       
        rewardItems[1].InitDropData(69998, temp2, true);

        
        rewardItems[2].InitDropData(69997, (int)(temp * 8.5f), true);
    }

    /// <summary>
    /// The tab-2 cost is "0" until both slots are filled, and then 10 × the higher level of the
    /// two. For example, levels 12 and 30 give 300.
    /// </summary>
    void RefreshReplaceMoney()
    {
        UiSingleEuip fromHero = replacefromHero.GetComponent<UiSingleEuip>();
        if (fromHero.ItemId <= 0)
        {
            rewardMoneyStr.text = "0"; return;
        
        }
        UiSingleEuip toHero = replacetoHero.GetComponent<UiSingleEuip>();
        if ( toHero.ItemId <= 0 )
        {
            rewardMoneyStr.text = "0";
            return;
        }

        //存在同时没有选中
        ItemType ItemTypeFromw = DataMgr.GetItemType(fromHero.ItemId);

        Hero fromHeroInfo = null ,toHeroInfo = null;
        // Both records come from the bag chosen by the "from" item's type. Case 2 only admits a
        // second item of the same type.
        if (ItemTypeFromw == ItemType.Hero)
        {
            fromHeroInfo = GameMgr.GamePlayer.Bag_heroes[fromHero.ItemId];
            toHeroInfo = GameMgr.GamePlayer.Bag_heroes[toHero.ItemId];
           
        }
        else if (ItemTypeFromw == ItemType.Pet)
        {
          
            fromHeroInfo = GameMgr.GamePlayer.Bag_pets[fromHero.ItemId];
             toHeroInfo = GameMgr.GamePlayer.Bag_pets[toHero.ItemId];
         
        }

        if (fromHeroInfo.LV >= toHeroInfo.LV)
        {
            rewardMoneyStr.text = (fromHeroInfo.LV*10).ToString();
        }
        else
        {
            rewardMoneyStr.text = (toHeroInfo.LV*10).ToString();
        }

    }

    /// <summary>
    /// Orders chips by ascending gallery quality, looked up at id − 30000. When either lookup is
    /// null it returns −1.
    /// </summary>
    int SortSoulFunc(Props v1, Props v2)
    {
        GalleryData data1 = DataMgr.GetGalleryDatasByHeroId(v1.ID - 30000);
        GalleryData data2 = DataMgr.GetGalleryDatasByHeroId(v2.ID - 30000);
        if (data1 == null || data2 == null)
            return -1;

        if (data1.q > data2.q)
        {
            return 1;
        }
        else if (data1.q < data2.q)
        {
            return -1;
        }
        return 0;
    }

     /// <summary>
     /// Orders heroes and pets by ascending STRENGTHENID.
     /// </summary>
     int SortHeroFunc(Hero v1, Hero v2)
    {
        if (v1.STRENGTHENID > v2.STRENGTHENID)
        {
            return 1;
        }
        else if (v1.STRENGTHENID < v2.STRENGTHENID)
        {
            return -1;
        }
        return 0;
    }
    /// <summary>
    /// Builds the tab-1 list in this order: free heroes, free pets, locked heroes, locked pets,
    /// each group sorted by SortHeroFunc. Free entries get both handlers. Locked entries get only
    /// the touch handler, which shows the lock message, plus a dark sprite and a state icon.
    /// </summary>
    void RefreshHeroRightTable()
    {
        DestroyCurrentSelectItemGameObject();

        //先排序，按照伙伴绿色，紫色，橙色；库伙伴绿色，紫色，橙色顺序排；宠物伙伴绿色，紫色，橙色；不可融炼伙伴相应排序在每种状态后面
        //非对战伙伴排序
        List<Hero> other2List = new List<Hero>();
        List<Hero> other22List = new List<Hero>();
        foreach (Hero value in GameMgr.GamePlayer.Bag_heroes.Values)
        {
            if (IsInPvpList((int)value.ID)
                || IsInPvpEggList((int)value.ID)
                || IsInPvpGuildList((int)value.ID)
                || IsInPvpYongBinList((int)value.ID)
                )
            {
                other22List.Add(value);
            }
            else
            {
                other2List.Add(value);
            }
        }
        other22List.Sort(SortHeroFunc);
        other2List.Sort(SortHeroFunc);
        //非对战宠物排序
        List<Hero> otherList = new List<Hero>();
        List<Hero> otherList2 = new List<Hero>();
        foreach (Hero value in GameMgr.GamePlayer.Bag_pets.Values)
        {
            if (IsInPvpList(value.ID)
                || IsInPvpEggList((int)value.ID)
                || IsInPvpGuildList((int)value.ID)
                || IsInPvpYongBinList((int)value.ID))
            {
                otherList.Add(value);
            }
            else
            {
                otherList2.Add(value);
            }
        }
        otherList2.Sort(SortHeroFunc);
        otherList.Sort(SortHeroFunc);
        //合并两个列表
        other2List.AddRange(otherList2);
        foreach (Hero hero in other2List)
        {
            TalsaRiaSubSingleEquipScript script = TalsaRiaSubSingleEquipScript.CreateWithStateList(
                selectItemGrid.gameObject,
                hero.ID,
                1,
                null);
            script.OnTouchItemEvent += HandleOnTouchItemEvent;

            script.OnTouchSubBtn += HandleOnTouchSubBtn;

            
            script.leftBomAssistText.text = string.Format(DataMgr.GetString(-2029), hero.LV);

        }
        List<Hero> list = new List<Hero>();
        list.AddRange(other22List);
        list.AddRange(otherList);
        //创建相应Gameobject
        foreach (Hero hero in list)
        {
            TalsaRiaSubSingleEquipScript script = TalsaRiaSubSingleEquipScript.CreateWithStateList(
             selectItemGrid.gameObject,
             hero.ID,
             1,
             null);
            if (IsInPvpList((int)hero.ID))
            {
                script.SetSpriteBalckColor();
                script.SetJJcStateIcon(true);
            }
            if (IsInPvpEggList((int)hero.ID))
            {
                script.SetSpriteBalckColor();
                script.SetQiangDanStateIcon(true);
            }
            if (IsInPvpGuildList((int)hero.ID))
            {
                script.SetSpriteBalckColor();
                script.SetGongHuiStateIcon(true);
            }
            // Items in the lansquenet list get the same state icon as the guild list.
            if (IsInPvpYongBinList((int)hero.ID))
            {
                script.SetSpriteBalckColor();
                script.SetGongHuiStateIcon(true);
            }
            script.OnTouchItemEvent += HandleOnTouchItemEvent;
            script.leftBomAssistText.text = string.Format(DataMgr.GetString(-2029), hero.LV);
        }

        // The grid is repositioned immediately and flagged again, and the scroll view is reset to
        // its start after every rebuild.
        selectItemGrid.Reposition();
        selectItemGrid.repositionNow = true;

        selectItemScrollView.ResetPosition();
    }


    /// <summary>
    /// Builds the tab-0 list from chips with NUM greater than 0. Non-pet chips come first, then pet
    /// chips, each sorted by quality. Every icon starts from its owned count.
    /// </summary>
    void RefreshSoulRightTable()
    {

        DestroyCurrentSelectItemGameObject();

 

        List<Props> normalchip = new List<Props>();
        List<Props> petchip = new List<Props>();
        foreach (Props substance in GameMgr.GamePlayer.Bag_souls.Values)
        {
            if (substance.NUM > 0)
            {
                if (DataMgr.IsPetSuiPian(substance.ID))
                {
                    petchip.Add(substance);
                }
                else
                {
                    normalchip.Add(substance);
                }
            }
        }
        normalchip.Sort(SortSoulFunc);
        petchip.Sort(SortSoulFunc);
        normalchip.AddRange(petchip);
        //创建相应Gameobject
        foreach (Props hero in normalchip)
        {

            TalsaRiaSubSingleEquipScript script = TalsaRiaSubSingleEquipScript.CreateWithStateList(
                      selectItemGrid.gameObject,
                      hero.ID,
                      hero.NUM,
                      null);
            script.OnTouchItemEvent += HandleOnTouchItemEvent;

                script.OnTouchSubBtn += HandleOnTouchSubBtn;
            }

        selectItemGrid.Reposition();
        selectItemGrid.repositionNow = true;

        selectItemScrollView.ResetPosition();
    }

    /// <summary>
    /// Builds the tab-2 list. Heroes, then pets, that are not in a replace slot come first with
    /// both handlers and a level label. Items already in a slot follow with a dark sprite and only
    /// the touch handler.
    /// </summary>
    void RefreshHeroAndPetRightTable()
    {

        DestroyCurrentSelectItemGameObject();

        List<Hero> other2List = new List<Hero>();
        List<Hero> other22List = new List<Hero>();


         foreach (Hero value in GameMgr.GamePlayer.Bag_heroes.Values)
         {
             if (IsInReplaceSolt(value.ID))
             {
                 other22List.Add(value);
             }
             else
             {
                 other2List.Add(value);
             }
         }

         other22List.Sort(SortHeroFunc);
         other2List.Sort(SortHeroFunc);

       
        //排列宠物
        List<Hero> otherList = new List<Hero>();
        List<Hero> otherList2 = new List<Hero>();

        foreach (Hero value in GameMgr.GamePlayer.Bag_pets.Values)
        {
            if (IsInReplaceSolt(value.ID))
            {
            
                otherList.Add(value);
            }
            else
            {
                otherList2.Add(value);
            }
         }
         otherList2.Sort(SortHeroFunc);
         otherList.Sort(SortHeroFunc);

        other2List.AddRange(otherList2);
        foreach (Hero hero in other2List)
        {
            TalsaRiaSubSingleEquipScript script = TalsaRiaSubSingleEquipScript.CreateWithSelect(
                   selectItemGrid.gameObject,
                   hero.ID,
                   1,
                   null);
            script.OnTouchItemEvent += HandleOnTouchItemEvent;
            script.OnTouchSubBtn += HandleOnTouchSubBtn;
            if (script.m_num != null)
            {

                script.m_num.gameObject.SetActive(true);
                                script.m_num.text = string.Format(DataMgr.GetString(-2029), hero.LV);
            }


        }

        List<Hero> list = new List<Hero>();
        list.AddRange(other22List);
        list.AddRange(otherList);
        foreach (Hero hero in list)
        {
            TalsaRiaSubSingleEquipScript  script = TalsaRiaSubSingleEquipScript.CreateWithSelect(
                selectItemGrid.gameObject,
                hero.ID,
                1,
                null);

            if (IsInReplaceSolt(hero.ID))
            {
                script.SetSpriteBalckColor();             
            }

            script.OnTouchItemEvent += HandleOnTouchItemEvent;



            script.leftBomAssistText.text = string.Format(DataMgr.GetString(-2029), hero.LV);
        }

        selectItemGrid.Reposition();
        selectItemGrid.repositionNow = true;

        selectItemScrollView.ResetPosition();

    }

    /// <summary>
    /// Lists every entry of Bag_props with its count, with both click handlers attached.
    /// </summary>
    void RefreshItemRightTable()
    {
        DestroyCurrentSelectItemGameObject();
        //创建相应Gameobject
        foreach (Props hero in GameMgr.GamePlayer.Bag_props.Values)
        {

            TalsaRiaSubSingleEquipScript script = TalsaRiaSubSingleEquipScript.CreateWithStateList(
                      selectItemGrid.gameObject,
                      hero.ID,
                      hero.NUM,
                      null);
            script.OnTouchItemEvent += HandleOnTouchItemEvent;


                script.OnTouchSubBtn += HandleOnTouchSubBtn;
            }

        selectItemGrid.Reposition();
        selectItemGrid.repositionNow = true;

        selectItemScrollView.ResetPosition();
    }

    /// <summary>
    /// White means the split button can be used. Tab 0 needs at least one chip, tab 1 needs a
    /// filled selectItem, and tab 2 needs both replace slots filled.
    /// </summary>
    void RefreshRongLianBtn()
    {
        switch (selectIndex)
        {
            case 0: //魂献
                if (IsSoulEuipEmpty())
                {
                    Helper.SetButtonBackGropuImageBlackColor(splitBtn);
                }
                else
                {
                    Helper.SetButtonBackGropuImageWhiteColor(splitBtn);
                }
                break;
            case 1: //魂契
                if (selectItem.ItemId <= 0)
                {
                    Helper.SetButtonBackGropuImageBlackColor(splitBtn);
                }
                else
                {
                    Helper.SetButtonBackGropuImageWhiteColor(splitBtn);
                }
                break;
            case 2: //信物转换
                if (IsAllReplaceSoltFull())
                {
                    Helper.SetButtonBackGropuImageWhiteColor(splitBtn);
                }
                else
                {
                    Helper.SetButtonBackGropuImageBlackColor(splitBtn);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Switches the visible areas for the current tab and rebuilds its list. It does not clear
    /// selections; callers that need a clean state run Init first.
    /// </summary>
    public void Refresh()
    {
        if (selectIndex == DataMgr.invalidValue)
            return;

        switch (selectIndex)
        {
            case 0:
                title.text = tableString[0].text;
                replacetishiGameObj.SetActive(false);
                ronglianTishiGameObj.SetActive(true);
                selectItem.gameObject.SetActive(false);
                rewadGrid.gameObject.SetActive(true);
                rewardItemGrid.gameObject.SetActive(true);
             
                // Tab 0 shows the chip slot grid and only rewardItems[1], the summed crystal.
                rewardItems[0].gameObject.SetActive(false);
                rewardItems[2].gameObject.SetActive(false);
                RefreshSoulRightTable();
                RefrestNeedMoney();
                replaceGameObj.SetActive(false);
                break;
            case 1:
                title.text = tableString[1].text;
                replacetishiGameObj.SetActive(false);
                ronglianTishiGameObj.SetActive(true);
                rewadGrid.gameObject.SetActive(true);
                rewardItems[0].gameObject.SetActive(true);
                rewardItems[2].gameObject.SetActive(true);
                selectItem.gameObject.SetActive(true);
                rewardItemGrid.gameObject.SetActive(false);
                RefreshHeroRightTable();
                RefrestNeedMoney();
                replaceGameObj.SetActive(false);
                break;
            case 2:
                replacetishiGameObj.SetActive(true);
                ronglianTishiGameObj.SetActive(false);
                replaceGameObj.SetActive(true);
                rewardItems[0].gameObject.SetActive(false);
                rewardItems[2].gameObject.SetActive(false);
                rewadGrid.gameObject.SetActive(false);
                title.text = tableString[2].text;
                selectItem.gameObject.SetActive(false);
                rewardItemGrid.gameObject.SetActive(false);
                // The list is cleared here and again inside RefreshHeroAndPetRightTable. Tab 2
                // also recomputes its cost and button state, because slot contents can survive a
                // plain Refresh.
                DestroyCurrentSelectItemGameObject();
                RefreshHeroAndPetRightTable();
                RefreshReplaceMoney();
                RefreshRongLianBtn();
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// An ItemId of 0 marks a slot as empty for every replace-slot helper below.
    /// </summary>
    void InitReplaceSolt()
    {
        replacefromHero.InitDropData(0, 0, false);
        replacetoHero.InitDropData(0, 0, false);
    }

    /// <summary>
    /// Resets the selection state of all three tabs at once, whatever selectIndex is. Called from
    /// Start, from every tab click, from the last chip removal and after successful requests.
    /// </summary>
    void Init()
    {
        selectItem.InitDropData(0, 0, false);
        foreach (UiSingleEuip iseTalsaRia in rewardItems)
        {

            iseTalsaRia.InitDropData(0, 0, false);

        }

        rewardMoneyStr.text = 0.ToString();
        RefrestNeedMoney();
        multiShowList.Clear();
        SetSoulEuipEmpty();
        InitReplaceSolt();
        Helper.SetButtonBackGropuImageBlackColor(splitBtn);
    }

    /// <summary>
    /// Shows the cost icon and split-button text for the current tab: coin on tab 0 and crystal on
    /// tabs 1 and 2. Case −1 shares tab 0's layout, and tab 2 hides the info button and uses string
    /// 5575.
    /// </summary>
    void RefrestNeedMoney()
    {
        switch (selectIndex)
        {
            case -1:
            case 0:
                shuomingBtn.gameObject.SetActive(true);
                useCrytal.gameObject.SetActive(false);
                useCoin.gameObject.SetActive(true);
                UILabel label = splitBtn.GetComponentInChildren<UILabel>();
                if ( label != null )
                {
                    label.text = DataMgr.GetString(5412);
                }

                break;
            case 1:
                shuomingBtn.gameObject.SetActive(true);
                useCrytal.gameObject.SetActive(true);
                useCoin.gameObject.SetActive(false);
                UILabel label1 = splitBtn.GetComponentInChildren<UILabel>();
                if (label1 != null)
                {
                    label1.text = DataMgr.GetString(5412);
                }
   
                break;
            case 2:
                shuomingBtn.gameObject.SetActive(false);
                useCrytal.gameObject.SetActive(true);
                useCoin.gameObject.SetActive(false);
                UILabel label2 = splitBtn.GetComponentInChildren<UILabel>();
                if (label2 != null)
                {
                    label2.text = DataMgr.GetString(5575);
                }
   
                break;
            default: break;
        }
    }

    //函数存在冗余操作
    UiSingleEuip GetEmptySingleEuip()
    {
        // Returns the first slot, in child order, whose ItemId is 0 or less, or null when all are
        // occupied.
        foreach (Transform childTransform in rewardItemGrid.GetChildList())
        {
            UiSingleEuip sse = childTransform.GetComponent<UiSingleEuip>();

            if (sse.ItemId <= 0)
            {
                return sse;
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the chip slot that already shows this id, or returns null.
    /// </summary>
    UiSingleEuip GetSameSingleEuip(int itemid)
    {
        foreach (Transform childTransform in rewardItemGrid.GetChildList())
        {
            UiSingleEuip sse = childTransform.GetComponent<UiSingleEuip>();

            if (sse.ItemId == itemid)
            {
                return sse;
            }
        }
        return null;
    }

    /// <summary>
    /// Emptiness is judged from multiShowList, not from the slot pictures.
    /// </summary>
    bool IsSoulEuipEmpty()
    {
        if (multiShowList.Count == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true only when no slot is free, which includes a grid with no children.
    /// </summary>
    bool IsSoulEuipFull()
    {
        foreach (Transform childTransform in rewardItemGrid.GetChildList())
        {
            UiSingleEuip sse = childTransform.GetComponent<UiSingleEuip>();

            if (sse.ItemId <= 0)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Clears only the slot pictures; multiShowList is cleared separately by Init.
    /// </summary>
    void SetSoulEuipEmpty()
    {
        foreach (Transform childTransform in rewardItemGrid.GetChildList())
        {
            UiSingleEuip sse = childTransform.GetComponent<UiSingleEuip>();

            sse.InitDropData(0, 0, false);

        }
    }

    /// <summary>
    /// Sends the tab-1 smelt. Pets are identified by their GUID under "guid", heroes by id under
    /// "id". On success the local bag entry is removed, the reward popup is prepared, and the panel
    /// is reset and hidden for the forge animation.
    /// </summary>
    void PosHeroOrPetMessageToServer()
    {
        JsonData jd = Helper.GetNewJsonWithPlayerId();
        
        //英雄和宠物分开来进行打包操作
        ItemType ronglianType = DataMgr.GetItemType(selectItem.ItemId);
        if (ronglianType == ItemType.Pet)
        {
            jd["guid"] = GameMgr.GamePlayer.Bag_pets[selectItem.ItemId].GUID;
        }
        else
        {
            jd["id"] = selectItem.ItemId;
        }




        Message.Send("changeheropet", jd, (JsonData s) =>
            {
                int error = (int)s["error"];
                if (error == 0)
                {
                    SetShow(false);

                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(s);
                    GameMgr.GamePlayer.UpdatePlayerBags(s);
                    List<ItemReward> rewardList = DataMgr.GetRewardDataFromJsonGetVersion(s, false);
                      // The popup is created at the depth of the list's UIPanel and then hidden by
                      // DelayShow until ShowSelf.
                      RewardScript = TalsaRiaIsGetTaskRewardScript.CreateRewardSetFirstTile(rewardList
                        , DataMgr.GetString(5424)
                        , selectItemScrollView.GetComponent<UIPanel>().depth,true);

                    // The cost label is read here, before Init resets it to "0", and logged as the
                    // crystal spent.
                    int temp = int.Parse(rewardMoneyStr.text);
                    string contentName = DataMgr.GetItemName(selectItem.ItemId);
                    StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.RongLianHero
                        , temp
                        , contentName);

                    foreach (ItemReward item in rewardList)
                    {
                        StatisticsScript.GetItem(DataMgr.GetItemName(item.itemid), item.num);
                    }

                    // selectItem.ItemId still holds the smelted id here because Init runs only
                    // after the removal.
                    if (ronglianType == ItemType.Pet)
                    {
                        GameMgr.GamePlayer.Bag_pets.Remove(selectItem.ItemId);
                    }
                    else
                    {
                        GameMgr.GamePlayer.Bag_heroes.Remove(selectItem.ItemId);
                    }
                    Init();
                    Refresh();
                    DelayShow();
                   
                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
    }

    /// <summary>
    /// Sends every selected chip as an {id, num} pair under "chip", taken from multiShowList.
    /// </summary>
    void PosSoulToSever()
    {
        JsonData jd = Helper.GetNewJsonWithPlayerId();

        JsonData lists = new JsonData();
        lists.SetJsonType(JsonType.Array);
        foreach (int k in multiShowList.Keys)
        {
            JsonData l = new JsonData();

            l["id"] = (int)k;
            l["num"] = (int)multiShowList[k];

            lists.Add(l);
        }
        jd["chip"] = lists;


        Message.Send("changechip", jd, (JsonData s) =>
            {
                int error = (int)s["error"];
                if (error == 0)
                {
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(s);
                    // "nowchip" carries the remaining count for each affected chip id, which
                    // overwrites NUM in Bag_souls.
                    JsonData tempJson = s["nowchip"];
                    int count = tempJson.Count;
                    for (int i = 0; i < count; i++)
                    {
                        JsonData left = tempJson[i];
                        int id = (int)left["id"];
                        int num = (int)left["num"];
                        GameMgr.GamePlayer.Bag_souls[id].NUM = num;
                    }
                   
                    List<ItemReward> rewardList = DataMgr.GetRewardDataFromJsonGetVersion(s, false);
                    RewardScript = TalsaRiaIsGetTaskRewardScript.CreateRewardSetFirstTile(rewardList
                        , DataMgr.GetString(5424)
                          , selectItemScrollView.GetComponent<UIPanel>().depth, true);

                    // The coin cost is read from the label before Init resets it.
                    int money = int.Parse(rewardMoneyStr.text);
                    StatisticsScript.UseMoney(money
                       , StatisticsScript.UseMoneyType.RongLianSoul);

                    foreach (ItemReward item in rewardList)
                    {
                        StatisticsScript.GetItem(DataMgr.GetItemName(item.itemid), item.num);
                    }

                    multiShowList.Clear();
                    Init();
                    Refresh();
                    DelayShow();

                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
    }
	

    //按钮逻辑
    void PosHeroOrPetChangeLvMessageToServer()
    {
        // The "from" slot id goes as "id" and the "to" slot id as "changeid".
        JsonData jd = Helper.GetNewJsonWithPlayerId();
        jd["id"] = GetFromSolt();
        jd["changeid"] =GetToSolt();
        Message.Send("exchangeheropet", jd, (JsonData s) =>
            {
                int reslut = (int)s["error"];
                if (reslut == 0)
                {
                    Hero[] heros = new Hero[2];
                    // The reply carries either "pets" or "heros", possibly as a JSON-encoded
                    // string that is parsed again. Entries refresh the bag records and fill heros
                    // in reply order; the array holds two entries, one per slot.
                    if (s.ContainsKey("pets"))
                    {
                        JsonData tempJs = s["pets"];
                        if (tempJs.IsString)
                            tempJs = JsonMapper.ToObject(tempJs.ToString());
                        for (int i = 0; i < tempJs.Count; ++i)
                        {
                            int id = (int)tempJs[i]["id"];
                            GameMgr.GamePlayer.Bag_pets[id].InitFromJson(tempJs[i]);
                            heros[i] = GameMgr.GamePlayer.Bag_pets[id];
                        }
                    }
                    else if (s.ContainsKey("heros"))
                    {
                        JsonData tempJson = s["heros"];
                        if (tempJson.IsString)
                            tempJson = JsonMapper.ToObject(tempJson.ToString());
                        for (int i = 0; i < tempJson.Count; ++i)
                        {
                            int id = (int)tempJson[i]["id"];
                            GameMgr.GamePlayer.Bag_heroes[id].InitFromJson(tempJson[i]);
                            heros[i] = GameMgr.GamePlayer.Bag_heroes[id];
                        }
                    }

                    // The result panel is created hidden and kept until ShowChangeSelf shows it
                    // after the delay.
                    changeResultPanelScript = ChangeResultPanelScript.Create(heros[0], heros[1]);
                    changeResultPanelScript.gameObject.SetActive(false);

                    // All list icons are whitened and both slots emptied before Refresh rebuilds
                    // the tab-2 list.
                    SetAllTypeColor(ItemType.SuiPian, true);
                    InitReplaceSolt();
                    Refresh();
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(s);

             
                   
                    DelayShow();

                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(reslut));
                }
            });
    }

    /// <summary>
    /// Bound to the split button. Tab 0 and tab 1 show string 5421 when nothing is selected, tab 2
    /// returns silently unless both slots are full, and tabs 1 and 2 send only after the user
    /// confirms a dialog.
    /// </summary>
    void ReqSplit()
    {
        //如果装备为空的话，return

        
        switch (selectIndex)
        {
            case 0:
                if (IsSoulEuipEmpty())
                {
                    Dialog.ShowBox(DataMgr.GetString(5421));
                    return;
                }
                PosSoulToSever();
                break;
            case 1:

                if (selectItem.ItemId <= 0)
                {
                    Dialog.ShowBox(DataMgr.GetString(5421));
                    return;
                }

                
                // When either bag holds 5 or fewer entries, the confirm dialog switches to
                // RongLianNoEnoughPetOrHero. For example, 5 pets and 40 heroes takes that branch.
                int gengxinJson = 5;
                //伙伴达到一定的数量时，出现花費大量水晶的提示框
                TalsaRiaShopRefeshScript.ShowType type = TalsaRiaShopRefeshScript.ShowType.RongLianHero;
               
                if (GameMgr.GamePlayer.Bag_pets.Count <= gengxinJson || GameMgr.GamePlayer.Bag_heroes.Count <= gengxinJson  )
                {
                    type = TalsaRiaShopRefeshScript.ShowType.RongLianNoEnoughPetOrHero;

                }

                // The smelt request is sent only from the confirm handler, so closing the dialog
                // sends nothing.
                TalsaRiaShopRefeshScript.Create(
                    type
                 ).OnClickSureDelegateEvent += (TalsaRiaShopRefeshScript obj) =>
                    {

                        PosHeroOrPetMessageToServer();

                    };
                break;
            case 2:

                //如果不满足，return；
                if (!IsAllReplaceSoltFull())
                {
                    
                    return;
                }
               

                // The confirm text, format string 5581, names the "from" item and then the "to"
                // item.
                string content = string.Format(DataMgr.GetString(5581),DataMgr.GetItemName(GetFromSolt()),DataMgr.GetItemName(GetToSolt()));
                //如果满足，发送对应的等级，类型，id至服务器，做最简单处理
                TalsaRiaShopRefeshScript.Create(
                    TalsaRiaShopRefeshScript.ShowType.ChangeHeroOrPetLv,
                    content
                 ).OnClickSureDelegateEvent += (TalsaRiaShopRefeshScript obj) =>
                 {
                     PosHeroOrPetChangeLvMessageToServer();
                 
                 };
           
            
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Bound to the info button; it opens the panel in its chaifenState mode.
    /// </summary>
    void SplitShuoMing()
    {
        TalsaRiaGongHuiSomeStateScript.Create(TalsaRiaGongHuiSomeStateScript.StateType.chaifenState);
    }


    #endregion

    /// <summary>
    /// Sets up labels and slot click handlers before Start binds the buttons and runs Init.
    /// </summary>
    void Awake()
    {
        InitString();
        InitrewardItemGrid();

        //replace 函数

        InitReplaceSoltEvent();
    }

    /// <summary>
    /// Clicking a filled chip slot is routed to the matching list icon through
    /// OnTouchItemEventFunc.
    /// </summary>
    void InitrewardItemGrid()
    {
        List<Transform> list = rewardItemGrid.GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            UiSingleEuip euip = list[i].GetComponent<UiSingleEuip>();
            euip.OnTouchItemEvent += OnTouchItemEventFunc;
        
        }
    }

    /// <summary>
    /// The two replace slots use the same routing, so clicking a filled slot removes it as the list
    /// icon's sub button would.
    /// </summary>
    void InitReplaceSoltEvent()
    {
        UiSingleEuip randomResource = replacefromHero.GetComponent<UiSingleEuip>();
        randomResource.OnTouchItemEvent += OnTouchItemEventFunc;

        UiSingleEuip randomChip = replacetoHero.GetComponent<UiSingleEuip>();
        randomChip.OnTouchItemEvent += OnTouchItemEventFunc;
    }



    /// <summary>
    /// Clicks on empty slots (id 0 or less) are ignored. Otherwise the first list icon with the
    /// same ItemId has its OnSubBtn called.
    /// </summary>
    void OnTouchItemEventFunc(UiSingleEuip icon, int itemId)
    {
        if (itemId <= 0)
        {
            return;
        }

        List<Transform> list = selectItemGrid.GetChildList();
        foreach (Transform tf in list)
        {
            TalsaRiaSubSingleEquipScript script = tf.GetComponent<TalsaRiaSubSingleEquipScript>();
            if (script.ItemId == itemId)
            {
                script.OnSubBtn();
                break;
            }
        }
     }

    /// <summary>
    /// Labels are taken from the tab buttons' child UILabel only where still null. The third tab's
    /// text is set only while its label object is active.
    /// </summary>
    void InitString()
    {
        for (int i = 0; i < tableString.Length; i++)
        {
            if (tableString[i] == null)
            {
                tableString[i] = m_tabButtons[i].gameObject.GetComponentInChildren<UILabel>();
            }

        }

        tableString[0].text = DataMgr.GetString(5414);
        tableString[1].text = DataMgr.GetString(5415);
        if (tableString[2] != null && tableString[2].gameObject.activeSelf)
        {
            tableString[2].text = DataMgr.GetString(5416);
        }

        shuomingBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5413);
        splitBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5412);
        stringTipsStr.text = DataMgr.GetString(5411);
        rewardTipsStr.text = DataMgr.GetString(5427);
    }

    // Use this for initialization
    void Start()
    {
        // Binds the three buttons and clears all state. selectIndex is still unset, so no list is
        // drawn until a tab is clicked.
        EventDelegate.Add(closeBtn.onClick, Close);
        EventDelegate.Add(splitBtn.onClick, ReqSplit);
        EventDelegate.Add(shuomingBtn.onClick, SplitShuoMing);


        Init();
    }

    /// <summary>
    /// Each tab click sets selectIndex, highlights the tab, clears every selection with Init and
    /// rebuilds with Refresh, so switching tabs drops any pending selection.
    /// </summary>
    void clickTabButton_1()
    {
        selectIndex = 0;
        SetTableBtnBackImage(0);
        Init();
        Refresh();

      
    }

    void clickTabButton_2()
    {
        // Tab 1 needs player LV at least Config["resolve"][1]. Below that, the previously selected
        // tab is clicked again to restore it and string 5429 shows the required level.
        int key = (int)DataMgr.Config["resolve"][1];
        if (GameMgr.GamePlayer.LV < key)
        {
            m_tabButtons[selectIndex].GetComponent<UiTabLabel>().OnClick();
            Dialog.ShowBox(string.Format(DataMgr.GetString(5429), key));
            return;
        }
        selectIndex = 1;
        SetTableBtnBackImage(1);
        Init();
        Refresh();
    }

    void clickTabButton_3()
    {
        selectIndex = 2;
        SetTableBtnBackImage(2);
        Init();
        Refresh();
    }

    /// <summary>
    /// Uses the first UISprite under each tab button: the chosen one gets "bbfyl" and the rest
    /// "bbfya". Buttons without a sprite are skipped.
    /// </summary>
    void SetTableBtnBackImage(int index)
    {

        for (int i = 0; i < m_tabButtons.Length; i++)
        {
            UISprite back = m_tabButtons[i].GetComponentInChildren<UISprite>();
            if ( back == null)
            {
                continue;
            }

            if (i == index)
            {
                back.spriteName = "bbfyl"; 
            }
            else
            {
                back.spriteName = "bbfya";
            }
        }
    }

    /// <summary>
    /// Matches the button by reference against the first three tab buttons; any other button does
    /// nothing.
    /// </summary>
    public void OnTabChanged(UIButton btn)
    {
        if (btn == m_tabButtons[0])
        {
            clickTabButton_1();
        }
        else if (btn == m_tabButtons[1])
        {
            clickTabButton_2();
        }
        else if (btn == m_tabButtons[2])
        {
            clickTabButton_3();
        }
    }

    /// <summary>
    /// Returns the first heroList row whose q equals the given STRENGTHENID, or null if none
    /// matches.
    /// </summary>
    resolve GetHeroRongLianReward(int heroDengJie)
    {
        foreach (resolve rd in heroList)
        {
            if (rd.q == heroDengJie)
            {
                return rd;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first chipList row whose q equals the given gallery quality, or null if none
    /// matches.
    /// </summary>
    resolve GetSoulRongLianReward(int heroDengJie)
    {

        foreach (resolve rd in chipList)
        {
            if (rd.q == heroDengJie)
            {
                return rd;
            }
        }

        return null;
    }

  
    /// <summary>
    /// Linear scans of the lock lists filled by ParesList; each returns true on the first equal id.
    /// </summary>
    bool IsInPvpList(int heroId)
    {
        foreach (int k in pvpstateList)
        {
            if (k == heroId)
            {
                return true;
            }
        }

        return false;
    }

    bool IsInPvpEggList(int heroId)
    {

        foreach (int k in pvpeggstateList)
        {
            if (k == heroId)
            {
                return true;
            }
        }

        return false;
    }

    bool IsInPvpYongBinList(int heroId)
    {

        foreach (int k in pvpguildYongBinList)
        {
            if (k == heroId)
            {
                return true;
            }
        }

        return false;
    }
    bool IsInPvpGuildList(int heroId)
    {

        foreach (int k in pvpguildstateList)
        {
            if (k == heroId)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Starts the post-request sequence: shows the forge effect, hides this panel and the scene's
    /// top UI, plays "fenjie" and holds back the reward popup. After 4.3 seconds, tab 2 shows the
    /// exchange result and the other tabs show the reward popup.
    /// </summary>
    void DelayShow() 
    {
        tieJiangPuScript.penjian_eff.SetActive(true);



        SetShow(false);
        tieJiangPuScript.topui.SetActive(false);
        tieJiangPuScript.SetNameWithCloseBtnShow(false);
        Animation ani = tieJiangPuScript.fireSprite.GetComponent<Animation>();
        if (ani != null)
        {
            ani.Play("fenjie");
        }

        if(RewardScript != null)
                RewardScript.gameObject.SetActive(false);

        float delay = 4.3F;

        switch (selectIndex)
        {
            case 2:
                // Invoke calls by method name, so renaming ShowChangeSelf or ShowSelf needs these
                // strings changed too.
                Invoke("ShowChangeSelf", delay);          
                break;
            default:
                Invoke("ShowSelf", delay);
                break;
        }
    }

    /// <summary>
    /// Set by the exchange reply and consumed once by ShowChangeSelf, which clears it.
    /// </summary>
    ChangeResultPanelScript changeResultPanelScript = null;
    /// <summary>
    /// Shows the exchange result panel and registers a callback that reactivates this panel and the
    /// scene UI before invoking the passed action. Then it stops the effect and returns the fire
    /// sprite to "idle".
    /// </summary>
    void ShowChangeSelf()
    {
        if (changeResultPanelScript != null)
        {
            changeResultPanelScript.gameObject.SetActive(true);
            changeResultPanelScript.PlayFromSamll2Nor();
        }
        changeResultPanelScript.callback += (System.Action p) =>
        {
            SetShow(true);
            p.Invoke();
            tieJiangPuScript.topui.SetActive(true);
            tieJiangPuScript.SetNameWithCloseBtnShow(true);
        };
        tieJiangPuScript.penjian_eff.SetActive(false);
        changeResultPanelScript = null;
        Animation ani = tieJiangPuScript.fireSprite.GetComponent<Animation>();
        if (ani != null)
        {
            ani.Play("idle");
        }
    }

    /// <summary>
    /// Same as ShowChangeSelf but for the smelt reward popup held in RewardScript.
    /// </summary>
    void ShowSelf()
    {
        if (RewardScript != null)
        {
            RewardScript.gameObject.SetActive(true);
            RewardScript.PlayFromSamll2Nor();
        }
        RewardScript.callback += (TalsaRiaIsGetTaskRewardScript.Parameter p) => 
        {
            SetShow(true);
            p();
            tieJiangPuScript.topui.SetActive(true);
            tieJiangPuScript.SetNameWithCloseBtnShow(true);
            
        };
        tieJiangPuScript.penjian_eff.SetActive(false);
        RewardScript = null;
        Animation ani = tieJiangPuScript.fireSprite.GetComponent<Animation>();
        if (ani != null)
        {
            ani.Play("idle");
        }
    }

    /// <summary>
    /// Returns true exactly when GetReplaceEmptySolt finds no slot with ItemId 0 or less, that is,
    /// when both slots are filled.
    /// </summary>
    bool IsAllReplaceSoltEmpty()
    {
        UiSingleEuip tempHeroIcon = GetReplaceEmptySolt();

        return tempHeroIcon == null;
    }

    /// <summary>
    /// True only when both slots hold an ItemId greater than 0.
    /// </summary>
    bool IsAllReplaceSoltFull()
    {
        UiSingleEuip tempHeroIcon = replacefromHero.GetComponent<UiSingleEuip>();
        UiSingleEuip tempHeroIcon1 = replacetoHero.GetComponent<UiSingleEuip>();

        if (tempHeroIcon.ItemId > 0
            && tempHeroIcon1.ItemId > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the "from" slot if it is empty, else the "to" slot if that is empty, else null.
    /// </summary>
    UiSingleEuip GetReplaceEmptySolt()
    {
        UiSingleEuip tempHeroIcon = replacefromHero.GetComponent<UiSingleEuip>();

        if (tempHeroIcon.ItemId <= 0)
        {
            return tempHeroIcon;
        }

        UiSingleEuip tempHeroIcon1 = replacetoHero.GetComponent<UiSingleEuip>();
        if (tempHeroIcon1.ItemId <= 0)
        {
            return tempHeroIcon1;
        }
        

        return null;
    }

    /// <summary>
    /// Returns the first filled slot, checking "from" before "to", or null when both are empty.
    /// </summary>
    UiSingleEuip GetHaveItemReplaceSolt()
    {
        UiSingleEuip tempHeroIcon = replacefromHero.GetComponent<UiSingleEuip>();

        if (tempHeroIcon.ItemId > 0)
        {
            return tempHeroIcon;
        }

        UiSingleEuip tempHeroIcon1 = replacetoHero.GetComponent<UiSingleEuip>();
        if (tempHeroIcon1.ItemId > 0)
        {
            return tempHeroIcon1;
        }

        return null;
    }

    /// <summary>
    /// Returns SuiPian when both slots are empty; case 2 uses this as the "no type yet" marker.
    /// </summary>
    ItemType GetHaveItemReplaceSoltItemType()
    {
        UiSingleEuip tempHeroIcon = GetHaveItemReplaceSolt();

        if (tempHeroIcon == null)
        {
            return ItemType.SuiPian;
        }

        return DataMgr.GetItemType(tempHeroIcon.ItemId);
    }

    /// <summary>
    /// Returns the slot holding this exact id, checking "from" first, or null.
    /// </summary>
    UiSingleEuip GetSameReplaceSolt(int itemid)
    {
        UiSingleEuip tempHeroIcon = replacefromHero.GetComponent<UiSingleEuip>();

        if (tempHeroIcon.ItemId == itemid)
        {
            return tempHeroIcon;
        }

        UiSingleEuip tempHeroIcon1 = replacetoHero.GetComponent<UiSingleEuip>();
        if (tempHeroIcon1.ItemId == itemid)
        {
            return tempHeroIcon1;
        }

        return null;
    }

    bool IsInReplaceSolt(int itemid)
    {
        UiSingleEuip temp = GetSameReplaceSolt(itemid);

        return temp != null;
    }

    /// <summary>
    /// Returns the "from" slot's id, 0 or less when empty. The isFirstBtn check and the exchange
    /// request both use it.
    /// </summary>
    int GetFromSolt()
    {
        UiSingleEuip tempHeroIcon = replacefromHero.GetComponent<UiSingleEuip>();

        return tempHeroIcon.ItemId;
    }

    ItemType GetFormSoltItemType()
    {
        return DataMgr.GetItemType(GetFromSolt());
    }

    int GetToSolt()
    {
        UiSingleEuip tempHeroIcon = replacetoHero.GetComponent<UiSingleEuip>();

        return tempHeroIcon.ItemId;
    }

    ItemType GetToSoltItemType()
    {
        return DataMgr.GetItemType(GetToSolt());
    }

    /// <summary>
    /// For Hero or Pet, only list icons of that type change colour; any other type, such as
    /// SuiPian, changes every icon. isWhite chooses the white or the dark sprite.
    /// </summary>
    void SetAllTypeColor(ItemType type, bool isWhite)
    {
        List<Transform> list = selectItemGrid.GetChildList();

        Action<UiSingleEuip> getherOrPetAction = (UiSingleEuip script) =>
        {
            if (isWhite)
            {
                script.SetSpriteWhiteColor();
            }
            else
            {
                script.SetSpriteBalckColor();
            }
        };

        foreach (Transform t in list)
        {
            UiSingleEuip script = t.GetComponent<UiSingleEuip>();

            ItemType temp = DataMgr.GetItemType(script.ItemId);
            if (temp == type)
            {
                getherOrPetAction(script);
            }else if (type != ItemType.Hero && type != ItemType.Pet)
            {
                getherOrPetAction(script);
            }
        }
    }
	
}
