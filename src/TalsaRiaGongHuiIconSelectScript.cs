/*
 * A guild icon picker that creates one TalsaRiaGongHuiIconScript for each entry of
 * DataMgr.Data_GongHuiIcon. It holds the selection mask those icons share and passes each clicked
 * icon id to chanageEvent subscribers. Both close and confirm only destroy the window, because
 * each choice is reported when it is clicked.
 */
using UnityEngine;

public class TalsaRiaGongHuiIconSelectScript : MonoBehaviour 
{
    public delegate void ChanageDelegate(int id);
    public event ChanageDelegate chanageEvent;
    public UIButton close;
    public UIGrid grid;
    public UIScrollView scrollview;
    public UIButton ensureBtn;

    /// <summary>
    /// Set outside this class; icons check it for null to decide between creating a mask and moving
    /// the existing one.
    /// </summary>
    [HideInInspector]
    public GameObject selectMask;

    #region CreateUi 
    public static TalsaRiaGongHuiIconSelectScript Create(GameObject parent)
    {
        TalsaRiaGongHuiIconSelectScript script = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiIconSelectScript>(parent, "UIs/gonghui/GongHuiIconSelect");
        return script;
    }

    #endregion

    void Start()
    {
        EventDelegate.Add(close.onClick, CloseEvent);
        EventDelegate.Add(ensureBtn.onClick, EnsureEvent);
        AddCell();
    }

    void AddCell()
    {
        int length = DataMgr.Data_GongHuiIcon.Count;
        for (int i = 0; i < length; i++)
        {
            TalsaRiaGongHuiIconScript.Create(grid.gameObject, DataMgr.Data_GongHuiIcon[i]);
        }
        scrollview.ResetPosition();
        grid.repositionNow = true;
        // Fewer than 4 icons turn off scrolling.
        if (length < 4)
        {
            scrollview.enabled = false;
        }
        else
            scrollview.enabled = true;
    }


    void CloseEvent()
    {
        Destroy(this.gameObject);
    }

    void EnsureEvent()
    {
        CloseEvent();
    }

    public void ChangeIcon(int id)
    {
        // With no subscriber, a click only moves the selection mask.
        if (chanageEvent != null)
        {
            chanageEvent(id);
        }
    }

}
