/*
 * Result window for a one-draw or ten-draw. It orders the rewards randomly, fills the icon, name,
 * quality frame and glow for every slot, then reveals the slots one at a time, showing a hero
 * pop-up for heroes, pets and some fragments, before showing the buttons. It can be opened from
 * the regular draw dialog, from Lua for a limited-time hero through CreateFromLua, or for an
 * NfShoulanLogic. That source decides what the draw-again and confirm buttons do. The static inst
 * points at the live window from Start until HideUiOneAgain.
 */
using UnityEngine;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using SLua;

[CustomLuaClass]
public class TalsaRiaTenContainerScript : MonoBehaviour {
	public GameObject[] iconList;
	public GameObject[] ten_isSuiPian;
	public GameObject[] ten_isEgg;
	public UILabel[] ten_num;
	public UILabel[] ten_name;
	public UISprite[] ten_quality;
	public UISprite[] ten_icons;
	public GameObject[] ten_light;
	public GameObject[] ten_effect;
    public GameObject[] mainSprite;
	/// <summary>
	/// List order is display order: entry i fills index i of every ten_* array and of iconList.
	/// </summary>
	private List<UiFormation.gridMgr> ten_rewardlist = new List<UiFormation.gridMgr>();
	public GameObject uiTenAgain;
	public UILabel spentnum;			//花费
	public UIButton ensureBtn;
	public UISprite spentIcon;			//钱币类型
    public UIButton onceAgainBtn;		//再来一次

	private MoneyType moneyType;
	private int moneySpent;
	private TalsaRiaGamlbeHeroDialog parentUi;
	private int typeid;
	public UIButton _ensureBtn;
	public UILabel coinRewardLabel;
	private bool one;

    public static TalsaRiaTenContainerScript inst = null;

	/// <summary>
	/// Parses the JSON into reward entries and opens the window without a parent dialog. It logs
	/// each reward to statistics. The flag set below makes the reveal, OnceAgain and Ensure take
	/// the Lua path, and func runs when the confirm button closes the window. money is passed as
	/// num, so it is both the price key and typeid.
	/// </summary>
	public static TalsaRiaTenContainerScript CreateFromLua(string json, int moneyType, int money, bool isOne, System.Action func) {
		JsonData jdata = LitJson.JsonMapper.ToObject(json);
		List<UiFormation.gridMgr> rgrew = new List<UiFormation.gridMgr>();
		Helper.ConvertRewardJson(jdata, rgrew);
		TalsaRiaTenContainerScript ct = TalsaRiaTenContainerScript.Create(null, rgrew, (MoneyType)moneyType, money, isOne);
		// Set after Create returns but before Start runs, so the reveal already sees it.
		ct.isLimitTimeHero = true;
		foreach(var gr in rgrew) {
			int id = gr.roleId;
			StatisticsScript.GetItem(DataMgr.GetItemName(id), gr.countOrSLv);
		}
		ct.CloseDelegateEvent = func;
		return ct;
	}
	
	[DoNotToLua]
	public static TalsaRiaTenContainerScript Create( TalsaRiaGamlbeHeroDialog parentScript,List<UiFormation.gridMgr> ten_rewardlist, MoneyType type, int num, bool IsOne ) {

		// IsOne picks the prefab. num is the reward config key: it looks up the price in Init and
		// OnceAgain, chooses the ShowButton branch and becomes typeid.
		TalsaRiaTenContainerScript script;
		if (!IsOne) {
			script = TalsaRiaMgr.CreateWindow<TalsaRiaTenContainerScript> ( "UIs/gamble/Prefabs/TenContainer" );
		} else {
			script = TalsaRiaMgr.CreateWindow<TalsaRiaTenContainerScript>("UIs/gamble/Prefabs/OneContainer");
		}
		script.moneyType = type;

		script.moneySpent = num;

		RandList (ten_rewardlist,script);
		script.parentUi = parentScript;
		script.typeid = num;
		script.one = IsOne;
		script.shoulanScript = null;
		
		return script;

	}

	/// <summary>
	/// Zero or one reward is kept as it is. Otherwise exactly ten are drawn without replacement
	/// from a copy, so the input needs at least ten entries and the caller's list is left
	/// unchanged; ten entries give a random permutation of all ten.
	/// </summary>
	private static void RandList (List<UiFormation.gridMgr> ten_rewardlist, TalsaRiaTenContainerScript script) {
		if (ten_rewardlist.Count <= 1) {
			script.ten_rewardlist = ten_rewardlist;
		}else {
			List<UiFormation.gridMgr> tempList = new List<UiFormation.gridMgr>(ten_rewardlist);
			script.ten_rewardlist = new List<UiFormation.gridMgr> ();
			for (int i = 0; i < 10; i++) {
				int iii = UnityEngine.Random.Range(0, tempList.Count);
				script.ten_rewardlist.Add(tempList[iii]);
				tempList.RemoveAt(iii);
			}
		}
	}

	[DoNotToLua]
	public static void CreateShouLan(NfShoulanLogic sl, List<UiFormation.gridMgr> ten_rewardlist, MoneyType type, int num, bool IsOne) {
		TalsaRiaTenContainerScript script;
		if (!IsOne) {
			script = TalsaRiaMgr.CreateWindow<TalsaRiaTenContainerScript> ("UIs/gamble/Prefabs/TenContainer");
		} else {
			script = TalsaRiaMgr.CreateWindow<TalsaRiaTenContainerScript>("UIs/gamble/Prefabs/OneContainer");
		}
		script.moneyType = type;
		
		script.moneySpent = num;
		
		RandList (ten_rewardlist,script);
		script.parentUi = null;
		script.typeid = num;
		script.one = IsOne;
		script.shoulanScript = sl;
	}
	// Use this for initialization
	void Awake () {
		// Every icon starts hidden so the reveal can switch them on one by one, and the draw-again
		// panel waits until the reveal ends.
		foreach (GameObject ico in iconList) {
			ico.SetActive(false);
		}
		uiTenAgain.SetActive (false);
	}
	
	void Start () {
		// _ensureBtn is optional; when it exists it stays hidden until ShowButton, and it runs
		// Ensure just like ensureBtn.
		if ( _ensureBtn != null ) {
			_ensureBtn.gameObject.SetActive ( false );
			EventDelegate.Add ( _ensureBtn.onClick , Ensure );
		}
		EventDelegate.Add ( ensureBtn.onClick , Ensure );
        EventDelegate.Add(onceAgainBtn.onClick, OnceAgain);
		// Slots are filled before the reveal starts at index 0, and PlaySingleAnim needs at least
		// one reward.
		Init ();
		UpdateDate ();
		playIdx = 0;
		PlaySingleAnim();

        inst = this;
	}


	 
	private void ShowButton(){
		uiTenAgain.SetActive (true);
		// Key 4 subscribes to the parent's money updates; keys 10 and 11 hide the draw-again panel
		// and show _ensureBtn instead, so those prefabs need it set. Any other key just shows the
		// draw-again panel.
		if ( moneySpent == 4 ) {
			if(parentUi != null) {
				parentUi.CallbackUpdataEvent += OnUpdateMoneyStr;
			}
		}else if ( moneySpent == 11 || moneySpent == 10 ) {
			uiTenAgain.SetActive ( false );
			_ensureBtn.gameObject.SetActive ( true );
		}
	}

	private int playIdx;
	private NfShoulanLogic shoulanScript;
	private bool isLimitTimeHero = false;		// 如果是限时英雄，开头会增一个动画效果
	/// <summary>
	/// Called back by ObtainHero or directly. It stops when the window is inactive, since Unity
	/// cannot start a coroutine on an inactive object.
	/// </summary>
	void PlayNextAnim() {
		if(gameObject == null || !gameObject.activeInHierarchy) {
			return;
		}
		StartCoroutine(DelayPlayNextAnim());
	}
	IEnumerator DelayPlayNextAnim() {
		// Checked on every reveal step: a flash plays for 0.7 seconds, then a light effect that
		// stays until the window is destroyed.
		if(isLimitTimeHero && one) {
			var backObj = Helper.FindChildObject(gameObject, "Back");
			// Alpha 1/255 makes the back sprite almost invisible during the effect.
			backObj.GetComponent<UISprite>().color = new Color(255, 255, 255, 1f/255f);
			var eff1 = EffectMgr.Load("Effects/eff_guangzhu_tujian/eff_shanguang_choujiang");
			eff1.transform.localPosition = new Vector3(-0.89f, 0.58f, -3.78f);
			yield return new WaitForSeconds(0.7f);
			Destroy(eff1);
			eff_Guangxian = EffectMgr.Load("Effects/eff_guangzhu_tujian/eff_guangxian_choujiang");
			eff_Guangxian.transform.localPosition = new Vector3(-0.89f, 0.58f, -3.78f);
		}
		iconList[playIdx].SetActive(true);
		++playIdx;
		// Waits 0.5 seconds between slots and 1 second after the last slot before the buttons
		// appear; ten rewards give nine short gaps.
		if(playIdx < ten_rewardlist.Count) {
			yield return new WaitForSeconds(0.5f);
			PlaySingleAnim();
		}else { 
			yield return new WaitForSeconds(1f);
			ShowButton();
		}
	}
	
	void PlaySingleAnim() {
		UiFormation.gridMgr gr = ten_rewardlist[playIdx];
		// Heroes and pets always get the pop-up with count 1; fragments get it with their count
		// only when q is set; all other types move on directly.
		int id = gr.roleId, count = gr.countOrSLv, q = gr.q;
		ItemType type = DataMgr.GetItemType(id);
		switch(type) {
		case ItemType.Hero:
		case ItemType.Pet:
			ObtainHero.Create(id, PlayNextAnim, 1, q);
			break;
		case ItemType.SuiPian:
			if(q != DataMgr.invalidValue) {
				ObtainHero.Create(id, PlayNextAnim, count, q);
			}else { 
				PlayNextAnim();
			}
			break;
		default:
			PlayNextAnim();
			break;
		}
	}
	void OnUpdateMoneyStr(string fromatMoney) {
		spentnum.text = fromatMoney;
	}
	private void Init () {

		// The currency sprite and the caption depend on the currency and on whether this is a
		// single draw; the price text comes from the reward config for moneySpent.
		switch ( moneyType ) {
		case MoneyType.Coin :
			spentIcon.spriteName = "jinb";
			coinRewardLabel.text = DataMgr.GetString ( one ? 5578 : 5579 );
			break;
		case MoneyType.Crystal :
			spentIcon.spriteName = "zuans";
			coinRewardLabel.text = DataMgr.GetString ( one ? 5576 : 5577 );
			break;
		default :
			break;
		}
		spentnum.text = DataMgr.GetUserewards(moneySpent)["price"].ToString ();
	}
	
	private void ShowLight ( GameObject parent , string prefabs) {
		GameObject obj=TalsaRiaMgr.LoadControl ( parent , prefabs );
		// Depth 0 sets the order in which the glow sprite is drawn within its panel.
		obj.GetComponent<UISprite> ().depth = 0;
	}

	private void UpdateDate(){
		for ( int i = 0 ; i < ten_rewardlist.Count ; i++ ) {
			string iconName = DataMgr.GetIcon ( ten_rewardlist[i].roleId);
			IconData icondata=Helper.GetIconSprite ( iconName );
			ten_icons[i].atlas = icondata.atlas;
			ten_icons[i].spriteName = icondata.name;
			ten_num[i].text = ten_rewardlist [i].countOrSLv.ToString ();
			// The count label is only switched on for counts above 1; a count of 1 leaves the
			// prefab's own state.
			if ( ten_rewardlist[i].countOrSLv > 1 ) {
				ten_num[i].enabled = true;
				ten_num[i].transform.gameObject.SetActive ( true );
			}

			// The quality comes from a different place for each type: egg config, fragment quality
			// without checking the bag, item quality, or the q carried by a hero or pet reward.
			// Quality 3 or higher adds a glow, so quality 4 loads Spin_Q4.
			switch ( DataMgr.GetItemType ( ten_rewardlist[i].roleId ) ) {
			case ItemType.Egg:
				int quality = DataMgr.GetEgg ( ten_rewardlist[i].roleId ).quality;
				ten_quality[i].spriteName = DataMgr.GetQuality ( ten_rewardlist[i].roleId );
				ten_isEgg[i].SetActive ( true );
				ten_name[i].text = DataMgr.GetEgg ( ten_rewardlist[i].roleId ).name;
				if ( quality >= 3 ) {
					ShowLight ( ten_light[i] , string.Format ( "UIs/gamble/Prefabs/Spin_Q{0}" , quality ) );
				}
				break;
			case ItemType.SuiPian:
				int soulQuality = DataMgr.GetIdQualityNoCheckSelfBag(ten_rewardlist[i].roleId);
				ten_quality[i].spriteName = string.Format("quality_{0}", soulQuality);
				ten_isSuiPian[i].SetActive ( true );
				ten_name[i].text = DataMgr.GetSoul ( ten_rewardlist[i].roleId )["name"].ToString ();
				if ( soulQuality >= 3 ) {
					ShowLight ( ten_light[i] , string.Format ( "UIs/gamble/Prefabs/Spin_Q{0}" , soulQuality ) );
				}
				break;
			case ItemType.Equip:
			case ItemType.Material:
			case ItemType.Item:
			case ItemType.JieZhi:
			case ItemType.HuiZhang:
				int quality888 = DataMgr.GetIdQuality ( ten_rewardlist[i].roleId );
				ten_quality[i].spriteName = string.Format ( "quality_{0}" , quality888 );
				ten_name[i].text = DataMgr.GetItem ( ten_rewardlist[i].roleId ).name;
				if ( quality888 >= 3 ) {
					ShowLight ( ten_light[i] , string.Format ( "UIs/gamble/Prefabs/Spin_Q{0}" , quality888 ) );
				}
				break;
			case ItemType.Hero:
			case ItemType.Pet:
				int quali8888 = ten_rewardlist[i].q;
				ten_quality[i].spriteName = string.Format ( "quality_{0}" , quali8888 );
				ten_name[i].text = DataMgr.GetHero ( ten_rewardlist[i].roleId ).Name;
				if ( quali8888 >= 3 ) {
					ShowLight ( ten_light[i] , string.Format ( "UIs/gamble/Prefabs/Spin_Q{0}" , quali8888 ) );
				}
				break;
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// Tries three routes in order: limited-time Lua, then NfShoulanLogic, then the main draw
	/// dialog. The first two check the money first and keep the window open when it is short, then
	/// close the window after the new draw.
	/// </summary>
	private void OnceAgain() {
		if(isLimitTimeHero) {
			switch ( moneyType ) {		// 检查货币够不够
			case MoneyType.Coin :
				if ( GameMgr.GamePlayer.COIN < (int)DataMgr.GetUserewards ( moneySpent )["price"] ) {
					TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin);
					return;
				}
				break;
			case MoneyType.Crystal :
				if ( GameMgr.GamePlayer.CRYSTAL < (int)DataMgr.GetUserewards ( moneySpent  )["price"] ) {
					Dialog.ShowBox(DataMgr.GetString(30));
					return;
				}
				break;
			}
			// The Lua screen is looked up by name under UI Root; the window closes even when that
			// screen is not found.
			var go = GameObject.Find("UI Root");
			if(go == null) {
				HideUiOneAgain();
				return;
			}
			var goFormally = Helper.FindObjectByPath(go, "FormallyHero(Clone)");
			if(one) {
				if(goFormally != null) {
					goFormally.GetComponent<LuaBehaviour>().CallMethod("TouchOneBtn");
				}
			}else { 
				if(goFormally != null) {
					goFormally.GetComponent<LuaBehaviour>().CallMethod("TouchTenBtn");
				}
			}
			HideUiOneAgain();
			return;
		}
		if(shoulanScript != null) {
			switch ( moneyType ) {		// 检查货币够不够
			case MoneyType.Coin :
				if ( GameMgr.GamePlayer.COIN < (int)DataMgr.GetUserewards ( moneySpent )["price"] ) {
					TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin);
					return;
				}
				break;
			case MoneyType.Crystal :
				if ( GameMgr.GamePlayer.CRYSTAL < (int)DataMgr.GetUserewards ( moneySpent  )["price"] ) {
					Dialog.ShowBox ( DataMgr.GetString(30) );
					return;
				}
				break;
			}
			if (one) {
				shoulanScript.yichou();
			}else {
				shoulanScript.shichou();
			}
			HideUiOneAgain();
			return;
		}
		// The default route needs an object named Main Camera; typeid 5 or 8 picks the
		// continuous-draw button and any other picks the single draw. This route does not close
		// the window.
		switch ( moneyType ) {		// 检查货币够不够
		case MoneyType.Coin :
			if ( GameMgr.GamePlayer.COIN >= (int)DataMgr.GetUserewards ( moneySpent )["price"] ) {
				Main main = GameObject.Find ( "Main Camera" ).GetComponent<Main> ();
				if ( main != null && main.choujiangDialog != null ) {
 					if ( typeid == 5 || typeid == 8 ) {
 						main.choujiangDialog.OnTouchGoldContinuousBtn ();
 					}else {
						main.choujiangDialog.OnTouchGoldOnceBtn();
					}
				}
			}else {
				TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin);
			}
			break;
		case MoneyType.Crystal :
			if ( GameMgr.GamePlayer.CRYSTAL >= (int)DataMgr.GetUserewards ( moneySpent  )["price"] ) {
				Main main = GameObject.Find ( "Main Camera" ).GetComponent<Main> ();
				if ( main != null && main.choujiangDialog != null ) {
  					if ( typeid == 5 || typeid == 8 ) {
 						main.choujiangDialog.OnTouchJewelContinuousBtn ();
 					}else {
						main.choujiangDialog.OnTouchJewelOnceBtn();
					}
				}
			}else {
				Dialog.ShowBox ( DataMgr.GetString(30) );
			}
			break;
		default :
			break;
		}
	}

	/// <summary>
	/// Destroys the window and clears the static reference.
	/// </summary>
	public void HideUiOneAgain() {
		GameObject.Destroy(gameObject);
        TalsaRiaTenContainerScript.inst = null;
	}
	
	/// <summary>
	/// Shows the parent dialog again and replays its slide tween from the start; for an
	/// NfShoulanLogic source it calls the close variant that matches the draw size.
	/// </summary>
	void OpenParentUi() {
		if ( parentUi != null ) {
			parentUi.gameObject.SetActive ( true );
			TweenPosition scale = parentUi.dialogMain.GetComponent<TweenPosition>();
			scale.ResetToBeginning();
			scale.PlayForward();
		} else if(shoulanScript != null) {
			if(one) {
				shoulanScript.close_one();
			}else { 
				shoulanScript.close();
			}
		}
	}
	// 特效销毁
	private GameObject eff_Guangxian;

	void OnDestroy() {
		// Removes the light effect, which the reveal keeps for a limited-time single draw,
		// together with the window.
		if(eff_Guangxian != null) {
			GameObject.Destroy(eff_Guangxian);
			eff_Guangxian = null;
		}
	}
	
	/// <summary>
	/// Destroy only takes effect at the end of the frame, so the rest of this method still runs. On
	/// the limited-time path CloseDelegateEvent must be set, which CreateFromLua does.
	/// </summary>
	private void Ensure () {
		GameObject.Destroy ( gameObject );
		OpenParentUi ();
		
		if(isLimitTimeHero) {
			CloseDelegateEvent();
			return;
		}
	}

	/// <summary>
	/// Set by CreateFromLua; Ensure calls it only for limited-time windows.
	/// </summary>
	public System.Action CloseDelegateEvent;
}
