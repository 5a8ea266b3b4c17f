/*
 * Shows a single notification window for either of two event kinds and queues later requests in a
 * static list while it is open. The static self field decides whether a request creates the window
 * or is queued. Each click shows the oldest queued kind. Once the queue is empty, a click destroys
 * the window, and OnDestroy clears self.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeadTiShiScript : MonoBehaviour
{
    enum type
    {
        balckshop,
        fudan,
    }
    public UIButton btn;
    public UILabel showStr;
    public UISprite icon;
    public AudioClip fudanClip;



    /// <summary>
    /// This list is static, so it outlives any one window. OnClick takes entries from the front, in
    /// the order they were added.
    /// </summary>
    static List<HeadTiShiScript.type> showList = new List<HeadTiShiScript.type>();
    /// <summary>
    /// Non-null while a window is open. OnDestroy resets it so the next request creates a fresh
    /// window.
    /// </summary>
    static HeadTiShiScript self = null;
    public static void CreateShopShow()
    {
        if (self == null)
        {
            var script = TalsaRiaMgr.CreateWindow<HeadTiShiScript>("UIs/EggPanel/Prefabs/DanFuWang");
            self = script;
            script.currentShowType = HeadTiShiScript.type.balckshop;
            script.Refresh();
        }
        else
        {
            showList.Add(HeadTiShiScript.type.balckshop);
        }
    }
    public static void CreateFuFanOver()
    {
        if (self == null)
        {
            var script = TalsaRiaMgr.CreateWindow<HeadTiShiScript>("UIs/EggPanel/Prefabs/DanFuWang");
            self = script;
            script.currentShowType = HeadTiShiScript.type.fudan;
            script.Refresh();
        }
        else
        {
            showList.Add(HeadTiShiScript.type.fudan);
        }
    }

    HeadTiShiScript.type currentShowType;
    /// <summary>
    /// Only the fudan case plays a sound, and it plays again each time a queued fudan entry is
    /// shown.
    /// </summary>
    void Refresh()
    {
        switch (currentShowType)
        {
            case HeadTiShiScript.type.balckshop:
                showStr.text = DataMgr.GetString(5467);
                icon.spriteName = "xiaochou";
                icon.MakePixelPerfect();
                break;

            case HeadTiShiScript.type.fudan:
                showStr.text = DataMgr.GetString(5466);
                icon.spriteName = "jina";
                icon.MakePixelPerfect();
                NGUITools.PlaySound(this.fudanClip);
                break;
        }
    }

    void Start()
    {
        EventDelegate.Add(this.btn.onClick, OnClick);
    }

    void OnDestroy()
    {
        self = null;
    }

    void OnClick()
    {
        // Example: if two requests arrive while the window is open, the next two clicks show them
        // and a third click destroys the window.
        if (showList.Count != 0)
        {
            var type = showList[0];
            showList.RemoveAt(0);
            this.currentShowType = type;
            this.Refresh();
        }
        else
        {
            GameObject.Destroy(this.gameObject);
        }
    }

}
