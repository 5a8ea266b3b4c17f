/*
 * Runs the server picker window. Create sends "getserverinfo" and, on success, opens the window
 * with the reply and the caller's callback. Start builds serverList first, indexing every server
 * by its id. It then hides the login model and builds three lists: the left group list, the
 * recent-server cell and the own-role cells. Finally it chooses which right-hand list to show.
 * Choosing a server, a role or the recent entry passes that server's JSON to SelectEvent, the
 * close button passes null, and each path destroys the window. OnDestroy shows the model again.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class TalsaRiaSelectAreaPanelScript : MonoBehaviour
{
    public UIScrollView areaListView;
    public UIGrid areaListViewGrid;

    public UIScrollView areaDetailInfoListView;         /// 右边面板列表
    public UIGrid areaDetailInfoListViewGrid;           /// areaDetailInfoListView 的 grid

    public UIScrollView areaSelfDetailInfoListView;     /// 右边面板列表（自己服务器）
    public UIGrid areaSelfDetailInfoListViewGrid;       /// areaSelfDetailInfoListView 的 grid

    public TalsaRiaServerInfoCellScript lastInfo;           /// 最近登录



    private JsonData info;
    public UIButton CloseBtn;
    /// <summary>
    /// This maps a server id to its JSON. It is filled in Start before any cell reads it, and role
    /// cells look their zone up in it.
    /// </summary>
    public Dictionary<int, JsonData> serverList;
    private Login loginScript;

    /// <summary>
    /// The subscriber gets the chosen server's JSON, or null when the window is closed.
    /// </summary>
    public event Action<JsonData> SelectEvent;          /// 选服回调

    public static void Create(int gameId, Action<JsonData> callBack)
    {
        Message.ver = DataMgr.loginVer;
        JsonData jsd = new JsonData();
        jsd["uid"] = Message.accountUID;
        jsd["gameid"] = gameId;
        Message.Send("getserverinfo", jsd, (JsonData jsd_) =>
        {
            int error = (int)jsd_["error"];
            if (error == 0)
            {
                var areaPanelScript = TalsaRiaMgr.CreateWindow<TalsaRiaSelectAreaPanelScript>("UIs/Login/SelectAreaPanel");
                areaPanelScript.SelectEvent += callBack;
                areaPanelScript.info = jsd_;

                // 获取景色相机引用
                GameObject tempObj = GameObject.Find("Main Camera");
                if (tempObj != null)
                    areaPanelScript.loginScript = tempObj.GetComponent<Login>();

            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    //主界面默认3D相机和模型被显示出来，
    void OnDestroy()
    {
        // This undoes the model hide from Start, so the 3D scene returns whichever way the window
        // closes.
        if (loginScript.model != null)
        {
            loginScript.model.SetActive(true);
        }
    }

    #region 填充数据

    /// <summary>
    /// index is the group's position in "groups". When the reply has "zone", the own-roles cell is
    /// child 0 and every group shifts down by one. For example, Start's call with -1 highlights
    /// child 0, which is the own-roles cell. Without "zone", -1 matches no child and nothing is
    /// highlighted.
    /// </summary>
    void SetLeftSelect(int index)
    {
        int index_ = info.ContainsKey("zone") ? index+1 : index; 

        for (int i = 0; i < areaListViewGrid.transform.childCount; i++)
        {
            var t = areaListViewGrid.GetChild(i);
            var ti = t.GetComponent<TalsaRiaServerAreaCellScript>();
            ti.hightLightIcon.gameObject.SetActive(index_ == i);
        }
    }

    void RefreshLastSelect()
    {
        if (info.ContainsKey("choosezone"))
        {
            // The recent server id must be a key of serverList, or the lookup throws.
            int clientLastPlayServerId = (int)info["choosezone"];
            lastInfo.Refresh(serverList[clientLastPlayServerId]);
            lastInfo.SelectEvent += HandleSelectRightEvent;
        }
        else
        {
            lastInfo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 左边列表
    /// </summary>
    void RefreshLeftUI()
    {
        // 自己
        if (info.ContainsKey("zone"))
        {
            // Created first, this cell becomes child 0. Its index is invalidValue, which makes the
            // cell show a fixed title.
            var iZone = TalsaRiaServerAreaCellScript.Create(areaListViewGrid.gameObject, null, DataMgr.invalidValue);
            iZone.touchEvent += HandleTouchMyLeftEvent;
        }

        // 区域列表
        JsonData jd = info["groups"];
        for (int i = 0; i < jd.Count; i++)
        {
            // Each group cell carries its position in "groups", and SetLeftSelect and
            // RefreshRightUI use that position.
            var serversZoneInfo = TalsaRiaServerAreaCellScript.Create(areaListViewGrid.gameObject, jd[i], i);
            serversZoneInfo.touchEvent += HandleTouchLeftEvent;
        }

        areaListViewGrid.repositionNow = true;
        areaListViewGrid.Reposition();
        areaListView.ResetPosition();
    }

    void RefreshSelfZone()
    {
        if (!info.ContainsKey("zone")) return;

        JsonData zones = info["zone"];

        //处理zone数组为空时，转化为字符串类型的数据，而不是数组
        if (zones.IsString)
        {
            // The string's text is parsed again as JSON, so the loop below can read Count and
            // index into it.
            zones = JsonMapper.ToObject(zones.ToString());
        }

        for (int i = 0; i < zones.Count; i++)
        {
            var zone = TalsaRiaServerRoleInfoCellScript.Create(areaSelfDetailInfoListViewGrid.gameObject, i, zones[i]);
            zone.TouchEvent += HandleTouchSelfEvent;
        }

        areaSelfDetailInfoListViewGrid.repositionNow = true;
        areaSelfDetailInfoListViewGrid.Reposition();
        areaSelfDetailInfoListView.ResetPosition();
    }

    #endregion

    #region 事件处理

    /// <summary>
    /// obj is the role's zone id. An id missing from serverList leaves the window open and does
    /// nothing.
    /// </summary>
    void HandleTouchSelfEvent(int obj)
    {
        if (serverList.ContainsKey(obj))
        {
            if (SelectEvent != null)
            {
                SelectEvent(serverList[obj]);
            }
            Destroy(gameObject);
        }
    }

    void HandleTouchMyLeftEvent(int index)
    {
        SetLeftSelect(index);
        areaSelfDetailInfoListView.gameObject.SetActive(true);
        areaDetailInfoListView.gameObject.SetActive(false);
    }

    void HandleTouchLeftEvent(int obj)
    {
        areaDetailInfoListView.gameObject.SetActive(true);
        areaSelfDetailInfoListView.gameObject.SetActive(false);
        SetLeftSelect(obj);
        RefreshRightUI(obj);

    }

    #region 右边列表

    void RefreshRightUI(int index)
    {
        if (info == null)
        {
            return;
        }

        // Existing cells are reused through Refresh, and new ones are created once GetChild
        // returns null. Surplus cells are destroyed. Destroy takes effect at the end of the frame,
        // so childCount stays constant during the loop. For example, 5 cells and 3 servers refresh
        // cells 0–2 and destroy cells 3 and 4.
        JsonData jd = info["groups"][index]["servers"];
        int i = 0;
        for (; i < jd.Count; i++)
        {
            var ti = areaDetailInfoListViewGrid.GetChild(i);
            // 如果对象池没有了
            if (ti == null)
            {
                var cell = TalsaRiaServerInfoCellScript.Create(areaDetailInfoListViewGrid.gameObject, i, jd[i]);
                cell.SelectEvent += HandleSelectRightEvent;
                continue;
            }

            ti.GetComponent<TalsaRiaServerInfoCellScript>().Refresh(jd[i]);
        }

        // 去掉没有用的对象
        if (i < areaDetailInfoListViewGrid.transform.childCount)
        {
            for (; i < areaDetailInfoListViewGrid.transform.childCount; i++)
            {
                UnityEngine.Object.Destroy(areaDetailInfoListViewGrid.GetChild(i).gameObject);
            }
        }

        areaDetailInfoListViewGrid.Reposition();
        // Setting repositionNow makes the grid lay out again on its next update, after the
        // destroyed cells are gone.
        areaDetailInfoListViewGrid.repositionNow = true;
        areaDetailInfoListView.ResetPosition();
    }

    /// <summary>
    /// obj is a server id. The window is destroyed even when the id is unknown or no one is
    /// subscribed.
    /// </summary>
    void HandleSelectRightEvent(int obj)
    {
        Debug.Log("HandleSelectRightEvent = " + obj);
        if (SelectEvent != null)
        {
            if (serverList.ContainsKey(obj))
            {
                SelectEvent(serverList[obj]);
            }
        }
        Destroy(gameObject);
    }

    #endregion

    #endregion

    /// <summary>
    /// A missing "groups" or "servers" key shows a dialog, and the indexing that follows still
    /// runs. A server id that appears twice makes Dictionary.Add throw.
    /// </summary>
    void RefListServerList()
    {
        if (info == null)
        {
            return;
        }
        serverList = new Dictionary<int, JsonData>();
        if (!info.ContainsKey("groups"))
        {
            Dialog.ShowBox("No KeyWord groups");
        }

        JsonData jd = info["groups"];
        for (int i = 0; i < jd.Count; i++)
        {
            if (!jd[i].ContainsKey("servers"))
            {
                Dialog.ShowBox("No KeyWord servers");
            }

            JsonData jdServers = jd[i]["servers"];
            for (int j = 0; j < jdServers.Count; j++)
            {
                serverList.Add((int)jdServers[j]["id"], jdServers[j]);
            }
        }
    }

    void Start()
    {
        // 关闭按钮操作
        EventDelegate.Add(CloseBtn.onClick, () =>
        {
            SelectEvent(null);
            Destroy(gameObject);
        });
        
        // This must run before RefreshLastSelect and RefreshSelfZone, which both read serverList.
        RefListServerList();

        // 关闭主界面场景3D相机和模型
        loginScript.model.SetActive(false);
        
        // 左边列表
        RefreshLeftUI();

        // 最近服务器列表
        RefreshLastSelect();

        // 自己服务器列表
        RefreshSelfZone();

        // 处理开服选项
        if (!info.ContainsKey("zone"))
        {
            areaDetailInfoListView.gameObject.SetActive(true);
            areaSelfDetailInfoListView.gameObject.SetActive(false);
            // With no own-roles cell, childCount − 1 is the last group. For example, 4 groups
            // select index 3, and that group's servers fill the right list.
            SetLeftSelect(areaListViewGrid.transform.childCount-1);
            RefreshRightUI(areaListViewGrid.transform.childCount - 1);
        }
        else
        {
            SetLeftSelect(-1);
            areaDetailInfoListView.gameObject.SetActive(false);
            areaSelfDetailInfoListView.gameObject.SetActive(true);
        }
    }
}
