/*
 * Shows the details of one check-in reward: Create loads the panel and stores the item and check
 * flag, then Start resets the icon, shows or hides the VIP requirement, and sets the name and
 * count according to the reward type.
 */
using UnityEngine;

public class TalsaRiaCheckinRewardWindowsPanel : MonoBehaviour {
	public UILabel lblItemName;
	public TalsaRiaCheckinButtonScript icon;
	public UILabel lblItemCount;
	public UILabel lblVipLvl;
	public UIButton closeBtn;
	CheckinItem item;
	bool check;
	
	public static void Create(GameObject tagobj, CheckinItem item, bool check)
	{
		var obj = TalsaRiaMgr.LoadControl<TalsaRiaCheckinRewardWindowsPanel>(tagobj, "UIs/Checkin/Prefabs/CheckinRewardWindowsPanel");
		obj.item = item;
		obj.check = check;
	}
	
	void HandleClose() {
		GameObject.Destroy(gameObject);
	}

	// Use this for initialization
	void Start () {
		EventDelegate.Add (closeBtn.onClick, HandleClose);
		icon.Reset(item, check);
		// A needVipLv of 0 hides the VIP label's parent instead of showing a level.
		if (item.needVipLv != 0) {
			lblVipLvl.text = item.needVipLv.ToString();		
		}
		else {
			lblVipLvl.transform.parent.gameObject.SetActive(false);
		}
		
		switch(item.type)
		{
		case CheckinItemRewardType.coinType:
			lblItemName.text = DataMgr.GetString(-33);
			lblItemCount.text = item.coin.ToString();
			// The count doubles only when the player's VIP level is nonzero and not above
			// needVipLv; e.g. needVipLv 3 and VIP 2 turn coin 100 into 200, while VIP 0 or VIP 4
			// leaves it at 100.
			if (item.needVipLv >= GameMgr.GamePlayer.VIP && GameMgr.GamePlayer.VIP != 0) {
				lblItemCount.text = (item.coin * 2).ToString();
			}						
			break;
		case CheckinItemRewardType.characterType:
			lblItemName.text = DataMgr.GetItemName(item.item.itemId);
			// If the character is already owned, the reward is shown as fragments instead of a
			// single character.
			if(GameMgr.GamePlayer.HaveItem(item.item.itemId))
			{
				var g = DataMgr.GetSoul(item.item.itemId);
				if(g != null)
				{
					var m = (int)g["num"];
					// The soul count is divided by 0.7 and rounded with Convert.ToInt32; e.g. num
					// 14 gives 20.
					float x =( (float)m / 0.7f);
					int y = System.Convert.ToInt32(x);
					lblItemCount.text = y.ToString();
				}
				else {
					lblItemCount.text = "21";
				}
				// Invoke calls OpenSuiPian by name after 0.05 seconds, so renaming that method
				// stops the fragment image from appearing.
				Invoke("OpenSuiPian",0.05f);
			}
			else {
				// Unowned characters hide the fragment image and count as one.
				icon.suipianImage.gameObject.SetActive(false);
				lblItemCount.text = "1";
			}
			break;
		case CheckinItemRewardType.itemType:
			lblItemName.text = DataMgr.GetItemName(item.item.itemId);
			lblItemCount.text = item.item.count.ToString();
			if (item.needVipLv >= GameMgr.GamePlayer.VIP && GameMgr.GamePlayer.VIP != 0) {
				lblItemCount.text = (item.item.count*2).ToString();
			}			
			break;
		case CheckinItemRewardType.crystalType:
			lblItemName.text = DataMgr.GetString(-32);
			lblItemCount.text = item.crystal.ToString();
			if (item.needVipLv >= GameMgr.GamePlayer.VIP && GameMgr.GamePlayer.VIP != 0) {
				lblItemCount.text = (item.crystal*2).ToString();
			}						
			break;
		case CheckinItemRewardType.expType:
			lblItemName.text = DataMgr.GetString(-67);
			lblItemCount.text = item.exp.ToString();
			if (item.needVipLv >= GameMgr.GamePlayer.VIP && GameMgr.GamePlayer.VIP != 0) {
				lblItemCount.text = (item.exp*2).ToString();
			}						
			break;
		default:
			break;
		}
	}
	void OpenSuiPian()
	{
		icon.suipianImage.gameObject.SetActive(true);
	}
}
