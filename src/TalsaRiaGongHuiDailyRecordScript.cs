/*
 * Shows a guild daily log window. Create sets the data and an optional title id before Start runs.
 * AddCell builds a date header cell followed by that day's entry cells, walking both the days and
 * each day's entries from the end of their arrays to the start.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiDailyRecordScript : MonoBehaviour 
{
    public UIGrid grid;
    public UIScrollView scrollview;
    public UILabel title;
    public UIButton close;


    private JsonData dailyJson;

    #region CreateUi
    public static void Create(JsonData json)
    {
        // Title id 0 keeps the title text from the prefab.
        Create(json, 0);
    }

    public static void Create(JsonData json,int title)
    {
        TalsaRiaGongHuiDailyRecordScript script = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiDailyRecordScript>("UIs/gonghui/GongHuiDailyRecord");
        script.dailyJson = json;
        if (script.title != null && title != 0)
        {
            script.title.text = DataMgr.GetString(title);
        }
    }
    #endregion

    void Start()
    {
        EventDelegate.Add(close.onClick, () => 
        {
            Destroy(this.gameObject);
        });
        AddCell();
    }

    void AddCell()
    {
        int length = dailyJson.Count;
        // Reverse order example: days [A, B], where B has entries [b1, b2], give the rows B, b2,
        // b1, then A and A's entries reversed.
        for (int i = length - 1; i >= 0; i--)
        {
            // The third argument picks the cell kind: 0 for a date header, 1 for an entry line.
            var cell1 = TalsaRiaDailyRecordCell.Create(grid.gameObject, dailyJson[i]["date"], 0);
            for (int j = dailyJson[i]["showinfor"].Count - 1; j >= 0; j--)
            {
                var cell2 = TalsaRiaDailyRecordCell.Create(grid.gameObject, dailyJson[i]["showinfor"][j], 1);
            }
        }

        scrollview.ResetPosition();
        grid.repositionNow = true;
    }
}
