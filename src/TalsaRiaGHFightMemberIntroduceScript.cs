/*
 * Drives the guild battle info bar: a countdown to the next phase, a phase label, an attack count
 * line, two side summaries and a button that switches between own and enemy view. Show is the
 * entry point: it stores the server JSON, restarts the once-per-second UpdataTime repeat and fills
 * both TalsaRiaFightMemberInfo panels. OnEnable repeats that fill with the stored JSON. When the
 * countdown reaches zero, the phase in GuildManager is advanced or the guild scene reloaded.
 * Listeners on SwitchShowEvent receive the new showEnemy value each time the switch button toggles
 * it.
 */
using System;
using LitJson;
using UnityEngine;

public class TalsaRiaGHFightMemberIntroduceScript : MonoBehaviour
{
    public UILabel changeTimeTex;
    public UILabel dayStr;
    public UILabel attackCount;
    public UILabel btnShowString;
    public GameObject selfJianTou;
    public GameObject tagJianTou;
    public GameObject btnJianTou;
    public TalsaRiaFightMemberInfo fightMemberLeft;
    public TalsaRiaFightMemberInfo fightMemberRight;
    public UIButton fightIntroduce;
    public UIButton stateBtn;
    public UIButton myFight;
    public UIButton editBtn;
    public UIButton closeBtn;

    [HideInInspector]
    public bool showEnemy = false;
    /// <summary>
    /// Seconds left on the countdown; at 0, UpdataTime returns without doing anything.
    /// </summary>
    int time;

    JsonData allInfo;

    /// <summary>
    /// Reference moment for measuring elapsed time; it is advanced only by whole seconds, so
    /// fractions carry over to the next tick.
    /// </summary>
    DateTime lastTime;

    /// <summary>
    /// 我的战斗与敌人战斗的切换事件
    /// </summary>
    public event Action<bool> SwitchShowEvent;

    private void RefreshAttackCount()
    {
        if (attackCount == null)
        {
            return;
        }
        // A small battle in progress shows smallfighttimes, and a guild battle in progress shows
        // all-dead, not-in-list or ownfightstate text. Otherwise the label shows a text only for a
        // player outside the attack list and is hidden for one inside it.
        if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
        {
            attackCount.text = string.Format(DataMgr.GetString(-2211), GuildManager.GetInstance().smallfighttimes);
        }
        else if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.battle)
        {
            attackCount.gameObject.SetActive(true);
            if (TalsaRiaGongHuiZhanScenceScript.SelfIsAllDead())
            {
                attackCount.text = string.Format(DataMgr.GetString(-2253));
            }
            else if (!TalsaRiaGongHuiZhanScenceScript.SelfInAttackList())
            {
                attackCount.text = string.Format(DataMgr.GetString(-2212));
            }
            else
            {
                attackCount.text = string.Format(DataMgr.GetString(-2211), GuildManager.GetInstance().ownfightstate);
            }
            
        }
        else
        {
            if (!TalsaRiaGongHuiZhanScenceScript.SelfInAttackList())
            {
                attackCount.text = string.Format(DataMgr.GetString(175));
            }
            else
            {
                attackCount.gameObject.SetActive(false);
            }
            
        }
    }

    private void OnEnable()
    {
        RefreshAttackCount();
        // allInfo is null until Show has run, in which case these calls only set the title labels.
        fightMemberLeft.Init(allInfo, true);
        fightMemberRight.Init(allInfo, false);
    }

    //显示正确的时间 
    public void Show(JsonData jsd)
    {
        ShowDetailInfo();
        SetDayStr();

        time = (int)jsd["openfighttime"];
        lastTime = DateTime.Now;
        lastTime.AddSeconds(time);
        
        // Cancelling first keeps repeated Show calls from stacking several repeats; the first tick
        // runs at once.
        CancelInvoke("UpdataTime");
        InvokeRepeating("UpdataTime", 0, 1);
        allInfo = jsd;
        RefreshAttackCount();

        fightMemberLeft.Init(jsd, true);
        fightMemberRight.Init(jsd, false);

        RefreshFightString();
    }

    public void RefreshFightString()
    {
        if (myFight == null || btnShowString == null)
        {
            return;
        }
        if (showEnemy)
        {
            btnShowString.text = DataMgr.GetString(-2174);
            selfJianTou.SetActive(false);
            tagJianTou.SetActive(true);
            // The button arrow is mirrored on X for the own view and drawn normally for the enemy
            // view.
            btnJianTou.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            btnJianTou.transform.localScale = new Vector3(-1f, 1f, 1f);
            btnShowString.text = DataMgr.GetString(-2175);
            selfJianTou.SetActive(true);
            tagJianTou.SetActive(false);
        }
        // Edit is offered only in the ready phase, while the own side is shown and the player is
        // in the attack list.
        if (GuildManager.GetInstance().guildfightstate != GuildManager.guildfightstateEnum.ready)
        {
            editBtn.gameObject.SetActive(false);
        }
        else
        {
            if (!showEnemy && TalsaRiaGongHuiZhanScenceScript.SelfInAttackList() )
            {
                editBtn.gameObject.SetActive(true);
            }
            else
            {
                editBtn.gameObject.SetActive(false);
            }
        }
    }

    void OnDestroy()
    {
        CancelInvoke("UpdataTime");
    }

    private void ShowDetailInfo()
    {
        // Score blocks are hidden during the ready phase and shown in any other phase.
        fightMemberLeft.ShowDetail(GuildManager.GetInstance().guildfightstate != GuildManager.guildfightstateEnum.ready);
        fightMemberRight.ShowDetail(GuildManager.GetInstance().guildfightstate != GuildManager.guildfightstateEnum.ready);
    }

    private void SetDayStr()
    {
        switch (GuildManager.GetInstance().guildfightstate)
        {
            case GuildManager.guildfightstateEnum.ready:
                dayStr.text = DataMgr.GetString(-2167);
                break;
            case GuildManager.guildfightstateEnum.battle:
                dayStr.text = DataMgr.GetString(-2168);
                break;
            case GuildManager.guildfightstateEnum.battleResult:
                dayStr.text = DataMgr.GetString(-2193);
                break;
            default:
                dayStr.text = string.Empty;
                break;
        }
    }

    void Start()
    {
        EventDelegate.Add(fightIntroduce.onClick, FightIntroduceEvent);
        EventDelegate.Add(stateBtn.onClick, StateEvent);
        EventDelegate.Add(myFight.onClick, MyFightEvent);
        EventDelegate.Add(closeBtn.onClick, CloseEvent);
        EventDelegate.Add(editBtn.onClick, OnTouchEditEvent);
        // Called with null JSON, so only the title labels are set here.
        fightMemberLeft.Init(null, false);
        fightMemberRight.Init(null, true);
        RefreshFightString();
        // The state explanation opens automatically once; the ghzfirst flag in LocalData keeps it
        // from opening on later visits.
        int isFirst = LocalData.GetInt("ghzfirst", 0);
        if (isFirst == 0)
        {
            StateEvent();
            LocalData.SetInt("ghzfirst", 1);
        }
    }

    void OnTouchEditEvent()
    {
        TalsaRiaGongHuiZhanScenceScript.MoveCameraToSelfOnTouch();
    }

    void UpdataTime()
    {
        if (time == 0)
        {
            return;
        }
        // Whole seconds elapsed since lastTime are taken off time; e.g. 2.7 s since the last tick
        // removes 2 s and advances lastTime by 2 s, leaving 0.7 s for the next tick.
        TimeSpan ts = DateTime.Now - lastTime;
        lastTime = lastTime.AddSeconds((int)ts.TotalSeconds);
        time = time - (int)ts.TotalSeconds;
        changeTimeTex.text = Helper.FormatSecondTimeToZhongWenString(time);
        if (time <= 0)   
        {
            time = 0;
            lastTime = DateTime.Now;
            // In a guild battle the ready phase turns into battle and the battle phase reloads the
            // guild scene; a small battle always reloads it. Either way ownfightstate is reset and
            // the repeat stops.
            if (!GameMgr.isSmallBattle)
            {
                if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.ready)
                {
                    GuildManager.GetInstance().guildfightstate = GuildManager.guildfightstateEnum.battle;
                }
                else if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.battle)
                {
                    GameMgr.LoadLevel("gonghui", true);
                }
            }
            else
            {
                GameMgr.LoadLevel("gonghui", true);
            }
            GuildManager.GetInstance().ownfightstate = DataMgr.invalidValue;
            CancelInvoke("UpdataTime");
        }
    }

    void FightIntroduceEvent()
    {
        TalsaRiaGongHuiWarDetailScript.Create();
    }

    void StateEvent()
    {
        TalsaRiaGongHuiBattleShuoMingScript.Create((int)GuildManager.GetInstance().guildfightstate - 1);
    }

    void MyFightEvent()
    {
        // The view flips only when something listens to SwitchShowEvent, but the button text is
        // refreshed either way.
        if (SwitchShowEvent != null)
        {
            showEnemy = !showEnemy;
            SwitchShowEvent(showEnemy);
        }
        RefreshFightString();
    }

    void CloseEvent()
    {
        Destroy(gameObject);
    }
}
