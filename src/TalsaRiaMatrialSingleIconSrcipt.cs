/*
 * Drives one icon slot: its icon, quality frame, count label and overlay sprites. Callers set a
 * state through SetRunState or Init. Update applies the pending runState once to the active flags
 * of the children and then resets it to Idle, while currentState keeps the last request for
 * queries. RefreshItemId or InitItem fill the content and set itemId, which GetItemId returns and
 * Update checks each frame for the fragment marker. A click on an attached UIButton goes to
 * OnClickBtn, which raises onClick with girdID.
 */
using UnityEngine;
using System.Collections;

public class TalsaRiaMatrialSingleIconSrcipt : MonoBehaviour 
{
    public delegate void OnMatrialSingleIconClick(int index);                                                        //事件原型
    public event OnMatrialSingleIconClick onClick;                                                                   //事件实例化
    public UISprite icon = null;
    public UISprite quality = null;
    public UILabel num = null;
    public UISprite broad = null;
    public UISprite arrow = null;
    public UISprite leftArrow = null;   //第一个被选中

    public UISprite suiPian = null;

    /// <summary>
    /// Set by RefreshItemId and InitItem. It also decides whether Update shows suiPian.
    /// </summary>
    private int itemId;

    [HideInInspector]
    public UiSingleEuipState currentState = UiSingleEuipState.Hide;

    //Idle 闲置 Selected 选中  UnSelected未选中 Hide隐藏 FirstSelect第一个可选中 FirstUnSelect第一个待选中
    public enum UiSingleEuipState
    {
        Idle, Selected, UnSelected, Hide, FirstSelect, FirstUnSelect
    }

    /// <summary>
    /// Passed to onClick and checked in Start for hero icons. Only InitItem sets it; RefreshItemId
    /// leaves it unchanged.
    /// </summary>
    public int  girdID;

    /// <summary>
    /// Pending state, consumed and reset to Idle by the next Update.
    /// </summary>
    UiSingleEuipState runState = UiSingleEuipState.Idle;
   
    public void Init(UiSingleEuipState state)
    {
        currentState = state;
        runState = state;
    }
    //一键融合刷新ItemId
    public void RefreshItemId(int Itemid)
    {
            icon.spriteName = DataMgr.GetIcon(Itemid);

            quality.spriteName = DataMgr.GetQuality(Itemid);
            // Only hero items switch to the hero atlas. Other items keep the atlas that is already
            // assigned.
            if (DataMgr.GetItemType(Itemid) == ItemType.Hero)
            {
                icon.atlas = TalsaRiaMgr.HeroAltas;
            }
            itemId = Itemid;
    }

    // 装备和塔体融合界面
    public void InitItem(int mixItemId, int index,int itemId)
    {
        girdID = mixItemId;
        icon.spriteName = DataMgr.GetIcon(mixItemId);

        quality.spriteName = DataMgr.GetQuality(mixItemId);
        // Count the player owns, or 0 when the bag has no entry for this material.
        int rhsNum = 0;
        if (GameMgr.GamePlayer.Bag_props.ContainsKey(mixItemId))
        {
            rhsNum = GameMgr.GamePlayer.Bag_props[mixItemId].NUM;
        }
        int lhsNum = DataMgr.GetMixMaterialItemCount(itemId, index);

        string itemStr = "";
        // The owned count comes first in the format. For example, owning 3 of 5 needed picks the
        // warning format, and owning 5 of 5 gives "5/5".
        if (rhsNum < lhsNum)
        {
            //红字
            itemStr = DataMgr.warningAllGlobalStrFormat;
        }
        else
        {
            //白字
            itemStr = "{0}/{1}";
        }

        if(num != null)
        {
            num.text = string.Format(itemStr, rhsNum, lhsNum);
        }
       
        this.itemId = mixItemId;
    }

    // item  = XX_XXX itemId
    // csv_xxx = 老的音乐盒 生蛋等等道具id
    public int GetItemId()
    {
        return itemId;
    }

	// Use this for initialization
    void Start() 
    {

        // Click wiring happens in Start, so onClick fires only if the object has a UIButton.
        UIButton btn = GetComponent<UIButton>();
        if (btn != null)
        {
            EventDelegate.Add(btn.onClick, this.OnClickBtn);

        }

        //　如果是英雄就读取头像图片
        if (DataMgr.GetItemType(girdID) == ItemType.Hero)
        {
            // The hero check uses girdID, so it applies only to ids set through InitItem. It
            // replaces both atlas and sprite with the icon found by that id as text.
            IconData iconSprite = Helper.GetIconSprite(girdID.ToString());
            icon.atlas = iconSprite.atlas;
            icon.spriteName = iconSprite.name;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Each queued state runs once. Afterwards runState is Idle until the next SetRunState or
        // Init.
        switch (runState)
        {
            case UiSingleEuipState.Selected:

                runState = UiSingleEuipState.Idle;
                // Selected shows all children, including the border and arrows.
                NGUITools.SetActiveChildren(this.gameObject, true);
                break;
            case UiSingleEuipState.UnSelected:

                // UnSelected shows the children but hides the border and the arrow.
                runState = UiSingleEuipState.Idle;
                NGUITools.SetActiveChildren(this.gameObject, true);
                if(broad)
                {
                    broad.gameObject.SetActive(false);
                }

                if(arrow)
                {
                    arrow.gameObject.SetActive(false);
                }
                break;
            case UiSingleEuipState.Hide:

                runState = UiSingleEuipState.Idle;
                // Only the children are deactivated. The slot's own object stays active, so Update
                // keeps running and can apply later states.
                NGUITools.SetActiveChildren(this.gameObject, false);
                break;
            case UiSingleEuipState.FirstSelect:

                runState = UiSingleEuipState.Idle;
                NGUITools.SetActiveChildren(this.gameObject, true);
                // FirstSelect shows everything except leftArrow.
                leftArrow.gameObject.SetActive(false);
  
                break;
            case UiSingleEuipState.FirstUnSelect:

                runState = UiSingleEuipState.Idle;
                // FirstUnSelect shows the children but hides the border, the arrow and the left
                // arrow.
                NGUITools.SetActiveChildren(this.gameObject, true);
                if(broad)
                {
                    broad.gameObject.SetActive(false);
                }
                if (arrow)
                {
                    arrow.gameObject.SetActive(false);
                }
                if(leftArrow)
                {
                    leftArrow.gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }

        if(suiPian)
        {
           // This runs every frame after the state step, so for a fragment item it overrides
           // whatever that step set for suiPian.
           suiPian.gameObject.SetActive( DataMgr.GetItemType(itemId) == ItemType.SuiPian);
        }
	}
    /// <summary>
    /// 设置运行的状态
    /// </summary>
    /// <param name="type">Type.</param>
    public void SetRunState(UiSingleEuipState type)
    {
        // Visible change happens on the next Update. currentState reflects the request
        // immediately.
        runState = type;
        currentState = type;
    }   
   //附近类点击后事件
    public void OnClickBtn()
    {
        if (onClick != null)
        {
            // Raises with girdID, not itemId.
            onClick(girdID);
        }         
    }
    public void PlayCompoudFinishAnim(float time)
    {
        StartCoroutine(DelayPlayCompoudFinishAnim(time));
    }
    IEnumerator DelayPlayCompoudFinishAnim(float time)
    {
        yield return new WaitForSeconds(time);
        // The effect is loaded under this slot, then removed 0.8 seconds later.
        GameObject effect = TalsaRiaMgr.LoadControl(this.gameObject, "UIs/Amination/equipJingjieEff");
        yield return new WaitForSeconds(0.8f);
        Destroy(effect);
    }
}
