/*
 * Lists the player's dispatched mercenaries in at most _num slots. UpdateMyMencenaryList rebuilds
 * the cells, writes the "current / cap" label and switches between the two dispatch buttons. While
 * a slot is free, the live button opens the selection window. Once full, only the grey button
 * shows, and it just shows a message. The reward popup also calls UpdateMyMencenaryList after a
 * recall.
 */
using UnityEngine;
using LitJson;

public class NfUimyMercenaryScript : MonoBehaviour {

    public UIScrollView scrollView;
    public UIGrid grid;
    public UILabel haveNum;
    public UIButton stateBtn;
    public UIButton dispatchMercenaryBtn;
    public UIButton dispatchMercenaryBlackBtn;


    /// <summary>
    /// Slot cap; AddCell never builds more than this many cells.
    /// </summary>
    int _num = 2;
    int _current;

    public static GameObject Create(GameObject parent)
    {
        var com = TalsaRiaMgr.LoadControl<NfUimyMercenaryScript>(parent, "UIs/gonghui/mercenary/myMercenaryPanel");
        return com.gameObject;
    }

	void Start () {
        EventDelegate.Add(dispatchMercenaryBtn.onClick, () => {
            TalsaRiaMencenarySelectScript.Create();
        });
        EventDelegate.Add(dispatchMercenaryBlackBtn.onClick , () =>
        {
            Dialog.ShowBox(DataMgr.GetString(-2226));
        });
        EventDelegate.Add(stateBtn.onClick, () =>
        {
            TalsaRiaGongHuiSomeStateScript.CreateLong(DataMgr.GetString(-2229), DataMgr.GetString(-2230));
        });
        UpdateMyMencenaryList();
	}

    void Init()
    {
        // The format string is filled with the dispatched count and the cap, e.g. 1 and 2.
        haveNum.text = string.Format(DataMgr.GetString(-2045), _current , _num);
    }

    void AddCell()
    {
        Helper.ClearCells(grid.GetChildList());
        _current = NfMercenaryMgr.inst.myMercenary.Count;
        // Trace with cap 2: one dispatched gives a filled cell at i=0, then an add slot at i=1 and
        // a break; none dispatched gives only an add slot at i=0; two dispatched gives no add
        // slot.
        for (var i = 0; i < _num; i++)
        {
            if( i < _current )
            {
                NfUimyMercenaryCell.Create(grid.gameObject, NfMercenaryMgr.inst.myMercenary[i], true);
            }
            else
            {
                NfUimyMercenaryCell.Create(grid.gameObject, null, false);
                break;
            }
        }

        scrollView.ResetPosition();
        grid.repositionNow = true;
    }

    public void UpdateMyMencenaryList()
    {
        // AddCell runs first because it sets _current, which the label and the button toggles
        // read.
        AddCell();
        Init();
        dispatchMercenaryBtn.gameObject.SetActive((_current < _num));
        dispatchMercenaryBlackBtn.gameObject.SetActive(_current >= _num);
    }
}
