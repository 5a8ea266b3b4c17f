/*
 * Shows an opponent card for either a player fight or a numbered battlefield level. The factories
 * fill fields, and the player variant also sets the caption labels. Start then wires the buttons,
 * stores the selected level, draws the player and formation, and reads the level text for levels.
 * The challenge button sets a fixed level id and opens UiFormation with this window, taking the
 * enemy from the given player or from the level list.
 */
using System.Collections.Generic;
using UnityEngine;

public class TalsaRiaZCEnemeyScript : MonoBehaviour
{
    public delegate void OnCloseDelegate();

    public UILabel titleStr;
    public UILabel battleTitleStr;
    public UILabel battleInfoStr;
    public UILabel battleRewardStr;

    public UISprite pIcon;
    public UILabel pLevel;
    public UILabel pName;
    public UISprite pTitle;
    public UILabel pFightValue;
    public UILabel pLevelInfo;

    public UIButton close;
    public UIButton challengeBtn;

    public GameObject zhengXing;

    public event OnCloseDelegate OnCloseDelegateEvent;

    private int _levelId;

    private Player currentPlayer;
    private string titleInfoStr;
    private bool isPvp;

    /// <summary>
    /// Player-fight variant: marks the window as PVP and shows the reward caption only when
    /// getRewardPvp is true.
    /// </summary>
    public static TalsaRiaZCEnemeyScript CreatePlayerPvp(Player p,bool getRewardPvp)
    {
        TalsaRiaZCEnemeyScript win =  TalsaRiaMgr.CreateWindow<TalsaRiaZCEnemeyScript>("UIs/ZhanChang/Prefabs/ZCEnemyPanel");
        win.currentPlayer = p;
        win.titleInfoStr = DataMgr.GetString(5076);
        win.battleTitleStr.text = DataMgr.GetString(-2119);
        win.battleInfoStr.text = DataMgr.GetString(-2120);
        win.battleRewardStr.text = DataMgr.GetString(-2121);
        win.battleRewardStr.gameObject.SetActive(getRewardPvp);
        win.isPvp = true;
        return win;
    }
    
    /// <summary>
    /// Level variant: isPvp stays false, so Start also shows the level info, and the challenge
    /// reads levelList at _levelId - 1, e.g. level 3 uses index 2.
    /// </summary>
    public static TalsaRiaZCEnemeyScript Create(Player p, int levelid)
    {
        TalsaRiaZCEnemeyScript win = TalsaRiaMgr.CreateWindow<TalsaRiaZCEnemeyScript>("UIs/ZhanChang/Prefabs/ZCEnemyPanel");
        win.currentPlayer = p;
        win._levelId = levelid;
        return win;
    }

    void OnDestroy()
    {
        
    }

    void Start()
    {
        
        // The title is replaced only when a non-empty text was set, so the level variant keeps the
        // prefab's title.
        if (titleInfoStr!=null && titleInfoStr != string.Empty)
        {
            titleStr.text = titleInfoStr;
        }
        // Runs for both variants; the player variant writes 0, the default of _levelId.
        GameMgr.zhanChang.selLevel = _levelId;
        EventDelegate.Add(close.onClick, () =>
            {
                if (OnCloseDelegateEvent != null)
                {
                    OnCloseDelegateEvent();
                }
                Destroy(gameObject);
            });
        EventDelegate.Add(challengeBtn.onClick, OnHandleChallengeBtn);

        initPlayerInfo();

        if (!isPvp)
        {
            initLevelInfo();
        }

        initZhengXing();
    }

    void OnHandleChallengeBtn()
    {
        if (isPvp)
        {
            GameMgr.gameData.levelId = 10004;

            UiFormation uif = UiFormation.Create(gameObject, UiFormation.entryScene.PlayerPvp);
            uif.m_enemyPlayer = currentPlayer;
            GameMgr.s_fightType = FightType.PlayerPvp;
            GameMgr.playerPvpId = currentPlayer.UID;
        }
        else
        {
            GameMgr.gameData.levelId = 10002;
            UiFormation uif = UiFormation.Create(gameObject, UiFormation.entryScene.ZhanChang);
            uif.m_enemyPlayer = GameMgr.zhanChang.levelList[_levelId - 1];
        }
    }

    void initPlayerInfo()
    {
        pIcon.spriteName = currentPlayer.HEADID.ToString();
        pLevel.text      = currentPlayer.LV.ToString();
        pName.text       = currentPlayer.NAME.ToString();
        // A TITLE equal to DataMgr.invalidValue hides the title sprite instead of naming one.
        if (currentPlayer.TITLE != DataMgr.invalidValue)
            pTitle.spriteName     = currentPlayer.TITLE.ToString();
        else
            pTitle.gameObject.SetActive(false);
        pFightValue.text = currentPlayer.TOTALATK.ToString();
    }

    void initZhengXing()
    {
        List<Hero> battleHeros = Helper.GetBattledHeros(currentPlayer);
        TalsaRiaHerosFormationScript.Create(battleHeros, zhengXing);
    }

    void initLevelInfo()
    {
        pLevelInfo.text = DataMgr.data_fight[_levelId]["info"].ToString();
    }
    
    

}
