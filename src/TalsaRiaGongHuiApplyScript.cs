/*
 * Lists pending guild join requests with one TalsaRiaGongHuiApplyCell per entry and a count label.
 * When a row is handled, the list removes its entry, updates the count and lays out the grid again
 * on the next frame. Closing asks an enclosing manage window to refresh its tip state, then
 * refreshes the member panel.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class TalsaRiaGongHuiApplyScript : MonoBehaviour 
{
    public UIGrid grid;
    public UIButton closeBtn;
    public UILabel num;
    public UIScrollView scrollview;

    /// <summary>
    /// The same list instance passed to Create, so removals made here are visible to the caller.
    /// </summary>
    private List<JsonData> applyJson;
    private int currentNum;

    private GameObject _parent;

    #region CreateUi      
    public static TalsaRiaGongHuiApplyScript Create(GameObject parent, List<JsonData> json)
    {
        TalsaRiaGongHuiApplyScript script = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiApplyScript>(parent, "UIs/gonghui/GongHuiApply");
        script.applyJson = json;
        script._parent = parent;
        return script;
    }
    #endregion

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, CloseEvent);
        AddCell();
    }

    void AddCell()
    {
        // An empty list creates no rows and leaves the count label and scroll view as set in the
        // prefab.
        if (applyJson.Count != 0)
        {
            currentNum = applyJson.Count;
            SetNumText();
            for (int i = 0; i < applyJson.Count; i++)
            {
                var cell = TalsaRiaGongHuiApplyCell.Create(grid.gameObject, applyJson[i]);
                cell.refeshEvent += (jsd) =>
                {
                    // Removing the cell's own JSON keeps currentNum equal to the rows left: 5
                    // requests with one accepted shows 4.
                    applyJson.Remove(jsd);

                    currentNum = applyJson.Count;
                    SetNumText();
                    // The grid layout and scroll reset run on the next frame rather than inside
                    // the server callback.
                    Helper.NextFrameExecute(this, () => { refeshScrollview(); });

                };

               
            }
            refeshScrollview();
            // Fewer than 4 rows turn off scrolling, as in the other guild lists.
            if (applyJson.Count < 4)
            {
                scrollview.enabled = false;
            }
            else
            {
                scrollview.enabled = true;
            }
        }
    }

    void SetNumText()
    {
        num.text = string.Format(DataMgr.GetString(-2104), currentNum);
    }

    void refeshScrollview()
    {
        grid.repositionNow = true;
        grid.Reposition();
        scrollview.ResetPosition();
    }

    void CloseEvent()
    {
    
        // Searches upward from the parent passed to Create; when no manage window is found, only
        // the member panel is refreshed.
        var script = _parent.GetComponentInParent<TalsaRiaGongHuiManageScript>();
        if (script != null)
        {
            script.TipState();
        }
        TalsaRiaGongHuiMemberPanelScript.RefresGuildUi();
        Destroy(this.gameObject);
    }
}
