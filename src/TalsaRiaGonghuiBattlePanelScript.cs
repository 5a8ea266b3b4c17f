/*
 * Entry panel for the guild war, with start, small-team battle, rule-explanation and close
 * buttons. `Awake` publishes the instance in `inst`, and `OnDestroy` clears it. The start button
 * refreshes state from the server and then opens matching, size selection or results, or else
 * loads the war scene. Picking a size sends `openguildfight`, and on success this panel is
 * replaced by the selection screen. `GameMgr.isSmallBattle` is set when the small-team panel opens
 * and cleared on start and on destroy.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGonghuiBattlePanelScript : MonoBehaviour {
	public UIButton startBtn;
    public UIButton smallBattleShuomingBtn;
    public UIButton shuomingBtn;
    public UIButton closeBtn; 
    public UIButton xiaoduiBattleBtn;

    public UILabel showInfo;
    bool showBeginBattle;


    public static TalsaRiaGonghuiBattlePanelScript inst;
    public static TalsaRiaGonghuiBattlePanelScript Create(bool showBeginBattle)
	{
        TalsaRiaGonghuiBattlePanelScript script = TalsaRiaMgr.CreateWindow<TalsaRiaGonghuiBattlePanelScript>("UIs/gonghui/gongHuiBattle/GonghuiBattlePanel");
        script.showBeginBattle = showBeginBattle;
		return script;
	}

    /// <summary>
    /// Resets the shared button background on the `paizi` object's script, then clears small-battle
    /// mode and `inst`.
    /// </summary>
    void OnDestroy()
    {
        GameObject parent = GameObject.Find("paizi");
        if (parent != null)
        {
            TalsaRiaGongHuiSomethingScript ngsss= parent.GetComponent<TalsaRiaGongHuiSomethingScript>();
            if (ngsss != null)
            {
                //由于两个页面用的相同的按钮资源，现在退出小队界面，需要重新更改背景
                ngsss.LittleBattleState();
            }
        }
        GameMgr.isSmallBattle = false;
        inst = null;
    }

    void Awake()
    {
        inst = this;
    }

	/// <summary>
	/// When `goType` is `guildSmallBattle`, the small-team panel opens immediately.
	/// </summary>
	void Start () 
	{
        EventDelegate.Add(closeBtn.onClick, () => { Destroy(gameObject); });
        EventDelegate.Add(startBtn.onClick, OnStartBtn);
        EventDelegate.Add(xiaoduiBattleBtn.onClick, OnXiaoDuiBattleBtn);
        EventDelegate.Add(shuomingBtn.onClick, OnShuomingBtn);
        EventDelegate.Add(smallBattleShuomingBtn.onClick, OnsmallBattleShuomingBtn);
        if (GameMgr.goType == GameMgr.GoType.guildSmallBattle)
        {
            OnXiaoDuiBattleBtn();
        }
	}
    /// <summary>
    /// Resets `goType` to `Null`, so the automatic jump from `Start` happens only once.
    /// </summary>
    void OnXiaoDuiBattleBtn()
    {
        GameMgr.isSmallBattle = true;
        TalsaRiaGhXiaoBattlePanelScript.Create(gameObject);
        if (GameMgr.goType == GameMgr.GoType.guildSmallBattle)
        {
            GameMgr.goType = GameMgr.GoType.Null;
        }
    }

    /// <summary>
    /// A missing or non-positive state is treated as `Show`. The explanation window gets the state
    /// value minus one, so a state of 1 gives 0.
    /// </summary>
    void OnShuomingBtn()
    {
        JsonData dta = Helper.GetNewJsonWithPlayerId();
        Message.Send("guildfightstate", dta, (JsonData jsd) =>
        {
            if (jsd.ContainsKey("guildfightstate"))
            {
                GuildManager.GetInstance().guildfightstate = (GuildManager.guildfightstateEnum)(int)jsd["guildfightstate"];
            }

            if ((int)GuildManager.GetInstance().guildfightstate <= 0)
            {
                Debug.Log("GuildManager.GetInstance().guildfightstate = 0");
                GuildManager.GetInstance().guildfightstate = GuildManager.guildfightstateEnum.Show;
            }



            TalsaRiaGongHuiBattleShuoMingScript.Create((int)GuildManager.GetInstance().guildfightstate-1);
        });
    }
    #region Create
    /// <summary>
    /// Clears small battle mode. Does nothing unless TalsaRiaGongHuiScenceScript.self exists, and
    /// branches on state only after the server refresh.
    /// </summary>
    public void OnStartBtn()
    {
        GameMgr.isSmallBattle = false;
        if (TalsaRiaGongHuiScenceScript.self != null)
        {
            TalsaRiaGongHuiScenceScript.GetGongHuiSomethingFromServer(() =>
            {


                // In the `Show` state, `ApplyBattleState` 1 opens the matching screen. Otherwise,
                // size selection opens only when `showBeginBattle` is set, and a message is shown
                // if it is not.
                if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.Show)
                {
                    if (GuildManager.GetInstance().ApplyBattleState == 1)
                    {
                        TalsaRiaGHBattleMatchCompetitionScript.Create();
                    }
                    else
                    {
                        if (showBeginBattle)
                        {
                            TalsaRiaSelectGuildBattleNumPanelScript script = TalsaRiaSelectGuildBattleNumPanelScript.Create(gameObject);
                            script.TouchSelectRenEvent += HandleTouchSelectRenEvent;
                        }
                        else
                        {
                            Dialog.ShowBox(DataMgr.GetString(5480));
                        }
                    }
                }
                else if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.battleResult)
                {
                        // A `selfType` of 0 or a vice master opens the detail window through
                        // `Create(true)`; everyone else uses the plain `Create`.
                        if ((int)GuildManager.GetInstance().selfType == 0 || GuildManager.GetInstance().selfType == GuildManager.Permissions.Permissions_viceMaster)
                        {
                            TalsaRiaGongHuiWarDetailScript.Create(true);
                        }
                        else
                        {
                            TalsaRiaGongHuiWarDetailScript.Create();
                        }
                }
                else
                {
                    // Every remaining state frees unused assets and memory, then loads the war
                    // scene asynchronously.
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();
                    Application.LoadLevelAsync("gonghuizhanScence");
                    UI3DButton.Clear();
                }
            });
        }
    }

    /// <summary>
    /// Sends the chosen size as `type` (1 for 20, 2 for 40). Success opens the selection screen and
    /// destroys this panel; an error shows its message.
    /// </summary>
    private void HandleTouchSelectRenEvent(TalsaRiaSelectGuildBattleNumPanelScript.SelectEnum selectType)
    {
        JsonData jsonSend = new JsonData();
        jsonSend["uid"] = GameMgr.GamePlayer.UID;
        jsonSend["type"] = (int)selectType;
        Message.SendAsyn("openguildfight", jsonSend, (JsonData json) =>
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                TalsaRiaGHFightSelectScript ghfightSelectScript = TalsaRiaGHFightSelectScript.Create(json);
                Destroy(this.gameObject);
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
			}
        });
    }
    #endregion
    void OnsmallBattleShuomingBtn()
    {
        TalsaRiaGhXiaoBattleRewadPanelScript.Create();
    }
}
