/*
 * Drives one row of the seven-day promotion panel. A static Create*Cell factory loads the prefab
 * variant that fits the reward count and sets cellShowType, runScript, and either pData or data,
 * rewardlList and day. When Unity calls Start, the go button is wired to raise touchGobtnEvent and
 * RefreshUI runs. RefreshUI switches on cellShowType to fill the icon slots from JSON reward
 * fields and set the labels, then calls the matching Refresh*Btn. That method sets the button from
 * runScript.state and may add a SevenDayUnfinishedScript overlay.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
 
public class SevenDayCellScript : MonoBehaviour
{
	/// <summary>
	/// Icon slots are filled in order by RefreshUI. How many are used depends on cellShowType and
	/// the reward count, and unused slots are never touched.
	/// </summary>
	public UiSingleEuip iconShow1 ;
	public UiSingleEuip iconShow2 ;
	public UiSingleEuip iconShow3 ;
	public UiSingleEuip iconShow4 ;
	/// <summary>
	/// Task cells show data.info here, buy cells the formatted half price, and top-up cells the
	/// formatted TotalTopUp.
	/// </summary>
	public UILabel moneyStr ;
	/// <summary>
	/// Set only for buy cells, to twice HalfPriceBuy. For example, HalfPriceBuy 30 gives 60.
	/// </summary>
	public UILabel sourceMoneyStr ;
	/// <summary>
	/// Set only for buy cells, from the first HPitem entry's id and its quality colour.
	/// </summary>
	public UILabel itemNameString ;
	public UILabel showStr ;
	/// <summary>
	/// Clicks on this button raise touchGobtnEvent, wired in Start. Every Refresh*Btn decides its
	/// visibility and label.
	/// </summary>
	public UIButton goBtn ;

	[HideInInspector]
	public SevendayData data ;
	[HideInInspector]
	public PromotionData pData;
	[HideInInspector]
	public SvenDayPanelScript.TaskRunInfo runScript ;

	/// <summary>
	/// Records which factory built the cell. It selects both the RefreshUI branch and the button
	/// refresh method.
	/// </summary>
	public enum showtype
	{
		freeGet = 0,
		chongZhi = 1,
		Task = 2,
		buyCell = 3,
		hero = 4,
	}

	[HideInInspector]
	public showtype cellShowType ;
	[HideInInspector]
	public List<ItemReward> rewardlList ;

	[HideInInspector]
	public event Action<SevenDayCellScript> touchGobtnEvent;
	/// <summary>
	/// Set only by CreateTaskCell. Compared with openserverday when pData is null.
	/// </summary>
	int day = DataMgr.invalidValue;

	/// <summary>
	/// Turns a task record into rewards. cardid is parsed either as a list of [id, num] pairs or as
	/// one flat [id, num] pair. Then one entry is appended for each positive numeric field, with a
	/// fixed item id, in the order below. For example, cardid "[[101,2]]" with gamecoin 500 and
	/// everything else zero gives (101,2) then (69998,500).
	/// </summary>
	static List<ItemReward> GetRewardList(SevendayData data)
	{
		List<ItemReward> templateList = new List<ItemReward>();
		LitJson.JsonData jd = LitJson.JsonMapper.ToObject(data.cardid);

		// A cardid that is not a non-empty array only logs. The field-based entries below are
		// still added.
		if (jd.IsArray && jd.Count != 0) {
			if (jd.IsArray) {
				// If the first element is itself an array, every element is read as a pair: index
				// 0 is the id, index 1 the count. Otherwise the whole array is one pair.
				if (jd [0].IsArray) {
					for (int i = 0; i < jd.Count; i++) {
						ItemReward itemReward = new ItemReward ();
						itemReward.itemid = (int)jd [i] [0];
						itemReward.num = (int)jd [i] [1];
						templateList.Add (itemReward);
					}
				} else {
					ItemReward itemReward = new ItemReward ();
					itemReward.itemid = (int)jd [0];
					itemReward.num = (int)jd [1];
					templateList.Add (itemReward);
				}
			} else {
				ItemReward itemReward = new ItemReward ();
				itemReward.itemid = (int)jd [0];
				itemReward.num = (int)jd [1];
				templateList.Add (itemReward);
			}
		} else {
			Log.d("cardid error");
		}

		// Fields that are zero or negative add nothing. Task cells fill iconShow1 then iconShow2,
		// so this order decides icon placement.
		if ( data.gamecoin > 0)
		{

			ItemReward itemReward = new ItemReward();
			itemReward.itemid = 69998;
			itemReward.num = data.gamecoin;
			templateList.Add(itemReward);
		}
		
		if ( data.crystal > 0)
		{
			ItemReward itemReward = new ItemReward();
			itemReward.itemid = 69999;
			itemReward.num = data.crystal;
			templateList.Add(itemReward);
		}
		
		if ( data.Power > 0)
		{
			ItemReward itemReward = new ItemReward();
			itemReward.itemid = 69991;
			itemReward.num = data.Power;
			templateList.Add(itemReward);
		}
		
		if ( data.addexp > 0)
		{
			ItemReward itemReward = new ItemReward();
			itemReward.itemid = 69997;
			itemReward.num = data.addexp;
			templateList.Add(itemReward);
		}
		
		if ( data.pvetimes > 0)
		{
			ItemReward itemReward = new ItemReward();
			itemReward.itemid = 69992;
			itemReward.num = data.pvetimes;
			templateList.Add(itemReward);
		}
		
		if ( data.addpopularity > 0)
		{
			ItemReward itemReward = new ItemReward();
			itemReward.itemid = 69994;
			itemReward.num = data.addpopularity;
			templateList.Add(itemReward);
		}
		
		if ( data.fightcoin > 0)
		{
			ItemReward itemReward = new ItemReward();
			itemReward.itemid = 69993;
			itemReward.num = data.fightcoin;	
			templateList.Add(itemReward);
		}
		
		if ( data.djcoin > 0)
		{
			ItemReward itemReward = new ItemReward();
			itemReward.itemid = 69989;
			itemReward.num = data.djcoin;
			templateList.Add(itemReward);
		}
		
		if ( data.guildcoin > 0)
		{
			ItemReward itemReward = new ItemReward();
			itemReward.itemid = -1009;
			itemReward.num = data.guildcoin;
			templateList.Add(itemReward);
		}
		
		if ( data.usecrytaltimes > 0)
		{
			ItemReward itemReward = new ItemReward();
			itemReward.itemid = 69996;
			itemReward.num = data.usecrytaltimes;
            templateList.Add(itemReward);
		}
		
		if ( data.skillpoint > 0)
		{
			ItemReward itemReward = new ItemReward();
			itemReward.itemid = 69987;
			itemReward.num = data.skillpoint;
            templateList.Add(itemReward);
		}


		return templateList;
	}

	/// <summary>
	/// Loads the half-price prefab only when HPitem has exactly one entry. Any other count returns
	/// null without loading anything, so callers must handle null.
	/// </summary>
	public static SevenDayCellScript CreateBuyCell(GameObject tag,PromotionData data ,SvenDayPanelScript.TaskRunInfo runstate)
	{
		SevenDayCellScript instance = null;
		LitJson.JsonData jd = LitJson.JsonMapper.ToObject(data.HPitem);
	
		if (jd.Count == 1) {
			instance = TalsaRiaMgr.LoadControl<SevenDayCellScript> (tag, "UIs/task/GiftBag/SevenDayhalfbuylCell");
			instance.cellShowType = showtype.buyCell;
			instance.runScript = runstate;
			instance.pData = data;
		}

		return instance;
	}

	/// <summary>
	/// Always loads the prefab. RefreshUI later reads four hero ids from pData.Hero.
	/// </summary>
	public static SevenDayCellScript CreateHeroCell(GameObject tag, PromotionData data, SvenDayPanelScript.TaskRunInfo runstate)
	{
		SevenDayCellScript instance = TalsaRiaMgr.LoadControl<SevenDayCellScript> (tag, "UIs/task/GiftBag/SevenFreeHeroCell");
		instance.cellShowType = showtype.hero;
		instance.runScript = runstate;
		instance.pData = data;
		return instance;
	}

	/// <summary>
	/// Always loads the same double prefab, whether Titem has one entry or two.
	/// </summary>
	public static SevenDayCellScript CreateChongZhiCell(GameObject tag,PromotionData data  ,SvenDayPanelScript.TaskRunInfo runstate)
	{
		SevenDayCellScript instance = null;

		instance = TalsaRiaMgr.LoadControl<SevenDayCellScript> (tag, "UIs/task/GiftBag/SevenChongDayDoubleCell");
		instance.cellShowType = showtype.chongZhi;
		instance.runScript = runstate;
		instance.pData = data;

		return instance;
	}

	/// <summary>
	/// Picks the prefab from the entry count of pData.item: 1 gives Double, 2 gives Third, 3 gives
	/// 4Cell. Each layout has one slot more than the item count because RefreshUI always puts the
	/// crystal amount in iconShow1. For example, two entries need three icons. Other counts log and
	/// return null.
	/// </summary>
	public static SevenDayCellScript CreateGetRewardCell(GameObject tag, PromotionData data ,SvenDayPanelScript.TaskRunInfo runstate)
	{
		SevenDayCellScript instance = null;
		LitJson.JsonData jd = LitJson.JsonMapper.ToObject(data.item);
	
		if (jd.Count == 1) {
			instance = TalsaRiaMgr.LoadControl<SevenDayCellScript> (tag, "UIs/task/GiftBag/SevenFreeDayDoubleCell");
			instance.cellShowType = showtype.freeGet;
			instance.runScript = runstate;
			instance.pData = data;
		} else if (jd.Count == 2) {
			instance = TalsaRiaMgr.LoadControl<SevenDayCellScript> (tag, "UIs/task/GiftBag/SevenFreeDayThirdCell");
			instance.cellShowType = showtype.freeGet;
			instance.runScript = runstate;
			instance.pData = data;
		} else if (jd.Count ==3)
		{
			instance= TalsaRiaMgr.LoadControl<SevenDayCellScript> (tag, "UIs/task/GiftBag/SevenFreeDay4Cell");
			instance.cellShowType = showtype.freeGet;
			instance.runScript = runstate;
			instance.pData = data;
		}else 
		{
			Debug.LogError("CreateGetRewardCell out of rewardItem");
		}
		return instance;
	}

	/// <summary>
	/// The prefab is chosen from the merged reward list, not from cardid alone. For example, one
	/// card pair plus a positive gamecoin gives two entries and the double prefab. Zero or more
	/// than two entries log and return null.
	/// </summary>
	public static SevenDayCellScript CreateTaskCell(GameObject tag,SevendayData data ,SvenDayPanelScript.TaskRunInfo runstate,int day)
	{
		SevenDayCellScript instance = null;

		List<ItemReward> templateList = GetRewardList(data);
		if (templateList.Count == 1) {

			instance = TalsaRiaMgr.LoadControl<SevenDayCellScript>(tag, "UIs/task/GiftBag/SevenChongDaySingleCell");
			instance.cellShowType = showtype.Task;
			instance.runScript = runstate;
			instance.rewardlList = templateList;
			instance.data = data;
			instance.day = day;
		}
		else if (templateList.Count == 2) {

			instance = TalsaRiaMgr.LoadControl<SevenDayCellScript>(tag, "UIs/task/GiftBag/SevenChongDayDoubleCell");
			instance.cellShowType = showtype.Task;
			instance.runScript = runstate;
			instance.rewardlList = templateList;
			instance.data = data;
			instance.day = day;
		}
		else
		{
			Debug.LogError("CreateTaskCell out of rewardCout");
		}
		return instance;
	}

	/// <summary>
	/// Hides the button first, so it reappears only where a branch shows it again.
	/// SevenDayUnfinishedScript.Create returns null for getreward and adds an overlay for every
	/// other state.
	/// </summary>
	public void RefreshTaskBtn()
	{
		goBtn.gameObject.SetActive (false);

		SevenDayUnfinishedScript unfinish =  SevenDayUnfinishedScript.Create (gameObject, runScript.state);

		switch (runScript.state)
		{
		case SvenDayPanelScript.runState.weichongzhi:
			// When the record at data.id has OpenSystemType -2, the button stays hidden and the
			// overlay keeps its weichongzhi text.
			if(DataMgr.sevendayDataList[data.id].OpenSystemType == -2)
				{
				
			}
			else
			{
				if(unfinish != null)
				{
					// SetState has no getreward case, so this turns off every overlay child and
					// the "Go" button shows alone.
					unfinish.SetState(SvenDayPanelScript.runState.getreward);
				}

				Action show = new Action(() =>
				                         {   
					goBtn.gameObject.SetActive (true);
					goBtn.GetComponentInChildren<UILabel> ().text = "Go";
					Helper.SetButtonBackGropuImageName(goBtn ,"an2_a");
					Helper.SetButtonBackGropuImageWhiteColor(goBtn);
				});
				
				// pData's day wins whenever pData is set, and the day field is used only for task
				// cells. For example, unlock day 3 with openserverday 2 keeps the button hidden.
				if (pData != null && GameMgr.GamePlayer.openserverday >= pData.day) {
					show ();
				} else if (data != null && GameMgr.GamePlayer.openserverday >= day) {
					show ();
				}
			}

			break;
		// In getreward the claim button shows at once, with no unlock-day check, unlike the
		// weichongzhi branch above.
		case SvenDayPanelScript.runState.getreward:
			goBtn.gameObject.SetActive (true);
			Helper.SetButtonBackGropuImageName(goBtn ,"an5");
			goBtn.GetComponentInChildren<UILabel> ().text = DataMgr.GetString (-2039);
			Helper.SetButtonBackGropuImageWhiteColor(goBtn);
			break;
		// Unshow and saleDone leave the button hidden and rely on the overlay text.
		case SvenDayPanelScript.runState.unshow:
			break;
		case SvenDayPanelScript.runState.saleDone :
			break;
		}
	}

	/// <summary>
	/// Only getreward can show the button, and only once the unlock day is reached. Weichongzhi
	/// shows just the overlay.
	/// </summary>
	public void RefreshGetSelHeroBtn()
	{
		goBtn.gameObject.SetActive (false);

		SevenDayUnfinishedScript unfinish =  SevenDayUnfinishedScript.Create (gameObject, runScript.state);

		switch (runScript.state)
		{
		case SvenDayPanelScript.runState.weichongzhi:
			break;
		case SvenDayPanelScript.runState.getreward:
			Action show = new Action(() =>
			                         {  
				goBtn.gameObject.SetActive (true);
				goBtn.GetComponentInChildren<UILabel> ().text = DataMgr.GetString (-2039);
				Helper.SetButtonBackGropuImageWhiteColor(goBtn);
			});

			if (pData != null && GameMgr.GamePlayer.openserverday >= pData.day) {
				show ();
			} else if (data != null && GameMgr.GamePlayer.openserverday >= day) {
				show ();
			}

			break;
		case SvenDayPanelScript.runState.unshow:
			break;
		case SvenDayPanelScript.runState.saleDone :
			break;
		}
	}

	/// <summary>
	/// Same as the hero version, except the getreward button shows without any unlock-day check.
	/// </summary>
	public void RefreshFreeGetBtn()
	{
		goBtn.gameObject.SetActive (false);
		
		SevenDayUnfinishedScript unfinish =  SevenDayUnfinishedScript.Create (gameObject, runScript.state);
		
		switch (runScript.state)
		{
		case SvenDayPanelScript.runState.weichongzhi:
			break;
		case SvenDayPanelScript.runState.getreward:
			goBtn.gameObject.SetActive (true);
			goBtn.GetComponentInChildren<UILabel> ().text = DataMgr.GetString (-2039);
			Helper.SetButtonBackGropuImageWhiteColor(goBtn);
			break;
		case SvenDayPanelScript.runState.unshow:
			break;
		case SvenDayPanelScript.runState.saleDone :
			break;
		}
	}

	/// <summary>
	/// Gated by the unlock day like the hero version, but the button background colour is left as
	/// it is.
	/// </summary>
	public void RefreshChongZhiBtn()
	{
		goBtn.gameObject.SetActive (false);

		SevenDayUnfinishedScript unfinish =  SevenDayUnfinishedScript.Create (gameObject, runScript.state);

		switch (runScript.state)
		{
		case SvenDayPanelScript.runState.weichongzhi:
			break;
		case SvenDayPanelScript.runState.getreward:
			Action show = new Action(() =>
			                         { 
				goBtn.gameObject.SetActive (true);
				goBtn.GetComponentInChildren<UILabel> ().text = DataMgr.GetString (-2039);
			});

			if (pData != null && GameMgr.GamePlayer.openserverday >= pData.day) {
				show ();
			} else if (data != null && GameMgr.GamePlayer.openserverday >= day) {
				show ();
			}
			break;
		case SvenDayPanelScript.runState.unshow:
			break;
		case SvenDayPanelScript.runState.saleDone :
			break;
		}
	}
	
	/// <summary>
	/// Adds no overlay. Every state keeps the button and only changes its text, colour and
	/// collider.
	/// </summary>
	public void RefreshBuyCellBtn()
	{
		// Before pData.day the button is hidden and nothing else changes.
		if (GameMgr.GamePlayer.openserverday < pData.day) {
			goBtn.gameObject.SetActive(false);
			return ;
		}
		// Re-enabled on every refresh, so a collider that saleDone turned off comes back if the
		// state later changes.
		goBtn.GetComponent<BoxCollider> ().enabled = true;

		switch (runScript.state) {
		case SvenDayPanelScript.runState.weichongzhi:
			goBtn.GetComponentInChildren<UILabel> ().text = DataMgr.GetString (5246);
			Helper.SetButtonBackGropuImageBlackColor(goBtn);
			break;
		case SvenDayPanelScript.runState.getreward:
			goBtn.GetComponentInChildren<UILabel> ().text = DataMgr.GetString (5035);
			Helper.SetButtonBackGropuImageWhiteColor(goBtn);
			break;
		case SvenDayPanelScript.runState.unshow:
			goBtn.GetComponentInChildren<UILabel> ().text = DataMgr.GetString (5246);
			Helper.SetButtonBackGropuImageBlackColor(goBtn);
			break;
		case SvenDayPanelScript.runState.saleDone :
			goBtn.GetComponentInChildren<UILabel> ().text = DataMgr.GetString (5261);
			Helper.SetButtonBackGropuImageBlackColor(goBtn);
			// With the collider off the button no longer receives taps, so touchGobtnEvent cannot
			// fire.
			goBtn.GetComponent<BoxCollider> ().enabled = false;
			break;
		}
	}

	void OnTouchGoBtn ()
	{
		// The event is null when nothing has subscribed.
		if (touchGobtnEvent != null) {
			touchGobtnEvent (this);	
		}
	}

	/// <summary>
	/// Fills the cell for its cellShowType. Icon handlers are added with +=, so each call adds
	/// another subscription. Start calls it once.
	/// </summary>
	public void RefreshUI ()
	{
		switch (cellShowType) {
		case showtype.Task:
			// Only one or two entries reach this point, because CreateTaskCell rejects other
			// counts.
			if(rewardlList.Count == 1)
			{
				iconShow1.InitDropData (rewardlList[0].itemid,rewardlList[0].num, true);
				iconShow1.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				iconShow1.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
			}
			else if (rewardlList.Count == 2)
			{
				iconShow1.InitDropData (rewardlList[0].itemid,rewardlList[0].num, true);
				iconShow1.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				iconShow1.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
				
				iconShow2.InitDropData (rewardlList[1].itemid,rewardlList[1].num, true);
				iconShow2.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				iconShow2.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
			}
			RefreshTaskBtn();
			showStr.text = runScript.items;      
			moneyStr.text = data.info;


			break;
		case showtype.buyCell:
		
		{
			// This is the same JSON that CreateBuyCell required to hold exactly one entry.
			LitJson.JsonData jd1 = LitJson.JsonMapper.ToObject(pData.HPitem);
			if ( jd1.Count == 1)
			{
				LitJson.JsonData jdd1 = jd1[0];
				int itemid1 = (int)jdd1[0];
				int num1 = (int)jdd1[1];

				iconShow1.InitDropData(itemid1, num1, true);
				iconShow1.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				iconShow1.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
			}

			// The name label uses the first entry's id, which is read outside the count check.
			int itemid = (int)jd1[0][0];
			int q = DataMgr.GetIdQualityByData(itemid);
			itemNameString.text = DataMgr.AddStringColor(q ,DataMgr.GetItemName(itemid));
			
			sourceMoneyStr.text = string.Format (DataMgr.GetString (-2238), pData.HalfPriceBuy * 2);
			moneyStr.text = string.Format (DataMgr.GetString (5253), pData.HalfPriceBuy);
			// Formats pData.limit and runScript.id into the string with key 5254.
			showStr.text = string.Format (DataMgr.GetString (5254), pData.limit, runScript.id);

			RefreshBuyCellBtn ();

		}
			break;
		case showtype.chongZhi:
		
		{
			// With one Titem entry, iconShow1 gets the item and iconShow2 the money reward from
			// Rewardtype and count. With two entries, both slots get items and no money icon is
			// shown.
			LitJson.JsonData jd = LitJson.JsonMapper.ToObject(pData.Titem);
			if ( jd.Count == 1)
			{
				LitJson.JsonData jdd = jd[0];
				int itemid = (int)jdd[0];
				int num = (int)jdd[1];
				
				iconShow1.InitDropData(itemid, num, true);
				iconShow1.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				iconShow1.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);


				string iconStr = Helper.GetMoneyIcon((MoneyType)pData.Rewardtype);
				iconShow2.InitDropData(Helper.GetMoneyShowItemId((MoneyType)pData.Rewardtype), pData.count ,true);
				// The sprite is set after InitDropData, so it replaces that icon. Rewardtype 1
				// uses the sprite named "69998" in the current atlas. Other types use
				// GetMoneyIcon's name in MainAltas.
				if(pData.Rewardtype == 1)
				{
					iconShow2.m_iconSprite.spriteName = 69998.ToString();
				}
				else
				{
					iconShow2.m_iconSprite.spriteName = iconStr;
					iconShow2.m_iconSprite.atlas = TalsaRiaMgr.MainAltas;
				}

				iconShow2.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				iconShow2.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
			}
			else if (jd.Count == 2)
			{
				LitJson.JsonData jdd = jd[0];
				int itemid = (int)jdd[0];
				int num = (int)jdd[1];
				
				iconShow1.InitDropData(itemid, num, true);
				iconShow1.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				iconShow1.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
				
				LitJson.JsonData jdd1 = jd[1];
				int itemid1 = (int)jdd1[0];
				int num1 = (int)jdd1[1];
				
				iconShow2.InitDropData(itemid1, num1, true);
				iconShow2.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				iconShow2.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
			}
			// Shows the player's totalprice against the TotalTopUp target.
			showStr.text = string.Format (DataMgr.GetString (-2176), GameMgr.GamePlayer.totalprice, pData.TotalTopUp);
			moneyStr.text = string.Format (DataMgr.GetString (5252), pData.TotalTopUp);

			RefreshChongZhiBtn ();


		}
			break;
		case showtype.freeGet:
		
		{

			// iconShow1 always shows pData.crystal under id 69999, so item entries start at
			// iconShow2. For example, three entries fill slots 2 to 4.
			LitJson.JsonData jd = LitJson.JsonMapper.ToObject(pData.item);
			iconShow1.InitDropData(69999,pData.crystal,true);
			iconShow1.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
			iconShow1.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);

			
			if ( jd.Count == 1)
			{
				LitJson.JsonData jdd = jd[0];
				int itemid = (int)jdd[0];
				int num = (int)jdd[1];

				iconShow2.InitDropData(itemid, num, true);
				iconShow2.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				iconShow2.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
			
			}
			else if (jd.Count == 2)
			{
				LitJson.JsonData jdd = jd[0];
				int itemid = (int)jdd[0];
				int num = (int)jdd[1];

				iconShow2.InitDropData(itemid, num, true);
				iconShow2.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				iconShow2.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
				
				LitJson.JsonData jdd1 = jd[1];
				int itemid1 = (int)jdd1[0];
				int num1 = (int)jdd1[1];
				
				iconShow3.InitDropData(itemid1, num1, true);
				iconShow3.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				iconShow3.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
			}
			else if (jd.Count ==3)
			{
				LitJson.JsonData jdd = jd[0];
				int itemid = (int)jdd[0];
				int num = (int)jdd[1];
				
				iconShow2.InitDropData(itemid, num, true);
				// An optional third element in an entry is passed to SetQ. This happens only in
				// the three-entry layout.
				if(jdd.Count == 3)
				{
					iconShow2.SetQ((int)jdd[2]);
				}

				iconShow2.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				iconShow2.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
				
				LitJson.JsonData jdd1 = jd[1];
				int itemid1 = (int)jdd1[0];
				int num1 = (int)jdd1[1];
				
				iconShow3.InitDropData(itemid1, num1, true);
				if(jdd1.Count == 3)
				{
					iconShow3.SetQ((int)jdd1[2]);
				}
				iconShow3.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				iconShow3.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
				
				LitJson.JsonData jdd2 = jd[2];
				int itemid2 = (int)jdd2[0];
				int num2 = (int)jdd2[1];
				
				iconShow4.InitDropData(itemid2, num2, true);
				if(jdd2.Count == 3)
				{
					iconShow4.SetQ((int)jdd2[2]);
					// A fourth-slot entry with a third element uses OnPressIconSetQ, so the tip
					// gets that value. Otherwise the plain press handler is used.
					iconShow4.OnPressEventSetQ +=OnPressIconSetQ;
				}
				else
				{
					iconShow4.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
				}
				iconShow4.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
			}

			RefreshFreeGetBtn();
		


		}
			break;
		case showtype.hero:
			// Expects a JSON array of at least four ids. Each id is shown with count 1, and false
			// is passed as the third argument.
			LitJson.JsonData jd3 = LitJson.JsonMapper.ToObject(pData.Hero);
			int itemid3 = (int)jd3[0];
			int num3 = 1;
			
			iconShow1.InitDropData(itemid3, num3, false);
			iconShow1.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
			iconShow1.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
			
			int itemid4 = (int)jd3[1];
			int num4 = 1;
			
			iconShow2.InitDropData(itemid4, num4, false);
			iconShow2.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
			iconShow2.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
			
			int itemid5 = (int)jd3[2];
			int num5 = 1;
			
			iconShow3.InitDropData(itemid5, num5, false);
			iconShow3.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
			iconShow3.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);
			
			
			int itemid6 = (int)jd3[3];
			int num6 = 1;
			
			iconShow4.InitDropData(itemid6, num6, false);
			iconShow4.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate (OnPressIcon);
			iconShow4.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate (OnReslaseIcon);

			RefreshGetSelHeroBtn();
			break;
		}

	}


	/// <summary>
	/// Unity calls Start after the factory has already set the fields, so RefreshUI sees the cell
	/// type and data. The click is wired before the first refresh.
	/// </summary>
	void Start ()
	{
		EventDelegate.Add(goBtn.onClick ,OnTouchGoBtn);
		RefreshUI ();
	}



	/// <summary>
	/// Used only by iconShow4 in the three-entry free layout, and passes q through to the tip.
	/// </summary>
	void OnPressIconSetQ(UiSingleEuip se ,int itemid ,int q) {
		Tip.Create(itemid ,Tip.TipType.sevenday ,se.gameObject ,q);
	}

	private void OnPressIcon(UiSingleEuip se ,int itemid) {
		Tip.Create(itemid ,Tip.TipType.sevenday ,se.gameObject);
	}

	/// <summary>
	/// Any icon release closes the open tip, whichever icon opened it.
	/// </summary>
	private void OnReslaseIcon(UiSingleEuip se ,int itemid) {
		Tip.Close();
	}
}
