/*
 * Opens a VIP prompt window. Start wires the two buttons and fills the texts; the detail line
 * shows how much is still needed for the VIP entry with key 3. The sure button only raises
 * TouchSureEvent, while the close button destroys the window.
 */
using System;
using UnityEngine;

public class TalsaRiaTiShiScript : MonoBehaviour
{
    public UIButton sureBtn;
    public UIButton closeBtn;
    public UILabel titleStr;
    public UILabel secondTitleStr;
    public UILabel detailStr;

    public event Action TouchSureEvent;

    public static TalsaRiaTiShiScript Create()
    {
        var nf = TalsaRiaMgr.CreateWindow<TalsaRiaTiShiScript>("UIs/EveryDayActivity/tishi");
        return nf;
    }

    public void OnTouchCloseBtn()
    {
        Destroy(gameObject);
    }

    void Start()
    {
        EventDelegate.Add(sureBtn.onClick, OnTouchSureBtn);
        EventDelegate.Add(closeBtn.onClick, OnTouchCloseBtn);
        InitVipTitleString();
    }

    void InitVipTitleString()
    {
        titleStr.text = DataMgr.GetString(5311) ;
        secondTitleStr.text = DataMgr.GetString(5309);
        var pay = DataMgr.GetVipinfoData(3).pay;
        // The amount shown is the entry's pay minus the player's UseTotalCrystal. Example: pay 500
        // and 120 used shows 380.
        detailStr.text = string.Format(DataMgr.GetString(5310), pay - GameMgr.GamePlayer.UseTotalCrystal);
        sureBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5312);
    }

    /// <summary>
    /// Does not close the window; subscribers decide what happens.
    /// </summary>
    void OnTouchSureBtn()
    {
        if (TouchSureEvent != null)
        {
            TouchSureEvent();
        }
    }
}
