/*
 * Battlefield hub window with three mode buttons, a shop button and a close button. Each mode
 * compares a required level from DataMgr.data_mainCondition with the player's LV and shows a
 * formatted message when the player is below it; otherwise it enters the mode, two of them only
 * after a server reply. The new-feature markers are refreshed each time the window is enabled.
 * Start marks the UI as opened and sets the fight type. If GameMgr.GameShop was left at
 * ZHANGCHANG, Start reopens the shop after 0.2 s; closing clears that flag and loads zhucheng.
 */
using LitJson;
using UnityEngine;

public class ZhanChangRoom : MonoBehaviour
{
	public UISprite new1;
	public UISprite new2;
	public UISprite new3;
	public UIButton zgBtn;
	public UIButton alxBtn;
	public UIButton asBtn;
	public UIButton closeBtn;
	public UIButton zhangchangShop;
	public static ZhanChangRoom Create()
	{
		return TalsaRiaMgr.CreateWindow<ZhanChangRoom>("UIs/ZhanChang/Prefabs/Battlefield");
	}
	private void Awake()
	{
		// The refresh component is attached only when the daily open target is the battle screen.
		if (GameMgr.EveryDayOpenUi == OpenUI.Battle)
		{
			base.gameObject.AddComponent<TalsaRiaActivityFreshScript>();
		}
	}
	private void OnEnable()
	{
		new1.gameObject.SetActive(GameMgr.GamePlayer.NeedShowZhanChangNewTips());
		new2.gameObject.SetActive(GameMgr.GamePlayer.NeedShowHeiShiPkNewTips());
		new3.gameObject.SetActive(GameMgr.GamePlayer.NeedShowAoShanNewTips());
	}
	private void OnTouchShop()
	{
		int bmpkShop = DataMgr.data_mainCondition.bmpkShop;
		// An equal level passes: a requirement of 20 with LV 20 opens the shop.
		if (bmpkShop > GameMgr.GamePlayer.LV)
		{
			string msg = string.Format(DataMgr.GetString(-2024), bmpkShop);
			Dialog.ShowBox(msg);
		}
		else
		{
			GameMgr.GameShop = ShopType.ZHANGCHANG;
			UiShopScript.CreateNetWork(true);
		}
	}
	private void Start()
	{
		GameMgr.SetAlreadyOpenUi(8);
		GameMgr.s_fightType = FightType.HeiShiPvp;
		EventDelegate.Add(zgBtn.onClick, OnClickZhanGe);
		EventDelegate.Add(alxBtn.onClick, OnClickALaXi);
		EventDelegate.Add(asBtn.onClick, OnClickAoShan);
		EventDelegate.Add(closeBtn.onClick, OnClose);
		EventDelegate.Add(zhangchangShop.onClick, OnTouchShop);
		if (GameMgr.GameShop == ShopType.ZHANGCHANG)
		{
			// Invoke uses the method name as a string, so renaming OnTouchShop breaks this delayed
			// reopen.
			Invoke("OnTouchShop", 0.2f);
		}
	}
	public void OnClose()
	{
		Main.RefreshShowNewTips();
		// GameShop is reset so the next visit does not reopen the shop.
		GameMgr.LoadLevel("zhucheng", true);
		GameMgr.GameShop = ShopType.None;
	}
	private void OnClickZhanGe()
	{
		int zhanChang = DataMgr.data_mainCondition.zhanChang;
		if (zhanChang > GameMgr.GamePlayer.LV)
		{
			string msg = string.Format(DataMgr.GetString(-2024), zhanChang);
			Dialog.ShowBox(msg);
		}
		else
		{
			JsonData newJsonWithPlayerId = Helper.GetNewJsonWithPlayerId();
			Message.SendCompress("fightgetdata", newJsonWithPlayerId, delegate(JsonData jsd)
			{
				GameMgr.zhanChang.Init(jsd);
				// After the battle data is initialised, unused assets are unloaded and a
				// collection is forced before the scene load.
				Resources.UnloadUnusedAssets();
				System.GC.Collect();
				GameMgr.LoadLevel("ZhanChangZGScene", true);
				GameMgr.GamePlayer.EnterZhanChangRom();
			}, delegate(int err)
			{
				Dialog.ShowBox(DataMgr.GetString(err));
			});
		}
	}
	public void OnClickALaXi()
	{
		int bmpk = DataMgr.data_mainCondition.bmpk;
		if (bmpk > GameMgr.GamePlayer.LV)
		{
			string msg = string.Format(DataMgr.GetString(-2024), bmpk);
			Dialog.ShowBox(msg);
		}
		else
		{
			JsonData newJsonWithPlayerId = Helper.GetNewJsonWithPlayerId();
			Message.Send("showblackstate", newJsonWithPlayerId, delegate(JsonData json)
			{
				if (!Helper.CheckBackMessageError(json))
				{
					return;
				}
				int blackPkHp = (int)json["blackpkhp"];
				// Losses are the configured count minus the remaining hp: a count of 3 with
				// blackpkhp 1 gives 2.
				GameMgr.blackMarkLost = DataMgr.illegalMarketLostCount - (int)json["blackpkhp"];
				GameMgr.blackMarkWin = (int)json["blackpkwin"];
				GameMgr.blackMarkTickType = (GameMgr.blackMarkTickTypeEnum)(int)json["blackusetype"];
				bool hasReward = ((int)json["havereward"] != 0) ? true : false;
				GameMgr.GamePlayer.Blackpktimes = (int)json["blackpktimes"];
				// With no hp left, a pending reward opens the reward panel; otherwise the
				// black-market screen opens, and closing it refreshes the new2 marker.
				if (blackPkHp == 0)
				{
					if (!hasReward)
					{
						GameMgr.GamePlayer.EnterHeiShi();
						TalsaRiaBlackmarketScript.Create(this).CloseEvent += delegate
						{
							new2.gameObject.SetActive(GameMgr.GamePlayer.NeedShowHeiShiPkNewTips());
						};
					}
					else
					{
						HeiShiShowPanelScript.CreateReward(this, GameMgr.blackMarkWin, blackPkHp);
					}
				}
				else if (hasReward && (GameMgr.blackMarkWin == 6 || blackPkHp == 0))
				{
					HeiShiShowPanelScript.CreateReward(this, GameMgr.blackMarkWin, blackPkHp);
				}
				else
				{
					HeiShiShowPanelScript.Create(this, GameMgr.blackMarkWin, blackPkHp);
				}
			});
		}
	}
	private void OnClickAoShan()
	{
		int aoShan = DataMgr.data_mainCondition.aoShan;
		if (aoShan > GameMgr.GamePlayer.LV)
		{
			string msg = string.Format(DataMgr.GetString(-2024), aoShan);
			Dialog.ShowBox(msg);
		}
		else
		{
			GameMgr.GamePlayer.EnterAoShanRom();
			GiftBossLvChoosePanelScript.Create();
		}
	}
}
