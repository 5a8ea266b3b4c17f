/*
 * Dialog for selling or using a quantity of one item. Create loads the window and stores the item
 * id, and CreateUse also switches to use mode and sets controlNum. Start runs after those fields
 * are set: it wires the buttons, picks the icon, and calls InitString, which fills the texts and
 * sets maxSellNum from the owned egg or bag count. It also shows the unit price and total. The +,
 * - and max buttons change sellNum and refresh the total. The sell button raises sellBtnEvent with
 * id and quantity, and the window closes only through the close or back buttons.
 */
using UnityEngine;

public class TalsaRiaSellItemPanelScript : MonoBehaviour {

    /// <summary>
    /// Assigned by Create before Start reads it.
    /// </summary>
    private int itemId;

    public UISprite eggIcon = null;

    public UISprite icon = null;
    public UISprite itemQualityIcon = null;
    public UILabel itemName = null;
    public UILabel itemPrice = null;
    public UILabel itemAllPrice = null;
    public UILabel itemNum = null;
    public UILabel sellItemNum = null;
    public UILabel sellTipsStr = null;
    public UILabel huodeshouyi = null;
    public UILabel sellPiceStr = null;
    public UILabel sellBtnStr = null;
    public UIButton addNumBtn = null;
    public UIButton subNumBtn = null;    
    public UIButton maxNumBtn = null;
    public UIButton sellBtn = null;
    public UIButton closeBtn = null;
    public UIButton backBtn = null;

    [HideInInspector]
    public delegate void OnSelBtnDelegate(int itemId, int num);
    [HideInInspector]
    public event OnSelBtnDelegate sellBtnEvent;

    private enum showType
    {
        sell,
        use,
    };

    /// <summary>
    /// Stays at sell, the first enum value, unless CreateUse changes it.
    /// </summary>
    private showType type;

    private int minSellNum = 1;
    /// <summary>
    /// Replaced in InitString by the owned count.
    /// </summary>
    private int maxSellNum = 1;
    private int sellNum = 1;

    /// <summary>
    /// When false, the quantity buttons do nothing and are tinted black.
    /// </summary>
    private bool controlNum = true;

    public static TalsaRiaSellItemPanelScript Create(int itemId)
    {
        TalsaRiaSellItemPanelScript panel = TalsaRiaMgr.CreateWindow <TalsaRiaSellItemPanelScript>("UIs/EquipList/Prefabs/SellItemPanel");
        // Fields are assigned after CreateWindow returns. Start runs later, so it sees them.
        panel.itemId = itemId;

        return panel;
    }

    public static TalsaRiaSellItemPanelScript CreateUse(int itemId, bool controlNum)
    {
        TalsaRiaSellItemPanelScript panel = TalsaRiaSellItemPanelScript.Create(itemId);
        panel.type = showType.use;
        panel.controlNum = controlNum;
        return panel;
    }

    private void InitString()
    {

        huodeshouyi.text = DataMgr.GetString(5532);
        sellPiceStr.text = DataMgr.GetString(5531);

        switch (type)
        {
            case showType.sell:

                sellTipsStr.text = DataMgr.GetString(5527);
                ItemType _type = DataMgr.GetItemType(itemId);
                if(_type == ItemType.Egg)
                {
                    //获取是的数量
                    Player.Egg egg = GameMgr.GamePlayer.EggDic[itemId];
                    maxSellNum = egg.number;
                    itemNum.text = string.Format(DataMgr.GetString(-2046), egg.number.ToString());
                }
                else
                {
                    //获取是道具数量
                    maxSellNum = GameMgr.GamePlayer.Bag_props[itemId].NUM;
                    itemNum.text = string.Format(DataMgr.GetString(-2046) , maxSellNum.ToString());
                }
                sellBtnStr.text = DataMgr.GetString(5530);
                break;
            case showType.use:
                // Hiding the labels' parents removes the whole revenue and price rows in use mode.
                huodeshouyi.transform.parent.gameObject.SetActive(false);
                sellPiceStr.transform.parent.gameObject.SetActive(false);
                sellBtnStr.text = DataMgr.GetString(5529);
                sellTipsStr.text = DataMgr.GetString(5528);
                // Use mode always reads the bag count, with no egg branch.
                maxSellNum = GameMgr.GamePlayer.Bag_props[itemId].NUM;
                itemNum.text = string.Format(DataMgr.GetString(-2046), maxSellNum.ToString());
                break;

        }
        
    }

	// Use this for initialization
	void Start () {
        EventDelegate.Add(this.addNumBtn.onClick, this.OnAddNumBtn);
        EventDelegate.Add(this.subNumBtn.onClick, this.OnSubNumBtn);
        EventDelegate.Add(this.maxNumBtn.onClick, this.OnMaxNumBtn);
        EventDelegate.Add(this.sellBtn.onClick, this.OnSellBtn);
        EventDelegate.Add(this.closeBtn.onClick, this.OnCloseBtn);
        EventDelegate.Add(this.backBtn.onClick, this.OnCloseBtn);

        // Overwritten by updateNumAndAllPrice below.
        this.sellItemNum.text = minSellNum.ToString();

        ItemType type = DataMgr.GetItemType(itemId);
        if(type == ItemType.Egg)
        {
            this.eggIcon.gameObject.SetActive(true);
            this.icon.atlas = TalsaRiaMgr.HeroAltas;
            this.icon.spriteName = DataMgr.GetIcon(itemId);
        }
        else
        {
            this.eggIcon.gameObject.SetActive(false);
            ItemsData Item = DataMgr.GetItem(itemId);
            IconData iconData = Helper.GetIconSprite(Item.icon);
            this.icon.spriteName = iconData.name;
            this.icon.atlas = iconData.atlas;
        }

        this.InitString();

        itemQualityIcon.spriteName = DataMgr.GetQuality(itemId);
        this.itemPrice.text = DataMgr.GetItemPrice(itemId).ToString();
        this.itemName.text = DataMgr.AddStringColor(DataMgr.GetIdQuality(itemId), DataMgr.GetItemName(itemId));
		
        // Needs itemPrice.text to be set first, because the total is parsed from it.
        updateNumAndAllPrice(this.sellNum);

        // Only tints the buttons. The handlers check controlNum themselves.
        SetBtn(controlNum);
	}

    private void SetBtn(bool show)
    {
        if(show)
        {
            this.maxNumBtn.GetComponentInChildren<UISprite>().color = Color.white;
            this.subNumBtn.GetComponentInChildren<UISprite>().color = Color.white;
            this.addNumBtn.GetComponentInChildren<UISprite>().color = Color.white;
        }
        else
        {
            this.maxNumBtn.GetComponentInChildren<UISprite>().color = Color.black;
            this.subNumBtn.GetComponentInChildren<UISprite>().color = Color.black;
            this.addNumBtn.GetComponentInChildren<UISprite>().color = Color.black;
        }
    }

    public void OnCloseBtn()
    {
        Destroy(this.gameObject);
    }

    private void OnAddNumBtn()
    {
        if (!controlNum)
        {
            return;
        }

        // Stops at the owned count. For example, with 5 owned and sellNum at 5, pressing + changes
        // nothing.
        if (this.sellNum == maxSellNum)
        {
            return;
        }

        this.sellNum++;

        updateNumAndAllPrice(this.sellNum);
    }

    private void OnSubNumBtn()
    {
        if (!controlNum)
        {
            return;
        }

        // Stops at minSellNum, which is 1.
        if (this.sellNum == minSellNum)
        {
            return;
        }

        this.sellNum--;

        updateNumAndAllPrice(this.sellNum);
    }

    private void OnMaxNumBtn()
    {
        if (!controlNum)
        {
            return;
        }

        // Jumps straight to the owned count.
        this.sellNum = maxSellNum;

        updateNumAndAllPrice(this.sellNum);
    }

    private void updateNumAndAllPrice(int num)
    {
        this.sellItemNum.text = num.ToString();
        // Total comes from the displayed unit price. For example, price 30 and quantity 4 shows
        // 120.
        this.itemAllPrice.text = (int.Parse(this.itemPrice.text) * num).ToString();
    }

    private void OnSellBtn()
    {
        // Only notifies subscribers. It neither closes the window nor changes the stored counts.
        if (this.sellBtnEvent != null)
        {
            this.sellBtnEvent(this.itemId, this.sellNum);
        }
    }
}
