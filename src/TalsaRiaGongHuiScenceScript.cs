/*
 * Runs the guild scene. Awake reuses or loads a persistent UI root, finds scene widgets under it,
 * and asks the server for guild state, which is stored in GuildManager before the guild plaque and
 * red-dot markers are redrawn from it. Start wires the close and ranking buttons and the 3D scene
 * objects (window, shop, sign-in board, DKP, commander, mercenary, and the door when present) to
 * entry handlers, and Update pumps UI3DButton every frame. Most handlers share the isClick flag,
 * so a second tap is ignored while one entry is opening. Animated entries play an idle2 clip, run
 * their panel callback partway through, and clear the flag when the clip ends. The static self
 * lets server callbacks and other scripts reach the live instance, and OnDestroy clears it.
 */
using System;
using System.Collections;
using UnityEngine;


// New version GongHuiScenceScript
public class TalsaRiaGongHuiScenceScript : MonoBehaviour
{

	/// <summary>
	/// Set in Awake and nulled in OnDestroy. Static callbacks check it before touching scene
	/// objects, because a server reply can arrive after the scene has closed.
	/// </summary>
	public static TalsaRiaGongHuiScenceScript self = null;

	/// <summary>
	/// DKP red dot, shown or hidden by UpdateDkpRewardTips. When it is not assigned in the
	/// Inspector, FindAllItem looks it up as HongDian under the UI root.
	/// </summary>
	public GameObject gongHuiDkpRewardTips;

	public UIButton closeBtn;

	public Transform paomaPos;                                         //跑马灯位置

	public GameObject gongHuiMen;                                   //公会大门

	public GameObject gongHuiWindow;                                //公会窗口

	public GameObject gongHuiShop;                                  //公会商店

	public GameObject gongHuiSign;                                  //公会签到

	public GameObject gongHuiDkp;                                   //公会问答

	public GameObject gongHuiZhiHuiGuan;                            //公会进入战斗的的指挥官

	public GameObject gongHuiMercenary;                            //公会进入雇佣兵的指挥官

	public TalsaRiaGongHuiSomethingScript gongHuiSomethingScript;           //公会PAIZI

	public UIButton paihangBtn;										//排行榜按钮

	public GameObject names;

	/// <summary>
	/// Guard shared by the entry handlers. It is set when one starts and cleared when its panel
	/// opens, on a server error, or when stopSpecialidle finishes the clip; taps in between return
	/// at once.
	/// </summary>
	private bool isClick = false;

	/// <summary>
	/// Idle clip the sign-in board returns to after its idle2 click animation. UpDateSignLingState
	/// sets it to idle1 or idle2.
	/// </summary>
	private string animaStr = "idle1";


	/// <summary>
	/// Set from the showguildinfo reply field ishavereward, where 1 gives true and any other value
	/// false, and mirrored onto xdzRedPoint by RefreshxdzRedPoint.
	/// </summary>
	[HideInInspector]
	public bool ishaveXDZReward = false; //the conveys is hvea rewarded uncatch

	public GameObject xdzRedPoint;

	void Awake()
	{

		self = this;

		// The UI root is kept across scene loads by DontDestroyOnLoad, so on a later visit it is
		// only reactivated. TalsaRiaGongUIControl hides it when that component is destroyed, and
		// CloseEvent destroys it.
		if (TalsaRiaGongUIControl.uiRoot != null)
		{
			TalsaRiaGongUIControl.uiRoot.SetActive(true);
		}
		else
		{
			TalsaRiaGongUIControl.uiRoot = TalsaRiaMgr.LoadControl("UIs/gonghui/UIRoot/UI Root");
			DontDestroyOnLoad(TalsaRiaGongUIControl.uiRoot);
			TalsaRiaGongUIControl.uiRoot.name = "UI Root";
		}

		// Widgets must be found before the server call, because with no guild that call runs
		// UpDateGongHuiPaiZi at once, and that method uses names and gongHuiSomethingScript.
		FindAllItem();

		// Passing null means no completion callback.
		GetGongHuiSomethingFromServer(null);

		//公会福利界面用到雇佣兵数据
		if (GuildManager.GetInstance().guildId > 0)
		{
			NfMercenaryMgr.inst.GetMyMercenaryData(null);
		}

		// Once mercenary data arrives, a player sent here by the qianCengTa daily UI goes straight
		// to the door entry. self is checked again because the scene may have closed meanwhile.
		NfMercenaryMgr.inst.ReqMercenaryData(() =>
		{
			if (GameMgr.EveryDayOpenUi == OpenUI.qianCengTa && self != null) //from qianCengTa systemtips return guilding to mines
			{
				self.EnterGongHuiMen();
			}
		});

	}

	/// <summary>
	/// Fills any widget reference left empty in the Inspector by looking it up by name under the
	/// shared UI root. It runs from both Awake and Start and skips references that are already set.
	/// xdzRedPoint is searched under paihangBtn, so paihangBtn must be resolved first.
	/// </summary>
	void FindAllItem()
	{

		if (gongHuiDkpRewardTips == null)
		{
			gongHuiDkpRewardTips = Helper.FindObject(TalsaRiaGongUIControl.uiRoot, "HongDian");
		}

		if (gongHuiSomethingScript == null)
		{
			gongHuiSomethingScript = Helper.FindObject(TalsaRiaGongUIControl.uiRoot, "paizi").GetComponent<TalsaRiaGongHuiSomethingScript>();
		}
		if (names == null)
		{
			names = Helper.FindObject(TalsaRiaGongUIControl.uiRoot, "names");
		}

		if (closeBtn == null)
		{
			closeBtn = Helper.FindObject(TalsaRiaGongUIControl.uiRoot, "CloseButton").GetComponent<UIButton>();
		}

		if (paomaPos == null)
		{
			paomaPos = Helper.FindObject(TalsaRiaGongUIControl.uiRoot, "zmdPos").transform;
		}

		if (paihangBtn == null)
		{
			paihangBtn = Helper.FindObject(TalsaRiaGongUIControl.uiRoot, "GHpaihang").GetComponent<UIButton>();
		}

		if (xdzRedPoint == null)
		{
			xdzRedPoint = Helper.FindObject(paihangBtn.gameObject, "GHDXZRedPoint",true);
		}

	}

	/// <summary>
	/// Runs after Awake, possibly while the showguildinfo request is still pending. It registers
	/// the click handlers, sets the sign-in board's idle clip, and jumps to the commander entry
	/// when the game was routed here for a guild small battle.
	/// </summary>
	void Start()
	{
		GameMgr.SetAlreadyOpenUi(ALREADY_OPEN_UI.UI_GUILD);
		FindAllItem();

		EventDelegate.Add(closeBtn.onClick, CloseEvent);

		// The door object may be absent, so it is registered only when assigned.
		if (gongHuiMen != null)
		{
			UI3DButton.Add(gongHuiMen, EnterGongHuiMen);
		}

		UI3DButton.Add(gongHuiWindow, EnterGongHui);
		UI3DButton.Add(gongHuiShop, EnterGongHuiShop);
		UI3DButton.Add(gongHuiSign, EnterGongHuiSign);
		UI3DButton.Add(gongHuiDkp, EnterGongHuiDkp);
		UI3DButton.Add(gongHuiZhiHuiGuan, EnterGongHuiZhiHuiGuan);
		UI3DButton.Add(gongHuiMercenary, EnterGongHuiMercenary);

		//排行榜
		EventDelegate.Add(paihangBtn.onClick, OnHandlePaihangBtn);

		// Sets the board's clip and animaStr from the current sign-in state before any tap can
		// play idle2 on it.
		UpDateSignLingState();

		// On arrival for a small battle the commander panel opens at once. isClick is still false
		// here, so the call is not blocked.
		if (GameMgr.goType == GameMgr.GoType.guildSmallBattle)
		{
			EnterGongHuiZhiHuiGuan();
		}

		RefreshxdzRedPoint();
	}

	/// <summary>
	/// Shows xdzRedPoint when self.ishaveXDZReward is true. Because it reads through self, it does
	/// nothing before Awake or after OnDestroy.
	/// </summary>
	public void RefreshxdzRedPoint()
	{
		if (xdzRedPoint != null && self != null)
		{
			xdzRedPoint.SetActive(self.ishaveXDZReward);
		}
	}
	/// <summary>
	/// Repaints the red dot when the object is re-enabled, because the server reply can change the
	/// flag while the object is inactive.
	/// </summary>
	void OnEnable()
	{
		RefreshxdzRedPoint();
	}


	/// <summary>
	/// Clears the static instance so late replies skip UI work, and drops all UI3DButton
	/// registrations. It also resets EveryDayOpenUi and GameShop so a later visit does not repeat
	/// the auto-open paths in Awake and in the server reply.
	/// </summary>
	void OnDestroy()
	{
		self = null;
		UI3DButton.Clear();
		GameMgr.EveryDayOpenUi = OpenUI.None;
		GameMgr.GameShop = ShopType.None;
	}

	/// <summary>
	/// UI3DButton's per-frame work runs from here, and only while this component is enabled.
	/// </summary>
	void Update()
	{
		UI3DButton.Update();
	}

	/// <summary>
	/// Parameterless callback that Runidle2Anim hands to stopSpecialidle to run partway through the
	/// idle2 clip.
	/// </summary>
	public delegate void Callback();




	//Network 
	public static void GetGongHuiSomethingFromServer(System.Action callback)
	{

		//let the gonghui be accessable when not enter the guild
		if (GuildManager.GetInstance().guildId <= 0)
		{
			// With no guild there is nothing to fetch. The shop opens if it was the pending
			// destination, the plaque is hidden, and callback is not invoked on this path.
			if (GameMgr.GameShop == ShopType.GONGHUISHOP && self != null)
			{
				self.EnterGongHuiShop();
			}
			if (self != null)
			{
				self.UpDateGongHuiPaiZi();
			}
			return;
		}

		// isReqServer blocks overlapping showguildinfo requests and is cleared only when a reply
		// arrives. A caller during that window returns without its callback ever running.
		if (isReqServer)
		{
			return;
		}
		isReqServer = true;

		LitJson.JsonData js = Helper.GetNewJsonWithPlayerId();

		// The reply copies each field that is present into GuildManager (smalltimes goes to the
		// player), so missing keys keep their old values. After storing them it redraws the
		// plaque, runs callback, and opens the shop if pending. A non-zero error shows that
		// error's string and skips all of this.
		Message.Send("showguildinfo", js, (jsd) =>
		{

			isReqServer = false;

			int err = (int)jsd["error"];
			if (err == 0)
			{
				if (jsd.ContainsKey("guildid"))
				{
					GuildManager.GetInstance().guildId = (int)jsd["guildid"];
				}
				if (jsd.ContainsKey("guildname"))
				{
					GuildManager.GetInstance().guildName = (string)jsd["guildname"];
				}
				if (jsd.ContainsKey("guildlv"))
				{
					GuildManager.GetInstance().guildLv = (int)jsd["guildlv"];
				}
				if (jsd.ContainsKey("guildicon"))
				{
					GuildManager.GetInstance().guildIconId = (int)jsd["guildicon"];
				}

				if (jsd.ContainsKey("ownfightstate"))
				{
					GuildManager.GetInstance().ownfightstate = (int)jsd["ownfightstate"];
				}

				if (jsd.ContainsKey("smallfightnum"))
				{
					GuildManager.GetInstance()._maxSmallBattleNum = (int)jsd["smallfightnum"];
				}

				//对XiaoZhanBattle赋值
				if (jsd.ContainsKey("smallfightstate"))
				{
					// smallfightstate and guildfightstate arrive as integers and are cast straight
					// to their enums, so the server's numbers must match the enum values.
					GuildManager.GetInstance().smallFightState = (GuildManager.SmallFightStateEnum)(int)jsd["smallfightstate"];
				}
				if (jsd.ContainsKey("smallfighttimes"))
				{
					GuildManager.GetInstance().smallfighttimes = (int)jsd["smallfighttimes"];
				}
				if (jsd.ContainsKey("smalltimes"))
				{
					GameMgr.GamePlayer.smalltimes = (int)jsd["smalltimes"];
				}

				//对大战battle赋值
				if (jsd.ContainsKey("guildfightstate"))
				{
					GuildManager.GetInstance().guildfightstate = (GuildManager.guildfightstateEnum)(int)jsd["guildfightstate"];
				}

				if (jsd.ContainsKey("guildfightapply"))
				{
					GuildManager.GetInstance().ApplyBattleState = (int)jsd["guildfightapply"];
				}


				if (jsd.ContainsKey("ishavereward") && self != null)
				{
					self.ishaveXDZReward = (int)jsd["ishavereward"] == 1 ? true : false;
					self.RefreshxdzRedPoint();
				}

				//更新Dkp红点
				if (jsd.ContainsKey("dkpreward") && self != null)
				{
					// Any non-zero dkpreward shows the DKP red dot: 2 shows it and 0 hides it.
					UpdateDkpRewardTips((int)jsd["dkpreward"] != 0);
				}

				if (self != null)
				{
					self.UpDateGongHuiPaiZi();
				}
				if (callback != null)
				{
					callback();
				}

				if (GameMgr.GameShop == ShopType.GONGHUISHOP && self != null)
				{
					self.EnterGongHuiShop();
				}
			}
			else
			{
				Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(err));
				Dialog.ShowBox(DataMgr.GetString(err));


			}
		});

	}
	/// <summary>
	/// Loads the zhucheng scene and destroys the persistent UI root, so the next visit's Awake
	/// loads a fresh root.
	/// </summary>
	private void CloseEvent()
	{
		GameMgr.LoadLevel("zhucheng", true);
		TalsaRiaGongUIControl.DestroyUIRoot();
		UI3DButton.Clear();
	}

	/// <summary>
	/// Opens the DKP daily panel for guild members and shows string 92 for everyone else. isClick
	/// is set and cleared within this one call, since nothing here waits.
	/// </summary>
	void EnterGongHuiDkp()
	{
		if (isClick)
		{
			return;
		}
		isClick = true;
		if (GuildManager.GetInstance().guildId > 0)
		{
			TalsaRiaDKPdailyPanel.Create(this);
		}
		else
		{
			Dialog.ShowBox(DataMgr.GetString(92));
		}

		isClick = false;
	}

	/// <summary>
	/// Plays the window's idle2 clip and sends openguild. Errors 0 and 92 both lead to a panel
	/// after SendGongHui's delay. Any other error clears isClick, and 76 also shows string -2024
	/// with the guild entry condition.
	/// </summary>
	void EnterGongHui()
	{
		if (isClick)
		{
			return;
		}
		isClick = true;
		// Uses the overload with time 0, so stopSpecialidle runs no callback and returns the
		// window to idle1 after the full clip length.
		Runidle2Anim(gongHuiWindow, 0f, null);

		LitJson.JsonData json = new LitJson.JsonData();
		json["uid"] = GameMgr.GamePlayer.UID;
		Message.SendAsyn("openguild", json, (json2) =>
		{
			int err = (int)json2["error"];
			if (err == 0 || err == 92)
			{
				var x = SendGongHui(err, json2);
				if (x != null)
				{
					StartCoroutine(x);
				}
			}
			else
			{
				Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(err));
				if (err == 76)
				{
					Dialog.ShowBox(-2024, DataMgr.data_mainCondition.gongHui);
				}
				isClick = false;
			}
		});
	}

	/// <summary>
	/// Waits 0.8 s, then opens the member panel for error 0 or the guild panel for error 92,
	/// passing the openguild reply to either.
	/// </summary>
	IEnumerator SendGongHui(int err, LitJson.JsonData json)
	{
		yield return new WaitForSeconds(0.8f);
		if (gameObject != null)
		{

			if (err == 0)
			{
				TalsaRiaGongHuiMemberPanelScript.Create(json);
			}
			else if (err == 92)
			{
				TalsaRiaGongHuiPanelScript.Create(json);
			}

			isClick = false;
		}
	}

	/// <summary>
	/// Also called from the server reply when GameShop is GONGHUISHOP. It records GONGHUISHOP in
	/// GameShop, and OnDestroy resets GameShop to None.
	/// </summary>
	void EnterGongHuiShop()
	{
		if (isClick)
		{
			return;
		}
		isClick = true;

		if (GuildManager.GetInstance().guildId > 0)
		{
			GameMgr.GameShop = ShopType.GONGHUISHOP;
			UiShopScript.CreateNetWork(true);
		}
		else
		{
			Dialog.ShowBox(DataMgr.GetString(92));
		}
		isClick = false;
	}




	//公会签到界面
	public void EnterGongHuiSign()
	{
		if (isClick)
		{
			return;
		}
		isClick = true;

		if (GuildManager.GetInstance().guildId > 0)
		{
			// The sign-in panel is created halfway through the idle2 clip. Subscribing
			// UpDateSignLingState lets the panel make the board re-read the sign-in state and pick
			// its idle clip again.
			Runidle2Anim(gongHuiSign, () =>
			{
				TalsaRiaGongGuiSignRewardScript guildSign = TalsaRiaGongGuiSignRewardScript.Create();
				guildSign.RefreshSignNumEvent += UpDateSignLingState;
				if (GameMgr.EveryDayOpenUi == OpenUI.guildSignin)
				{
					guildSign.gameObject.AddComponent<TalsaRiaActivityFreshScript>();
				}

				isClick = false;
			});

		}
		else
		{
			Dialog.ShowBox(DataMgr.GetString(92));
			isClick = false;
		}
	}
	//公会雇佣兵界面
	public void EnterGongHuiMercenary()
	{
		if (isClick)
		{
			return;
		}
		isClick = true;


		if (GuildManager.GetInstance().guildId > 0)
		{
			Runidle2Anim(gongHuiMercenary, () =>
			{
				TalsaRiaMercenaryCampScript guildSign = TalsaRiaMercenaryCampScript.Create();
				if (GameMgr.EveryDayOpenUi == OpenUI.guildMercenary)
				{
					guildSign.gameObject.AddComponent<TalsaRiaActivityFreshScript>();
				}
				isClick = false;
			});
		}
		else
		{
			Dialog.ShowBox(DataMgr.GetString(92));
			isClick = false;
		}
	}

	//公会总会馆界面
	public void EnterGongHuiZhiHuiGuan()
	{



		if (isClick)
		{
			return;
		}
		isClick = true;

		if (GuildManager.GetInstance().guildId > 0)
		{
			// selfType 0 or vice master passes true to the battle panel, and every other rank
			// passes false. isClick stays set until stopSpecialidle clears it at the end of the
			// clip.
			Runidle2Anim(gongHuiZhiHuiGuan, () =>
			{
				if ((int)GuildManager.GetInstance().selfType == 0 ||
					GuildManager.GetInstance().selfType == GuildManager.Permissions.Permissions_viceMaster)
				{
					TalsaRiaGonghuiBattlePanelScript.Create(true);
				}
				else
				{
					TalsaRiaGonghuiBattlePanelScript.Create(false);
				}
			});
		}
		else
		{
			Dialog.ShowBox(DataMgr.GetString(92));
			isClick = false;
		}
	}

	/// <summary>
	/// Plays idle2 and schedules stopSpecialidle with the given delay. If there is no model or no
	/// idle2 clip, nothing plays and callback never runs.
	/// </summary>
	void Runidle2Anim(GameObject m_model, float time, Callback callback)
	{
		if (m_model != null)
		{
			AnimationClip modelIdle2 = m_model.animation.GetClip("idle2");

			if (modelIdle2 != null)
			{
				m_model.animation.Play("idle2");
				StartCoroutine(stopSpecialidle(m_model, time, modelIdle2.length, callback));
			}
		}
	}

	/// <summary>
	/// Same as the timed overload, with the delay fixed at half the clip. A 1.2 s idle2 runs
	/// callback at 0.6 s and returns to idle at 1.2 s.
	/// </summary>
	void Runidle2Anim(GameObject m_model, Callback callback)
	{
		if (m_model != null)
		{
			AnimationClip modelIdle2 = m_model.animation.GetClip("idle2");

			if (modelIdle2 != null)
			{
				m_model.animation.Play("idle2");
				StartCoroutine(stopSpecialidle(m_model, modelIdle2.length / 2, modelIdle2.length, callback));
			}
		}
	}

	/// <summary>
	/// Two-stage wait: after time seconds it runs callback, and after the rest of totalTime it
	/// clears isClick and returns the model to idle. The sign-in board resumes animaStr and every
	/// other model resumes idle1.
	/// </summary>
	IEnumerator stopSpecialidle(GameObject m_model, float time, float totalTime, Callback callback)
	{
		yield return new WaitForSeconds(time);
		if (callback != null)
		{
			callback();
		}

		//方案2
		yield return new WaitForSeconds(totalTime - time);

		isClick = false;
		if (m_model == gongHuiSign)
		{
			m_model.animation.Play(animaStr);
		}
		else
		{
			m_model.animation.Play("idle1");
		}
	}

	/// <summary>
	/// Static so it spans instances; true while a showguildinfo request is in flight.
	/// </summary>
	public static bool isReqServer = false;

	/// <summary>
	/// A guild member whose ownSignputState is false gets idle1. Everyone else, including players
	/// with no guild, gets idle2. The choice is stored in animaStr so stopSpecialidle restores the
	/// same clip.
	/// </summary>
	void UpDateSignLingState()
	{
		if (GuildManager.GetInstance().guildId > 0 && !GuildManager.GetInstance().ownSignputState)
		{
			SignLingPlayAnimation("idle1");
			animaStr = "idle1";
		}
		else
		{
			SignLingPlayAnimation("idle2");
			animaStr = "idle2";
		}
	}

	/// <summary>
	/// Plays the clip only when the sign-in board has one with that name; otherwise the board keeps
	/// its current animation.
	/// </summary>
	void SignLingPlayAnimation(string anima)
	{
		if (gongHuiSign != null)
		{
			AnimationClip clip = gongHuiSign.animation.GetClip(anima);

			if (clip != null)
			{
				gongHuiSign.animation.Play(anima);
			}
		}
	}

	//更新公会排子
	public void UpDateGongHuiPaiZi()
	{
		// Shows the plaque and names for guild members and re-runs the plaque's Init so it reads
		// the GuildManager values just stored. Activating an inactive plaque already runs Init
		// through its OnEnable, so the explicit call matters for a plaque that was already active.
		if (GuildManager.GetInstance().guildId > 0)
		{
			gongHuiSomethingScript.gameObject.SetActive(true);
			names.SetActive(true);

			if (TalsaRiaGongHuiSomethingScript.inst != null)
			{
				TalsaRiaGongHuiSomethingScript.inst.Init();
			}
		}
		else
		{
			names.SetActive(false);
			gongHuiSomethingScript.gameObject.SetActive(false);
		}
	}

	//更新dkpTips
	public static void UpdateDkpRewardTips(bool showTips)
	{
		// Static so the server reply can call it; it does nothing when no scene instance exists.
		if (self != null)
		{
			self.gongHuiDkpRewardTips.SetActive(showTips);
		}
	}

	//大门入口
	public void EnterGongHuiMen()
	{
		//检测前置条件是否满足
		var lvNeed = DataMgr.data_mainCondition.longZhu;
		// Compares the player's level with the longZhu condition. With a requirement of 30 and
		// level 25, it shows string -2024 formatted with 30 and stops; otherwise it opens the mine
		// battle panel. This entry does not use isClick.
		if (lvNeed > GameMgr.GamePlayer.LV)
		{
			string tipStr = String.Format(DataMgr.GetString(-2024), lvNeed);
			Dialog.ShowBox(tipStr);
			return;
		}
		MineBattleFightPanelScript.Create();
	}


	//点击排行榜按钮
	public void OnHandlePaihangBtn()
	{
		TalsaRiaQianCengTaPaiMingScript.CreateXDZPaiMing();
	}
}
