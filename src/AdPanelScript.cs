/*
 * One ad window that shows the ad sprite, a "not today" toggle and a close button. On close it
 * reports its id and whether the ad may show again today to its CloseEvent subscribers.
 */
using UnityEngine;
using System;

public class AdPanelScript : MonoBehaviour 
{
    public UISprite icon;

    public UIButton closeBtn;

    public UISprite selectIcon;

    public UIButton todayBtn;

     [HideInInspector] 
     public int id;

    private string spname;
    private bool Select = false;
    /// <summary>
    /// Returns null for an empty name. Select is the inverse of the incoming showable flag, so the
    /// select icon starts visible for an ad already hidden today.
    /// </summary>
    public static AdPanelScript Create(int id, string Name,bool Select)
    {
        {
            if (string.IsNullOrEmpty(Name))
            {
                return null;
            }
            AdPanelScript script = TalsaRiaMgr.CreateWindow<AdPanelScript>("UIs/Ad/ad");
            script.id = id;
			if(script.icon != null)
            script.icon.spriteName = Name;
            script.selectIcon.gameObject.SetActive(!Select);
            script.Select = !Select;
            script.spname = Name;
            return script;
        }
    }

    [HideInInspector]
    public event Action<bool, AdPanelScript> CloseEvent;
    void OnDestroy()
    {
    }

    void CloseUi()
    {
        if (CloseEvent != null)
        {
            // Sends !Select as the showable flag, so a visible select icon means the ad is hidden
            // for the rest of today.
            CloseEvent(!Select,this);
        }
    }

    void OnTouchSelectBtn()
    {
        Select = !Select;
        selectIcon.gameObject.SetActive(Select);
    }

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, CloseUi);
        EventDelegate.Add(todayBtn.onClick, OnTouchSelectBtn);
        icon.spriteName = spname;
        // Re-reads Select from the icon's active state so that the toggle and the icon cannot
        // disagree.
        Select = selectIcon.gameObject.activeSelf;
    }
}
