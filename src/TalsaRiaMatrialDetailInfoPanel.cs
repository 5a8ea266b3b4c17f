/*
 * Shows details for a material item. The panel opens from the equipment strengthen panel, from the
 * strengthen-need panel, or as a standalone fragment (SuiPian) panel under any parent. The Create
 * overloads load one of two prefabs and record which caller to notify; Start then calls Init,
 * which fills either the compound map list or the compound info view, along with the selection
 * strip. A fragment panel is destroyed at once when closed. The other panels play their
 * TweenPosition in reverse, and OnMoveOver then notifies the caller and destroys the panel.
 */
using UnityEngine;

public class TalsaRiaMatrialDetailInfoPanel : MonoBehaviour
{
    TalsaRiaEquipInfoPanelScript parentUi;
    int baseItemId;

    [HideInInspector]
    public TalsaRiaCompoundInfoScript compoundInfoScript;

    [HideInInspector]
    public TalsaRiaMatrialSelectPanelSrcip matrialSelectPanelSrcip;

    public GameObject compoundmapList;
    public UIButton backBtn;

    TalsaRiaEquipStrenghPanel callStrenghPanel = null;
    TalsaRiaEquipStrenghNeedPanel callStrenghNeedPanel = null;
	TalsaRiaSuiPianGoGridScript.CellType type;

    public UILabel havaNum;
    public UILabel needNum;
    int needShowNum;
    bool isSuiPian = false;
    /// <summary>
    /// Fragment panel placed two depth steps above the parent's UIPanel so that it draws on top of
    /// it.
    /// </summary>
    public static TalsaRiaMatrialDetailInfoPanel CreateAddDeth(GameObject parent, int baseItemId, int needNum)
    {
        var obj = Create(parent, baseItemId, needNum);
        obj.GetComponent<UIPanel>().depth = parent.GetComponent<UIPanel>().depth + 2;
        obj.isSuiPian = true;
        return obj;
    }
    /// <summary>
    /// Strengthen-panel variant. It uses short grid cells and reports back to callpanel when
    /// closed.
    /// </summary>
    public static TalsaRiaMatrialDetailInfoPanel Create(int baseItemId, TalsaRiaEquipInfoPanelScript parentUi, TalsaRiaEquipStrenghPanel callpanel)
    {
        string path = "UIs/EquipList/Prefabs/MatrialDetailInfoPanel";
        TalsaRiaMatrialDetailInfoPanel script = TalsaRiaMgr.LoadControl<TalsaRiaMatrialDetailInfoPanel>(parentUi.gameObject, path);
        script.parentUi = parentUi;
        script.baseItemId = baseItemId;
        script.callStrenghPanel = callpanel;
        script.type = TalsaRiaSuiPianGoGridScript.CellType.shortCell;
        return script;
    }
    /// <summary>
    /// Strengthen-need variant. The cell type stays at its default value.
    /// </summary>
    public static TalsaRiaMatrialDetailInfoPanel Create(int baseItemId, TalsaRiaEquipInfoPanelScript parentUi, TalsaRiaEquipStrenghNeedPanel callpanel)
    {
        string path = "UIs/EquipList/Prefabs/MatrialDetailInfoPanel";
        TalsaRiaMatrialDetailInfoPanel script = TalsaRiaMgr.LoadControl<TalsaRiaMatrialDetailInfoPanel>(parentUi.gameObject, path);
        script.parentUi = parentUi;
        script.baseItemId = baseItemId;
        script.callStrenghNeedPanel = callpanel;
        return script;
    }
    /// <summary>
    /// Fragment variant with no parentUi and its slide tween disabled. It uses long cells and keeps
    /// needNum for RefreshNum.
    /// </summary>
    public static TalsaRiaMatrialDetailInfoPanel Create(GameObject parent, int baseItemId, int needNum)
    {
        string path = "UIs/EquipList/Prefabs/SuiPianMatrialDetailInfoPanel";
        TalsaRiaMatrialDetailInfoPanel script = TalsaRiaMgr.LoadControl<TalsaRiaMatrialDetailInfoPanel>(parent, path);

        script.baseItemId = baseItemId;
        script.isSuiPian = true;
        script.needShowNum = needNum;
        script.GetComponent<TweenPosition>().enabled = false;
        script.type = TalsaRiaSuiPianGoGridScript.CellType.longCell;
        return script;
    }
    /// <summary>
    /// Resets the selection strip to the given item alone, redraws the details for it, and
    /// re-registers the touch handlers.
    /// </summary>
    public void Init(int itemId)
    {
        baseItemId = itemId;
        InitMatrialDetailPanel(baseItemId);
        matrialSelectPanelSrcip.Reset();
        matrialSelectPanelSrcip.AddItem(baseItemId);
        if (compoundInfoScript != null)
        {
            compoundInfoScript.RegisterTouchEvent(OnTouchMaterialIcon);
        }
        matrialSelectPanelSrcip.RegisterTouchEvent(OnTouchMatrialSelectPanel);
    }
    /// <summary>
    /// Acts only in fragment mode. It shows the needed count, hiding that row when the count is
    /// zero, and the held count from the souls bag or the props bag depending on item type. The
    /// held count turns red when short, e.g. 2 held against 5 needed.
    /// </summary>
    void RefreshNum()
    {
        if (isSuiPian && havaNum != null && needNum != null)
        {
            needNum.text = needShowNum.ToString();
            needNum.transform.parent.gameObject.SetActive(needShowNum != 0);
            int currNum = 0;
            if (DataMgr.GetItemType(baseItemId) == ItemType.ItemSoul)
            {
                if (GameMgr.GamePlayer.Bag_souls.ContainsKey(baseItemId))
                {
                    currNum = GameMgr.GamePlayer.Bag_souls[baseItemId].NUM;
                }
            }
            else
            {
                if (GameMgr.GamePlayer.Bag_props.ContainsKey(baseItemId))
                {
                    currNum = GameMgr.GamePlayer.Bag_props[baseItemId].NUM;
                }
            }
            havaNum.text = currNum.ToString();
            if (currNum < needShowNum)
            {
                havaNum.color = Color.red;
            }
        }
    }
    void OnEnable()
    {
        RefreshNum();
    }
    /// <summary>
    /// Fragment panels close by destroying themselves immediately; the others close through
    /// OnBackBtn's reverse tween.
    /// </summary>
    void Start()
    {
        Init(baseItemId);
        if (isSuiPian)
        {
            EventDelegate.Add(backBtn.onClick, OnClose);
        }
        else
        {
            EventDelegate.Add(backBtn.onClick, OnBackBtn);
        }
        RefreshNum();
    }
    void OnClose()
    {
        Destroy(gameObject);
    }
    /// <summary>
    /// Runs when the reverse tween finishes. It notifies whichever caller opened the panel,
    /// destroys the panel and re-enables the parent's back control.
    /// </summary>
    void OnMoveOver()
    {

        if (callStrenghPanel != null)
        {
            callStrenghPanel.CloseSecondUIOver();
        }
        else if (callStrenghNeedPanel != null)
        {
            callStrenghNeedPanel.CloseSecondUIOver();
        }
        Destroy(gameObject);
        parentUi.enableBack.enabled = true;
    }
    /// <summary>
    /// The same delegate is removed before it is added, so repeated back presses do not register
    /// OnMoveOver more than once.
    /// </summary>
    public void OnBackBtn()
    {
        TweenPosition tw = GetComponent<TweenPosition>();
        EventDelegate dl = new EventDelegate();
        dl.target = this;
        dl.methodName = "OnMoveOver";
        tw.RemoveOnFinished(dl);
        tw.AddOnFinished(dl);
        tw.PlayReverse();
    }
    void OnTouchMatrialSelectPanel(int index)
    {
        matrialSelectPanelSrcip.OnSelect(index);
        InitMatrialDetailPanel(matrialSelectPanelSrcip.GetItemIdByIndex(index));
    }

    /// <summary>
    /// The compound info view appears only when the panel was opened from the strengthen-need
    /// panel, outside fragment mode, for an item with no mix material. Every other case shows the
    /// compound map list, with its scroll set one depth above this panel.
    /// </summary>
    public void InitMatrialDetailPanel(int baseItemId)
    {
        if (false == DataMgr.GetHaveMixMaterialItem(baseItemId) && callStrenghNeedPanel != null && !isSuiPian)
        {
            compoundmapList.SetActive(false);
            if (compoundInfoScript != null)
            {
                compoundInfoScript.gameObject.SetActive(true);
                compoundInfoScript.InitScript(baseItemId, parentUi, matrialSelectPanelSrcip);
            }
        }
        else
        {
            compoundmapList.SetActive(true);
            compoundmapList.GetComponent<TalsaRiaCompoudmapListScript>().InitScript(baseItemId, type);
            compoundmapList.GetComponent<TalsaRiaCompoudmapListScript>().SetScrollDepth(GetComponent<UIPanel>().depth + 1);
            if (compoundInfoScript != null)
            {
                compoundInfoScript.InitScript(baseItemId, parentUi, matrialSelectPanelSrcip);
                compoundInfoScript.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Adds the touched material to the selection strip and shows its details.
    /// </summary>
    void OnTouchMaterialIcon(int id)
    {
        matrialSelectPanelSrcip.AddItem(id);
        InitMatrialDetailPanel(id);
    }

}
