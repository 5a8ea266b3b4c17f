/*
 * Create asks the server for the current activity's status with a "bombshow" message. On success
 * it builds this window from the reply and enters the bomb or XuKong room. For WuQiKu it opens the
 * difficulty selector instead and hides the portal's close and shop buttons until that selector
 * closes. Start picks a level id, builds the monster formation preview, fills the texts and runs a
 * one-second countdown while a cooldown remains. GameMgr.BombActivity carries the remaining tries
 * back after a fight; OnEnable reads it and then resets it to -1.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

/// <summary>
/// Entry screen for a limited-entry activity chosen by TalsaRiaNewActivityScript.activityType. It shows
/// remaining tries, power cost and cooldown, then opens the formation.
/// </summary>
public class TalsaRiaActivityChildScript : MonoBehaviour 
{
    /// <summary>
    /// Level whose monster formation is previewed in Start and written to GameMgr.gameData when
    /// entering.
    /// </summary>
    [HideInInspector]
	private int levelId;
	public UIButton close;
	public UIButton enter;
	public GameObject parent;
	public UILabel infor;
	public UILabel title;
	public UILabel time;
	public UILabel count;
	public UILabel powerCount;

	/// <summary>
	/// Cooldown seconds left. CountDownTime lowers it once per second, and entry is blocked while
	/// the countdown label is visible.
	/// </summary>
	private int seconds;
	private int _count;
	private int _maxCount;
	private int _power;

	/// <summary>
	/// Used only for WuQiKu, where Start copies it into levelId.
	/// </summary>
	[HideInInspector]
	public int LevelId;

	/// <summary>
	/// Instantiates the prefab variant matching the activity type's numeric value, then copies the
	/// cooldown, tries, max tries and power cost from the reply. Start reads these fields to fill
	/// the labels and start the countdown.
	/// </summary>
	public static TalsaRiaActivityChildScript CreateScript(JsonData json)
	{
		TalsaRiaActivityChildScript obj = TalsaRiaMgr.CreateWindow<TalsaRiaActivityChildScript>(string.Format("UIs/NewActivity/activityChild_{0}",(int)TalsaRiaNewActivityScript.activityType));
		obj.seconds = (int)json["stillneedsecond"];
		obj._count = (int)json["boompktimes"];
		obj._maxCount = (int)json["maxboompktimes"];
		obj._power = (int)json["needpower"];
		return obj;
	}

	public static void Create(GameObject parent)
	{
		JsonData json = Helper.GetNewJsonWithPlayerId();
		json["type"] = (int)TalsaRiaNewActivityScript.activityType;
		// The callback runs when the reply arrives. A non-zero error is shown as its localized
		// string.
		Message.Send ("bombshow", json, (JsonData jsonData) => {
			int err1 = (int)jsonData["error"];
			if (err1 == 0)
			{
				if (TalsaRiaNewActivityScript.activityType != TalsaRiaNewActivityScript.ActivityType.WuQiKu)
				{
					CreateScript (jsonData);
					if (TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.XuKong)
					{
						GameMgr.GamePlayer.EnterXuKongRom ();
					}
					else
					{
						GameMgr.GamePlayer.EnterBomRom ();
					}
				}
				else
				{
					// WuQiKu skips this window and opens the difficulty selector with the
					// remaining tries. The portal's close and shop buttons are hidden here and
					// shown again by the selector's close event.
					var select = TalsaRiaSelectDiffScript.CreateWuQiKu((int)jsonData ["boompktimes"]);
					var port = GameObject.Find ("UI Root").GetComponent<NfPortalLogic> ();
					port.close.gameObject.SetActive (false);
					GameObject.Find ("UI Root").GetComponent<NfPortalLogic> ().shopBtn.gameObject.SetActive (false);
					select.OnColseClickEvent += delegate() {
						var port2 = GameObject.Find ("UI Root").GetComponent<NfPortalLogic> ();
						port2.close.gameObject.SetActive (true);
						port2.shopBtn.gameObject.SetActive (true);
					};
					GameMgr.GamePlayer.EnterWuQiKu ();
				}
				if (GameMgr.EveryDayOpenUi == OpenUI.BomGame)
				{
					GameMgr.IsHaveEveryDayActivity = true;
				}

				// parent is the object passed to Create. Its tips are refreshed only when it
				// carries TalsaRiaNewActivityScript.
				TalsaRiaNewActivityScript newparent = parent.GetComponent<TalsaRiaNewActivityScript>();
				if (newparent != null)
				{
					newparent.RefreshShowTips();
				}
			}
			else
			{
				Dialog.ShowBox(DataMgr.GetString(err1));
			}
		});

	}

	void OnEnable()
	{
		// A value of 0 or more is the try count left by the result screen after a fight, and
		// UpDateCount consumes it.
		if (GameMgr.BombActivity >= 0)
		{
			UpDateCount();
		}
		
		// Coming back with the formation flag set re-runs the entry checks straight away.
		if (GameMgr.FightOpenUi == OpenUI.formation)
		{
			OnEnter();
		}
	}

	void Start ()
	{
		GameMgr.s_fightType = FightType.HuoDong;
        if (TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.Bomb)
        {
            GameMgr.SetAlreadyOpenUi(11);
            UiFormation.s_entryScene = UiFormation.entryScene.Bomo;
        }
        else if (TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.XuKong)
        {
            GameMgr.SetAlreadyOpenUi(10);
            UiFormation.s_entryScene = UiFormation.entryScene.XuKong;
        }
        else if (TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.WuQiKu)
        {
            UiFormation.s_entryScene = UiFormation.entryScene.WuQiKu;
        }

		EventDelegate.Add (close.onClick, new EventDelegate.Callback (Close));
		EventDelegate.Add (enter.onClick, new EventDelegate.Callback (OnEnter));
		if (TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.Bomb)
		{
			// Random.Range with ints excludes the upper bound, so Bomb picks a level from 30001 to
			// 30010 and XuKong from 31001 to 31010.
			levelId = 30000+Random.Range(1,11);
		}
		else if (TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.XuKong)
		{
			levelId = 31000+Random.Range(1,11);
		}
		else if (TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.WuQiKu)
		{
			levelId = LevelId;
		}
		List<Hero> heros = ConfigFightData.GetMonsterZhenXing(levelId, 0, FightType.HuoDong);
		TalsaRiaHerosFormationScript.Create(heros, parent, false);
		InfoData();
		init();

		// Cancelling first keeps a repeated call from running two timers at once.
		CancelInvoke("CountDownTime");
		if (seconds > 0)		
			InvokeRepeating("CountDownTime", 0.0f, 1.0f);
		else
			time.gameObject.SetActive(false);
	}

	void init()
	{
		initCount ();

		powerCount.text = _power.ToString();
	}

	void initCount()
	{
		count.text = string.Format("{0}/{1}", _count, _maxCount);
	}

	/// <summary>
	/// Takes the try count and resets BombActivity to -1 so the value is used once. It then
	/// restarts the countdown from the configured cooldown.
	/// </summary>
	void UpDateCount()
	{
		_count = GameMgr.BombActivity;
		initCount();
		GameMgr.BombActivity = -1;
		seconds = DataMgr.GetBombActivityCdTime();
		CancelInvoke("CountDownTime");
		InvokeRepeating("CountDownTime", 0.0f, 1.0f);
	}

	void CountDownTime()
	{
		// The last visible tick shows 0 and moves seconds to -1. The label hides only on the next
		// tick, so entry stays blocked for one more second.
		if (seconds < 0)
		{
			time.gameObject.SetActive(false);
			return;
		}
		else
		{
			time.gameObject.SetActive(true);
			time.text = string.Format(DataMgr.GetString(-2055), Helper.FormatSecondTimeToString(seconds));
			seconds--;
		}
	}

	void Close ()
	{
		Destroy (gameObject);
	}

	void OnEnter()
	{
		// Cleared first so that OnEnable does not enter again on the next activation.
		GameMgr.FightOpenUi = OpenUI.None;

		// The checks run in this order: no tries left, then cooldown still showing, then too
		// little power. Too little power opens the power purchase window, which reports the
		// crystals spent when the player confirms.
		if (_count <= 0)
		{
			Dialog.ShowBox(DataMgr.GetString(67));
			return;
		}
		if (time.gameObject.activeSelf)
		{
			Dialog.ShowBox(DataMgr.GetString(63));
			return;
		}
		if (GameMgr.GamePlayer.POWER < _power)
		{
			TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.RefeshPower).OnClickSureDelegateEvent += delegate(TalsaRiaShopRefeshScript obj) {
				StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.BuyPower, obj.useNum);
			};
			return;
		}

		GameMgr.gameData.levelId = levelId;
		UiFormation.Create();
	}

	void InfoData()
	{
		// An activity type not listed below leaves both ids at 0, and string 0 is then looked up.
		int t_str_id = 0;
		int t_str_id2 = 0;
		switch (TalsaRiaNewActivityScript.activityType) {
		case TalsaRiaNewActivityScript.ActivityType.Bomb:
			t_str_id = -2053;
			t_str_id2 = -2118;
			break;
		case TalsaRiaNewActivityScript.ActivityType.XuKong:
			t_str_id = -2117;
			t_str_id2 = -2116;
			break;
		case TalsaRiaNewActivityScript.ActivityType.WuQiKu:
			t_str_id = -2150;
			t_str_id2 = -2149;
			break;
		default:
		break;
		}
		infor.text = DataMgr.GetString(t_str_id);
		title.text = DataMgr.GetString(t_str_id2);
	}
}
