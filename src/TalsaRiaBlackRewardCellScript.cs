/*
 * One reward cell in a grid. It is built either from a JSON value holding an item id or from an
 * ItemReward; in Start it fills the icon, the quality frame, the fragment marker and, for
 * ItemReward only, the count. While the cell is pressed it shows an item tip.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaBlackRewardCellScript : MonoBehaviour {
	public UIEventTrigger eventTrigger;
	public UISprite icon;
	public UISprite qua;
	public GameObject suiPian;
	public UILabel _num;

	private JsonData _json;
	private ItemReward _item;

	/// <summary>
	/// The JSON value is cast straight to int as the item id, and no count is shown for this path.
	/// </summary>
	public static void Create ( GameObject parent,JsonData json ) {
		TalsaRiaBlackRewardCellScript script = TalsaRiaMgr.LoadControl<TalsaRiaBlackRewardCellScript> ( parent , "UIs/HeiShiPk/BlackRewardCell" );
		script._json = json;
	}

	public static void Create ( GameObject parent,ItemReward item ) {
		TalsaRiaBlackRewardCellScript script = TalsaRiaMgr.LoadControl<TalsaRiaBlackRewardCellScript> ( parent , "UIs/HeiShiPk/BlackRewardCell" );
		script._item = item;
	}

	void Start () {
		
		// _json takes precedence when both sources are set; otherwise the cell reads _item.
		if ( _json != null ) {
			InitCell ();
		}else {
			InitItemData ();
		}
		
		EventDelegate.Add ( eventTrigger.onRelease , OnReleaseEventTrigger );
		EventDelegate.Add ( eventTrigger.onPress , OnPressEventTrigger );
	}
	
	void OnReleaseEventTrigger () {
		// The tip shown while pressing closes on release.
		Tip.Close();
	}
	void OnPressEventTrigger () {
		int itemId = 0;
		if ( _json != null ) {
			itemId = (int)_json;
		}else {
			itemId = _item.itemid;
		}
		Tip.Create ( itemId , Tip.TipType.huodongTips , gameObject );
	}
	
	// 初始化cell
	void InitCell () {
		_num.gameObject.SetActive ( false );
		int id = (int)_json;
		InitIconData ( id );
	}
	
	void InitItemData () {
		_num.gameObject.SetActive ( true );
		_num.text = _item.num.ToString ();
		InitIconData ( _item.itemid );
	}
	
	void InitIconData ( int id ) {
		if ( (int)DataMgr.GetItemType(id) == 0 ) {			//是不是碎片
			suiPian.SetActive ( true );
		}else {
			suiPian.SetActive ( false );
		}
		IconData iconD = Helper.GetIconSprite ( DataMgr.GetIcon ( id ) );
		icon.atlas = iconD.atlas;
		icon.spriteName = iconD.name;
		qua.spriteName = DataMgr.GetQuality ( id );
	}
	
	void OnDestroy () {
		// Closes any tip when the cell is destroyed, so a tip opened by this cell does not outlive
		// it.
		Tip.Close();
	}
}
