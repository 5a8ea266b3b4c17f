/*
 * Builds a head-icon picker window with one cell per entry in DataMgr.Data_HeadIcon and sends the
 * chosen icon to the server. Cells report a tap through ChangeIcon, which only records the id;
 * nothing is sent until the confirm button runs EnsureEvent. On a successful reply the local
 * player's HEADID is updated and the on-screen head icon is refreshed.
 */
using LitJson;
using MyUINoAlloc;
using UnityEngine;

public class SelectHeadIconPanelScript : MonoBehaviour
{
    public UIButton close;
    public UIGrid grid;
    public UIScrollView scrollview;

    public UIButton ensureBtn;

    [HideInInspector]
    public GameObject selectMask;

    private int selectHeadId;

    public static SelectHeadIconPanelScript Create()
    {
        // Loads the window prefab by resource path; Start runs later, after the caller gets the
        // script back.
        SelectHeadIconPanelScript script = TalsaRiaMgr.CreateWindow<SelectHeadIconPanelScript>("UIs/SelectHeadIcon/HeadIconSelect");
        return script;
    }

    void Start()
    {
        EventDelegate.Add(close.onClick,CloseEvent);
        EventDelegate.Add(ensureBtn.onClick, EnsureEvent);
        // Cells are built only after both buttons are wired.
        AddCell();
    }

    private void AddCell()
    {
        int count = DataMgr.Data_HeadIcon.Count;

        for (int i = 0; i < count; i++)
        {
            SelectHeadIconScript.Create(grid.gameObject, DataMgr.Data_HeadIcon[i]);
        }
        scrollview.ResetPosition();
        // Scrolling is switched off for 15 or fewer icons; with 16 or more it stays on.
        grid.repositionNow = true;

        if (count<=15)
        {
            scrollview.enabled = false;
        }
        else
        {
            scrollview.enabled = true;
        }
    }

    public void RefreshIcon()
    {
        for (int i = 0; i < grid.transform.childCount; i++)
        {
           SelectHeadIconScript script =  grid.GetComponent<SelectHeadIconScript>();
          
        }
    }

    private void CloseEvent()
    {
        Destroy(gameObject);
    }

    void EnsureEvent()
    {
        // Zero is the field's default, so it means no cell was tapped; the window just closes.
        if (selectHeadId==0)
        {
            CloseEvent();
            return;
        }
        // Picking the icon the player already has skips the server call.
        if (selectHeadId == GameMgr.GamePlayer.HEADID)
        {
            CloseEvent();
            return;
        }
        JsonData jsonData = Helper.GetNewJsonWithPlayerId();
        jsonData["headid"] = selectHeadId;
        Message.Send("updateroleheadid", jsonData, jsd =>
        {
            int error = (int) jsd["error"];
            if (error==0)
            {
                GameMgr.GamePlayer.HEADID = selectHeadId;
                UiPlayerMsg.RefreshHeadIcon();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
        // The window closes right after sending, without waiting for the reply.
        CloseEvent();
    }

    public void ChangeIcon(int id)
    {
        selectHeadId = id;
    }
}
