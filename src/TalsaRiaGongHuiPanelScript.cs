/*
 * Lists guilds to join and lets the player create or search for one. Create opens the window and
 * stores the server reply; Start then builds one cell per entry of its "guild" array. Search and
 * the filter button each request a new list, and a reply with code 92 replaces the stored data and
 * rebuilds the cells.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiPanelScript : MonoBehaviour
{
    public UIButton createGongHuiBtn;
    public UIButton searchBtn;
    public UIButton filterBtn;
    public UIButton closeBtn;
    public UIInput GongHuiName;
    public UIGrid grid;
    /// <summary>
    /// Server reply behind the list; createGongHuiEvent also reads the required level from it.
    /// </summary>
    public JsonData GH_json;
    public UIScrollView scrolview;

    public static void Create(JsonData jsd)
    {
        var go = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiPanelScript>("UIs/gonghui/GongHuiPanel");
        // Set right after creation and before Start runs, so AddCell sees it.
        go.GH_json = jsd;
    }

    void Start()
    {
        EventDelegate.Add(createGongHuiBtn.onClick, createGongHuiEvent);
        EventDelegate.Add(searchBtn.onClick, searchEvent);
        EventDelegate.Add(filterBtn.onClick, filterEvent);
        EventDelegate.Add(closeBtn.onClick, closeEvent);

        AddCell();
    }

    private void AddCell()
    {
        if (grid == null || grid.gameObject == null)
        {
            return;
        }

        // Old cells are destroyed first, so a new reply replaces the list instead of adding to it.
        NfUigonghuiCellScript[] temp = grid.gameObject.GetComponentsInChildren<NfUigonghuiCellScript>();
        if (temp.Length > 0)
        {
            for (int i = 0; i < temp.Length; i++)
            {
                if (temp[i] != null)
                {
                    DestroyImmediate(temp[i].gameObject);
                }
            }
        }

        // If "guild" is not an array, the old cells are still cleared and nothing is added.
        if (GH_json["guild"].IsArray)
        {
            var data = GH_json["guild"];
            var count = data.Count;
            for (int i = 0; i < count; i++)
            {
                NfUigonghuiCellScript.Create(grid.gameObject, data[i]);
            }
            scrolview.ResetPosition();
            grid.repositionNow = true;

            // With fewer than 4 entries scrolling is turned off; 4 or more turn it back on.
            if (count < 4)
                scrolview.enabled = false;
            else
                scrolview.enabled = true;
        }
    }

    private void createGongHuiEvent()
    {
        // 检测等级是否满足 
        if (GameMgr.GamePlayer.LV >= (int)GH_json["needrolelv"])
        {
            // Creation opens only when the player level is at least "needrolelv" from the stored
            // reply.
            TalsaRiaGongHuiInfoScript.Create(gameObject, GH_json);
        }
        else
        {
            // 等级不足
            Dialog.ShowBox(DataMgr.GetString(101));
        }
    }

    private void searchEvent()
    {
        JsonData json = new JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;
        // The typed text is sent as a name or an id.
        json["nameorid"] = GongHuiName.value;

        Message.SendAsyn("guildsearch", json, delegate(JsonData json2)
        {
            int error = (int)json2["error"];
            // Here error 92 marks the reply that carries a list; any other code is shown as a
            // message and the list is kept.
            if (error == 92)
            {
                GH_json = json2;
                AddCell();
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    private void filterEvent()
    {
        JsonData json = new JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;
        // The filter button requests the list again with "openguild".
        Message.SendAsyn("openguild", json, delegate(JsonData json2)
        {
            int error = (int)json2["error"];
            if (error == 92)
            {
                GH_json = json2;
                AddCell();
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    private void closeEvent()
    {
        Destroy(gameObject);
    }
}
