/*
 * Shows how far a run has gone: the remaining hearts, the win count, a scrolling strip of boxes
 * centred on the next win, and the rewards for whichever box is centred. Progress is read from
 * GameMgr.blackMarkWin, GameMgr.blackMarkLost and DataMgr.illegalMarketLostCount each time the
 * panel is enabled. Start wires the buttons and the centring callback once. When wins reach
 * MaxWinCount or losses reach the loss limit, OpenReward swaps the begin view for the reward view.
 * Giving up goes through a confirmation dialog and a server message, then updates the same shared
 * state.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeiShiShowPanelScript : MonoBehaviour {
	public GameObject beginGameObj;
	public TalsaRiaBlackmarketRewardShow rewardShowScript;

	public GameObject[] imags;
	public GameObject[] boxs;

	public UIButton closeBtn;
	public UIButton shuomingBtn;
	public UIButton fangqiBtn;
	public UIButton enterBtn;

	public UILabel heartNumLbl;
	public UILabel alreadyWinCountLbl;
	public UISprite heartSpr1;
	public UISprite heartSpr2;
	public UISprite heartSpr3;
	public UIGrid imagesGrid;
	public UIGrid rewardGrid;
	public UICenterOnChild centerOnChildBox;
	public UISprite[] spriteBox;

	private int winNum;
	private int live;
	/// <summary>
	/// Wins that complete a run; it also caps the box index that SetBoxCellIndex centres on.
	/// </summary>
	private int MaxWinCount = 6;

	/// <summary>
	/// Hides the first blackMarkWin children of the image grid, which are the boxes already won;
	/// with 2 wins, children 0 and 1 are hidden. Hidden children are never switched back on here.
	/// </summary>
	private void RefreshShowBox() {
		for(int i = 0; i < imagesGrid.transform.childCount; ++i) {
			if(i < GameMgr.blackMarkWin) {
				imagesGrid.GetChild(i).gameObject.SetActive(false);
			}
		}
		imagesGrid.repositionNow = true;
		imagesGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}

	/// <summary>
	/// Each of the three hearts is white while that many lives remain and black otherwise; num 2
	/// lights the first two and darkens the third.
	/// </summary>
	private void SetLiveImageNum(int num) {
		if(num >= 1) {
			heartSpr1.color = Color.white;
		} else {
			heartSpr1.color = Color.black;
		}

		if(num >= 2) {
			heartSpr2.color = Color.white;
		} else {
			heartSpr2.color = Color.black;
		}

		if(num >= 3) {
			heartSpr3.color = Color.white;
		} else {
			heartSpr3.color = Color.black;
		}
	}

	//创建领奖界面
	public static HeiShiShowPanelScript CreateReward(ZhanChangRoom parent, int num, int live) {
		if(num < 0 && num > 6) {
			Debug.LogError("Create Num Error.Num = " + num);
			return null;
		}
		// Built like Create, but switched to the reward view straight away.
		var script = TalsaRiaMgr.CreateWindow<HeiShiShowPanelScript>("UIs/HeiShiPk/HeiShiShowPanel");
		script.transform.parent= parent.transform;
		// Start uses these values for the hearts and the grid, while OnEnable recomputes both from
		// GameMgr and DataMgr.
		script.winNum = num;
		script.live = live;
		script.beginGameObj.SetActive(false);
		script.rewardShowScript.gameObject.SetActive(true);
		return script;
	}

	//创建界面
	public static HeiShiShowPanelScript Create(ZhanChangRoom parent, int num, int live) {
		if(num < 0 && num > 6) {
			Debug.LogError("Create Num Error.Num = " + num);
			return null;
		}
		var script = TalsaRiaMgr.CreateWindow<HeiShiShowPanelScript>("UIs/HeiShiPk/HeiShiShowPanel");
		script.transform.parent= parent.transform;
		script.winNum = num;
		script.live = live;
		return script;
	}

	private void OnClose() {
		Destroy(gameObject);
	}

	void OpenReward () {
		// Example: with a loss limit of 3, 1 loss and 6 wins, the reward view gets InitData(2, 6,
		// ticket type), because the remaining lives are the limit minus the losses.
		if ( GameMgr.blackMarkWin == MaxWinCount || GameMgr.blackMarkLost == DataMgr.illegalMarketLostCount ) {
			beginGameObj.SetActive ( false );
			rewardShowScript.gameObject.SetActive ( true );
			rewardShowScript.InitData ( DataMgr.illegalMarketLostCount - GameMgr.blackMarkLost , GameMgr.blackMarkWin , (MoneyType)GameMgr.blackMarkTickType );
		}else {
			beginGameObj.SetActive ( true );
			rewardShowScript.gameObject.SetActive ( false );
		}
	}
	
	void OnEnable () {
		winNum = GameMgr.blackMarkWin;
		// With a limit of 3 and 1 loss, this gives 2 lit hearts and the label "2".
		live = DataMgr.illegalMarketLostCount - GameMgr.blackMarkLost;
		//--------将上面两行代码放在OnEnable(){}里面，可以解决再次打开界面时数据不能更新的问题---------
		#region 心的数量，胜利的盒子数量
		SetLiveImageNum(DataMgr.illegalMarketLostCount - GameMgr.blackMarkLost);
		heartNumLbl.text = (DataMgr.illegalMarketLostCount - GameMgr.blackMarkLost).ToString();
		SetGridNum(GameMgr.blackMarkWin);

		if(alreadyWinCountLbl != null) {
			alreadyWinCountLbl.text = string.Format(DataMgr.GetString(-2210), winNum);
		}
		#endregion
		OpenReward ();
		SetBoxCellIndex ();
		// Reward list for box index blackMarkWin, which is the next box to win.
		CreateRewardPanel (GameMgr.blackMarkWin);
		RefreshShowBox();
	}


	private void OnShuomingBtn() {
		TalsaRiaGongHuiSomeStateScript.Create(TalsaRiaGongHuiSomeStateScript.StateType.heishiPkState);
	}

	private void OnFangqiBtn() {
		// The server call goes out only after the user confirms. The reply sets the wins, turns
		// the remaining hp back into losses (limit minus hp) and sets the ticket type; OpenReward
		// then picks the view again.
		TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.AbortBlackMarket)
			.OnClickSureDelegateEvent += (TalsaRiaShopRefeshScript obj) =>{
			var json = Helper.GetNewJsonWithPlayerId();
			Message.Send("giveupbalckpk", json, json_ => {
				if(Helper.CheckBackMessageError(json_)) {
					GameMgr.blackMarkWin = (int)json_["blackpkwin"];
					GameMgr.blackMarkLost = DataMgr.illegalMarketLostCount - (int)json_["blackpkhp"];
					GameMgr.blackMarkTickType = (GameMgr.blackMarkTickTypeEnum)(int)json_["blackusetype"];
					OpenReward ();
				}else {
					// On failure, shows the localized text for the error id that the server
					// returned.
					int id = Helper.GetErrorId(json_);
					Dialog.ShowBox(DataMgr.GetString(id));
				}
			});
		};
	}

	private void OnEnter() {
		UiFormation.Create(gameObject, UiFormation.entryScene.HeiShiPvp);
	}

	/// <summary>
	/// Shifts the grid to x 170 when there are no wins, to x -340 at MaxWinCount or above, and to x
	/// 0 otherwise, then recentres.
	/// </summary>
	void SetGridNum(int num) {
		if( num <= 0){
			imagesGrid.transform.localPosition  = new Vector3(170f, 0f, 0f);
		}else if(num >= MaxWinCount){
			imagesGrid.transform.localPosition  = new Vector3(-340f, 0f, 0f);
		}else{
			imagesGrid.transform.localPosition  = new Vector3(0f, 0f, 0f);
		}
		
		SetBoxCellIndex();
	}

	private void Start() {
		EventDelegate.Add(closeBtn.onClick, OnClose);
		EventDelegate.Add(shuomingBtn.onClick, OnShuomingBtn);
		EventDelegate.Add(fangqiBtn.onClick, OnFangqiBtn);
		EventDelegate.Add(enterBtn.onClick, OnEnter);
		DelegateCenterOnClickEvent();

		SetLiveImageNum(live);
		heartNumLbl.text = live.ToString();
		SetGridNum(winNum);
		RefreshShowBox();

		alreadyWinCountLbl.text = string.Format(DataMgr.GetString(-2210), winNum);
    }

	/// <summary>
	/// The target box is blackMarkWin + 1, capped at MaxWinCount: 3 wins centres imags[4] and 6
	/// wins centres imags[6], so imags needs at least MaxWinCount + 1 entries. SelectColor runs at
	/// once, not on the next frame.
	/// </summary>
	private void SetBoxCellIndex() {
		// 解决由于直接调用Recenter(); 方法导致的无法吸附的BUG
		Helper.NextFrameExecute ( this , () => {
			imagesGrid.gameObject.GetComponent<UICenterOnChild>().Recenter();
			int idx = GameMgr.blackMarkWin + 1;
			if ( idx > MaxWinCount ) {
				idx = MaxWinCount;
			}
			imagesGrid.gameObject.GetComponent<UICenterOnChild>().CenterOn(imags[idx].transform);
		} );
		SelectColor ();
	}

	void ClearRewardGrid () {
		foreach ( Transform trans in rewardGrid.GetChildList () ) {
			// DestroyImmediate removes the old cells at once, so they are gone before new cells
			// are added and the grid repositions.
			DestroyImmediate ( trans.gameObject );
		}
	}

	private void CreateRewardPanel ( int index ) {
		ClearRewardGrid ();
		// Rewards depend on both the box index and the current ticket type.
		List<ItemReward> _list = DataMgr.GetRewardFromBmpkData ( index , (MoneyType)GameMgr.blackMarkTickType );
		for ( int i = 0 ; i < _list.Count ; i++ ) {
			TalsaRiaBlackRewardCellScript.Create ( rewardGrid.gameObject , _list[i] );
		}
		rewardGrid.repositionNow = true;
	}

	void SelectColor () {
		for ( int i = 0 ; i < spriteBox.Length  ; i++ ) {
			// Only the sprite at index winNum is white; all others are black.
			if ( i == winNum ) {
				spriteBox[i].color = Color.white;
			}else {
				spriteBox[i].color = Color.black;
			}
		}
	}

	/// <summary>
	/// Remembers the last centred box so a repeated onFinished for the same child does not rebuild
	/// the rewards; invalidValue makes the first centring always build.
	/// </summary>
	int lastId = DataMgr.invalidValue;
	void DelegateCenterOnClickEvent () {
		centerOnChildBox.onFinished += () => {
			// Box child names must be integer strings, because int.Parse throws on anything else.
			int id = int.Parse ( centerOnChildBox.centeredObject.name );
			if ( lastId == id ) {
				return;
			}
			lastId = id;
			ClearRewardGrid ();
			// The grid is cleared now and refilled on the next frame.
			Helper.NextFrameExecute ( this , () => CreateRewardPanel ( id ) );
		};
	}
}
