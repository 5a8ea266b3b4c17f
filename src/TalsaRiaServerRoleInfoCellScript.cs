/*
 * Shows one of the player's roles in the server picker. Create stores the role JSON and finds the
 * owning picker panel. ParseJson looks the role's "zone" up in the panel's serverList to fill the
 * area labels, and it sets the name and the hero icon. A click raises TouchEvent with the zone id.
 */
using System;
using LitJson;
using UnityEngine;
public class TalsaRiaServerRoleInfoCellScript : MonoBehaviour
{
    public UILabel lblArea;
    public UILabel lblRoleName;
    public UILabel lblAreaName;
    public UISprite heroIcon;

    private JsonData info;
    public event Action<int> TouchEvent;
    private TalsaRiaSelectAreaPanelScript parent;

    public static TalsaRiaServerRoleInfoCellScript Create(GameObject tag, int index, JsonData info)
    {
        var si = TalsaRiaMgr.LoadControl<TalsaRiaServerRoleInfoCellScript>(tag, "UIs/Login/ServerRoleInfoCell");
        si.info = info;
        // The panel is found from the grid object. Its Start builds serverList before it creates
        // these cells, so serverList exists when ParseJson runs.
        si.parent = tag.GetComponentInParent<TalsaRiaSelectAreaPanelScript>();

        return si;
    }

    /// <summary>
    /// index is not used. Only the new JSON is stored and parsed.
    /// </summary>
    public void RefreshUI(int index, JsonData info)
    {
        this.info = info;
        

        ParseJson();
    }

    void ParseJson()
    {
        int zid = (int)info["zone"];
        // For a zone not in serverList, the area labels keep their prefab text.
        if (parent.serverList.ContainsKey(zid))
        {
            JsonData server = parent.serverList[zid];
            string s = (string)server["ipname"];
            string[] ss = s.Split(' ');
            lblArea.text = ss[0];
            lblAreaName.text = ss[1];
        }


        lblRoleName.text = (string)info["name"];
        // The numeric "headid" becomes the sprite name. For example, 12 selects sprite "12".
        heroIcon.spriteName = ((int)info["headid"]).ToString();
    }

    void Start()
    {
        EventDelegate.Add(GetComponent<UIButton>().onClick, TouchSelectEvent);
        ParseJson();
    }

    void TouchSelectEvent()
    {
        if (TouchEvent != null)
        {
            TouchEvent((int)info["zone"]);
        }
    }
}
