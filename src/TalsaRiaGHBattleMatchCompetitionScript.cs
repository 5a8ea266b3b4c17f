/*
 * Sends the guild battle or small battle match search and, when the server reports a pending
 * match, opens the opponent panel, filling its grid with member cells from the reply. The static
 * creators set _json and currentShowState on the new window, and Start reads them to choose the
 * member list, header and tip. A successful search instead switches GuildManager state and loads
 * the battle scene. Cancel resets the guild fight on the server and then refreshes or reopens the
 * fighter selection window.
 */
using System;
using LitJson;
using UnityEngine;
using Object = UnityEngine.Object;

public class TalsaRiaGHBattleMatchCompetitionScript : MonoBehaviour
{
    public UILabel showInfoTips;
    public UILabel model;
    public UILabel max;
    public UIGrid grid;
    public UIButton callcelBtn;
    public UIButton returnBar;
    public Animator animator;
    /// <summary>
    /// Server reply that opened this window; Start and the cell builders read ownfightmember or
    /// guildplayer from it, so it must be set before Start runs.
    /// </summary>
    public JsonData _json;
    /// <summary>
    /// Chooses which layout Start builds; the static creators overwrite it right after creating the
    /// window.
    /// </summary>
    ShowState currentShowState = ShowState.guildBattleState;

    public enum ShowState
    {
        guildBattleState,
        smallBattleState
    }

    public static void CreateSmallBattleSearch()
    {
        JsonData sendjson = new JsonData();
        sendjson["uid"] = GameMgr.GamePlayer.UID;
        // Error 0 means the search went through, so state is switched to battle and the battle
        // scene loads. 323 opens this panel in small battle mode with the reply, and any other
        // code is shown as a DataMgr text.
        Message.SendAsyn("smallfightsearch", sendjson, delegate(JsonData json)
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                    Dialog.ShowBox(DataMgr.GetString(-2183));
                GuildManager.GetInstance().smallFightState = GuildManager.SmallFightStateEnum.battle;
                GuildManager.GetInstance().guildfightstate = GuildManager.guildfightstateEnum.battle;
                // Unused assets are released and a GC run before the asynchronous scene load.
                Resources.UnloadUnusedAssets();
                GC.Collect();
                Application.LoadLevelAsync("gonghuizhanScence");
            }
            else if (error == 323)
            {
				TalsaRiaGHBattleMatchCompetitionScript comWindow =TalsaRiaMgr.CreateWindow<TalsaRiaGHBattleMatchCompetitionScript>("UIs/gonghui/gongHuiBattle/GHBattleMatchCompetitorPanel");
                comWindow._json = json;
                comWindow.currentShowState = ShowState.smallBattleState;
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });

    }


    public static void Create()
    {
        JsonData sendjson = new JsonData();
        sendjson["uid"] = GameMgr.GamePlayer.UID;
        // Unlike the small battle search, success here marks the guild fight as ready with
        // ApplyBattleState 1. Error 144 opens this panel in guild battle mode, also setting
        // ApplyBattleState to 1.
        Message.SendAsyn("guildfightsearch", sendjson, delegate(JsonData json)
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                Dialog.ShowBox(DataMgr.GetString(-2183));
                GuildManager.GetInstance().ApplyBattleState = 1;
                GuildManager.GetInstance().guildfightstate = GuildManager.guildfightstateEnum.ready;
                Resources.UnloadUnusedAssets();
                GC.Collect();
                Application.LoadLevelAsync("gonghuizhanScence");
            }
            else if (error == 144)
            {
                GuildManager.GetInstance().ApplyBattleState = 1;
				TalsaRiaGHBattleMatchCompetitionScript comWindow =TalsaRiaMgr.CreateWindow<TalsaRiaGHBattleMatchCompetitionScript>("UIs/gonghui/gongHuiBattle/GHBattleMatchCompetitorPanel");
                comWindow._json = json;
                comWindow.currentShowState = ShowState.guildBattleState;
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });

    }

    void Start()
    {
        EventDelegate.Add(callcelBtn.onClick, CallcelEvent);
        EventDelegate.Add(returnBar.onClick, ReturnBarEvent);
        if (currentShowState == ShowState.guildBattleState)
        {
            // Both sides of the header show the own fight member count, e.g. 5 members gives "5 VS
            // 5".
            model.text = string.Format("{0} VS {1}", _json["ownfightmember"].Count, _json["ownfightmember"].Count);
            AddCell();
            showInfoTips.text = DataMgr.GetString(5459);
        }
        else
        {
            model.text = string.Format("{0} VS {1}", GuildManager.GetInstance().maxSmallBattleNum, GuildManager.GetInstance().maxSmallBattleNum);
            showInfoTips.text = DataMgr.GetString(5460);
            AddSmallCell();
            // The cancel button is hidden in small battle mode, so CallcelEvent is only reachable
            // from the guild battle layout.
            callcelBtn.gameObject.SetActive(false);
        }
    }


    private void AddSmallCell()
    {
        int num = _json["guildplayer"].Count;
        // max shows the entry count in brackets, e.g. "(8)"; the grid is repositioned once after
        // all cells exist.
        max.text = "(" + num + ")";
        for (int i = 0; i < num; i++)
        {
            TalsaRiaMemberCellScript.Create(grid.gameObject, _json["guildplayer"][i]);
        }
        grid.Reposition();
    }

    private void AddCell()
    {
        int num = _json["ownfightmember"].Count;
        max.text = "(" + num + ")";
        for (int i = 0; i < num; i++)
        {
            TalsaRiaMemberCellScript.Create(grid.gameObject, _json["ownfightmember"][i]);
        }
        grid.Reposition();
    }

    void CallcelEvent()
    {
        JsonData sendjson = new JsonData();
        sendjson["uid"] = GameMgr.GamePlayer.UID;
        // On success the animator is stopped, ApplyBattleState goes back to 0 and the reset reply
        // is passed on to ReturnEvent.
        Message.SendAsyn("resetguildfight", sendjson, delegate(JsonData json)
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                animator.enabled = false;
                GuildManager.GetInstance().ApplyBattleState = 0;
                ReturnEvent(json);
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
                // Error 145 moves the client to the ready state with ownfightstate 2 and destroys
                // a selection window found by its clone name. It then asks the paizi object to
                // refresh its battle state and closes this panel.
                if (error == 145)
                {
                    GuildManager.GetInstance().guildfightstate = GuildManager.guildfightstateEnum.ready;
                    GuildManager.GetInstance().ownfightstate = 2;
                    GameObject GhFightSelectObj = GameObject.Find("GHFightSelect(Clone)");
                    if (GhFightSelectObj != null)
                    {
                        Destroy(GhFightSelectObj);
                    }
                    GameObject paizi = GameObject.Find("paizi");
                    if (paizi != null)
                    {
                        TalsaRiaGongHuiSomethingScript paiziScript = paizi.GetComponent<TalsaRiaGongHuiSomethingScript>();
                        if (paiziScript != null)
                        {
                            paiziScript.BattleState();
                        }
                    }
                    CloseEvent();
                }
            }
        });
    }


    void CloseEvent()
    {
        Object.Destroy(gameObject);
    }

    /// <summary>
    /// 取消成功后 刷新对战列表
    /// </summary>
    /// <param name="jsd"></param>

    void ReturnEvent(JsonData jsd)
    {
        // With a selection window among the parents, that window is refreshed in place with the
        // reset reply and this panel stays open. Otherwise the fight list is requested with type
        // 1, a new selection window is created and this one closes.
        TalsaRiaGHFightSelectScript ghSelect = gameObject.GetComponentInParent<TalsaRiaGHFightSelectScript>();
        if (ghSelect != null)
        {
            ghSelect.RefeshPanel(jsd);
        }
        else
        {
            JsonData sendjson = new JsonData();
            sendjson["uid"] = GameMgr.GamePlayer.UID;
            sendjson["type"] = 1;
            Message.Send("openguildfight", sendjson, delegate(JsonData json)
            {
                int error = (int)json["error"];
                if (error == 0)
                {
					TalsaRiaGHFightSelectScript.Create( json);
                    CloseEvent();
                }
                else
                {
                    Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
        }

    }

    void ReturnBarEvent()
    {
        // Searches the parent's children, so a selection window that is a sibling of this panel is
        // found and destroyed along with it.
        TalsaRiaGHFightSelectScript ghSelect = transform.parent.gameObject.GetComponentInChildren<TalsaRiaGHFightSelectScript>();
        if (ghSelect != null)
        {
            Destroy(ghSelect.gameObject);
        }
        Object.Destroy(gameObject);
    }
}
