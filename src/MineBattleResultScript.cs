/*
 * One reward entry in the mine battle grid. Create loads it under a parent and keeps the item id
 * and count, and Start draws the icon and count once the object is live. RefreshNum changes only
 * the count, not the icon.
 */
using UnityEngine;
using LitJson;

public class MineBattleResultScript : MonoBehaviour {

	public UISprite itemIcon;
	public UILabel numLbl;

	int itemid;
	int num;

	public static MineBattleResultScript Create(GameObject tag, int itemid, int num)
	{
		MineBattleResultScript sc = TalsaRiaMgr.LoadControl<MineBattleResultScript>(tag, "UIs/gonghui/BattleOFghMine/MineBattleReward" );
		sc.itemid = itemid;
		sc.num = num;
		return sc;
	}

	public void RefreshNum( int num )
	{
		numLbl.text =  num.ToString();
		this.num = num;
	}

	public void Refresh(int itemId,int num)
	{
		this.itemid = itemId;
		this.num = num;

		string iconName= DataMgr.GetIcon( itemId );
		IconData icon = Helper.GetIconSprite( iconName );
		itemIcon.spriteName = icon.name;
		itemIcon.atlas = icon.atlas;
		numLbl.text = num.ToString();
	}

	void Start()
	{
		Refresh (itemid, num);
	}
}
