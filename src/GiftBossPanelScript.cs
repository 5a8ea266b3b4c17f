/*
 * Shows a boss-challenge window built from server JSON: a row of boss cells, the remaining attempt
 * count, the reroll price and a countdown to the next server refresh. Create either uses JSON the
 * caller supplies or first fetches it with "boss_show". The first created panel is kept in the
 * static ins until it is destroyed. RefreshUI redraws everything from infoJsd and resets the
 * selection, and touching a cell selects it and enables the sweep and attack buttons according to
 * its stars and battle state. Rerolls and attempt purchases go through a confirm dialog and then a
 * server request, whose reply becomes the new data or attempt count.
 */
using System;
using LitJson;
using UnityEngine;

public class GiftBossPanelScript : MonoBehaviour
{
	[HideInInspector]
	public static GiftBossPanelScript ins;

	public UILabel LastTimeLbl;

	public UILabel shenwangStr;

	public UILabel shenwangNum;

	public UILabel shenyuStr;

	public UILabel shenyuNum;

	public UILabel title;

	public UILabel refreshNeedCy;

	public UIButton closeBtn;

	public UIButton shaodangBtn;

	public UIButton changeBtn;

	public UIButton attackBtn;

	public UIButton addContBtn;

	public GiftBossCellScript[] tagInfos;

	public float[] changeBossAnimTime;

	public float changeIconInterval = 0.1f;

	/// <summary>
	/// Index into tagInfos of the selected cell, or DataMgr.invalidValue when nothing is selected;
	/// ShaoDang and Attack do nothing while it holds that value.
	/// </summary>
	private int selectIndex = DataMgr.invalidValue;

	private int haveChooseLv;

	private JsonData infoJsd;

	/// <summary>
	/// False until the first OnEnable, so the first enable skips the redraw that Start performs,
	/// while each later re-enable redraws the panel.
	/// </summary>
	private bool needRefresh;

	public UIButton shuoMingBtn;

	/// <summary>
	/// Set only by HandlerOnTouchGiftBossCell, when the selected cell has all its stars and is not
	/// in battle; RefreshUI clears it.
	/// </summary>
	private bool canShaoDang;

	[HideInInspector]
	public bool isBattleing;

	/// <summary>
	/// Seconds left until the server refresh time; RefreshTime counts it down once per second.
	/// </summary>
	private double timeCha;

	private static Action<JsonData> awa;

	/// <summary>
	/// Crystal price quoted by "boss_buytimes_ask" and checked against the player's crystals before
	/// "boss_buytimes" is sent.
	/// </summary>
	private int buyCountNeedCy;

	/// <summary>
	/// With a null jsd, the window is created only after "boss_show" succeeds, and haveChooseLv
	/// then comes from the reply's "havechoose" instead of ChooseLv; on a server error no window
	/// appears.
	/// </summary>
	public static void Create(int ChooseLv, JsonData jsd)
	{
		if (jsd == null)
		{
			ReqDataFromServer(delegate(JsonData result)
			{
				GiftBossPanelScript panel2 = TalsaRiaMgr.CreateWindow<GiftBossPanelScript>("UIs/ZhanChang/Prefabs/GiftBoss");
				panel2.haveChooseLv = (int)result["havechoose"];
				panel2.infoJsd = result;
				// Only the first live panel becomes ins; OnDestroy clears it so that the next
				// panel created takes its place.
				if (ins == null)
				{
					ins = panel2;
				}
			});
			return;
		}
		GiftBossPanelScript panel = TalsaRiaMgr.CreateWindow<GiftBossPanelScript>("UIs/ZhanChang/Prefabs/GiftBoss");
		panel.haveChooseLv = ChooseLv;
		panel.infoJsd = jsd;
		if (ins == null)
		{
			ins = panel;
		}
	}

	/// <summary>
	/// Sends "boss_show" for the current player and passes the reply to callBackFunc only when
	/// "error" is 0; otherwise it shows the message for that error code.
	/// </summary>
	private static void ReqDataFromServer(Action<JsonData> callBackFunc)
	{
		JsonData jsonData = Helper.GetNewJsonWithPlayerId();
		Message.Send("boss_show", jsonData, delegate(JsonData jsd)
		{
			int num = (int)jsd["error"];
			if (num == 0)
			{
				if (callBackFunc != null)
				{
					callBackFunc(jsd);
				}
			}
			else
			{
				Dialog.ShowBox(DataMgr.GetString(num));
			}
		});
	}

	/// <summary>
	/// Sends "boss_refresh"; on success it updates the main icons, loads the reply into the open
	/// panel with the reroll animation, and then runs callBackFunc.
	/// </summary>
	private static void ReqDataFromServerNeedMoney(Action<JsonData> callBackFunc)
	{
		JsonData jsonData = Helper.GetNewJsonWithPlayerId();
		Message.Send("boss_refresh", jsonData, delegate(JsonData jsd)
		{
			int num = (int)jsd["error"];
			if (num == 0)
			{
				TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
				if (ins != null)
				{
					ins.infoJsd = jsd;
					ins.RefreshUI(true);
				}
				if (callBackFunc != null)
				{
					callBackFunc(jsd);
				}
			}
			else
			{
				Dialog.ShowBox(DataMgr.GetString(num));
			}
		});
	}

	/// <summary>
	/// Clearing ins makes the static server callbacks skip a destroyed panel, and cancelling
	/// RefreshTime stops the countdown.
	/// </summary>
	private void OnDestroy()
	{
		ins = null;
		CancelInvoke("RefreshTime");
	}

	private void OnEnable()
	{
		if (needRefresh)
		{
			// Clears isBattleing; while it is true, RefreshTime skips its tick.
			ins.isBattleing = false;
			RefreshUI(false);
		}
		needRefresh = true;
	}

	public void SetInfo(JsonData newInfo)
	{
		infoJsd = newInfo;
	}

	/// <summary>
	/// With runAnim true, each active cell plays its random-icon animation for its own duration
	/// from changeBossAnimTime before showing the new boss; with false, the cells are filled
	/// directly. Every redraw also clears the selection and greys the sweep and attack buttons.
	/// </summary>
	private void RefreshUI(bool runAnim)
	{
		RefreshCoutStrAndBtn((int)infoJsd["times"]);
		refreshNeedCy.text = ((int)infoJsd["needcrystal"]).ToString();
		JsonData jsonData = infoJsd["bosslevel"];
		// When "bosslevel" is not an array, it is reparsed from its JSON text so that it can be
		// indexed.
		if (!jsonData.IsArray)
		{
			jsonData = JsonMapper.ToObject(jsonData.ToString());
		}
		// Cells are filled by position, so tagInfos and changeBossAnimTime need at least as many
		// entries as the "bosslevel" array.
		for (int i = 0; i < jsonData.Count; i++)
		{
			tagInfos[i].index = i;
			if (runAnim && tagInfos[i].gameObject.activeSelf)
			{
				tagInfos[i].RunRandAnim(changeBossAnimTime[i], jsonData[i], changeIconInterval);
			}
			else
			{
				tagInfos[i].Refresh(jsonData[i]);
			}
			tagInfos[i].SetNoSelect();
			// The touch handler is attached once per cell, on the first redraw.
			if (tagInfos[i].callBack == null)
			{
				tagInfos[i].callBack = HandlerOnTouchGiftBossCell;
			}
			InitBtnState();
			selectIndex = DataMgr.invalidValue;
			canShaoDang = false;
		}
		// timeCha is the seconds from "nowdate" to "refresh" plus one, so a 300-second gap gives
		// 301. The old repeating timer is cancelled first so that only one countdown runs.
		if (infoJsd.ContainsKey("nowdate"))
		{
			string btimeStr = (string)infoJsd["nowdate"];
			string stimeStr = (string)infoJsd["refresh"];
			CancelInvoke("RefreshTime");
			DateTime sDate = Helper.FormatStringTimeToDateTime(btimeStr, new char[] { '-' });
			DateTime bDate = Helper.FormatStringTimeToDateTime(stimeStr, new char[] { '-' });
			TimeSpan cha = bDate - sDate;
			timeCha = cha.TotalSeconds + 1.0;
			InvokeRepeating("RefreshTime", 0f, 1f);
		}
	}

	/// <summary>
	/// The buy-attempts button is shown only when no attempts remain.
	/// </summary>
	private void RefreshCoutStrAndBtn(int count)
	{
		shenyuNum.text = count.ToString();
		addContBtn.gameObject.SetActive(count == 0);
	}

	/// <summary>
	/// Runs once per second and does nothing while isBattleing is true. When the countdown reaches
	/// zero, it refetches "boss_show" and redraws with the animation instead of updating the label.
	/// </summary>
	private void RefreshTime()
	{
		if (isBattleing)
		{
			return;
		}
		if (timeCha <= 0.0)
		{
			ReqDataFromServer(delegate(JsonData jsd)
			{
				infoJsd = jsd;
				RefreshUI(true);
			});
			return;
		}
		LastTimeLbl.text = string.Format(DataMgr.GetString(-2055), Helper.FormatSecondTimeToString((int)timeCha));
		timeCha -= 1.0;
	}

	/// <summary>
	/// Greys both action buttons; a cell touch re-colours them.
	/// </summary>
	private void InitBtnState()
	{
		Helper.SetButtonBackGropuImageBlackColor(shaodangBtn);
		Helper.SetButtonBackGropuImageBlackColor(attackBtn);
	}

	private void InitString()
	{
		title.text = DataMgr.GetString(5775);
		shenyuStr.text = DataMgr.GetString(5776);
		shaodangBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5777);
		attackBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5778);
		changeBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5779);
		shuoMingBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5797);
	}

	/// <summary>
	/// Destroys the window and sets the global fight type back to PVE.
	/// </summary>
	private void Close()
	{
		UnityEngine.Object.Destroy(base.gameObject);
		GameMgr.s_fightType = FightType.PVE;
	}

	private void Start()
	{
		EventDelegate.Add(closeBtn.onClick, Close);
		EventDelegate.Add(shaodangBtn.onClick, ShaoDang);
		EventDelegate.Add(changeBtn.onClick, Change);
		EventDelegate.Add(attackBtn.onClick, Attack);
		EventDelegate.Add(addContBtn.onClick, OnTouchAddContBtn);
		EventDelegate.Add(shuoMingBtn.onClick, OnTouchShuoMingBtn);
		InitString();
		RefreshUI(false);
	}

	/// <summary>
	/// Sweeps the selected boss only when a cell is selected and canShaoDang is set. The reply
	/// replaces infoJsd, redraws the panel without animation, and updates the bags and main icons.
	/// </summary>
	private void ShaoDang()
	{
		if (selectIndex != DataMgr.invalidValue && canShaoDang)
		{
			GiftBossCellScript giftBossCellScript = tagInfos[selectIndex];
			if (giftBossCellScript.IsBattle())
			{
				Dialog.ShowBox(DataMgr.GetString(5787));
			}
			else
			{
				TalsaRiaFightSweepScript.SaoDangBoss(base.gameObject, selectIndex, delegate(JsonData jsd)
				{
					infoJsd = jsd;
					RefreshUI(false);
					GameMgr.GamePlayer.UpdatePlayerBags(jsd);
					TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
				});
			}
		}
	}

	/// <summary>
	/// Opens a confirm dialog showing the reroll price. The handler is removed before it is added,
	/// so it is subscribed to that dialog only once.
	/// </summary>
	private void Change()
	{
		TalsaRiaShopRefeshScript talsaRiaShopRefeshScript = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.UseCystalRefreshBossFigh, ((int)infoJsd["needcrystal"]).ToString());
		talsaRiaShopRefeshScript.OnClickSureDelegateEvent -= HandlerUseCystalRefreshBossFigh;
		talsaRiaShopRefeshScript.OnClickSureDelegateEvent += HandlerUseCystalRefreshBossFigh;
	}

	/// <summary>
	/// Checks crystals locally before calling "boss_refresh"; after the reply is applied, the
	/// buttons are greyed and every cell is deselected.
	/// </summary>
	private void HandlerUseCystalRefreshBossFigh(TalsaRiaShopRefeshScript sc)
	{
		if (GameMgr.GamePlayer.CRYSTAL < (int)infoJsd["needcrystal"])
		{
			Dialog.ShowBox(DataMgr.GetString(30));
		}
		else
		{
			ReqDataFromServerNeedMoney(delegate
			{
				InitBtnState();
				CloseAllTagInfos();
			});
		}
	}

	/// <summary>
	/// Stores the selected cell's level id in the game data and opens the formation screen for a
	/// boss fight at this panel's depth.
	/// </summary>
	private void Attack()
	{
		if (selectIndex != DataMgr.invalidValue)
		{
			GiftBossCellScript giftBossCellScript = tagInfos[selectIndex];
			if (giftBossCellScript.IsBattle())
			{
				Dialog.ShowBox(DataMgr.GetString(5787));
				return;
			}
			GameMgr.gameData.levelId = giftBossCellScript.levelId;
			Log.d("begin boss fight levelId = " + giftBossCellScript.levelId);
			UiFormation.CreateBossFight(base.gameObject.GetComponentInParent<UIPanel>().depth, selectIndex);
		}
	}

	private void CloseAllTagInfos()
	{
		GiftBossCellScript[] array = tagInfos;
		foreach (GiftBossCellScript giftBossCellScript in array)
		{
			giftBossCellScript.SetNoSelect();
		}
	}

	/// <summary>
	/// Returns the JSON of the first selected cell, or null when no cell is selected.
	/// </summary>
	private JsonData GetSelectJson()
	{
		GiftBossCellScript[] array = tagInfos;
		foreach (GiftBossCellScript giftBossCellScript in array)
		{
			if (giftBossCellScript.IsSelect())
			{
				return giftBossCellScript.GetSelectJson();
			}
		}
		return null;
	}

	/// <summary>
	/// Asks the server for the price of extra attempts, stores it in buyCountNeedCy for the confirm
	/// handler, and opens a confirm dialog showing it.
	/// </summary>
	private void OnTouchAddContBtn()
	{
		JsonData jsonData = Helper.GetNewJsonWithPlayerId();
		Message.Send("boss_buytimes_ask", jsonData, delegate(JsonData jsd)
		{
			int error = (int)jsd["error"];
			if (error == 0)
			{
				buyCountNeedCy = (int)jsd["needcrystal"];
				TalsaRiaShopRefeshScript talsaRiaShopRefeshScript = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.UseCystalRefreshBossFighCount, buyCountNeedCy.ToString());
				talsaRiaShopRefeshScript.OnClickSureDelegateEvent -= HandlerUseCystalRefreshBossFighCount;
				talsaRiaShopRefeshScript.OnClickSureDelegateEvent += HandlerUseCystalRefreshBossFighCount;
				TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			}
			else
			{
				Dialog.ShowBox(DataMgr.GetString(error));
			}
		});
	}

	/// <summary>
	/// Deselects every cell and records index. Sweeping needs full stars (starsData equal to the
	/// stars array length) and no battle, while attacking needs only no battle. For example, a cell
	/// with 3 of 3 stars enables both buttons, and one with 2 of 3 enables only attack.
	/// </summary>
	private void HandlerOnTouchGiftBossCell(GiftBossCellScript cell, int index)
	{
		for (int i = 0; i < tagInfos.Length; i++)
		{
			tagInfos[i].SetNoSelect();
			if (i == index)
			{
				selectIndex = i;
			}
		}
		GiftBossCellScript giftBossCellScript = tagInfos[selectIndex];
		cell.Select();
		if (cell.starsData == cell.stars.Length && !giftBossCellScript.IsBattle())
		{
			Helper.SetButtonBackGropuImageWhiteColor(shaodangBtn);
			canShaoDang = true;
		}
		else
		{
			Helper.SetButtonBackGropuImageBlackColor(shaodangBtn);
			canShaoDang = false;
		}
		if (giftBossCellScript.IsBattle())
		{
			Helper.SetButtonBackGropuImageBlackColor(attackBtn);
		}
		else
		{
			Helper.SetButtonBackGropuImageWhiteColor(attackBtn);
		}
	}

	private void OnTouchShuoMingBtn()
	{
		// Opens the rules popup two depth levels above this panel.
		TalsaRiaGongHuiSomeStateScript.CreateWithDepth(5785, 5786, GetComponent<UIPanel>().depth + 2);
	}

	/// <summary>
	/// On success, updates the attempt count and re-applies the current selection. Error 5788
	/// closes this panel and opens the level-choice panel instead.
	/// </summary>
	private void HandlerUseCystalRefreshBossFighCount(TalsaRiaShopRefeshScript sc)
	{
		if (GameMgr.GamePlayer.CRYSTAL < buyCountNeedCy)
		{
			Dialog.ShowBox(DataMgr.GetString(30));
			return;
		}
		JsonData jsonData = Helper.GetNewJsonWithPlayerId();
		Message.Send("boss_buytimes", jsonData, delegate(JsonData jsd)
		{
			int num = (int)jsd["error"];
			if (num == 0)
			{
				TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
				int count = (int)jsd["times"];
				RefreshCoutStrAndBtn(count);
				if (selectIndex != DataMgr.invalidValue)
				{
					HandlerOnTouchGiftBossCell(tagInfos[selectIndex], selectIndex);
				}
			}
			else if (num == 5788)
			{
				Dialog.ShowBox(DataMgr.GetString(num));
				Close();
				GiftBossLvChoosePanelScript.Create();
			}
			else
			{
				Dialog.ShowBox(DataMgr.GetString(num));
			}
		});
	}
}
