/*
 * Runs the main screen's bottom menu and the floating tip markers around it. It keeps a static
 * instance, slides the main button panel up or down, wires the five main buttons to their panels,
 * and turns markers on or off from the player's named red-point list. OnEnable puts the menu back
 * where the player left it, reopens or removes panels based on the fight and UI state left in
 * GameMgr, and rebuilds the tips; Start registers the button and tween callbacks. updateTaskState
 * walks GameMgr.GamePlayer.redPoints and sends each entry, by name, to an object here, on
 * TalsaRiaPlayInfoScript or on Main. The static Set*TipsActive helpers change tips through inst,
 * and each one forces its tip off while Main.heishiRewardJson is non-null.
 */
using System;
using UnityEngine;

//所有建筑面板总控制
public class Initialization : MonoBehaviour
{
	public UIButton        MianExpandBtn            ;
	public UISprite        MianExpandSprite         ;
	/// <summary>
	/// Start wires indexes 0 to 4 to the hero, pet, task, activity and bag handlers, so the array
	/// needs at least five entries.
	/// </summary>
	public UIButton[]      MainBtn                  ;
	/// <summary>
	/// Tween on the main_background object found in Awake. It is played forward to raise the menu
	/// and in reverse to lower it.
	/// </summary>
	private UITweener      move;
	/// <summary>
	/// Transform of the same object. SetMenuUp and SetMenuDown write its local position directly
	/// when no animation is wanted.
	/// </summary>
	private Transform	   menuTran;

    // the reddot in menu
    public GameObject friendState;
    public GameObject chatState;
    public GameObject gobjTaskState;
    /// <summary>
    /// Combined marker that only matters while the menu is raised. updateTaskState turns it on if
    /// any of the task, mail, hero or pet markers is active.
    /// </summary>
    public GameObject _taskState;
    public GameObject gobjMailState;
    public GameObject HeroTip;
    public GameObject petTip;
    public GameObject activeHaveTask;

    public GameObject roleInfo;     // used to hide roleNamePanel
    /// <summary>
    /// Guard flag, so that repeated HideRoleAndMenuUI or ShowRoleAndMenuUI calls do nothing after
    /// the first.
    /// </summary>
    public bool hideRoleAndMenu = false;

	/// <summary>
	/// Records whether the expand button last raised the menu. OnEnable reads it through
	/// RestoreMenuState to place the menu again without animation.
	/// </summary>
	private bool clickMenuUp = false;

	public  UIPanel		   panelAchor;
	/// <summary>
	/// True after OnClickDown or SetMenuDown and false after OnClickUp or SetMenuUp. It drives the
	/// expand button, the combined _taskState marker and the bg object in Update.
	/// </summary>
	private bool		   showMenuState = true;
	public	GameObject	   bg = null;
	/// <summary>
	/// Cached MainLevelWindow(Clone). OnEnable replaces it only when Find succeeds, so a reference
	/// found earlier is kept when the window cannot be found by name.
	/// </summary>
	private GameObject	   obj = null;

    /// <summary>
    /// The five tip objects are built by CreateTips from the HongDian prefab and parented under
    /// Main's UI root, not under this object.
    /// </summary>
    public GameObject freeJiTanTips = null;
    public GameObject freeChouDanTips = null;
    public GameObject freeMailTips = null;
    public GameObject tuiTuTips = null;
    public GameObject worldRewardTips = null;

    public GameObject JYTeachObj;	//活动新开教学
    /// <summary>
    /// Assigned in Awake and cleared in OnDestroy. The static helpers reach the live component
    /// through it.
    /// </summary>
    public static Initialization inst = null;
    /// <summary>
    /// The object at main_buttons_scrollview/main_background must already exist when this awakes,
    /// because its transform is read without a null check.
    /// </summary>
    private void Awake()
    {
        inst = this;
        GameObject goMenu = GameObject.Find("main_buttons_scrollview/main_background");
        this.menuTran = goMenu.transform;
        this.move = goMenu.GetComponent<UITweener>();
    }

    /// <summary>
    /// Does nothing when no instance is alive. Otherwise it builds any missing tips or retargets
    /// the existing ones.
    /// </summary>
    public static void CreateHongDian()
    {
        if (inst != null)
            inst.CreateTips();
    }

    /// <summary>
    /// Only deactivates the tips and never destroys them, so a later CreateTips reuses the same
    /// objects and just points them at Main's current models.
    /// </summary>
    public static void DestroyHongDian()
    {
        if (inst == null)
            return;

        if(inst.freeJiTanTips != null)
        {
            inst.freeJiTanTips.SetActive(false);
        }

        if(inst.freeChouDanTips != null)
        {
            inst.freeChouDanTips.SetActive(false);
        }

        if (inst.freeMailTips != null)
        {
            inst.freeMailTips.SetActive(false);
        }

        if (inst.tuiTuTips != null)
        {
            inst.tuiTuTips.SetActive(false);
        }

        if (inst.worldRewardTips != null)
        {
            inst.worldRewardTips.SetActive(false);
        }
    }

    /// <summary>
    /// The tips live under Main's UI root, not under this object. Without this call they would stay
    /// visible after this panel is disabled.
    /// </summary>
    void OnDisable()
    {
        Initialization.DestroyHongDian();
    }

    void OnDestroy()
    {
        // Clearing inst makes the static helpers no-ops. Clearing isStart stops the shop notice in
        // updateTaskState until Start runs again.
        inst = null;
        isStart = false;
    }

    /// <summary>
    /// Runs every time the main screen comes back, including after a fight. The order matters: the
    /// menu is restored first, then the pending panels are resolved, then the tips are rebuilt
    /// before the fight-type switch can destroy windows.
    /// </summary>
    void OnEnable()
    {
        TalsaRiaMainIconscripts.UpdataUi();

        this.RestoreMenuState();

        // 战中退出战斗，打开播放过的界面，关闭每日活动
        if (GameMgr.EveryDayOpenUi != OpenUI.None && GameMgr.EveryDayOpenUi != OpenUI.task)
        {
            // guildPower reopens NfMainLevel and clears the pending value, so this branch runs
            // only once.
            if (GameMgr.EveryDayOpenUi == OpenUI.guildPower)
            {
				NfMainLevel.Create();
				GameMgr.EveryDayOpenUi = OpenUI.None;
			}
            else
            {
				// Setting s_fightType to NULL sends the switch below into its NULL case. That case
				// destroys the cached level window and any FubenWindow. The arena list panel is
				// destroyed here as well.
				if (GameMgr.EveryDayOpenUi == OpenUI.Arena)
				{
					GameMgr.s_fightType = FightType.NULL;
					{
                        GameObject goArenaSelectPanel = GameObject.Find("ArenaSelectList(Clone)");
						if (goArenaSelectPanel != null)
						{
							UnityEngine.Object.Destroy(goArenaSelectPanel);
						}
					}
				}

				// The daily-activity panel cached in GameObjectUIDic is reactivated unless the
				// pending UI is TuiTu, FuBen or Elite. For example, a pending Arena value reopens
				// it, while a pending Elite value leaves it closed.
				if (GameMgr.GameObjectUIDic.ContainsKey(OpenUI.EveryDayActivity))
                {
					if (GameMgr.EveryDayOpenUi != OpenUI.TuiTu && GameMgr.EveryDayOpenUi != OpenUI.FuBen && GameMgr.EveryDayOpenUi != OpenUI.Elite)
					{
						GameMgr.GameObjectUIDic[OpenUI.EveryDayActivity].SetActive(true);
						if (GameMgr.IsHaveEveryDayActivity)
						{
							GameMgr.IsHaveEveryDayActivity = false;
						}
					}
				}
			}
		}
		CreateTips();

        // Find returns null when the window does not exist. In that case the existing obj
        // reference is kept.
        GameObject newObj = GameObject.Find("MainLevelWindow(Clone)");
        obj = newObj == null ? obj : newObj;

        GameObject goFubenWindow = GameObject.Find("FubenWindow(Clone)");
        // An ARENA_PVP fight reopens the arena. A NULL fight type, including one just set in the
        // Arena branch above, tears down the level and Fuben windows. Other fight types leave the
        // windows alone.
        switch (GameMgr.s_fightType)
        {
            // 战中退出战斗，打开竞技场
            case FightType.ARENA_PVP: TalsaRiaArena.Create(); break;

            // 战中退出战斗，打开前置面板
			case FightType.NULL:
				{
					if (obj != null)
					{
						UnityEngine.Object.Destroy(obj);
						obj = null;
					}

					if (goFubenWindow != null)
					{
						UnityEngine.Object.Destroy(goFubenWindow);
					}
				}
				break;
		}

        // 战中退出战斗，打开其他界面
        switch (GameMgr.FightOpenUi)
        {
            case OpenUI.EquipUpGrade:
                {
                    NewUiShowRoles.s_clickTab = NewUiShowRoles.clickTab.CLICK_HERO;
                    NewUiShowRoles.Create();
                    if (obj != null)
                        GameObject.Destroy(obj);
                    break;
                }
            case OpenUI.SkillUpGrade:
                {
                    NewUiShowRoles.s_clickTab = NewUiShowRoles.clickTab.CLICK_HERO;
                    NewUiShowRoles.Create();
                    if (obj != null)
                        GameObject.Destroy(obj);
                    break;
                }
            default:
                break;
        }

        // These two markers are set without null checks. updateTaskState later also requires the
        // openPet level before it shows the pet marker.
        HeroTip.SetActive(Helper.GetHeroBagsTip());
        petTip.SetActive(Helper.GetPetBagsTip());

        // While Main.heishiRewardJson is set, the roles panel, the tips and the daily activity are
        // all hidden.
        if (Main.inst != null)
        {
            if (Main.heishiRewardJson != null)
            {
                if (NewUiShowRoles.inst != null)
                    NewUiShowRoles.inst.gameObject.SetActive(false);
                Initialization.DestroyHongDian();
                if (TalsaRiaEveryDayActivityScript.inst != null)
                    TalsaRiaEveryDayActivityScript.inst.Close();
            }
        }
        SetYuanZheng();
    }

    /// <summary>
    /// Set in Start and cleared in OnDestroy. The isshowshop branch of updateTaskState creates the
    /// shop notice only after Start has run.
    /// </summary>
    bool isStart = false;
    /// <summary>
    /// Last value stored by SetShouLanTipsActive. It is OR-ed with GameMgr.isFuDanOver whenever
    /// freeChouDanTips visibility is recomputed.
    /// </summary>
    private bool choudan;
	/// <summary>
	/// Runs once, after the first OnEnable, so its updateTaskState and CreateTips calls repeat work
	/// that OnEnable already did.
	/// </summary>
	void Start () {

        this.isStart = true;

		EventDelegate.Add(this.MianExpandBtn.onClick, new EventDelegate.Callback(this.OnClickMianExpand));

        // The combined marker starts hidden. updateTaskState decides it later from showMenuState.
        this._taskState.SetActive(false);

		TweenPosition tp = this.roleInfo.GetComponent<TweenPosition>();
		// When roleInfo's slide tween ends, OnMoveRoleInfoUIOver re-enables its UIAnchor so the
		// panel stays pinned to the screen edge.
		EventDelegate.Add(tp.onFinished, new EventDelegate.Callback(this.OnMoveRoleInfoUIOver));

		// The UIAnchor sits on the expand button's grandparent. Setting runOnlyOnce to false makes
		// it keep repositioning instead of stopping after one pass.
		UIAnchor anchor = this.MianExpandBtn.transform.parent.transform.parent.GetComponent<UIAnchor>();
		anchor.enabled = true;
		anchor.runOnlyOnce = false;

		EventDelegate.Add(MainBtn[0].onClick, OnClickHero);
		EventDelegate.Add(MainBtn[1].onClick, OnClickBaby);
		EventDelegate.Add(MainBtn[2].onClick, OnClickTask);
		EventDelegate.Add(MainBtn[3].onClick, OnClickActivity);
		EventDelegate.Add(MainBtn[4].onClick, OnClickBag);

		// Removing the handler before adding it keeps a single subscription on bg's ButtonClick,
		// so one tap on bg raises the menu once.
		bg.GetComponent<ButtonClick>().onClick -= this.OnClickUp;
		bg.GetComponent<ButtonClick>().onClick += this.OnClickUp;


        this.updateTaskState();
        this.CreateTips();
        SetYuanZheng();
}

    public bool IsHideRoleAndMenuUI()
    {
        return this.hideRoleAndMenu;
    }

    /// <summary>
    /// When the flag is already true the call returns early; otherwise the role info and the menu
    /// container are both hidden.
    /// </summary>
    public void HideRoleAndMenuUI()
    {
        if (this.hideRoleAndMenu)
            return;
        this.hideRoleAndMenu = true;

        this.HideRoleInfoUI();
        this.HideMenuUI();
    }
    public void ShowRoleAndMenuUI()
    {
        if (!this.hideRoleAndMenu)
            return;
        this.hideRoleAndMenu = false;

        this.ShowRoleInfoUI();
        this.ShowMenuUI();
    }

    /// <summary>
    /// GetComponent is called on roleInfo itself, so this deactivates roleInfo. The call throws if
    /// roleInfo has no UIAnchor.
    /// </summary>
    public void HideRoleInfoUI()
    {
        UIAnchor anchor = this.roleInfo.GetComponent<UIAnchor>();
        anchor.gameObject.SetActive(false);
    }
    /// <summary>
    /// Reactivates roleInfo through its TweenPosition component. Nothing happens if that component
    /// is missing.
    /// </summary>
    public void ShowRoleInfoUI()
    {
        if (this.gameObject != null && this.roleInfo != null || this.roleInfo.gameObject != null)
        {
            TweenPosition tp = this.roleInfo.GetComponent<TweenPosition>();
            if (tp != null)
            {
                tp.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides the expand button's parent, which is the container the menu and the expand button
    /// share.
    /// </summary>
    public void HideMenuUI()
    {
        this.MianExpandBtn.transform.parent.gameObject.SetActive(false);
    }
    public void ShowMenuUI()
    {
        this.MianExpandBtn.transform.parent.gameObject.SetActive(true);
    }

    /// <summary>
    /// Re-enabling the anchor after the tween ends keeps roleInfo attached to the screen edge.
    /// </summary>
    void OnMoveRoleInfoUIOver()
    {
        UIAnchor anchor = this.roleInfo.GetComponent<UIAnchor>();
        anchor.enabled = true;
        anchor.runOnlyOnce = false;
    }

    /// <summary>
    /// Calls SetActive only when the marker's state differs from GamePlayer.HasFinishTask().
    /// </summary>
    public void UpdateTaskHongDian()
    {
        bool active = GameMgr.GamePlayer.HasFinishTask();
        if (this.gobjTaskState.activeSelf != active)
        {
            this.gobjTaskState.SetActive(active);
        }
    }

    /// <summary>
    /// Returns early outside the game or while Main has no instance, since most branches below read
    /// Main.inst.
    /// </summary>
    public void updateTaskState()
    {
        if (!GameMgr.isInGame || Main.inst == null)
        {
            return;
        }

        if (this.HeroTip != null)
        {
            this.HeroTip.SetActive(Helper.GetHeroBagsTip());
        }

        if (this.petTip != null)
        {
            // The pet marker also needs the player's level to be at least openPet. For example, at
            // LV 9 with openPet 10 it stays hidden even when Helper reports a pet tip.
            this.petTip.SetActive(Helper.GetPetBagsTip() && GameMgr.GamePlayer.LV >= DataMgr.data_mainCondition.openPet);
        }

        GameMgr.GamePlayer.RefreshCheckin();
        Camera cam = Main.inst.GetComponent<Camera>();
        // The expedition tip and several branches below act only while Main's camera component is
        // enabled.
        if(cam != null && cam.enabled == true)
           SetYuanZheng();

		// Each red-point entry is routed by its name, and names with no case are ignored. The
		// _taskState block at the end of the loop body runs once per entry, so with an empty list
		// _taskState is left unchanged.
		foreach (Player.redPointType redPoint in GameMgr.GamePlayer.redPoints)
		{
            switch (redPoint.name)
            {
                case "havetask":
                    {
                        if (this.gobjMailState != null)
                        {
                            this.gobjTaskState.SetActive(redPoint.state);
                        }
                        break;
                    }
                case "havedaytask":
                    {
                        if(this.gobjMailState != null)
                        {
                            this.gobjMailState.SetActive(redPoint.state);
                        }
                        break;
                    }
                // The entry's state is not used. Main.CheckMail runs whenever the camera is
                // enabled.
                case "havemail":
                    {
                        Camera cam2 = Main.inst.GetComponent<Camera>();
                        if (cam2 != null && cam2.enabled == true)
                            Main.inst.CheckMail();

                        break;
                    }
                case "friendwaitaccept":
                    {
                        if(this.friendState != null)
                        {
                            this.friendState.SetActive(redPoint.state);
                        }
                        break;
                    };
                case "havesinglespk":
                    {
                        if(this.chatState != null)
                            this.chatState.SetActive(redPoint.state);
                        break;
                    }
                // Goes through SetShouLanTipsActive, which also stores the value in choudan. The
                // value is true when either GameMgr.isFuDanOver or the entry's state is true.
                case "hatchpoolfree":
                    {
                       Camera cam3 = Main.inst.GetComponent<Camera>();
                       if (cam3 != null && cam3.enabled == true)
                           Initialization.SetShouLanTipsActive(GameMgr.isFuDanOver || redPoint.state == true ? true : false);
                        break;
                    }
                case "altarfree":
                    {
                       Camera cam4 = Main.inst.GetComponent<Camera>();
                       if (cam4 != null && cam4.enabled == true)
                           Initialization.SetJiTanTipsActive(redPoint.state);
                        break;
                    }
                // The following five entries each switch one effect object on
                // TalsaRiaPlayInfoScript, and only while that script has an instance.
                case "haveMonthCard":
                    {
                        if (TalsaRiaPlayInfoScript.inst != null)
                        {
                            TalsaRiaPlayInfoScript.inst.monthCardEff.SetActive(redPoint.state);
                        }
                        break;
                    } 
                case "havepublicfunds":
                    {
                        if (TalsaRiaPlayInfoScript.inst != null)
                        {
                            TalsaRiaPlayInfoScript.inst.jijingEff.SetActive(redPoint.state);
                        }
                        break;
                    } 
                case "havesevenDay":
                    {
                        if (TalsaRiaPlayInfoScript.inst != null)
                        {
                            TalsaRiaPlayInfoScript.inst.sevenDayEff.SetActive(redPoint.state);
                        }
                        break;
                    } 
                case "havefirstChongZhi":
                    {
                        if (TalsaRiaPlayInfoScript.inst != null)
                        {
                            TalsaRiaPlayInfoScript.inst.firstChongZhiEff.SetActive(redPoint.state);
                        }
                        break;
                    }
                case "ishavedateactive":
                    {
                        if (TalsaRiaPlayInfoScript.inst != null)
                        {
                            TalsaRiaPlayInfoScript.inst.hongdongEff.SetActive(redPoint.state);
                        }
                        break;
                    }
                case "iscandodaytask":
                    {
                        if (this.activeHaveTask != null)
                            this.activeHaveTask.SetActive(redPoint.state);
                        break;
                    }    
                // A true state shows the shop notice when the local flag is set and Start has run,
                // and it shows the mysterious shop if its first object is inactive. A false state
                // hides that shop if its first object is active.
                case "isshowshop":
                    {
                        if (redPoint.state)
                        {
                            if (LocalData.GetShowBlackShopFlag() == true && this.isStart == true)
                            {
                                HeadTiShiScript.CreateShopShow();
                                LocalData.SetShowBlackShopFlag(true);
                            }

                            if (Main.inst != null && Main.inst.mysteriousShop[0].activeSelf == false)
                            {
                                Main.inst.SetMysteriousShopShow(true);
                            }
                        }
                        else
                        {
                            if (Main.inst != null && Main.inst.mysteriousShop[0].activeSelf == true)
                            {
                                Main.inst.SetMysteriousShopShow(false);
                            }

                            if (LocalData.GetShowBlackShopFlag() == false)
                            {
                                LocalData.SetShowBlackShopFlag(false);
                            }
                        }
                        break;
                    }
                // Updates the check-in tips. Only on the first login does it also request ad info.
                // firstLogin is cleared before the request, so this block runs once per login.
                case "ishavesignput":      //判断是否签到
                    {
                        if (TalsaRiaPlayInfoScript.inst != null)
                        {
                            TalsaRiaPlayInfoScript.inst.setCheckTipsTips(redPoint.state);
                        }

                        if (GameMgr.GamePlayer.firstLogin)
                        {
                             Action action = () =>
                            {
                                // After the ad, the first top-up window opens once per day. It
                                // needs LV at least the showFirstChongZhiTip config value,
                                // totalprice at or below zero, and a saved day that differs from
                                // today. For example, saved day 14 and today 15 opens it and saves
                                // 15.
                                AdPanelManagerScript.inst.ShowAD(() =>
                                {
                                    int dayData = LocalData.LoadDayData();
                                    System.DateTime nowTime = System.DateTime.Now;
                                    int lv = (int)DataMgr.Config["showFirstChongZhiTip"];
                                    if (GameMgr.GamePlayer.LV >= lv && GameMgr.GamePlayer.totalprice <= 0 && dayData != nowTime.Day)
                                    {
                                        FirstTopUpScript.Create(null);
                                        LocalData.SaveDayData();
                                    }

                                    return;
                                });

                                // Checked right after ShowAD is called, not inside its callback. A
                                // matching teaching id opens NfMainLevel with showTongGuanLevel
                                // set.
                                if (GameMgr.GamePlayer.TeachId == DataMgr.data_mainCondition.breakTeachContinue)
                                {
                                    GameMgr.showTongGuanLevel = true;
                                    NfMainLevel.Create();
                                }
                            };

                            GameMgr.GamePlayer.firstLogin = false;
                            AdPanelManagerScript.ReqInfo(action);
                        }

                        break;
                    }
                case "isopendateusereward":
                    {
                        if (TalsaRiaPlayInfoScript.inst != null)
                        {
                            // The visibility change is compared before SetActive, so the button
                            // grid is repositioned only when the button actually appears or
                            // disappears.
                            bool open = false;
                            if (TalsaRiaPlayInfoScript.inst.xianshiHeroBtn.gameObject.activeSelf != redPoint.state)
                            {
                                open = true;
                            }
                            
                            TalsaRiaPlayInfoScript.inst.xianshiHeroBtn.SetActive(redPoint.state);

                            if (open == true)
                            {
                                UIGrid grid = TalsaRiaPlayInfoScript.inst.monthCardBtn.GetComponentInParent<UIGrid>();
                                if (grid != null)
                                {
                                    grid.Reposition();
                                    grid.repositionNow = true;
                                }
                            }

                        }

                        break;
                    }

                // The red point is shown only while xianshiHeroBtn is active. Its result therefore
                // depends on whichever isopendateusereward entry came earlier in the list.
                case "isfreedateusereward":
                    {
                        if (TalsaRiaPlayInfoScript.inst != null && TalsaRiaPlayInfoScript.inst.xianshiHeroBtn != null && TalsaRiaPlayInfoScript.inst.xianshiHeroBtnRedPoint != null)
                        {
                            if (TalsaRiaPlayInfoScript.inst.xianshiHeroBtn.activeSelf == true)
                            {
                                TalsaRiaPlayInfoScript.inst.xianshiHeroBtnRedPoint.SetActive(redPoint.state);
                            }
                            else
                            {
                                TalsaRiaPlayInfoScript.inst.xianshiHeroBtnRedPoint.SetActive(false);
                            }
                        }

                        break;
                    }

                // Same rule as the red point above, applied to the effect object on
                // xianshiHeroBtn.
                case "is_active_usereward":
                    {
                        if (TalsaRiaPlayInfoScript.inst != null && TalsaRiaPlayInfoScript.inst.xianshiHeroBtn != null && TalsaRiaPlayInfoScript.inst.xianshiHeroBtnEff != null)
                        {
                            if (TalsaRiaPlayInfoScript.inst.xianshiHeroBtn.activeSelf == true)
                            {
                                TalsaRiaPlayInfoScript.inst.xianshiHeroBtnEff.SetActive(redPoint.state);
                            }
                            else
                            {
                                TalsaRiaPlayInfoScript.inst.xianshiHeroBtnEff.SetActive(false);
                            }
                        }

                        break;
                    }
                // The state is stored on GamePlayer and inverted for EnableFirstPay, so a true
                // state disables the first-pay entry. The grid is repositioned when firstDayBtn's
                // active state differed from the entry's state.
                case "is_firsttoup":
                    {
                        if (TalsaRiaPlayInfoScript.inst != null)
                        {
                            bool open = false;
                            if (TalsaRiaPlayInfoScript.inst.firstDayBtn.gameObject.activeSelf != redPoint.state)
                            {
                                open = true;
                            }

                            GameMgr.GamePlayer.firsttoupGetReward = redPoint.state;
                            TalsaRiaPlayInfoScript.inst.EnableFirstPay(!redPoint.state);
                            if (open == true)
                            {
                                UIGrid grid = TalsaRiaPlayInfoScript.inst.monthCardBtn.GetComponentInParent<UIGrid>();
                                if (grid != null)
                                {
                                    grid.Reposition();
                                    grid.repositionNow = true;
                                }
                            }
                        }

                        break;
                    }
                // A true state hides the seven-day button. The grid is repositioned under the same
                // comparison used in the other button cases.
                case "is_close_sevenday":
                    {
                        if (TalsaRiaPlayInfoScript.inst != null)
                        {
                            bool open = false;
                            if (TalsaRiaPlayInfoScript.inst.sevenDayBtn.gameObject.activeSelf != redPoint.state)
                            {
                                open = true;
                            }

                            TalsaRiaPlayInfoScript.inst.sevenDayBtn.gameObject.SetActive(!redPoint.state);
                            if (open == true)
                            {
                                UIGrid grid = TalsaRiaPlayInfoScript.inst.monthCardBtn.GetComponentInParent<UIGrid>();
                                if (grid != null)
                                {
                                    grid.Reposition();
                                    grid.repositionNow = true;
                                }
                            }
                        }

                        break;
                    }
                case "is_world_reward":
                    {
                        if (this.worldRewardTips != null)
                        {
                            this.worldRewardTips.SetActive(redPoint.state);
                        }

                        break;
                    }
            }

            // While showMenuState is true the combined marker stays off. Otherwise it mirrors
            // whether any of the four individual markers is active.
            if (this.showMenuState)
            {
                if (this._taskState != null)
                {
	                this._taskState.SetActive(false);
                }
            }
            else
            {
                if (this._taskState != null && this.gobjTaskState != null && this.gobjMailState != null
                    && this.HeroTip != null && this.petTip != null)
                {
                    this._taskState.SetActive(this.gobjTaskState.activeSelf || this.gobjMailState.activeSelf || this.HeroTip.activeSelf || this.petTip.activeSelf);
                }
            }
		}
    }

    /// <summary>
    /// Returns false when the list has no is_world_reward entry.
    /// </summary>
    public bool GetWorldRewardState()
    {
        Player.redPointType type = GameMgr.GamePlayer.redPoints.Find((Player.redPointType r) =>
        {
            return r.name == "is_world_reward";
        });
        if (type != null)
        {
            return type.state;
        }

        return false;
    }

    /// <summary>
    /// Writes the state into the cached red-point entry so the next updateTaskState keeps it. The
    /// tip is still updated when no entry exists.
    /// </summary>
    public void SetWorldRewardTips(bool show)
    {
        Player.redPointType type = GameMgr.GamePlayer.redPoints.Find((Player.redPointType r) =>
        {
            return r.name == "is_world_reward";
        });
        if (type != null)
        {
            type.state = show;
        }

        if (this.worldRewardTips != null)
        {
            this.worldRewardTips.SetActive(show);
        }
    }

    void CallCheckInPanel()
    {
        TalsaRiaCheckinPanelScript.CreateWindows();
    }

    /// <summary>
    /// The first branch raises the menu and records clickMenuUp, so a later OnEnable restores the
    /// raised position.
    /// </summary>
    void OnClickMianExpand()
    {
        if (this.showMenuState)
        {
            this.clickMenuUp = true;
            OnClickUp();
        }
        else
        {
            this.clickMenuUp = false;
            OnClickDown();
        }
    }
    /// <summary>
    /// Also bg's ButtonClick handler, so tapping bg raises the menu with animation.
    /// </summary>
    public void OnClickUp()
    {
        move.PlayForward();
        showMenuState = false;
        MianExpandSprite.spriteName = "zjmgb";
        this.updateTaskState();
    }
    public void SetMenuUp()
    {
        this.SetMenuUp(true);
    }
    /// <summary>
    /// Disables the tween first so that a tween still running cannot overwrite the position set
    /// right after. It then places the menu at its fixed raised position without animation.
    /// </summary>
    public void SetMenuUp(bool needUpdateTaskState)
    {
        if (this.move.enabled)
            this.move.enabled = false;
        this.menuTran.localPosition = new Vector3(76f, 725f, 0);
        this.showMenuState = false;
        if (needUpdateTaskState)
            this.updateTaskState();

        MianExpandSprite.spriteName = "zjmgb";
    }
    public void SetMenuDown()
    {
        this.SetMenuDown(true);
    }
    /// <summary>
    /// Returns silently if the tween or the transform is missing. A silent return skips the state
    /// change and the marker refresh.
    /// </summary>
    public void SetMenuDown(bool needUpdateTaskState)
    {
        if (this.gameObject == null)
            return;

        if (this.move == null)
            return;
        if (this.move.enabled)
            this.move.enabled = false;

		if (this.menuTran == null)
			return;
		this.menuTran.localPosition = new Vector3(76f, -18.8f, 0f);
        this.showMenuState = true;
        if (needUpdateTaskState)
            this.updateTaskState();

        if (this.MianExpandSprite != null)
        {
            this.MianExpandSprite.spriteName = "zjmdk";
        }
    }
    /// <summary>
    /// Plays the raise tween backwards and marks the menu as lowered, then refreshes the markers.
    /// </summary>
    public void OnClickDown()
    {
        move.PlayReverse();
        showMenuState = true;
        MianExpandSprite.spriteName = "zjmdk";
        this.updateTaskState();
    }
    /// <summary>
    /// Unity's bool conversion treats a destroyed object as false, so this does nothing on a
    /// destroyed component.
    /// </summary>
    public void RestoreMenuState()
    {
        if (!this.gameObject) {
            return;
        }
        if (this.clickMenuUp)
        {
            this.SetMenuUp();
        }
        else
        {
            this.SetMenuDown();
        }
    }
    void OnClickHero()
    {
        NewUiShowRoles.s_clickTab = NewUiShowRoles.clickTab.CLICK_HERO;
        NewUiShowRoles.Create();
    }

    /// <summary>
    /// Below the openPet level this shows a dialog built from DataMgr.GetString(-2024) formatted
    /// with the required level, and does not open the panel.
    /// </summary>
    void OnClickBaby()
    {
        int openLv = DataMgr.data_mainCondition.openPet;

        if (openLv > GameMgr.GamePlayer.LV)
        {
            var str__ = string.Format(DataMgr.GetString(-2024), openLv);
            Dialog.ShowBox(str__);
            return;
        }

        NewUiShowRoles.s_clickTab = NewUiShowRoles.clickTab.CLICK_PET;
        NewUiShowRoles.Create();
    }
    /// <summary>
    /// Uses the same level gate and dialog as the pet button, with the openTask level.
    /// </summary>
    public void OnClickTask()
    {
        int lv = DataMgr.data_mainCondition.openTask;
        if(lv > GameMgr.GamePlayer.LV)
        {
            var str__ = String.Format(DataMgr.GetString(-2024), lv);
            Dialog.ShowBox(str__);
            return;
        }

        UiTaskScript.create();
    }
    /// <summary>
    /// Gated by the activity level. After opening, it hides JYTeachObj, which must be assigned.
    /// </summary>
    public void OnClickActivity()
    {
        int lv = DataMgr.data_mainCondition.activity;
        if(lv > GameMgr.GamePlayer.LV)
        {
            var str__ = String.Format(DataMgr.GetString(-2024), lv);
            Dialog.ShowBox(str__);
            return;
        }
        TalsaRiaEveryDayActivityScript.Create();

        this.JYTeachObj.SetActive(false);
    }

    void OnClickBag()
    {
        UiEquip.Create();
    }

    /// <summary>
    /// Reactivates the cached level window if a reference is still held.
    /// </summary>
    public void openLevelUI()
    {
        if (this.obj != null) {
            this.obj.SetActive(true);
        }
    }

    void CreateTips()
    {
        // Factory used only for missing tips. It loads the prefab, parents it under Main's UI
        // root, attaches a HeadScript aimed at the given model and sets the height and width for
        // the type. A type outside 0 to 4 keeps HeadScript's defaults. The tip starts inactive.
        Func<GameObject, int, GameObject> z = (model, type) =>
        {
            var tip =  TalsaRiaMgr.LoadControl("UIs/Prefabs/HongDian");
            tip.transform.parent = Main.inst.mainUiRoot.transform;
            tip.AddComponent<HeadScript>();
            var head = tip.GetComponent<HeadScript>();
            head.model = model.transform;
            switch (type)
            {
                case 0:
                    head.height = -0.10f;
                    head.width = 0.17f;
                    break;
                case 1://抽蛋
                    head.height =  -0.08f;
                    head.width = 0.14f;
                    break;
                case 2:
                    head.height =  -0.13f;
                    head.width = 0.10f;
                    break;
                case 3:
                    head.height =  -0.14f;
                    head.width = 0.12f;
                    break;
                case 4:
                    head.height = -0.12f;
                    head.width = 0.18f;
                    break;
            }
            tip.GetComponent<UISprite>().depth = -10;
            tip.SetActive(false);
            return tip;
        };

        // Without Main's UI root no tip is created or retargeted, so every tip field stays as it
        // was.
        if (Main.inst == null || Main.inst.mainUiRoot == null)
        {
            return;
        }

        // Existing tips are only pointed at Main's current objects. This lets OnEnable, Start and
        // CreateHongDian call it repeatedly without duplicating tips.
        if (this.freeJiTanTips == null)
        {
            this.freeJiTanTips = z(Main.inst.heroGambleName, 0);
        }
        else
        {
            this.freeJiTanTips.GetComponent<HeadScript>().model = Main.inst.heroGambleName.transform;
        }
        if (this.freeChouDanTips == null)
        {
            this.freeChouDanTips = z(Main.inst.shoulanName, 1);
            this.freeChouDanTips.SetActive(false);
        }
        else
        {
            this.freeChouDanTips.GetComponent<HeadScript>().model = Main.inst.shoulanName.transform; ;
        }

        if (this.freeMailTips == null)
        {
            this.freeMailTips = z(Main.inst.mailName, 2);
        }
        else
        {
            this.freeMailTips.GetComponent<HeadScript>().model = Main.inst.mailName.transform;
        }

        if (this.tuiTuTips == null)
        {
            this.tuiTuTips = z(Main.inst.yuanZhengName, 3);
        }
        else
        {
            this.tuiTuTips.GetComponent<HeadScript>().model = Main.inst.yuanZhengName.transform;
        }

        if(this.worldRewardTips == null)
        {
            this.worldRewardTips = z(Main.inst.arenaRankName, 4);
        }
        else
        {
            this.worldRewardTips.GetComponent<HeadScript>().model = Main.inst.arenaRankName.transform;
        }
    }

    /// <summary>
    /// The expedition tip is on when the current level is in the highest chapter and at or below
    /// the last level id. Otherwise it is on only if the highest chapter is beyond the current one,
    /// or the current chapter id is below 8, and the level is still at or below the last id. For
    /// example, chapter 3 of 5 with level 105 and a last id of 110 shows it, while chapter 9 of 9
    /// with level 111 hides it.
    /// </summary>
    public static void SetYuanZheng()
    {
        if (Initialization.inst != null && Initialization.inst.tuiTuTips != null)
        {
            int nowLevel = GameMgr.GamePlayer.EasyNewLevelId;
            var nowchapter = Helper.GetChapterByLevelId(nowLevel);
            var maxChapter = Helper.GetCurentMaxChapter();
            var maxLevelID = Helper.GetLastLevelId();

            if (maxChapter.id == nowchapter.id && nowLevel <= maxLevelID)
            {
                Initialization.inst.tuiTuTips.SetActive(true);
            }
            else
            {
                if (maxChapter.id > nowchapter.id || nowchapter.id < 8)
                {
                    if (nowLevel <= maxLevelID)
                    {
                        Initialization.inst.tuiTuTips.SetActive(true);
                    }
                    else
                    {
                        Initialization.inst.tuiTuTips.SetActive(false);
                    }
                }
                else
                {
                    Initialization.inst.tuiTuTips.SetActive(false);
                }
            }

            
        }
    }

    /// <summary>
    /// The tip is set to open first, then forced off while Main.heishiRewardJson is set.
    /// </summary>
    public static void SetMailTipsActive(bool open) 
    {
        if (Initialization.inst != null && Initialization.inst.freeMailTips != null)
        {
            Initialization.inst.freeMailTips.SetActive(open);
        }

        if (Main.inst != null)
        {
            if (Main.heishiRewardJson != null)
            {
                Initialization.inst.freeMailTips.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Recomputes freeChouDanTips from the stored choudan value and GameMgr.isFuDanOver. This
    /// happens only while shoulanName is active.
    /// </summary>
    public static void SetShouLanFuHuaOverTipsActive(bool open) 
    {
        if(Main.inst == null)
        {
            return;
        }

        if (Initialization.inst != null && Initialization.inst.freeChouDanTips != null && Main.inst.shoulanName.activeSelf)
        {
            Initialization.inst.freeChouDanTips.SetActive(Initialization.inst.choudan || GameMgr.isFuDanOver);
        }

        if (Main.inst != null)
        {
            if (Main.heishiRewardJson != null)
            {
                Initialization.inst.freeChouDanTips.SetActive(false);
            }
        }
    }

    //抽蛋：动态抽蛋时间到达隐藏抽蛋提示（想要关闭抽蛋提示，然后切换界面打开这康之前不可见时造成误差，这个函数由前端界面调用）
    public static void SetShouLanTipsActive(bool open)
    {
        // The value is stored in choudan only while shoulanName is active. When shoulanName is
        // inactive, the tip is forced off and choudan keeps its old value. For example, passing
        // true while it is inactive hides the tip and leaves choudan false.
        if(Initialization.inst != null && Initialization.inst.freeChouDanTips != null && Main.inst != null && Main.inst.shoulanName.activeSelf)
        {
            Initialization.inst.choudan = open;
            Initialization.inst.freeChouDanTips.SetActive(Initialization.inst.choudan || GameMgr.isFuDanOver);
        }

        if (Initialization.inst != null && Initialization.inst.freeChouDanTips != null && Main.inst != null && !Main.inst.shoulanName.activeSelf)
        {
            Initialization.inst.freeChouDanTips.SetActive(false);
        }

        if (Main.inst != null)
        {
            if (Main.heishiRewardJson != null)
            {
                Initialization.inst.freeChouDanTips.SetActive(false);
            }
        }
    }

	//祭坛：动态祭坛时间到达隐藏祭坛提示（这个函数由前端界面调用）
    public static void SetJiTanTipsActive(bool open)
    {
        // The altar tip follows the argument directly, then is forced off while
        // Main.heishiRewardJson is set.
        if (Initialization.inst != null && Initialization.inst.freeJiTanTips != null)
        {
            Initialization.inst.freeJiTanTips.SetActive(open);
        }

        if (Main.inst != null)
        {
            if (Main.heishiRewardJson != null)
            {
                Initialization.inst.freeJiTanTips.SetActive(false);
            }
        }
    }

    /// <summary>
    /// bg is shown only while NfMainLevel's window is active and showMenuState is true. Checking
    /// activeSelf first avoids calling SetActive every frame.
    /// </summary>
    void Update()
    {
        if (NfMainLevel.inst != null && NfMainLevel.inst.gameObject.activeSelf && showMenuState == true)
        {
            if (!bg.activeSelf)
            {
                bg.SetActive(true);
            }
        }
        else
        {
            if (bg.activeSelf)
            {
                bg.SetActive(false);
            }
        }
    }

    public void CheckMenuUp()
    {
    }

    /// <summary>
    /// Reads the hatchpoolfree entry and returns false when there is none.
    /// </summary>
    public bool GetHatchpoolfreeState()
    {
        Player.redPointType type = GameMgr.GamePlayer.redPoints.Find((Player.redPointType r) => 
        {
            return r.name == "hatchpoolfree";
        });
        if (type != null)
        {
            return type.state;
        }

        return false;
    }

    /// <summary>
    /// Changes only the cached entry, not the tip. The visible change waits for the next
    /// updateTaskState.
    /// </summary>
    public void SetHatchpoolfreeState(bool state)
    {
        Player.redPointType type = GameMgr.GamePlayer.redPoints.Find((Player.redPointType r) =>
        {
            return r.name == "hatchpoolfree";
        });
        if (type != null)
        {
            type.state = state;
        }
    }
}
