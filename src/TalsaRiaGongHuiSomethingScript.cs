/*
 * Fills the guild plaque from GuildManager: guild level, icon sprite, name, and the visibility and
 * counters of the big and small guild battle buttons. Init runs on every OnEnable and is also
 * called through the static inst after new server data arrives. It only reads GuildManager, so it
 * can run before Start wires the buttons.
 */
using UnityEngine;
public class TalsaRiaGongHuiSomethingScript : MonoBehaviour
{

	/// <summary>
	/// Set in Awake and cleared in OnDestroy; exposed read-only through inst.
	/// </summary>
	private static TalsaRiaGongHuiSomethingScript ins = null;
	public static TalsaRiaGongHuiSomethingScript inst
	{
		get
		{
			return ins;
		}
	}

	//公会测试按钮
	public UIButton testBtn;

	public UILabel gLv;
	public UISprite gIcon;
	public UILabel gName;
	public UIButton battleBtn;

	//公会战入口
	public UIButton gonghuiSmallBattleBtn;
	public UILabel num;
	public UILabel small_num;

	public void RefreshIcon()
	{
		// The icon id is used as the sprite name, so icon 3 selects the sprite named "3".
		gIcon.spriteName = GuildManager.GetInstance().guildIconId.ToString();
	}

	void OnDestroy()
	{
		ins = null;
	}


	void Awake()
	{
		ins = this;
	}

	void OnEnable()
	{
		Init();
	}

	void Start()
	{
		EventDelegate.Add(battleBtn.onClick, BattleEvent);
		EventDelegate.Add(testBtn.onClick, OnTouchtestBtn);

		//公会战按钮
		EventDelegate.Add(gonghuiSmallBattleBtn.onClick, OnTouchGonghuiSmallBattleBtn);
	}

	public void Init()
	{
		SetGongHuiLv();
		RefreshIcon();
		gName.text = GuildManager.GetInstance().guildName;
		BattleState();
		LittleBattleState();
	}
	private void SetGongHuiLv() 
	{
		gLv.text = string.Format(DataMgr.GetString(-2029),GuildManager.GetInstance().guildLv);
	}

	/// <summary>
	/// Refuses while the state is Show. Otherwise it unloads unused assets and forces a garbage
	/// collection before loading the guild battle scene asynchronously.
	/// </summary>
	private void BattleEvent ()
	{
		if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.Show)
		{
			Dialog.ShowBox("尚未开启公会战");
			return;
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		Application.LoadLevelAsync("gonghuizhanScence");
	}


	//公会大战入口显示
	public void BattleState()
	{
		// The button shows only in ready or battle. The counter shows ownfightstate only during
		// battle and only when it is not negative: battle with 3 shows "3", while ready or -1
		// hides it.
		if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.ready || 
			GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.battle)
		{
			battleBtn.gameObject.SetActive(true);

			if (GuildManager.GetInstance().ownfightstate < 0 || GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.ready)
			{
				num.gameObject.SetActive(false);
				num.text = "0";
			}
			else 
			{
				num.gameObject.SetActive(true);
				num.text = GuildManager.GetInstance().ownfightstate.ToString();
			}
		}
		else
		{
			battleBtn.gameObject.SetActive(false);
		}
	}

	//公会大战入口的测试按钮
	private void OnTouchtestBtn()
	{
		//战斗礼包测试
		TalsaRiaArenaRankDialog.CreateGongHuiActive();
	}
	//公会小战入口显示

	public void LittleBattleState()
	{
		// Same pattern for the small battle: the button appears only in battle, and the counter
		// hides only when smallfighttimes is negative, so 0 still shows "0".
		if (GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
		{
			gonghuiSmallBattleBtn.gameObject.SetActive(true);

			if (GuildManager.GetInstance().smallfighttimes < 0)
			{
				small_num.gameObject.SetActive(false);
				small_num.text = "0";
			}
			else 
			{
				small_num.gameObject.SetActive(true);
				small_num.text = GuildManager.GetInstance().smallfighttimes.ToString();
			}
		}
		else 
		{
			gonghuiSmallBattleBtn.gameObject.SetActive(false);
		}
	}


	public void OnTouchGonghuiSmallBattleBtn()
	{
		// Hands this plaque's GameObject to the small-battle panel.
		TalsaRiaGhXiaoBattlePanelScript.Create(gameObject);
	}
}
