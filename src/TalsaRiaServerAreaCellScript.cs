/*
 * Shows one entry in the left column of the server picker. Create loads the cell under the grid
 * and stores its index and group JSON. Start wires the click and sets the title: the own-roles
 * entry gets a fixed string, and a group gets its "groupname". A click raises touchEvent with the
 * stored index.
 */
using System;
using LitJson;
using UnityEngine;
public class TalsaRiaServerAreaCellScript : MonoBehaviour
{
    public UISprite hightLightIcon;
    public UILabel titleString;

    private JsonData info;
    private int index;
    public event Action<int> touchEvent;

    public static TalsaRiaServerAreaCellScript Create(GameObject tag, JsonData info, int index)
    {
        var si = TalsaRiaMgr.LoadControl<TalsaRiaServerAreaCellScript>(tag, "UIs/Login/SelectAreaCell");
        si.index = index;
        si.info = info;
        return si;
    }

    void Start()
    {
        var button = GetComponent<UIButton>();
        if (button != null)
        {
            EventDelegate.Add(button.onClick, OnTouchCell);
        }

        // The own-roles cell is created with null info, so ParseJson returns early and this fixed
        // title stays.
        if (index == DataMgr.invalidValue)
        {
            titleString.text = DataMgr.GetString(-16);
        }

        ParseJson();
    }

    void ParseJson()
    {
        if (info == null)
        {
            return;
        }
        titleString.text = (string)info["groupname"];
    }

    public void CloseIcon()
    {
        hightLightIcon.gameObject.SetActive(false);
    }

    void OnTouchCell()
    {
        // 通知选中改变
        if(touchEvent != null)
        {
            touchEvent(index);
        }
    }
}
