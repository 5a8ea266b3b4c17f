/*
 * Shows a row of icon slots one at a time from the left and tracks which slot is selected. AddItem
 * counts the slots not in Hide through GetAlreadyShowNum, puts the item into the next free slot
 * and sets a fixed pattern of states on slots 0 to 2. OnSelect applies the same patterns by index.
 * Slots only queue these states and apply them on their own next Update. RegisterTouchEvent
 * attaches one click handler to every slot, and SelScript and GetItemIdByIndex read slots back.
 */
using UnityEngine;

public class TalsaRiaMatrialSelectPanelSrcip : MonoBehaviour {
    /// <summary>
    /// Slots in display order. The layouts in OnSelect and AddItem address positions 0 to 2 only.
    /// </summary>
    public TalsaRiaMatrialSingleIconSrcipt[] script;
    [HideInInspector]
    public int selIdx = 0;
    public TalsaRiaMatrialSingleIconSrcipt SelScript
    {
        get
        {
            return script[selIdx];
        }
    }
    // Use this for initialization
    void Start () {
	
	}
    /// <summary>
    /// Removing the handler before adding it means calling this repeatedly leaves each handler
    /// subscribed once per slot, not stacked.
    /// </summary>
    public void RegisterTouchEvent(TalsaRiaMatrialSingleIconSrcipt.OnMatrialSingleIconClick func)
    {
        foreach (var item in script)
        {
            TalsaRiaMatrialSingleIconSrcipt ss = item.GetComponent<TalsaRiaMatrialSingleIconSrcipt>();
            ss.onClick -= func;
            ss.onClick += func;
        }
    }
    //根据Index取得道具ID
    public int GetItemIdByIndex(int index)
    {
        if(index >=0 && index < script.Length)
        {
            return script[index].GetItemId();
        } 
        // An index outside the array gives 0 instead of throwing.
        return 0;
    }
    void OnDestroy()
    {
  
    }
    /// <summary>
    /// 设置选中那一个可以
    /// 0 比较特殊    两侧显示属性为 SELECT  
    /// 1 属性为 SELECT   SELECT UNSELECT 
    /// 2 属性为 SELECT UNSELECT UNSELECT 
    /// </summary>
    /// <param name="gridId">Grid identifier.</param>
    public void OnSelect(int gridId)
    {
        // Stored even for ids outside 0 to 2, which match no case and leave every slot unchanged.
        selIdx = gridId;
        // 一个可以显示的图标
        switch (gridId)
        {
            case 0:
                // Id 0 marks the first slot FirstSelect, which shows everything but its left
                // arrow, and hides the slots after it.
                script[gridId].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.FirstSelect);
      
                if (script.Length > 1)
                {
                    script[gridId+1].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.Hide);
                    script[gridId + 2].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.Hide);
                }
     
                break;
            case 1:
                // Id 1 gives slot 0 FirstUnSelect, slot 1 Selected and slot 2 Hide.
                script[gridId-1].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.FirstUnSelect);
                script[gridId].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.Selected);
                script[gridId + 1].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.Hide);
                break;
            case 2:   
                // Id 2 gives slot 0 FirstUnSelect, slot 1 UnSelected and slot 2 Selected.
                script[gridId-2].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.FirstUnSelect);
                script[gridId-1].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.UnSelected);
                script[gridId].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.Selected);
     
                break;
        }
    }
    //获取当前已显示的个数  因为音乐盒界面成就品已显示的可能不是前几个
    private int GetAlreadyShowNum()
    {
        int ret = 0;
        foreach (var item in script)
        {
            // Reads currentState, which keeps the last requested state, so it counts correctly
            // even before the slots' Update has run.
            if(item.currentState != TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.Hide)
            {
                ret = ret + 1;
            }
        }
        return ret;
    }
    //重置格子的状态
    public void Reset()
    {
        foreach (var item in script)
        {
            // Each slot hides its children on its next Update, and GetAlreadyShowNum drops to 0 at
            // once.
            item.SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.Hide);
        }
    }
    //增加一个装备
    public void AddItem(int itemId)
    {
        // The visible count is used as the next position. For example, with two slots shown, count
        // is 2, so the third slot gets the item and becomes Selected.
        int count = GetAlreadyShowNum();
        if(count >= script.Length)
        {
            // A full panel ignores the new item.
            return;
        }

        // Counts above 2 match no case, so the item is dropped.
        switch (count)
        {
            case 0:
                script[count].RefreshItemId(itemId);
                script[count].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.FirstSelect);

                if (script.Length > 1)
                {
                    script[count + 1].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.Hide);
                    script[count + 2].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.Hide);
                }

                break;
            case 1:
                script[count - 1].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.FirstUnSelect);
                script[count].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.Selected);
                script[count + 1].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.Hide);
                script[count].RefreshItemId(itemId);
                break;
            case 2:
                script[count - 2].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.FirstUnSelect);
                script[count - 1].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.UnSelected);
                script[count].SetRunState(TalsaRiaMatrialSingleIconSrcipt.UiSingleEuipState.Selected);
                script[count].RefreshItemId(itemId);
                break;
        }
    }
}
