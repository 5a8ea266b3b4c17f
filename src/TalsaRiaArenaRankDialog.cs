/*
 * Shows a ranking dialog with up to six tabs, where each tab sends its own server request and
 * redraws one shared list from the reply. Create checks the player's level and loads the prefab.
 * The other static helpers call Create and then set each tab's start tab and, for the ladder
 * views, showType before Start runs. Start labels the tabs from showType and attaches the dialog
 * under UI Root. OnTabChanged maps a button to selecIndex and a request, and each success reply is
 * stored in m_array and drawn by RefreshRightList, which pins the last array entry in TopPos.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class TalsaRiaArenaRankDialog : MonoBehaviour {

    public Transform m_gridT;
    public UILabel Title;
    /// <summary>
    /// Holds the list from the latest success reply; RefreshRightList reads its last entry as the
    /// pinned top row and every earlier entry as a grid row.
    /// </summary>
    JsonData m_array;
	public UIButton[] nameTables;
	public Transform TopPos;
    public GameObject topTipsString;// top在玩家未加入公会的情况下的提示

	/// <summary>
	/// Only tianTiPvp is compared against showType in this class; it changes the tab labels and
	/// what the first two tabs request.
	/// </summary>
	public enum type
	{
		personal = 0,
		guild = 1,
		zdl = 2,
		jyStar = 3,
		bmpk = 4,
        ghxiaobattle = 5,
        tianTiPvp  = 6,
	}
    type showType = type.personal;
	/// <summary>
	/// Returns null without loading anything when the player's level is below the pvprank
	/// requirement, so callers must check for null. For example, with pvprank 20 and level 15, the
	/// box shows string -2024 formatted with 20.
	/// </summary>
	public static TalsaRiaArenaRankDialog Create( )
	{
        int lv = DataMgr.data_mainCondition.pvprank;
        if (lv > GameMgr.GamePlayer.LV)
        {
           string str  = string.Format( DataMgr.GetString(-2024) , lv);
           Dialog.ShowBox(str);
           return null;
        }

		GameObject obj = TalsaRiaMgr.LoadControl("UIs/Arena/Prefabs/ArenaRankDialog");
		TalsaRiaArenaRankDialog script = obj.GetComponent<TalsaRiaArenaRankDialog> ();
        
        return script;
	}

	public static void CreateGongHuiActive()
	{
		TalsaRiaArenaRankDialog script = Create ();
		if (script != null) 
		{
			foreach (var item in script.nameTables) 
			{
				UiTabLabel tabLabel = item.GetComponent<UiTabLabel>();
				// Every tab's UiTabLabel gets the same startTab, here the fourth button, which is
				// the guild ranking outside ladder mode.
				tabLabel.startTab = script.nameTables[3];
			}
		}
	}

    public static void CreateTianTiPvp()
    {
        TalsaRiaArenaRankDialog script = Create();
        if (script != null)
        {
            foreach (var item in script.nameTables)
            {
                UiTabLabel tabLabel = item.GetComponent<UiTabLabel>();
                tabLabel.startTab = script.nameTables[0];
            }
            // This is set after Create returns, and Unity calls Start later, so InitLeftName in
            // Start already sees ladder mode.
            script.showType = type.tianTiPvp;

        }
    }

    public static void CreateTianTiPvpRecord()
    {
        TalsaRiaArenaRankDialog script = Create();
        if (script != null)
        {
            foreach (var item in script.nameTables)
            {
                UiTabLabel tabLabel = item.GetComponent<UiTabLabel>();
                // Same as CreateTianTiPvp except that the second button, the ladder record view,
                // is the start tab.
                tabLabel.startTab = script.nameTables[1];
            }
            script.showType = type.tianTiPvp;

        }
    }

void OnDestroy()
{
		if (TalsaRiaPlayInfoScript.inst != null)
		{
			TalsaRiaPlayInfoScript.inst.RefreshLvTiShi();
		}
}
	
	void Start () {

        GameMgr.SetAlreadyOpenUi(3);
		InitLeftName ();//初始化左侧的名称
        topTipsString.SetActive(false);

        // Reparenting to the object named UI Root and resetting scale and position places the
        // dialog at that root's origin, whatever LoadControl attached it to.
        this.transform.parent = GameObject.Find("UI Root").transform;
            this.transform.localScale = Vector3.one;
            this.transform.localPosition = Vector3.zero;
        

		if (null == m_array) {
			return;
		}
	}
    //初始化左侧的名称
	private void InitLeftName()
	{
		// Needs at least six entries in nameTables. In ladder mode only the first two buttons are
		// relabeled and kept visible; the other four are hidden.
		if (showType == type.tianTiPvp)
		{
			
			nameTables[0].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5722); //当前天梯排名
			nameTables[1].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5721); //历史天梯排名
			nameTables[2].gameObject.SetActive(false);
			nameTables[3].gameObject.SetActive(false);
			nameTables[4].gameObject.SetActive(false);
			nameTables[5].gameObject.SetActive(false);
		}
		else
		{
			nameTables[0].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5433); //个人主线排行
			nameTables[1].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5434); //个人PVP排行
			nameTables[2].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5435); //困难副本排行
			nameTables[3].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5436); // 公会排行
			nameTables[4].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5437); //小黑屋排行
            nameTables[5].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5584);
		}
	}
    //清除所有cell
	private void ClearAllCell()
	{
		// Without a UIGrid on m_gridT this returns early, so the old rows, the top cell and the
		// tip all stay as they were.
		UIGrid grid = m_gridT.GetComponent<UIGrid>();
		if (grid == null)
		{
			return;
		}

		List<Transform> childs = grid.GetChildList();
		for (int i = 0; i < childs.Count; i++)
		{
            // DestroyImmediate removes the rows within this call rather than at the end of the
            // frame.
            DestroyImmediate(childs[i].gameObject);

		}
		// 顶上那个
		if (TopPos.transform.childCount > 0)
		{
			// Only the first child of TopPos is removed, which matches RefreshRightList adding at
			// most one top cell per redraw.
			Transform topChid = TopPos.transform.GetChild(0);
			if (topChid != null)
			{
				DestroyImmediate(topChid.gameObject);
			}
		}
        // Hidden on every clear, so the guild tip shows again only when case 3 finds the player
        // has no guild.
        topTipsString.SetActive(false);
	}
    //加载玩家列表
	private void RefreshRightList()
	{
        // lastSelectId records the last layout actually drawn; the 317 branch of clickTabButton_5
        // returns to that tab.
        lastSelectId = selecIndex;
        ClearAllCell();

        switch (selecIndex)
			{
            case 0: //个人主线
			{
					// Each case draws entries 0 to Count-2 as grid rows, passing the index as the
					// position, and pins the last entry in TopPos. With 11 entries, rows 0 to 9 go
					// to the grid and entry 10 to the top.
					GameObject topItemPrefab = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/TopPosArenaRankCell");
					GameObject itemPrefab = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/ArenaRankCell");
                //默认显示前面所有的玩家列表
                //显示个人玩家
					for (int i = 0; i < m_array.Count - 1; i++)
					{
						GameObject go = NGUITools.AddChild(m_gridT.gameObject,itemPrefab);
						TalsaRiaArenaRankCell cell = go.GetComponent<TalsaRiaArenaRankCell>();
						cell.setInfo(m_array[i], i);
					}
					GameObject topItemObj = NGUITools.AddChild(TopPos.gameObject, topItemPrefab);

					TalsaRiaArenaRankCell cell1 = topItemObj.GetComponent<TalsaRiaArenaRankCell>();
					cell1.setInfo(m_array[m_array.Count - 1], m_array.Count - 1);
                    cell1.CloseTouch();//此处是top节点中不需要点击事件
                    cell1.CloseBox();//不需要点击生成框
					m_gridT.GetComponent<UIGrid>().repositionNow = true;
					break;
			}
            case 1: //个人pvp
            {
                    // This case and case 2 share the JYStar prefabs but fill them with different
                    // setters: setZDLInfo here, setJYStarInfo there.
                    GameObject topItemPrefab = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/TopPosJYStarRankCell");
                    GameObject itemPrefab = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/JYStarRankCell");
                    //默认显示前面所有的玩家列表
                    //显示个人玩家
                    for (int i = 0; i < m_array.Count - 1; i++)
                    {
                        GameObject go = NGUITools.AddChild(m_gridT.gameObject, itemPrefab);
                        TalsaRiaArenaRankCell cell = go.GetComponent<TalsaRiaArenaRankCell>();
                        cell.setZDLInfo(m_array[i], i);
                    }
                    GameObject topItemObj = NGUITools.AddChild(TopPos.gameObject, topItemPrefab);

                    TalsaRiaArenaRankCell cell1 = topItemObj.GetComponent<TalsaRiaArenaRankCell>();
                    cell1.setZDLInfo(m_array[m_array.Count - 1], m_array.Count - 1);
                    cell1.CloseTouch();//此处是top节点中不需要点击事件
                    m_gridT.GetComponent<UIGrid>().repositionNow = true;
                    break;
            }
            case 2: //困难
	                {
                    GameObject topItemPrefab = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/TopPosJYStarRankCell");
                    GameObject itemPrefab = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/JYStarRankCell");
                    //默认显示前面所有的玩家列表
                    //显示个人玩家
                    for (int i = 0; i < m_array.Count - 1; i++)
                    {
                        GameObject go = NGUITools.AddChild(m_gridT.gameObject, itemPrefab);
                        TalsaRiaArenaRankCell cell = go.GetComponent<TalsaRiaArenaRankCell>();
                        cell.setJYStarInfo(m_array[i], i);
                    }
                    GameObject topItemObj = NGUITools.AddChild(TopPos.gameObject, topItemPrefab);

                    TalsaRiaArenaRankCell cell1 = topItemObj.GetComponent<TalsaRiaArenaRankCell>();
                    cell1.setJYStarInfo(m_array[m_array.Count - 1], m_array.Count - 1);
                    cell1.CloseTouch();//此处是top节点中不需要点击事件
                    m_gridT.GetComponent<UIGrid>().repositionNow = true;
                                  break;
                                }

            case 3: //工会
			{
					GameObject itemPrefab = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/GuildRankCell");
                    //默认显示前面所有的玩家列表
                    //显示个人玩家 最后一个覆盖显示自己
					for (int i = 0; i < m_array.Count - 1; i++)
					{
						GameObject go = NGUITools.AddChild(m_gridT.gameObject,itemPrefab);
						TalsaRiaArenaRankCell cell = go.GetComponent<TalsaRiaArenaRankCell>();
						cell.setGuildInfo(m_array[i], i);
					}

                    // With guildId 0 the last entry is drawn nowhere, and the tip with string 97
                    // takes the top slot instead.
                    if (GuildManager.GetInstance().guildId != 0)
                    {
                        GameObject topItemPrefab = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/TopPosGuildRankCell");

                        GameObject topItemObj = NGUITools.AddChild(TopPos.gameObject, topItemPrefab);
                        TalsaRiaArenaRankCell cell1 = topItemObj.GetComponent<TalsaRiaArenaRankCell>();
                        cell1.setGuildInfo(m_array[m_array.Count - 1], m_array.Count - 1);
                        cell1.CloseTouch();//此处是top节点中不需要点击事件
                    }
                    else  // 玩家未加入公会
                    {
                        // 玩家未加入公会 显示提示
                        topTipsString.SetActive(true);
                        topTipsString.GetComponentInChildren<UILabel>().text = DataMgr.GetString(97);
                    }

					m_gridT.GetComponent<UIGrid>().repositionNow = true;
					break;  
            }
           
            case 4: //黑店排行
                    {
                        GameObject itemPrefab = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/blackMarkRankCell");
                        //默认显示前面所有的玩家列表
                        //最后一个覆盖显示自己
                        for (int i = 0; i < m_array.Count - 1; i++)
                        {
                            GameObject go = NGUITools.AddChild(m_gridT.gameObject, itemPrefab);
                            TalsaRiaArenaRankCell cell = go.GetComponent<TalsaRiaArenaRankCell>();
                            cell.setBMPKInfo(m_array[i], i);
                        }

                        GameObject topItemPrefab = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/TopPosblackMarkRankCell");

                        GameObject topItemObj = NGUITools.AddChild(TopPos.gameObject, topItemPrefab);
                        TalsaRiaArenaRankCell cell1 = topItemObj.GetComponent<TalsaRiaArenaRankCell>();
                        cell1.setBMPKInfo(m_array[m_array.Count - 1], m_array.Count - 1);
                        cell1.CloseTouch();//此处是top节点中不需要点击事件
                        m_gridT.GetComponent<UIGrid>().repositionNow = true;
                        break;
                    }

            case 5: //天梯

                    // Case 5 serves both ladder tabs and the sixth tab. Every grid row is passed
                    // true, while the top row gets true only when both its uid and its zone match
                    // the current player.
                    GameObject topItemPrefab6 = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/LadderTopPosArenaRankCell");
                    GameObject itemPrefab6 = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/LadderArenaRankCell");
                    //默认显示前面所有的玩家列表
                    //显示个人玩家
                    for (int i = 0; i < m_array.Count - 1; i++)
                    {
                        GameObject go = NGUITools.AddChild(m_gridT.gameObject, itemPrefab6);
                        TalsaRiaArenaRankCell cell = go.GetComponent<TalsaRiaArenaRankCell>();
                        cell.SetTianTiPvp(m_array[i], true);
                    }
                    GameObject topItemObj6 = NGUITools.AddChild(TopPos.gameObject, topItemPrefab6);

                    TalsaRiaArenaRankCell cell6 = topItemObj6.GetComponent<TalsaRiaArenaRankCell>();
                    JsonData jsd = m_array[m_array.Count - 1];
                   int uid = (int)jsd["uid"];
                   int zone = (int)jsd["zone"];
                    bool isSelf = (GameMgr.GamePlayer.UID == uid && GameMgr.GamePlayer.ZoneId == zone);
                    cell6.SetTianTiPvp(jsd, isSelf);
                    cell6.CloseTouch();//此处是top节点中不需要点击事件
                    cell6.CloseBox();//不需要点击生成框
                    m_gridT.GetComponent<UIGrid>().repositionNow = true;
                    break;

            }
	
        // Resetting the scroll view returns it to the start, so a newly drawn list is not shown at
        // the previous scroll offset.
        UIScrollView scrollview = m_gridT.GetComponentInParent<UIScrollView>();
        if (scrollview != null)
        {
            scrollview.ResetPosition();
        }
	}
    //设置图片
	void SetTableBtnBackImage( int index )
	{
		// Gives the tab at index the sprite bbfyl and every other tab bbfya; buttons without a
		// child UISprite are skipped.
		for (int i = 0;i < nameTables.Length;i++) 
		{
			UISprite sprite = nameTables[i].GetComponentInChildren<UISprite>();
			if(sprite == null)
				continue;

			if (i == index) {
				sprite.spriteName = "bbfyl";
			} else {
				sprite.spriteName = "bbfya";

			}

		}
            
	}
    // 按照按钮的事件
	void clickTabButton_1()
	{
        // The highlight changes before the request, so it stays even when the reply is an error
        // and m_array and the drawn list keep the previous tab's data.
        SetTableBtnBackImage(0);
        JsonData json = new JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;
        json["type"] = 1;
		Message.Send("getrankplayer", json, (JsonData jsd) => {

            // Error 0 replaces m_array with the players array and redraws by selecIndex. Any other
            // code shows the localized string with that id.
            int err = (int)jsd["error"];
			if (err == 0)
			{
                m_array = jsd["players"];

				RefreshRightList();
			}else{
				// 请求主线排名返回错误码
				Debug.Log("服务器返回错误=====>>>" +  DataMgr.GetString(err) );
                Dialog.ShowBox(DataMgr.GetString(err));
				
			}
			});
	}
    // 按照按钮的事件  Pvp
	void clickTabButton_2()
	{
        SetTableBtnBackImage(1);
        JsonData json = new JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;
        // Same flow as clickTabButton_1, but the request carries only uid and the list comes from
        // pvprankatk.
        Message.Send("pvpattackrank", json, (JsonData jsd) =>
        {
            int err = (int)jsd["error"];
            if (err == 0)
			{
				m_array = jsd["pvprankatk"];
				RefreshRightList();
			}else
			{
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(err));
                Dialog.ShowBox(DataMgr.GetString(err));
				
            }
			});
	}
    // 按照按钮的事件  困难
	void clickTabButton_3()
	{
        SetTableBtnBackImage(2);
            JsonData json = new JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;
            Message.Send("rolehardlevelrank", json, (JsonData jsd) =>
            {
                int err = (int)jsd["error"];
                if (err == 0)
			{
				// The hard-level list comes from the hardlevelrank key.
				m_array = jsd["hardlevelrank"];
				RefreshRightList();
            }
				else
				{
                    Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(err));
                    Dialog.ShowBox(DataMgr.GetString(err));
				}
        });
	}
    // 按照按钮的事件  公会
	void clickTabButton_4()
	{
        SetTableBtnBackImage(3);
        JsonData json = new JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;
        
        Message.Send("guildshowrank", json, (JsonData jsd) =>
        {
            int err = (int)jsd["error"];
            if (err == 0)
			{
				
                // The guild list comes from the rankguid key.
                m_array = jsd["rankguid"];
				RefreshRightList();
			}else
			{
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(err));
                Dialog.ShowBox(DataMgr.GetString(err));
			}});

	}

    // 按照按钮的事件  黑店
    void clickTabButton_5()
    {
        SetTableBtnBackImage(4);
        JsonData json = new JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;

        Message.Send("blackrank", json, (JsonData jsd) =>
        {
            int err = (int)jsd["error"];
            if (err == 0)
            {
                m_array = jsd["blackrank"];
                RefreshRightList();
            }
            else
            {
                // Error 317 clears needReqInfo and clicks the UiTabLabel at lastSelectId, so the
                // next OnTabChanged only restores that tab's highlight and sends no request; the
                // error box still shows.
                if (err == 317)
                {
                    needReqInfo = false;
                    nameTables[lastSelectId].GetComponent<UiTabLabel>().OnClick();
                }
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(err));
                Dialog.ShowBox(DataMgr.GetString(err));

            }
        });

    }

    // 按照按钮的事件  天梯
    void clickTabButton_tianTiPvP()
    {
        // The same request backs the first tab in ladder mode and the sixth tab otherwise, so only
        // the highlighted index differs.
        if (showType == type.tianTiPvp)
        {
            SetTableBtnBackImage(0);
        }
        else
        {
            SetTableBtnBackImage(5);
        }
       JsonData json = Helper.GetNewJsonWithPlayerId();
        Message.Send("showworldrank", json, (JsonData jsd) =>
        {

            int err = (int)jsd["error"];
            if (err == 0)
            {
                m_array = jsd["worldrank"];

                RefreshRightList();
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(err));
                Dialog.ShowBox(DataMgr.GetString(err));

            }
        });
    }
    // 按照按钮的事件  天梯PVP记录
    void clickTabButton_tianTiPvPRecord()
    {
        SetTableBtnBackImage(1);
        JsonData json = Helper.GetNewJsonWithPlayerId();
        // Both ladder requests read their list from the worldrank key.
        Message.Send("showworlduprank", json, (JsonData jsd) =>
        {

            int err = (int)jsd["error"];
            if (err == 0)
            {
                m_array = jsd["worldrank"];

                RefreshRightList();
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(err));
                Dialog.ShowBox(DataMgr.GetString(err));

            }
        });
    }

    /// <summary>
    /// Set by OnTabChanged before each request; RefreshRightList switches on it, and 5 means the
    /// ladder layout.
    /// </summary>
    int selecIndex = DataMgr.invalidValue;
    // 切换按钮事件绑定
	public void OnTabChanged(UIButton btn)
	{
        // A false needReqInfo marks the click triggered by the 317 branch of clickTabButton_5. It
        // is consumed here and set back to true, and only the highlight of lastSelectId is
        // restored.
        if (!needReqInfo)
        {
            needReqInfo = true;
            SetTableBtnBackImage(lastSelectId);
            return;
        }
        if (btn == nameTables[0])
        {
            // In ladder mode the first two buttons request the current and the record ladder
            // lists, and both use layout 5.
            if (showType == type.tianTiPvp)
            {
                selecIndex = 5;
                clickTabButton_tianTiPvP();
            }
            else
            {
                selecIndex = 0;
                clickTabButton_1();
            }
        }
        else if (btn == nameTables[1])
        {
            if (showType == type.tianTiPvp)
            {
                selecIndex = 5;
                clickTabButton_tianTiPvPRecord();
            }
            else
            {
                selecIndex = 1;
                clickTabButton_2();
            }

        }
        else if (btn == nameTables[2])
        {
            selecIndex = 2;
            clickTabButton_3();

        }
        else if (btn == nameTables[3])
        {
            selecIndex = 3;
            clickTabButton_4();
        }
		else if (btn == nameTables[4])
		{
            selecIndex = 4;
			clickTabButton_5();
		}
        else if (btn == nameTables[5])
        {
            selecIndex = 5;
            clickTabButton_tianTiPvP();
        }
		if (needHideAllTab) {
			this.transform.localPosition = new Vector3 (45, 0, 0);
			foreach (var item in nameTables) {
				item.gameObject.SetActive(false);
			}
		}
	}
    int lastSelectId = DataMgr.invalidValue;
    /// <summary>
    /// True except between a 317 blackrank error and the next OnTabChanged call.
    /// </summary>
    bool needReqInfo = true;
    bool needHideAllTab = false;
}
