/*
 * Builds single-item cells for sub-item lists from two cached prefabs and reports presses of their
 * sub button through OnTouchSubBtn, passing the item id, the medal guid when a record is attached,
 * and the cell itself. Create fills the cell according to item type and hides the state-icon row.
 * CreateWithStateList reuses Create, then shows that row with all three icons off so the state
 * setters can turn them on one at a time. The sub button starts hidden in Start and is shown or
 * hidden again together with the sprite colour swaps.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class TalsaRiaSubSingleEquipScript : UiSingleEuip
{
    public UIButton subBtn;

    ItemsData info;
    public UIGrid stateList;
    public UISprite jingjichangSp;
    public UISprite qiangdanSp;
    public UISprite gonghuiZhanSp;
    public UILabel leftBomAssistText;

    private enum SetBattleState : int
    {
        jjc = 0,
        egg = 1,
        bar = 2,
    }

    /// <summary>
    /// Prefab cache for Create. CreateWithSelect loads a different prefab and keeps it in
    /// loadSelectObj. Each cache holds its prefab until an OnDestroy clears it.
    /// </summary>
    protected static GameObject loadInfoObj = null;
    protected static GameObject loadSelectObj = null;

    public event Action<int,int,TalsaRiaSubSingleEquipScript> OnTouchSubBtn;

    void OnDestroy()
    {
        if (loadInfoObj != null)
        {
            loadInfoObj = null;
        }
        // Destroying any instance clears both caches, so the next factory call loads its prefab
        // again.
        loadSelectObj = null;
    }

    public static TalsaRiaSubSingleEquipScript CreateWithStateList(GameObject tag, int ItemId, int num, ItemsData info)
    {
        // Create hides the state row; this re-enables it so that the state-icon setters take
        // effect on cells made here.
        TalsaRiaSubSingleEquipScript sv = TalsaRiaSubSingleEquipScript.Create(tag, ItemId, num, info);
        sv.stateList.transform.parent.gameObject.SetActive(true);
        sv.jingjichangSp.gameObject.SetActive(false);
        sv.qiangdanSp.gameObject.SetActive(false);
        sv.gonghuiZhanSp.gameObject.SetActive(false);
        return sv;
    }
    public static TalsaRiaSubSingleEquipScript CreateWithSelect(GameObject tag, int ItemId, int num, ItemsData info)
    {
        TalsaRiaSubSingleEquipScript sv = null;
        if (loadSelectObj == null)
        {
            loadSelectObj = TalsaRiaMgr.LoadRes("UIs/EquipList/Prefabs/ChangeSingleEquip");
        }
        GameObject obj = NGUITools.AddChild(tag, loadSelectObj);
        sv = obj.GetComponent<TalsaRiaSubSingleEquipScript>();

        // info is not stored here, so OnSubBtn reports guid 0 for cells made by this factory.
        sv.InitDropData(ItemId, num,true);
        return sv;
    }
    public static TalsaRiaSubSingleEquipScript Create(GameObject tag, int ItemId, int num, ItemsData info = null)
    {
        TalsaRiaSubSingleEquipScript sv = null;
        if (loadInfoObj == null)
        {
            loadInfoObj = TalsaRiaMgr.LoadRes("UIs/EquipList/Prefabs/SubItemSingleEquip");
        }
        GameObject obj = NGUITools.AddChild(tag, loadInfoObj);
        sv = obj.GetComponent<TalsaRiaSubSingleEquipScript>();
        // For ItemType.JieZhi and ItemType.HuiZhang the cell shows info.id with count 1, stores
        // info and copies its guid, so info must then be a Player.medals. Every other type uses
        // ItemId and num and leaves info unset.
        if (DataMgr.GetItemType(ItemId) == ItemType.JieZhi)
        {
            sv.InitDropData(info.id, 1, true);
            sv.info = info;
            sv._guid = (info as Player.medals).guid;
        }
        else if (DataMgr.GetItemType(ItemId) == ItemType.HuiZhang)
        {
            sv.InitDropData(info.id, 1, true);
            sv.info = info;
            sv._guid = (info as Player.medals).guid;
        }
        else
        {
            sv.InitDropData(ItemId, num, true);
        }
        sv.stateList.transform.parent.gameObject.SetActive(false);
        return sv;
    }
    // Use this for initialization
    void Start()
    {
        subBtn.gameObject.SetActive(false);

        EventDelegate.Add(subBtn.onClick, OnSubBtn);
    }

    public void SetJJcStateIcon(bool show)
    {
        OpenStateIcon(SetBattleState.jjc, show);
    }
    public void SetQiangDanStateIcon(bool show)
    {
        OpenStateIcon(SetBattleState.egg, show);
    }
    public void SetGongHuiStateIcon(bool show)
    {
        OpenStateIcon(SetBattleState.bar, show);
    }

    void OpenStateIcon(SetBattleState state,bool show)
    {
        // While the state row is hidden, icon changes are ignored; this is the case for cells made
        // by plain Create.
        if (!stateList.transform.parent.gameObject.activeSelf)
        {
            return;
        }
        
        switch (state)
        {
            case SetBattleState.jjc:
                jingjichangSp.gameObject.SetActive(show);
                break;
            case SetBattleState.egg:
                qiangdanSp.gameObject.SetActive(show);
                break;
            case SetBattleState.bar:
                gonghuiZhanSp.gameObject.SetActive(show);
                break;
        }
    }

    public void OnSubBtn()
    {
        if (OnTouchSubBtn != null)
        {
            // The guid is read only when info is set, and comes from the medal record stored by
            // Create.
            if (info != null)
                OnTouchSubBtn(itemId, info==null?0:(info as Player.medals).guid,this);
            else
                OnTouchSubBtn(itemId, 0,this);
        }
    }

    public void SetSpriteWhiteColorWithDisableSubBtn()
    {
        SetSpriteWhiteColor();
        if (this.subBtn != null)
        {
            this.subBtn.gameObject.SetActive(false);
        }

    }
    public void SetSpriteBalckColorWithEnableSubBtn()
    {
        SetSpriteBalckColor();
        if (this.subBtn != null)
        {
            this.subBtn.gameObject.SetActive(true);
        }
    }
}
