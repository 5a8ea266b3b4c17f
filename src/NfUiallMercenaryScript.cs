/*
 * Fills the all-mercenary panel with NfUiallMercenaryCell rows: first each entry of allMercenary
 * as a temp row, then each entry of myMercenary as a non-temp row, then resets the scroll view.
 */
using UnityEngine;

public class NfUiallMercenaryScript : MonoBehaviour {

    public UIScrollView scrollView;
    public UIGrid grid;

    public static GameObject Create(GameObject parent)
    {
        var com = TalsaRiaMgr.LoadControl<NfUiallMercenaryScript>(parent, "UIs/gonghui/mercenary/allMercenaryPanel");
        return com.gameObject;
    }

	void Start () {
        AddCell();
	}

    void AddCell()
    {
        // Old rows are removed at once, so a rebuild does not stack new rows on top of them.
        Helper.DestroyImmediateChildren(grid.gameObject);

        var len = NfMercenaryMgr.inst.allMercenary.Count;
        //--临时雇佣
        for (var i = 0; i < len;i++ )
        {
            NfUiallMercenaryCell.Create(grid.gameObject, NfMercenaryMgr.inst.allMercenary[i], true);
        }

        //--雇佣名单
        for (var i = 0; i < NfMercenaryMgr.inst.myMercenary.Count;i++)
        {
            NfUiallMercenaryCell.Create(grid.gameObject, NfMercenaryMgr.inst.myMercenary[i], false);
        }

        RefreshPosition();
    }

    void RefreshPosition()
    {
        scrollView.ResetPosition();
        // The grid lays out its new children on its next update rather than immediately.
        grid.repositionNow = true;
    }
}
