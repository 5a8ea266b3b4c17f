/*
 * Main mine battle window. Create sends "enterworldguild" and opens the window only on success,
 * storing the reply so Start can render it; ins points at the live window until OnDestroy.
 * RefreshInfo is the one path that turns a server reply into label, reward and slot updates, and
 * every request handler (refresh, hold, leave, buy times) feeds its reply through it. A
 * once-per-second AutoRunTime countdown ends the battle, refreshes every 60 ticks and re-fetches
 * when it reaches zero. Tapping a slot fetches its details and opens a dialog whose sure and fight
 * callbacks route back here.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class MineBattleFightPanelScript : MonoBehaviour {

	[HideInInspector]
	public static MineBattleFightPanelScript ins = null;

	[HideInInspector]
	public bool canAutoReqInfo = true;

	public UILabel titleLblStr;
	public UILabel lastQiangKuangCountLblStr;
	public UILabel lastQiangKuangCountLbl;
	public UILabel qiangKuangCountLblStr;
	public UILabel qiangKuangCountLbl;
	public UILabel qiangKuangTimeLblStr;
	public UILabel qiangKuangTimeLbl;
	public UILabel scoreLblStr;
	public UILabel scoreLbl;
	public UILabel zhankuangLblStr;
	public UILabel lastTimeLblStr;
	public UILabel lastTimeLbl;
	public UILabel defComboStr;
	public UILabel defComboNumLbl;
	public UILabel selfInfoLbl;
	public UILabel shuoMingBtnLblStr;
	public UILabel shuaxinBtnLblStr;
	public UILabel shuomingLblStr1;
	public UILabel shuomingLblStr2;
	public UILabel shuomingLblStr3;
	public UILabel shuomingLblStr4;

	public UILabel selfNameLbl;
	public UILabel selfScoreLbl;
	public UILabel tagNameLbl;
	public UILabel tagScoreLbl;

	public UIButton closeBtn;
	public UIButton refreshBtn;
	public UIButton addCountBtn;
	public UIButton shuoMingBtn;
	public UIButton ProgressBtn;
	public UIGrid rewardItemGrid;
	
	public GameObject fightTagetsParent;

	/// <summary>
	/// Rebuilt in Awake from the children of fightTagetsParent, which replaces any array set in the
	/// inspector.
	/// </summary>
	public MineBattleFightIconScript[] scripts;

	[HideInInspector]
	public int selectTagUid = DataMgr.invalidValue;
	[HideInInspector]
	public int selectTagIndex = DataMgr.invalidValue;
	[HideInInspector]
	public int selectTagDefCount = DataMgr.invalidValue;

	[HideInInspector]
	public int skillId;

	/// <summary>
	/// The reply Create received; Start renders it once.
	/// </summary>
	JsonData infoJsd;
	/// <summary>
	/// Seconds left in the activity, counted down by AutoRunTime.
	/// </summary>
	int second;

	/// <summary>
	/// True when the player's UID matches a slot's tagUid; it is passed on to the slot dialog.
	/// </summary>
	bool selfZhanLiang;

	/// <summary>
	/// Starts false, so the first OnEnable, right after creation, only sets it and skips the
	/// refresh; every later enable refreshes.
	/// </summary>
	bool needRefreshInfo;

	int selfscore;
	int tagscore;
	
	string tagGName;
	string selfGName;
	
	/// <summary>
	/// Ticks since the last refresh; AutoRunTime forces a refresh when it reaches 60.
	/// </summary>
	int tempAutoRefreshTime;

	/// <summary>
	/// Guards against repeated refresh requests. A request clears it; it is set again 2 seconds
	/// after a successful reply, on the 60-tick auto refresh, and on any tick outside the "gonghui"
	/// scene.
	/// </summary>
	bool canReqRefresh = true;

	void InitMineBattleFightIconScript()
	{
		// Child order gives slot order, and slot i is matched to entry i of the "stronghold"
		// array; each child must carry a MineBattleFightIconScript.
		int count = fightTagetsParent.transform.childCount;
		scripts = new MineBattleFightIconScript[count];
		for (int i = 0; i < count; i++) 
		{
			scripts[i] = fightTagetsParent.transform.GetChild(i).GetComponent<MineBattleFightIconScript>();
			scripts[i].TouchCallBack = OnTouchFightIcon;
		}
	}

	public static void Create()
	{

		JsonData send = Helper.GetNewJsonWithPlayerId ();
		Message.Send ("enterworldguild", send, (JsonData jsd) => {

			int error = (int)jsd["error"];
			// On any nonzero error no window opens, and the error code is used as a string id for
			// the message box.
			if( error == 0 )
			{
			
				MineBattleFightPanelScript sc = TalsaRiaMgr.CreateWindow<MineBattleFightPanelScript>( "UIs/gonghui/BattleOFghMine/MineBattleFightPanel" );
				// infoJsd is assigned after CreateWindow returns but before Start runs, so Start
				// renders this reply.
				sc.infoJsd = jsd;
				ins = sc;

				if( TopMessageScript.inst)
				{
					TopMessageScript.inst.ReqPubulicPaoMaInfo();
				}
			}else{
				Dialog.ShowBox( DataMgr.GetString( error ) );
			}
		});
	}
	
	void OnEnable()
	{
		if (!needRefreshInfo) {
			needRefreshInfo = true;
			return;	
		}
		// Re-enabling refetches through the refresh gate, so it is skipped while the gate is
		// closed.
		OnTouchRefreshBtn ();	

		if( TopMessageScript.inst)
		{
			TopMessageScript.inst.ReqPubulicPaoMaInfo();
		}
	}

	public UiPaoMaDengKuangZhan paomaSc;

	void InitSelfGuildInfo( string name ,string id )
	{
		// A null or empty value leaves the label's previous text in place.
		if (!string.IsNullOrEmpty (name)) {
			selfNameLbl.text = name;		
		}
		if (!string.IsNullOrEmpty (id)) {
			selfScoreLbl.text = id;		
		}
	}

	void InitTagetGuildInfo( string name, string id )
	{
		if (!string.IsNullOrEmpty (name)) {
			tagNameLbl.text = name;		
		}
		if (!string.IsNullOrEmpty (id)) {
			tagScoreLbl.text = id;		
		}
	}
	
	void InitShowString( )
	{
		titleLblStr.text = DataMgr.GetString( 5792 );
		lastQiangKuangCountLblStr.text = DataMgr.GetString( 5803 );
		qiangKuangCountLblStr.text = DataMgr.GetString( 5804 );
		qiangKuangTimeLblStr.text = DataMgr.GetString( 5806 );
		scoreLblStr.text = DataMgr.GetString( 5807 );
		zhankuangLblStr.text = DataMgr.GetString( 5822 );
		lastTimeLblStr.text = DataMgr.GetString( 5812 );
		defComboStr.text = DataMgr.GetString( 5836 );
		shuoMingBtnLblStr.text = DataMgr.GetString( 5797 );
		shuaxinBtnLblStr.text = DataMgr.GetString( 5798 );
		shuomingLblStr1.text = DataMgr.GetString( 5799 );
		shuomingLblStr2.text = DataMgr.GetString( 5800 );
		shuomingLblStr3.text = DataMgr.GetString( 5801 );
		shuomingLblStr4.text = DataMgr.GetString( 5802 );
	}
	
	// Use this for initialization
	void Awake()
	{
		// Reward items left in the prefab are removed at once, so RefreshRewardInfo finds an empty
		// grid and builds fresh items; a deferred Destroy would leave them in the child list until
		// frame end.
		DelAllRewardItemGrid ();

		InitMineBattleFightIconScript ();
	}

	void DelAllRewardItemGrid()
	{
		List<Transform> items = rewardItemGrid.GetChildList ();
		foreach (Transform item in items) {
			DestroyImmediate( item.gameObject );
		}
	}

	void RefreshInfo( JsonData info )
	{
		if (info == null) 
			return;

		// Each key is optional, so partial replies from hold, leave or buy requests update only
		// what they carry. The guild score is read whenever the guild name key is present.
		if( info.ContainsKey( "ownguildname" ) )
		{
			selfGName = (string)(info ["ownguildname"]);
			selfscore = (int)(info ["ownguildscore"]);
			InitSelfGuildInfo( selfGName, selfscore.ToString() );
		}
		if( info.ContainsKey( "enemyguildname" ) )
		{
			tagGName = (string)(info ["enemyguildname"]);
			tagscore = (int)(info ["enemyguildscore"]);
			// The enemy zone is formatted into string 5873, and that result goes with the enemy
			// guild name into 5824.
			string zoneStr = string.Format( DataMgr.GetString( 5873 ), (string)(info ["enemyzone"]) );
			InitTagetGuildInfo( string.Format( DataMgr.GetString( 5824 ), tagGName, zoneStr ), tagscore.ToString() );
		}

		if( info.ContainsKey( "canatktimes" ) )
		{
			int num = (int)(info ["canatktimes"]);
			lastQiangKuangCountLbl.text = string.Format( DataMgr.GetString( -2190 ), num.ToString() );
		}

		if( info.ContainsKey( "atkwintimes" ) )
		{
			int num = (int)(info ["atkwintimes"]);
			qiangKuangCountLbl.text = string.Format( DataMgr.GetString( -2190 ), num.ToString() );
		}

		if( info.ContainsKey( "countdefwintime" ) )
		{
			int time = (int)(info ["countdefwintime"]);
			qiangKuangTimeLbl.text = Helper.FormatSecondTimeToString( time );
		}

		if( info.ContainsKey( "ownscore" ) )
		{
			int score = (int)(info ["ownscore"]);
			scoreLbl.text = string.Format( DataMgr.GetString( 5810 ), score.ToString() );
		}

		// skillId is read before "stronghold" is handled further down, so the slots get the new
		// skill from the same reply.
		if( info.ContainsKey( "skillid" ) )
		{
			skillId = (int)(info ["skillid"]);
		}

		if( info.ContainsKey( "activehavesecond" ) )
		{
			second = (int)(info ["activehavesecond"]);
			lastTimeLbl.text = Helper.FormatSecondTimeToString( second );
			// Only one repeating timer is ever started; later replies just reset second.
			if( !IsInvoking( "AutoRunTime" ) )
			{
				InvokeRepeating ("AutoRunTime", 1, 1);		
			}
		}
		
		if( info.ContainsKey( "rewardid" ) )
		{
			JsonData rewards = info ["rewardid"];
				
			RefreshRewardInfo( rewards );
		}

		if( info.ContainsKey( "stronghold" ) )
		{
			JsonData json = info ["stronghold"];
			RefreshFightInfo( json );
		}
	}

	void RefreshFightInfo(JsonData jsd)
	{
		if (jsd == null)
			return;
		
		// A non-array value is parsed again from its ToString text. If that is still not an array,
		// the method returns with nothing changed.
		if (!jsd.IsArray) {
			jsd = JsonMapper.ToObject (jsd.ToString ());		
		}
		
		if (!jsd.IsArray)
			return;
		selfZhanLiang = false;

		MineBattleFightIconScript selfHero = null;
		// The loop runs over the slots, not the array, reading jsd[i] for each slot, so the array
		// needs at least scripts.Length entries.
		for (int i = 0; i < scripts.Length; i++) {
			scripts[i].RefreshSkillIcon( skillId );
			scripts[i].RefreshInfo( jsd[i] );
			// Only the first slot whose tagUid matches the player counts as the player's own.
			if( !selfZhanLiang )
			{
				if( GameMgr.GamePlayer.UID == scripts[i].tagUid )
				{
					selfZhanLiang = true;
					selfHero = scripts[i];
				}
			}
		}
		if( selfZhanLiang )
		{
			selfInfoLbl.text = string.Format( DataMgr.GetString( 5846 ),selfHero.fightIconId );
			// The combo line shows only from 2 defence wins up. For example, defcount 1 hides it,
			// while 3 shows "3" through string -2190.
			if( selfHero.defcount >= 2 )
			{
				defComboStr.gameObject.SetActive( true );
				defComboNumLbl.text = string.Format( DataMgr.GetString( -2190 ),selfHero.defcount );
			}else{
				defComboStr.gameObject.SetActive( false );			
			}
		}else{
			defComboStr.gameObject.SetActive( false );		
			selfInfoLbl.text = DataMgr.GetString( 5847 );
		}
	}
	
	void RefreshRewardInfo(JsonData jsd)
	{
		if (jsd == null)
			return;
		
		if (!jsd.IsArray) {
			jsd = JsonMapper.ToObject (jsd.ToString ());		
		}
		
		if (!jsd.IsArray)
			return;

		List<Transform> items = rewardItemGrid.GetChildList ();
		// Items are created only while the grid is empty, which is the first reply after Awake.
		// Later replies only update counts of items matched by icon, so item ids that first appear
		// in a later reply are not shown.
		if (items.Count == 0) {
			for( int i = 0; i < jsd.Count; i++ )
			{
				int itemid = (int)(jsd [i] ["itemid"]);
				int num = (int)(jsd [i] ["num"]);
				MineBattleResultScript.Create( rewardItemGrid.gameObject ,itemid, num );
			}
		}else{
			for( int i = 0; i < jsd.Count; i++ )
			{
				int itemid = (int)(jsd [i] ["itemid"]);
				int num = (int)(jsd [i] ["num"]);
				MineBattleResultScript sc = GetScriptByItemId( itemid );
				if( sc != null )
				{
					sc.RefreshNum( num );
				}
			}
		}
		
		// Reposition applies the grid layout immediately instead of waiting for the grid's own
		// update.
		rewardItemGrid.repositionNow = true;
		rewardItemGrid.Reposition ();
	}

	void AutoRunTime()
	{	
		// Outside the "gonghui" scene a tick only reopens the refresh gate, so the countdown
		// pauses there.
		if (Application.loadedLevelName != "gonghui") {
			canReqRefresh = true;
			return;
		}
		if (!gameObject.activeSelf) {
			return;		
		}

		if (!canAutoReqInfo) {
			return;		
		}

		// Once second is below zero, the result panel counts a tie as a win (own score >= enemy
		// score), the timer stops and the window closes.
		if (second < 0) {

			MineBattleResultPanelScript.Create( selfscore >= tagscore, selfGName, selfscore.ToString(), tagGName, tagscore.ToString() );
			CancelInvoke ("AutoRunTime");
			OnTouchCloseBtn();

		}

		second--;
		tempAutoRefreshTime++;
		lastTimeLbl.text = Helper.FormatSecondTimeToString( second );		

		// Opens the gate and refreshes once 60 ticks pass while time remains. A successful manual
		// refresh resets the counter, which pushes this back.
		if( tempAutoRefreshTime == 60 && second > 0 )
		{
			tempAutoRefreshTime = 0;
			canReqRefresh = true;
			OnTouchRefreshBtn ();		
		}

		// Reaching exactly zero re-fetches the state once. Unless that reply resets second, the
		// next tick drops it to -1 and the tick after that shows the results.
		if( second == 0 )
		{
			JsonData send = Helper.GetNewJsonWithPlayerId ();
			Message.Send ("enterworldguild", send, (JsonData jsd) => {
				int error = (int)(jsd["error"]);
				if (error == 0) {
					infoJsd = jsd;
					RefreshInfo( infoJsd );
				} else {
					Dialog.ShowBox (DataMgr.GetString (error));
				}
			});
		}
	}
	
	void Start()
	{
		InitShowString();

		// Renders the reply stored by Create.
		RefreshInfo( infoJsd );

		EventDelegate.Add(closeBtn.onClick, OnTouchCloseBtn);
		
		EventDelegate.Add(refreshBtn.onClick, OnTouchRefreshBtn);

		EventDelegate.Add(shuoMingBtn.onClick, OnTouchShuoMingBtn );

		EventDelegate.Add (addCountBtn.onClick, OnTouchAddBtn);

		EventDelegate.Add (ProgressBtn.onClick, OnTouchProgressBtn);
	}

	void OnTouchProgressBtn()
	{
		JsonData send = Helper.GetNewJsonWithPlayerId ();

		Message.Send ("worldguildnote", send, (JsonData json) => {
			int error = (int)(json["error"]);
			if (error == 0) 
			{
				TalsaRiaGongHuiDailyRecordScript.Create( json ["showguildnote"], 5877 );
			} else {
				Debug.Log( "服务器返回错误=====>>>" + DataMgr.GetString( error ) );
				Dialog.ShowBox (DataMgr.GetString (error));
			}
		});
	}

	MineBattleResultScript GetScriptByItemId( int itemid )
	{
		List<Transform> items = rewardItemGrid.GetChildList ();
		string iconName = DataMgr.GetIcon( itemid );
		foreach (Transform item in items) {
			MineBattleResultScript sc = item.GetComponent<MineBattleResultScript>();
			// Items are matched by the sprite name from DataMgr.GetIcon, so item ids that share an
			// icon resolve to the first matching item.
			if( sc.itemIcon.spriteName == iconName )
			{
				return sc;		
			}
		}
		return null;
	}

	void HandlerTouchFightIconSure( MineBattleDialogScript sc )
	{
		// Sure on an empty slot requests to hold it. On an own-side slot only its occupant may
		// leave it, and others get message 5829. Enemy slots do nothing here.
		switch (sc.isown) {
		case KuangState.NullKuang:
			ReqHoldResource( sc );
			break;
		case KuangState.SelfKuang:
			if( sc.uid == GameMgr.GamePlayer.UID )
			{
				ReqDesertedResource( sc );
			}else{
				Dialog.ShowBox( 5829 );			
			}
			break;
		default:
			break;
		}
	}

	void HandlerTouchFightIconFight(MineBattleDialogScript sc )
	{

		JsonData send = Helper.GetNewJsonWithPlayerId ();

		send ["otheruid"] = sc.uid;
		send ["id"] = sc.id;
		// The chosen opponent is kept in the public select fields before the request goes out.
		selectTagUid = sc.uid;
		selectTagIndex = sc.id;
		selectTagDefCount = sc.defCount;

		Message.Send ("worldguildshowplayer", send, (JsonData jsd) => {			
			int error = (int)(jsd["error"]);
			if (error == 0) {

				Player pl = new Player();
				pl.InitPlayerData(jsd);
				TalsaRiaSeeFormationScriopt sfSc = TalsaRiaSeeFormationScriopt.CreateKuangZhanPvpChaKan(pl, pl.CalOtherFightingValue(), sc.id);

				// Attacking from the view window opens the PvP formation with this panel as
				// m_arenaObj and the fetched player as the enemy, then destroys the view window.
				sfSc.TouchAttackBtnEvent += delegate(TalsaRiaSeeFormationScriopt obj) {
					GameMgr.s_fightEggPlayerUID = sc.uid;
					GameObject formation = UiFormation.CreateKuangZhanPvp(sc.uid, sc.id);
					UiFormation scFormation = formation.GetComponent<UiFormation>();
					scFormation.m_arenaObj = gameObject;
					scFormation.m_enemyPlayer = pl;
					UiFormation.s_entryScene = UiFormation.entryScene.KuangZhanPvp;
					Destroy( obj.gameObject );
				};

				// The slot dialog closes as soon as the view window has opened.
				sc.OnTouchCanelBtn();
			} else {
				Dialog.ShowBox (DataMgr.GetString (error));
			}
		});
	}

	void ReqHoldResource( MineBattleDialogScript sc )
	{
		JsonData send = Helper.GetNewJsonWithPlayerId ();
		send ["id"] = sc.id;
		
		Message.Send ("getworldguildpool", send, (JsonData jsd) => {	
			int error = (int)(jsd["error"]);
			if (error == 0) {
				sc.OnTouchCanelBtn();
				RefreshInfo( jsd );
			} else {
				Dialog.ShowBox (DataMgr.GetString (error));
			}
		});
	}
	
	void ReqDesertedResource( MineBattleDialogScript sc )
	{
		JsonData send = Helper.GetNewJsonWithPlayerId ();
		send ["id"] = sc.id;
		
		Message.Send ("leaveworldguildpool", send, (JsonData jsd) => {	
			int error = (int)(jsd["error"]);
			if (error == 0) {
				sc.OnTouchCanelBtn();
				RefreshInfo( jsd );
			} else {
				Dialog.ShowBox (DataMgr.GetString (error));
			}
		});
	}

	void OnDestroy()
	{
		// Both pending invokes are cancelled and ins is cleared, so no timer or static reference
		// outlives the window.
		CancelInvoke ("AutoRunTime");	
		CancelInvoke ("DelayExecuteCanCallRefreshBtn");	
		ins = null;
	}

	void OnTouchFightIcon( MineBattleFightIconScript sc )
	{
		JsonData send = Helper.GetNewJsonWithPlayerId ();
		send ["id"] = sc.fightIconId;

		Message.Send ("worldguildpoolinfo", send, (JsonData jsd) => {	
			int error = (int)(jsd["error"]);
			if (error == 0) {	
				// The slot is updated from the detailed reply before the dialog opens, so the
				// dialog gets the current defcount.
				sc.RefreshInfo( jsd );
				MineBattleDialogScript mySc = MineBattleDialogScript.Create( jsd, sc.index ,selfZhanLiang, sc.defcount);
				mySc.sureCallBack = HandlerTouchFightIconSure;
				mySc.fightCallBack = HandlerTouchFightIconFight;

			} else {
				Dialog.ShowBox (DataMgr.GetString (error));
			}
		});
	}

	void OnTouchCloseBtn()
	{
		Destroy( gameObject );
	}

	void DelayExecuteCanCallRefreshBtn()
	{
		canReqRefresh = true;	
	}

	void OnTouchRefreshBtn()
	{
		if (!canReqRefresh) {
			return;		
		}
		// The gate closes before the reply arrives. After an error it stays closed until the
		// 60-tick auto refresh or a tick outside the "gonghui" scene reopens it.
		canReqRefresh = false;
	
		JsonData send = Helper.GetNewJsonWithPlayerId ();
		Message.Send ("enterworldguild", send, (JsonData jsd) => {
			int error = (int)(jsd["error"]);
			if (error == 0) {			
				RefreshInfo( jsd );
				canAutoReqInfo = true;
				// A further refresh is accepted 2 seconds after a success.
				Invoke( "DelayExecuteCanCallRefreshBtn", 2 );
				tempAutoRefreshTime = 0;
			} else {
				Dialog.ShowBox (DataMgr.GetString (error));
			}
		});
	}

	void OnTouchShuoMingBtn()
	{
		// Opens the info panel for string ids 5871 and 5872 at this panel's UIPanel depth.
		ZGInfoPanelScript.CreateBigShuoMing( 5871, 5872, GetComponent<UIPanel>().depth );
	}

	void OnTouchAddBtn()
	{
		JsonData send = Helper.GetNewJsonWithPlayerId ();
		
		// Buying is two steps: this request gets the number of times and the crystal cost for the
		// confirm dialog, and confirming sends "worldguildbuytimes".
		Message.Send ("worldguildbuytimesask", send, (JsonData jsd) => {	
			int error = (int)(jsd["error"]);
			if (error == 0) {
				int everyAddTimes = (int)(jsd["everyaddtimes"]);
				int needCrystal = (int)(jsd["needcrystal"]);
				TalsaRiaShopRefeshScript sc = TalsaRiaShopRefeshScript.Create( TalsaRiaShopRefeshScript.ShowType.AddKuangZhanCount, everyAddTimes.ToString(), needCrystal.ToString() );
				sc.OnClickSureDelegateEvent += sc_OnClickSureDelegateEvent;
			} else {
				Dialog.ShowBox (DataMgr.GetString (error));
			}
		});
	}

	void sc_OnClickSureDelegateEvent (TalsaRiaShopRefeshScript obj)
	{
		JsonData send = Helper.GetNewJsonWithPlayerId ();
		
		Message.Send ("worldguildbuytimes", send, (JsonData jsd) => {	
			int error = (int)(jsd["error"]);
			if (error == 0) {
				// A purchase reply updates the main icon data before this panel.
				TalsaRiaMainIconscripts.UpdateMainIconsDatas( jsd );
				RefreshInfo( jsd );
				Dialog.ShowBox (DataMgr.GetString ( 5850 ) );
			} else {
				Dialog.ShowBox (DataMgr.GetString (error));
			}
		});

	}

	public void AddPublicInfo(string s)
	{
		// Strings are dropped while paomaSc is not assigned.
		if (paomaSc != null) {
			paomaSc.AddString(s);		
		}
	}

	/// <summary>
	/// Compared with MineBattleDialogScript.isown; SelfKuang takes the value 1.
	/// </summary>
	public enum KuangState
	{
		NullKuang = 0,
		SelfKuang,
		EnemyKuang = 2
	}
}
