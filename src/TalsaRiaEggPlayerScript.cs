/*
 * Fills the opponent list tab and handles buying attempts and paid refreshes. SetData is the entry
 * point: it stores the reply, writes the shared attempt counter GameMgr.s_fightEggTime, and
 * rebuilds every row. A refresh sends getotherplayers again and feeds the answer back into
 * SetData. Each row's openUpperUiEvent is wired to hide the window passed to Create, and the match
 * screen shows that window again when it closes.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opponent list tab. It shows the remaining attempts, the refresh cost and one TalsaRiaEggCell per
/// entry of "players".
/// </summary>
public class TalsaRiaEggPlayerScript : MonoBehaviour
{
    public UIGrid grid;
    public UIScrollView scrollview;

    public UILabel num;
    public UILabel coinNum;
    public UIButton buyChallengeNum;

    public UIButton refreshEggPlayer;


    private JsonData _json;

    private int maxEgg;

    /// <summary>
    /// Hidden when a row opens the match screen; every row also receives it.
    /// </summary>
    private GameObject parentObj;

    public static TalsaRiaEggPlayerScript Create(GameObject _obj, GameObject parent)
    {
        TalsaRiaEggPlayerScript script = TalsaRiaMgr.LoadControl<TalsaRiaEggPlayerScript>(parent, "UIs/EggPanel/Prefabs/EggPlayerList");
        script.parentObj = _obj;
        return script;
    }

    void Start()
    {
        EventDelegate.Add(buyChallengeNum.onClick, BuyChallengeEvent);
        EventDelegate.Add(refreshEggPlayer.onClick, RefreshEvent);
    }


    void Init()
    {
        // The reply's eggpktime overwrites the global counter that the rows and the match screen
        // check before allowing a fight.
        SetChallengeNum((int)_json["eggpktime"],(int)_json["maxeggpktime"]);
        coinNum.text = _json["needgamecoin"].ToString();
    }

    void SetChallengeNum(int _num,int max)
    {
        GameMgr.s_fightEggTime = _num;
        maxEgg = max;
        InitChallengeNum();
    }

    void InitChallengeNum()
    {
        num.text = string.Format(DataMgr.GetString(-2045),GameMgr.s_fightEggTime,maxEgg);
        // The buy button is visible only when no attempts are left.
        buyChallengeNum.gameObject.SetActive(GameMgr.s_fightEggTime <= 0);
    }


    void AddCell()
    {
        // Old rows are removed immediately, so repeated SetData calls never stack rows in the
        // grid.
        ClearCell();
        for (int i = 0; i < _json["players"].Count; i++)
        {
            TalsaRiaEggCell cell = TalsaRiaEggCell.Create(parentObj,grid.gameObject,_json["players"][i]);
            // Each row gets its own subscription, and all of them hide the same window.
            cell.openUpperUiEvent += HandlediableUiEvent;
        }
        ResetPosition();
    }

    void HandlediableUiEvent()
    {
        parentObj.SetActive(false);
    }

    void HandleEnableUiEvent(bool _t)
    {
        base.gameObject.GetComponentInParent<TalsaRiaEggWarDetail>().gameObject.SetActive(_t);
    }


    #region 默认方法

    void ResetPosition()
    {
        scrollview.ResetPosition();
        // Tells the grid to lay out its new children again on its next update.
        grid.repositionNow = true;
    }

    void ClearCell()
    {
        List<Transform> t = grid.GetChildList();
        for (int i = 0; i < t.Count; i++)
        {
            DestroyImmediate(t[i].gameObject);
        }
    }
    #endregion
    //--------------------------------------------------------------
    void BuyChallengeEvent()
    {
        // After the purchase is confirmed, the current and maximum counts both become the
        // configured getrob value. Example: getrob 5 shows 5 of 5.
        if (GameMgr.s_fightEggTime <= 0)
        {
            TalsaRiaShopRefeshScript fdc = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.RefeshRobEgg);
            fdc.OnClickSureDelegateEvent +=  (sender) =>
            {
                GameMgr.s_fightEggTime = (int)DataMgr.Config["getrob"];
                SetChallengeNum(GameMgr.s_fightEggTime, GameMgr.s_fightEggTime);
                StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.EggCount, sender.useNum);
            };
        }
    }

    /********************************************/
    /********************************************/
    /********************************************/
    /********************************************/

    public void SetData(JsonData json)
    {
        // Order matters: Init sets the counters before AddCell builds the rows from players.
        _json = json;
        Init();
        AddCell();
    }

    void RefreshEvent()
    {
        // Compares the local coin balance with the cost from the last reply. With too little coin,
        // the coin exchange window opens and no request is sent.
        if (GameMgr.GamePlayer.COIN >= (int)_json["needgamecoin"])
        {
            JsonData param = Helper.GetNewJsonWithPlayerId();
            param["id"] = 2;
            TalsaRiaEggWarDetail.GetDataFromServer("getotherplayers", param, delegate(JsonData json)
            {
                // SetData replaces _json first, so the spend recorded below uses the new reply's
                // needgamecoin.
                SetData(json);
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
                StatisticsScript.UseMoney((int)_json["needgamecoin"], StatisticsScript.UseMoneyType.SearchEgg);
            });
        }
        else
        {
            TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin);
        }
    }

    /********************************************/

}
