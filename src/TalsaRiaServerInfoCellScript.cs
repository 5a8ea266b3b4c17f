/*
 * Shows one server row. Create loads the cell and stores its index and server JSON. Start wires
 * the click only when enableTouch is set, and it turns the collider on or off to match.
 * ParseJsonData splits "ipname" into the area and name labels and sets the new icon and the status
 * sprite. A click raises SelectEvent with the server's "id". Refresh lets the picker reuse a row
 * for another server.
 */
using System;
using LitJson;
using UnityEngine;

// 服务器列表界面中的"服务器列表"的 cell。
public class TalsaRiaServerInfoCellScript : MonoBehaviour
{
    public UISprite newIcon;
    public UISprite stateIcon;

    public UILabel lblServicesArea; //区
    public UILabel lblServicesName; //服

    public event Action<int> SelectEvent;
    private JsonData info;
    public int index = DataMgr.invalidValue;
    private bool enableTouch = true;

    /// <summary>
    /// enableTouch is set after Create returns but before Start runs, so Start wires the click
    /// according to this value.
    /// </summary>
    public static TalsaRiaServerInfoCellScript Create(GameObject tag, int index, JsonData info, bool enableTouch)
    {
        var si = Create(tag, index, info);
        si.enableTouch = enableTouch;
        return si;
    }

    public static TalsaRiaServerInfoCellScript Create(GameObject tag, int index, JsonData info)
    {
        var nfSi = TalsaRiaMgr.LoadControl<TalsaRiaServerInfoCellScript>(tag, "UIs/Login/ServerInfoCell");
        nfSi.index = index;
        nfSi.info = info;
        return nfSi;
    }

    void Start()
    {
        if (enableTouch)
        {
            EventDelegate.Add(GetComponent<UIButton>().onClick, OnSelectServer);
        }

        GetComponent<BoxCollider>().enabled = enableTouch;
        
        ParseJsonData();
    }

    /// <summary>
    /// This only switches the collider. A cell that started with touch disabled never got its click
    /// handler added.
    /// </summary>
    public void SetEnableTouch(bool touch)
    {
        enableTouch = touch;
        GetComponent<BoxCollider>().enabled = enableTouch;
    }

    public void Refresh(JsonData info)
    {
        if (info == null)
        {
            return;
        }
        this.info = info;
        ParseJsonData();
    }

    void ParseJsonData()
    {
        if (info == null)
        {
            return;
        }

        string s = (string)info["ipname"];
        string[] ss = s.Split(' ');
        lblServicesArea.text = ss[0];
        lblServicesName.text = ss[1];

        // The icon is hidden for an index of invalidValue. Otherwise it is shown unless "isnew" is
        // 0. For example, index 2 with "isnew" 0 hides it, and index 2 with no "isnew" key shows
        // it.
        if (newIcon != null)
        {
            newIcon.gameObject.SetActive(!(index == DataMgr.invalidValue));

            if (info.ContainsKey("isnew") &&
                index != DataMgr.invalidValue)
            {
                newIcon.gameObject.SetActive(!((int)info["isnew"] == 0));
            }
        }

        // Statuses 1, 2 and 3 each have their own sprite. Any other code uses the same sprite as
        // 2.
        int state = (int)info["status"];
        switch (state)
        {
            case 1:
                stateIcon.spriteName = "lcd_g";
                break;
            case 2:
                stateIcon.spriteName = "lcd_y";
                break;
            case 3:
                stateIcon.spriteName = "lcd_r";
                break;
            default:
                stateIcon.spriteName = "lcd_y";
                break;
        }
    }

    void OnSelectServer()
    {
        if (SelectEvent != null)
        {
            SelectEvent((int)info["id"]);
        }
    }
}
