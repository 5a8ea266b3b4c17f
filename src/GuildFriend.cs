/*
 * Holds the row and panel scripts of the friend screens. TalsaRiaFriendListScript builds one
 * TalsaRiaFriendCellScript per friend, and each row reads its data by index from the Friend
 * singleton. TalsaRiaFriendSetScript does the same with TalsaRiaBackFriendCell rows for the
 * blacklist and also stores the friend-setting type. Each row sends its own delete, remove or gift
 * request. On success it changes the shared list and raises an event, and the owning panel then
 * destroys and recreates every row so each index matches the shortened list again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TalsaRiaBackFriendCell : MonoBehaviour
{

    public UISprite Icon;
    public UILabel _name;
    public UIButton removeBtn;

    public delegate void UpDateBlackCell();
    public event UpDateBlackCell UpDateBlackCellEvent;

    /// <summary>
    /// Index into the blacklist; it holds only until the list changes, which is why the panel
    /// rebuilds all rows after a removal.
    /// </summary>
    private int _index;

    public static TalsaRiaBackFriendCell Create(GameObject parent, int index)
    {
        TalsaRiaBackFriendCell tagObj = TalsaRiaMgr.LoadControl<TalsaRiaBackFriendCell>(parent, "UIs/gonghui/gonghuifriend/BackFriendCell");
        tagObj._index = index;
        return tagObj;
    }

    void Start()
    {
        EventDelegate.Add(removeBtn.onClick, RemoveEvent);
        InitData();
    }

    private void InitData()
    {
        Icon.spriteName = Friend.GetInstance().GetBlackFriendList()[_index].iconId.ToString();
        _name.text = Friend.GetInstance().GetBlackFriendList()[_index].name;
    }


    private void RemoveEvent()
    {
        LitJson.JsonData json = new LitJson.JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;
        json["otheruid"] = Friend.GetInstance().GetBlackFriendList()[_index].playerUID;

        Message.Send("frienddeleteblack", json, jsd =>
        {
            // error 0 means success; any other value is used as a string id and shown in a dialog.
            int error = (int)jsd["error"];
            if (error == 0)
            {
                // The local removal happens only after the server accepts; the event then lets the
                // panel rebuild its rows.
                Friend.GetInstance().RemoveBlackFriend(_index);
                if (UpDateBlackCellEvent != null)
                {
                    UpDateBlackCellEvent();
                }
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }


}



/// <summary>
/// 好友界面-单项
/// </summary>
public class TalsaRiaFriendCellScript : MonoBehaviour
{
    public UILabel ghName;   //名称
    public UISprite ghIcon;  //头像
    public UILabel vip;  //vip
    public UILabel fighting;  //战力
    public UILabel lv;//等级

    public UIButton deleteFriend;  //删除好友--
    public UIButton mailFriend;  //邮件--
    public UIButton fightFriend;  //查阅阵型--
    public UIButton present;  //赠送金币--

    /// <summary>
    /// invalidValue marks a row whose index the list panel has not yet assigned.
    /// </summary>
    public int index = DataMgr.invalidValue;


    public delegate void UpDateFriendCell();
    public event UpDateFriendCell UpDateFriendCellEvent;


    void OnEnable()
    {
        // OnEnable can run before the index is set, so the gift button is refreshed only once
        // index holds a real position.
        if (index != DataMgr.invalidValue)
        {
            SetPresentBtnState();
        }
    }

    private void Start()
    {
        EventDelegate.Add(deleteFriend.onClick, DeleteFriendEvent);
        EventDelegate.Add(mailFriend.onClick, MailFriendEvent);
        EventDelegate.Add(fightFriend.onClick, FightFriendEvent);
        EventDelegate.Add(present.onClick, PresentEvent);
        InitData();
        SetPresentBtnState();
    }

    private void InitData()
    {
        Friend.Info baseInfo = Friend.GetInstance().GetFriendListByIndex(index);
        ghName.text = baseInfo.name;
        ghIcon.spriteName = baseInfo.iconId.ToString();
        lv.text = baseInfo.lv.ToString();
        fighting.text = baseInfo.zhandouli.ToString();
        // A vip of 0 or less hides the vip label's parent instead of showing the number.
        if (baseInfo.vip > 0)
        {
            vip.text = baseInfo.vip.ToString();
        }
        else
        {
            vip.transform.parent.gameObject.SetActive(false);
        }
        
    }


    private void DeleteFriendEvent()
    {
        // Deleting needs confirmation; the dialog shows the friend's name.
        TalsaRiaShopRefeshScript tmpObj = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ReqDeleteFriend, Friend.GetInstance().GetFriendListByIndex(index).name);
        tmpObj.OnClickSureDelegateEvent += (TalsaRiaShopRefeshScript obj) =>
        {
            DeleteCallBack();
        };
    }


    private void DeleteCallBack()
    {
        LitJson.JsonData json = new LitJson.JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;
        json["otheruid"] = Friend.GetInstance().GetFriendListByIndex(index).playerUID;


        Message.Send("deletefriend", json, jsd =>
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                // After RemoveFriend, every later row's index is off by one, so the event triggers
                // a full rebuild in the list panel.
                Friend.GetInstance().RemoveFriend(index);
                if (UpDateFriendCellEvent != null)
                {
                    UpDateFriendCellEvent();
                }
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }




    private void MailFriendEvent()
    {
        Friend.Info baseInfo = Friend.GetInstance().GetFriendListByIndex(index);

        GuildMember baseMember = new GuildMember();
        baseMember.InitWithFriendInfo(baseInfo);

        // The mail window is parented six levels up the hierarchy from this row.
        TalsaRiaGongHuiAllMailScript.Create(transform.parent.transform.parent.transform.parent.transform.parent.transform.parent.transform.parent.gameObject, baseMember, false);
        return;
    }


    private void SetPresentBtnState()
    {
        // powerType 0 means a gift can still be sent, so the button is white and scales on press;
        // otherwise it is darkened and the scale effect is turned off.
        if (Friend.GetInstance().GetFriendListByIndex(index).powerType == 0)
        {
            Helper.SetButtonBackGropuImageColor(present, Color.white);
            present.gameObject.GetComponent<UIButtonScale>().enabled = true;
        }
        else
        {
            Helper.SetButtonBackGropuImageColor(present, Color.black);
            present.gameObject.GetComponent<UIButtonScale>().enabled = false;
        }
    }

    private void FightFriendEvent()
    {
        LitJson.JsonData json = Helper.GetNewJsonWithPlayerId();
        json["type"] = 1;
        json["otheruid"] = Friend.GetInstance().GetFriendListByIndex(index).playerUID;
        Message.Send("showplayerinfor", json, jsd =>
        {
            Player tmpP = new Player();
            if (Helper.CheckBackMessageError(jsd) == true)
            {
                Friend.Info basePlayerInfo = Friend.GetInstance().GetFriendListByIndex(index);
                // The details come from the reply, while name, level, UID, combat value and head
                // icon are copied from the cached friend entry; TITLE is set to invalidValue.
                tmpP.InitPlayerData(jsd);
                tmpP.NAME = basePlayerInfo.name;
                tmpP.LV = basePlayerInfo.lv;
                tmpP.UID = basePlayerInfo.playerUID;
                tmpP.TITLE = DataMgr.invalidValue;
                tmpP.TOTALATK = basePlayerInfo.zhandouli;
                tmpP.HEADID = basePlayerInfo.iconId;
                SeePlayerFormation(tmpP);
            }
            else
            {
                int errorid = Helper.GetErrorId(jsd);
                Dialog.ShowBox(DataMgr.GetString(errorid));
            }
        });
    }


    /// <summary>
    /// 查看玩家阵型
    /// </summary>
    public void SeePlayerFormation(Player p)
    {
        // Sets the formation screen's entry scene before the PvP view is created with the friend's
        // pkstate.
        UiFormation.s_entryScene = UiFormation.entryScene.PlayerPvp;
        TalsaRiaZCEnemeyScript.CreatePlayerPvp(p, Friend.GetInstance().GetFriendListByIndex(index).pkstate);
    }

    private void PresentEvent()
    {
        // The gift is sent only when powerType is 0. On success powerType is set to 1 locally, so
        // the button darkens without a refetch. Otherwise the message with string id 124 is shown.
        if (Friend.GetInstance().GetFriendListByIndex(index).powerType == 0)
        {
            LitJson.JsonData json = new LitJson.JsonData();
            json["uid"] = GameMgr.GamePlayer.UID;
            json["otheruid"] = Friend.GetInstance().GetFriendListByIndex(index).playerUID;


            Message.Send("friendsendpower", json, jsd =>
            {
                int error = (int)jsd["error"];
                if (error == 0)
                {
                    Friend.GetInstance().GetFriendListByIndex(index).powerType = 1;
                    SetPresentBtnState();
                    Dialog.ShowInfo(DataMgr.GetString(-2133));
                }
                else
                {
                    Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                    Dialog.ShowInfo(DataMgr.GetString(error));
                }
            });
        }
        else
        {
            Dialog.ShowInfo(DataMgr.GetString(124));
        }
    }
}










/// <summary>
/// 好友界面
/// </summary>
public class TalsaRiaFriendListScript : MonoBehaviour
{
    public UIGrid grid;
    public UIScrollView scrollview;

    /// <summary>
    /// Kept for RefeshFriendList, which searches upward from this object.
    /// </summary>
    private GameObject _parent;

    public static GameObject Create(GameObject parent)
    {
        TalsaRiaFriendListScript tagObj = TalsaRiaMgr.LoadControl<TalsaRiaFriendListScript>(parent, "UIs/gonghui/gonghuifriend/friendList");
        tagObj._parent = parent;
        return tagObj.gameObject;
    }

    private void Start()
    {
        AddCell();
    }

    private void AddCell()
    {
        ClearCell();

        // Every row comes from the same prefab. Its index is set after AddChild, which is why the
        // row's OnEnable checks for invalidValue.
        GameObject prefabCell = (GameObject)Resources.Load("UIs/gonghui/gonghuifriend/GongHuifriendCell", typeof(GameObject));

        for (int i = 0; i < Friend.GetInstance().FriendListTotalNum(); ++i)
        {
            TalsaRiaFriendCellScript cellInfo = Helper.AddChild<TalsaRiaFriendCellScript>(grid.gameObject, prefabCell);
            cellInfo.index = i;
            cellInfo.UpDateFriendCellEvent += RefeshFriendList;
        }
        ResetPosition();
    }

    private void ResetPosition()
    {
        scrollview.ResetPosition();
        grid.repositionNow = true;
    }

    private void ClearCell()
    {
        List<Transform> tmpTfList = grid.GetChildList();
        for (int i = 0; i < tmpTfList.Count; i++)
        {
            // DestroyImmediate removes the old rows at once, so when AddCell rebuilds in the same
            // frame the grid repositions only the new rows.
            DestroyImmediate(tmpTfList[i].gameObject);
        }
    }

    /// <summary>
    /// Runs after a delete; rebuilds rows and refreshes the friend count on the enclosing
    /// TalsaRiaGongHuiFriendScript.
    /// </summary>
    private void RefeshFriendList()
    {
        AddCell();
        _parent.GetComponentInParent<TalsaRiaGongHuiFriendScript>().InitFriendNumData();
    }
}





/// <summary>
/// 好有设置界面
/// </summary>
public class TalsaRiaFriendSetScript : MonoBehaviour
{

    public UIGrid grid;
    public UIScrollView scrollview;
    public UIButton ensureBtn; //确认按钮

    /// <summary>
    /// In both SetType and _GetType, toggle1 stands for type 0 and toggle2 for any other type.
    /// </summary>
    public UIToggle toggle1;
    public UIToggle toggle2;

    public static void Create()
    {
        TalsaRiaMgr.CreateWindow<TalsaRiaFriendSetScript>("UIs/gonghui/gonghuifriend/FriendSetPanel");
    }

    private void Start()
    {
        EventDelegate.Add(ensureBtn.onClick, EnsureEvent);
        AddCell();
        SetType();
    }

    private void SetType()
    {
        if (Friend.GetInstance().Type == 0)
        {
            toggle1.value = true;
        }
        else
        {
            toggle2.value = true;
        }
    }

    private void AddCell()
    {
        ClearCell();

        for (int i = 0; i < Friend.GetInstance().GetBlackFriendList().Count; ++i)
        {
            TalsaRiaBackFriendCell backFriendCell = TalsaRiaBackFriendCell.Create(grid.gameObject, i);
            // Any blacklist removal rebuilds every row so the indices match the shortened list.
            backFriendCell.UpDateBlackCellEvent += () =>
            {
                AddCell();
            };
        }
        UpDateCell();
    }

    private void UpDateCell()
    {
        scrollview.ResetPosition();
        grid.repositionNow = true;
    }

    private void ClearCell()
    {
        TalsaRiaBackFriendCell[] array = grid.gameObject.GetComponentsInChildren<TalsaRiaBackFriendCell>();
        if (array.Length > 0)
        {
            for (int i = 0; i < array.Length; i++)
            {
                // Removed immediately so the rows rebuilt in the same removal callback are the
                // only children the grid repositions.
                DestroyImmediate(array[i].gameObject);
            }

        }
    }
   

    /// <summary>
    ///  当前类型
    /// </summary>
    int _GetType()
    {
        int val;
        if (toggle1.value)
        {
            val = 0;
        }
        else
        {
            val = 1;
        }
        return val;
    }

    private void EnsureEvent()
    {
        int _type = _GetType();
        // An unchanged selection closes without a request. A change is stored locally, and the
        // panel closed, only after the server reports error 0.
        if (_type != Friend.GetInstance().Type)
        {
            LitJson.JsonData json = new LitJson.JsonData();
            json["uid"] = GameMgr.GamePlayer.UID;
            json["type"] = _type;

            Message.Send("friendset", json, jsd =>
            {
                int error = (int)jsd["error"];
                if (error == 0)
                {
                    Friend.GetInstance().Type = _type;
                    Close();
                }
                else
                {
                    Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
        }
        else
        {
            Close();
        }
    }

    private void Close()
    {
        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }
}
