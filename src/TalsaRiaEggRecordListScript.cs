/*
 * Shows the record list tab. SetData destroys the existing rows, then creates one
 * TalsaRiaEggRecordCell per entry of belooteggrecord under the grid. Last, it resets the scroll
 * view and repositions the grid.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class TalsaRiaEggRecordListScript : MonoBehaviour
{
    public UIGrid grid;
    public UIScrollView scrollview;

    public static TalsaRiaEggRecordListScript Create(GameObject parent)
    {
        TalsaRiaEggRecordListScript script = TalsaRiaMgr.LoadControl<TalsaRiaEggRecordListScript>(parent, "UIs/EggPanel/Prefabs/EggRecordList");
        return script;
    }

    void Start()
    {
        
    }

    public void SetData(JsonData json)
    {
        // Clearing first stops repeated SetData calls from adding duplicate rows.
        ClearCell();
        for (int i = 0;i < json["belooteggrecord"].Count;i ++)
        {
            TalsaRiaEggRecordCell.Create(grid.gameObject,json["belooteggrecord"][i]);
        }
        ResetPosition();
    }

    void ResetPosition()
    {
        scrollview.ResetPosition();
        grid.repositionNow = true;
    }

    void ClearCell()
    {
        List<Transform> t = grid.GetChildList();
        for (int i = 0; i < t.Count; i++)
        {
            DestroyImmediate(t[i].gameObject);
        }
    }

}
