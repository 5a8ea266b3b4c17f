/*
 * Runs a two-tab shop window. The second tab is shown only when the player's VIP reaches the
 * Config value openBlackShopSecondPage. Awake creates ShopItemMaxNum hidden slots under the grid
 * once. RefreshGoodsShow reuses them for each server reply stored in GoodListInfo. Choosing a tab
 * sets GameMgr.GameShop and fetches goods. The first tab also drives the refresh display, which
 * either counts down stillshoptime each second or schedules a re-click of the current tab at the
 * server's next refresh time. The refresh button asks the server first, opens a confirmation
 * window, and requests a new list only once that window's confirm event is raised.
 */
using System;
using UnityEngine;
using LitJson;
public class UiBlackShopScript : MonoBehaviour {

	public UIButton firstShopBtn;
	public UIButton secondShopBtn;
	public UIButton closeBtn;
	public UIGrid shopShowGrid;
	public UILabel RefeshText;//刷新时间
	public UIButton refreshBtn;//手动刷新按钮

	private GameObject obj_shopsprite;
	private JsonData GoodListInfo;

	private GameObject[] gobjsingalShop;
	private bool showSecondPage;

	/// <summary>
	/// Order matters because SetTableBtnBackImage highlights by index: 0 is the first tab and 1 is
	/// the second.
	/// </summary>
	private UIButton[] tabBtns = new UIButton[2]{null,null};
	private UIButton currentTab;
	/// <summary>
	/// Seconds left in the countdown. A value of 0 or below lets RefreshTime load a new value from
	/// stillshoptime.
	/// </summary>
	private int lastTime=0;
	public static UiBlackShopScript Create(){
		UiBlackShopScript ss = TalsaRiaMgr.CreateWindow<UiBlackShopScript>("UIs/shop/BlackShopBackground");
		return ss;
	}

	void OnDestory(){
		obj_shopsprite=null;
	}

	void Awake(){
		firstShopBtn.GetComponentInChildren<UILabel > ().text = DataMgr.GetString (5285);
		secondShopBtn.GetComponentInChildren<UILabel > ().text = DataMgr.GetString (5286);
		this.obj_shopsprite = Resources.Load("UIs/shop/BlackShopSprite") as GameObject;
		// The slots are created once and only toggled and refilled afterwards.
		gobjsingalShop = new GameObject[UiShopScript.ShopItemMaxNum];
		
		for(var i = 0;i<UiShopScript.ShopItemMaxNum;i++)
		{
			gobjsingalShop[i]  = Instantiate  (obj_shopsprite ) as GameObject;
			gobjsingalShop[i].transform.parent =this.shopShowGrid.transform  ;
			gobjsingalShop[i].SetActive (false);
		}
		shopShowGrid.Reposition ();
		shopShowGrid.repositionNow = true;

		this.tabBtns [0] = firstShopBtn;
		this.tabBtns [1] = secondShopBtn;

	
		showSecondPage = GameMgr.GamePlayer.VIP >= (int)DataMgr.Config ["openBlackShopSecondPage"];

		secondShopBtn.gameObject.SetActive (showSecondPage);
		// Hidden until a refresh hour or countdown text is written.
		RefeshText.gameObject.SetActive (false);
	}

	void Start(){
		EventDelegate.Add (closeBtn.onClick, () => {
			Destroy(gameObject );
		});

		EventDelegate.Add (refreshBtn.onClick, OnTouchRefresh);
	}

	//刷新商店
	private void OnTouchRefresh()
	{
		var senddata = new JsonData ();
		
		senddata ["uid"] = GameMgr.GamePlayer.UID;
		senddata ["type"] = (int)GameMgr.GameShop;
		
		// Error 0 opens the confirmation window with the reply. Any other error code is used
		// directly as the string id of the message shown.
		Message.SendAsyn ("shoprefreshask", senddata, (JsonData jsd) => {
			var error = (int)jsd ["error"];
			if (error == 0) {
				var winScript = TalsaRiaShopRefeshScript.Create (gameObject, TalsaRiaShopRefeshScript.ShowType.RefeshShopShow, jsd);
				winScript.OnClickSureDelegateEvent += HandleOnClickSureDelegateEvent;
			} else {
				Dialog.ShowBox (DataMgr.GetString (error));
				
			}
		});
	}

	void HandleOnClickSureDelegateEvent (TalsaRiaShopRefeshScript obj)
	{
		NfCommonInterface.ShopBlackInterface ("shoprefresh", this, delegate(JsonData data) {
			this.GoodListInfo = data;
			this.RefreshGoodsShow ();
			this.RefreshTime ();
		});

		// costtype 2 is recorded as crystal use of obj.useNum.
		if (obj.costtype == 2) {
			StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.ShopRefresh, obj.useNum);
		}


	}

	//设置表签背景图
	void SetTableBtnBackImage(int index)
	{
		// The selected index gets sprite 9gg_lan_b and every other tab gets 9gg_lan_a. Tabs
		// without a child UISprite are skipped.
		for (var i = 0; i<this.tabBtns.Length;i++) {
			var tn = this.tabBtns[i].GetComponentInChildren<UISprite >();
			if(  tn == null)
				continue;
			if (i == index) {
				tn.spriteName ="9gg_lan_b";
			}else {
				tn.spriteName ="9gg_lan_a";
			}
		}
	}

	void OnTabChanged (UIButton tab)
	{

		// Remembered so updatecurrenttime can re-click this tab when the refresh time arrives.
		currentTab = tab;
		if (tab == this.firstShopBtn) {
			//神秘商店
			ClieckFirstShop ();
			if (!showSecondPage){
				tab.gameObject.SetActive (false);
			}
			
		} else if (tab == this.secondShopBtn) {
			//组合商店
			ClieckSecondShop ();
		} 
		
	}

	


	//显示刷新时间
	void RefreshTime()
	{
		// Without a countdown field, the date-based schedule is used instead.
		if (!GoodListInfo.ContainsKey("stillshoptime")) {
			Start(GoodListInfo["nowdate"].ToString(), GoodListInfo["shoprefresh"].ToString());
			return;
		}
		var leftTimes = (int)GoodListInfo ["stillshoptime"];
		if (leftTimes == -1) {
			Start(GoodListInfo["nowdate"].ToString(), GoodListInfo["shoprefresh"].ToString());
			return;
		}

		// A running countdown is kept. For example, lastTime 1200 stays 1200 even if stillshoptime
		// is 3600, while lastTime 0 takes the 3600.
		if (lastTime <= 0) {
			lastTime = leftTimes;
		}
		
		// This is reached only for a negative stillshoptime other than -1. Values at or below
		// DataMgr.invalidValue fall back to the date schedule, and any other negative value closes
		// the window.
		if (lastTime< 0) {
			if (lastTime <= DataMgr.invalidValue ) {
				Start(GoodListInfo["nowdate"].ToString(), GoodListInfo["shoprefresh"].ToString());
				return;
			}
			CancelInvoke ("AutoRefreshTime");
			Destroy (gameObject );
		}

		// Prevents a second repeating timer from stacking on the first.
		if (!IsInvoking ("AutoRefreshTime")) {
			InvokeRepeating ("AutoRefreshTime", 0f, 1f);
		}
	}
	/// <summary>
	/// The first tick fires immediately and shows lastTime already decremented, so 3600 displays as
	/// 3599. Once lastTime drops below 0, the next tick cancels the timer and destroys the window.
	/// </summary>
	private void AutoRefreshTime(){
		if (lastTime< 0) {
			CancelInvoke ("AutoRefreshTime");
			Destroy (gameObject );
		}
		RefeshText.gameObject.SetActive (true);
		lastTime--;
		
		RefeshText.text = string.Format (DataMgr.GetString (5468),Helper.FormatSecondTimeToZhongWenString(lastTime));
	}

	void ClieckFirstShop(){
		GameMgr.GameShop = ShopType.MysteriousShop;
		NfCommonInterface.ShopBlackInterface("shop", this, delegate(JsonData data) {
			
			this.GoodListInfo = data;
			this.RefreshGoodsShow();
			this.RefreshTime();
		});

		SetTableBtnBackImage (0);
	}

	void ClieckSecondShop()
	{

		// Entry 1 of shopVIPlimit gates this tab. Below that VIP level, the player sees the
		// message and the first tab is clicked instead.
		var vipLimit = (int)DataMgr.Config["shopVIPlimit"][1]["vip"];
		if (GameMgr.GamePlayer.VIP < vipLimit ) {
			Dialog.ShowBox ( string.Format (DataMgr.GetString (5293), vipLimit));

			
			firstShopBtn.GetComponent<UiTabLabel>().OnClick();
			return;
		}

		GameMgr.GameShop = ShopType.ComboSkillShop;
		// RefreshTime is not called here, so the refresh text and timers keep their previous
		// state.
		NfCommonInterface.ShopBlackInterface("shop", this, delegate(JsonData data) {
			
			this.GoodListInfo = data;
			this.RefreshGoodsShow();
		});

		SetTableBtnBackImage (1);
	}


	/// <summary>
	/// Not Unity's Start message, since it takes parameters. Both strings must hold six integer
	/// fields in year, month, day, hour, minute, second order, separated by '-'. For example,
	/// current 10:00:00 and next 12:00:00 on the same day show string 58 with hour 12 and schedule
	/// a re-click after 7200 seconds.
	/// </summary>
	private void Start(string currTime, string nextTime){
		Debug.Log ("current time current time : " + currTime);
		var datetime1 = currTime.Split ('-');
		var curTime = new DateTime (int.Parse (datetime1 [0].ToString ()), int.Parse (datetime1 [1].ToString ()), int.Parse (datetime1 [2].ToString ()), int.Parse (datetime1 [3].ToString ()), int.Parse (datetime1 [4].ToString ()), int.Parse (datetime1 [5].ToString ())); 

		 var datetime2 = nextTime.Split ('-');
		var NexTime = new DateTime (int.Parse (datetime2 [0].ToString ()), int.Parse (datetime2 [1].ToString ()), int.Parse (datetime2 [2].ToString ()), int.Parse (datetime2 [3].ToString ()), int.Parse (datetime2 [4].ToString ()), int.Parse (datetime2 [5].ToString ())); 
		
		refreshshowtime(NexTime.Hour, NexTime.Day != curTime.Day);
		
		var curTimeSpan = NexTime - curTime;
		
		// Cancelling first leaves at most one pending re-click.
		CancelInvoke ("updatecurrenttime");
		Invoke ("updatecurrenttime", (float)curTimeSpan.TotalSeconds);
	}

	void updatecurrenttime()
	{
		if (currentTab != null) {
			UiTabLabel tab = currentTab.GetComponentInChildren<UiTabLabel>();
			if(tab != null) {
				tab.OnClick();
			}
		}
	}
	
	void refreshshowtime(int hour, bool tomorrow) {
		// Unity's object check, which is false once the window has been destroyed.
		if (!gameObject) {
			return ;
		}

		RefeshText.gameObject.SetActive (true);

		if(tomorrow) {
			RefeshText.text = string.Format( DataMgr.GetString(5297),hour);
			
		}else {
			RefeshText.text = string.Format( DataMgr.GetString(58),hour);
		}
	}

	//清除原有商品展示UI
	void ClearAllGoodsShow(){
		
		// Hides only slots count and above. For example, with 3 goods, slots 3 to ShopItemMaxNum-1
		// go inactive, and RefreshGoodsShow reactivates slots 0 to 2.
		var count = GoodListInfo ["shopdata"].Count;
		for(var i = count; i < UiShopScript.ShopItemMaxNum ; i++)
		{
			gobjsingalShop [i].SetActive (false);
		}

	}
	//刷新商品展示
	public void RefreshGoodsShow( ){
		
		ClearAllGoodsShow ();
		
		var GoodList = GoodListInfo ["shopdata"];
		for (var i = 0; i < GoodList.Count; i++) {
			gobjsingalShop [i].SetActive (true);
			// Dragging scrolls the list only when there are more than four goods.
			gobjsingalShop [i].GetComponent<UIDragScrollView>().enabled = GoodList.Count > 4;
			UiSingalShopScript sss = gobjsingalShop [i].GetComponent<UiSingalShopScript>();
			sss._blackuiss = this;
			sss.enabled = true;

			if(sss != null){
				sss.initshopdata( GoodList[i]);
			}
		
		}


		shopShowGrid.Reposition ();
		shopShowGrid.repositionNow = true;
		// Returns the scroll view to its start after the grid is laid out again.
		shopShowGrid.GetComponentInParent<UIScrollView>().ResetPosition();
	}

}
