/*
 * Drives the purchase popup for one shop item, using the good info held by the _uiss owner. init
 * fills the name, icon, owned count, description, amount and cost. Buying first compares the
 * player's balance in the cost currency against the price, then posts "buyitems". A successful
 * purchase updates icons and bags, lowers the remaining purchase count, refreshes the shop and
 * statistics, and destroys the popup.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaShopItemScript : MonoBehaviour
{
	public UIButton ButtonBuy;
	public UIButton ButtonClose;
	public UIButton ButtonBackground;

	public UILabel uilablegoodname;
	public UILabel uilablegoodinfor;
	public UILabel uilablegoodnum;

	public UILabel uilablecostnum;
	public UISprite uispritecosttype;

	public UnityEngine.GameObject iconPos;

	public UILabel uilabletotalnum;
	public UIButton lookBtn;
    private string costtype;
	/// <summary>
	/// Set from code and needed by init, BuyItem, ShopBuyInterface and onLook, so it must be
	/// assigned before any of them run.
	/// </summary>
	[HideInInspector]public UiSingalShopScript _uiss;

	void Start()
	{
		EventDelegate.Add(this.ButtonBuy.onClick, BuyItem);
		EventDelegate.Add(this.ButtonClose.onClick, onClose);
		EventDelegate.Add(this.ButtonBackground.onClick, onClose);
	}

	public void init()
	{
		uilablegoodname.text = _uiss._goodinfor.name;
		UiSingleEuip uis = UiSingleEuip.Create(iconPos, _uiss._goodinfor.goodid, 0, false);
		// Turns off the icon's collider so the embedded icon does not take clicks inside the
		// popup.
		uis.GetComponentInChildren<BoxCollider>().enabled = false;
		int num = GameMgr.GamePlayer.GetNumByBags(_uiss._goodinfor.goodid);

		// For goodid 69985 the owned-count label is hidden, but its text is still set below.
		if(_uiss._goodinfor.goodid == 69985)
		{
			uilabletotalnum.gameObject.SetActive(false);
		}else{
			uilabletotalnum.gameObject.SetActive(true);
		}
		uilabletotalnum.text = string.Format(DataMgr.GetString(-2034), num);
		uilablegoodinfor.text = DataMgr.GetItemInfo(_uiss._goodinfor.goodid);
		uilablegoodnum.text = string.Format(DataMgr.GetString(-2035), _uiss._goodinfor.count.ToString());
		uilablecostnum.text = _uiss._goodinfor.costnum.ToString();
        // The cost sprite is picked from the good's type read as a MoneyType, so the icon matches
        // the currency that BuyItem checks.
        IconData icon=Helper.GetIconSprite(Helper.GetMoneyIcon((MoneyType)_uiss._goodinfor.type));
        uispritecosttype.spriteName = icon.name;
        uispritecosttype.atlas = icon.atlas;
	}

	void BuyItem()
	{
		// A balance equal to the price is enough, so 100 coins buys a 100-coin item. A coin
		// shortage opens the coin-exchange popup, while other shortages show a message. Types not
		// listed here do nothing.
		switch((MoneyType)_uiss._goodinfor.type)
		{
		case MoneyType.Coin:
			if((GameMgr.GamePlayer.COIN >= _uiss._goodinfor.costnum)) 
			{
				ShopBuyInterface();
			}else {
				TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin);
			}
			break;
		case MoneyType.Crystal:
			if((GameMgr.GamePlayer.CRYSTAL >= _uiss._goodinfor.costnum)) 
			{
				ShopBuyInterface();
			}else {
				Dialog.ShowBox(DataMgr.GetString(30));
			}
			break;
		case MoneyType.Honor:
			if((GameMgr.GamePlayer.HONOR >= _uiss._goodinfor.costnum)) 
			{
				ShopBuyInterface();
			}else {
				Dialog.ShowBox(DataMgr.GetString(55));
			}
			break;
		case MoneyType.FightCoin:
			if(( GameMgr.GamePlayer.ZHANGCHANGCOIN >= _uiss._goodinfor.costnum )) 
			{
				ShopBuyInterface();
			}else {
				Dialog.ShowBox(DataMgr.GetString(90));
			}
			break;
		case MoneyType.GroupCoin:
			if(( GuildManager.GetInstance().guildCoin >= _uiss._goodinfor.costnum )) 
			{
				ShopBuyInterface();
			}else {
				Dialog.ShowBox(DataMgr.GetString(136));
			}
			break;
		case MoneyType.GoblinCoin:
			if(( GameMgr.GamePlayer.GoblinCoin >= _uiss._goodinfor.costnum )) 
			{
				ShopBuyInterface();
			}else {
				Dialog.ShowBox(DataMgr.GetString(257));
			}
			break;
		case MoneyType.RongLianCoin:
			if(( GameMgr.GamePlayer.RCoin >= _uiss._goodinfor.costnum )) 
			{
				ShopBuyInterface();
			}else {
				Dialog.ShowBox(DataMgr.GetString(314));
			}
			break;
		case MoneyType.yzCoin:
			if(( GameMgr.GamePlayer.yzcoin >= _uiss._goodinfor.costnum )) 
			{
				ShopBuyInterface();
			}else {
				Dialog.ShowBox(DataMgr.GetString(314));
			}
			break;
        case MoneyType.tiantiPvpCoin:
                    // This currency is the count of item 69975 held by the player, not a player
                    // field.
                    if ((GameMgr.GamePlayer.GetItemNum(69975) >= _uiss._goodinfor.costnum))
                    {
                        ShopBuyInterface();
                    }
                    else
                    {
                        Dialog.ShowBox(DataMgr.GetString(332));
                    }
                    break;
		}
	}
	void ShopBuyInterface()
	{
		JsonData send = new JsonData();
		send["uid"] = GameMgr.GamePlayer.UID;
		// Sends keyid, not goodid, to identify the entry, together with the current shop type.
		send["id"] = _uiss._goodinfor.keyid;
		send["type"] = (int)GameMgr.GameShop;
		Message.Send("buyitems", send, delegate(JsonData jsd) {
			int err = (int)jsd["error"];
			if(err == 0) {
				Debug.Log("buyitems 接口 成功");
				TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);

				GameMgr.GamePlayer.UpdatePlayerBags(jsd);

				if(_uiss != null) {
					// 商城物品次数减一
					_uiss._goodinfor.times--;
					_uiss.IsBuyGood();
				}
				// 更新商城
				if(UiShopScript.Inst != null) {
					UiShopScript.Inst.UpdateUI();
				}

				// Spending is recorded only for crystal and coin purchases, but every purchase
				// records the item gained.
				if(_uiss._goodinfor.type == (int)MoneyType.Crystal) {
					StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.Shopping, _uiss._goodinfor.costnum, _uiss._goodinfor.name);

				} else if(_uiss._goodinfor.type == (int)MoneyType.Coin) {
					StatisticsScript.UseMoney(_uiss._goodinfor.costnum, StatisticsScript.UseMoneyType.Shopping, _uiss._goodinfor.name);
				}

				StatisticsScript.GetItem(_uiss._goodinfor.name, _uiss._goodinfor.count);

				onClose();

			}else {
				Dialog.ShowBox(DataMgr.GetString(err));
			}
		});
	}

	void onClose()
	{
		// Unity's == reports a destroyed object as null, so a late close or server reply after the
		// popup is gone returns here.
		if(this == null)
			return;
		
		if(gameObject != null)
			GameObject.Destroy(gameObject);

	}

	void onLook()
	{
		// Hero IDs are derived by subtracting 30000 from goodid, so goodid 30012 opens hero 12.
		int heroID = _uiss._goodinfor.goodid - 30000;
		GalleryHeroView.Create(heroID);
	}
}
