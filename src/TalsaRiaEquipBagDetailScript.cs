using UnityEngine;
using LitJson;

/// <summary>
/// The bag's detail panel for the tapped item: icon, name, text, and what can be done with it —
/// sell it, use it, or strengthen a ring or medal. inst is the live panel, so the reroll window
/// can come back to strengthening.
/// </summary>
public class TalsaRiaEquipBagDetailScript : MonoBehaviour
{
	public static TalsaRiaEquipBagDetailScript inst;

	public UiSingleEuip icon;
	public UILabel nameLbl;
	public UILabel descLbl;
	public UIButton sellBtn;
	public UIButton useBtn;
	public UIButton assistBtn;

	/// <summary>
	/// Off while the bag's list is rebuilt, so a stale cell is not sold.
	/// </summary>
	[HideInInspector]
	public bool canSell = true;

	UiEquip parent;
	int itemId;
	int guid;

	public void setParent(UiEquip parent)
	{
		this.parent = parent;
	}

	void Awake()
	{
		inst = this;
	}

	void OnDestroy()
	{
		inst = null;
	}

	void Start()
	{
		EventDelegate.Add(sellBtn.onClick, OnTouchSellBtn);
		EventDelegate.Add(useBtn.onClick, OnTouchUseBtn);
		EventDelegate.Add(assistBtn.onClick, OnTouchAssistBtn);
	}

	/// <summary>
	/// A ring or medal is the one with this guid; other items are counted from the bags.
	/// </summary>
	public void Init(int itemId, int guid)
	{
		this.itemId = itemId;
		this.guid = guid;
		Player.medals medal = GetMedal();
		ItemType type = DataMgr.GetItemType(itemId);
		icon.InitDropData(itemId, medal != null ? 1 : GameMgr.GamePlayer.GetNumByBags(itemId), medal == null);
		nameLbl.text = DataMgr.GetItemNameNew(itemId);
		descLbl.text = medal != null ? medal.GetTipsString() : DataMgr.GetItemInfo(itemId);
		sellBtn.gameObject.SetActive(medal == null);
		useBtn.gameObject.SetActive(type == ItemType.Item);
		assistBtn.gameObject.SetActive(medal != null);
	}

	Player.medals GetMedal()
	{
		switch (DataMgr.GetItemType(itemId))
		{
			case ItemType.JieZhi: return GameMgr.GamePlayer.GetOrnamentByGuid(guid);
			case ItemType.HuiZhang: return GameMgr.GamePlayer.GetMedalsItemByGuid(guid);
		}
		return null;
	}

	void OnTouchSellBtn()
	{
		if (!canSell)
		{
			return;
		}
		TalsaRiaSellItemPanelScript panel = TalsaRiaSellItemPanelScript.Create(itemId);
		panel.sellBtnEvent += (id, num) => Send("sellitems", id, num, panel);
	}

	void OnTouchUseBtn()
	{
		// An item whose use value is [count, result] is combined into the result instead.
		if (DataMgr.GetItem(itemId).useAddValue.StartsWith("["))
		{
			GiftMixPanelPanelScript.Create(itemId).NeedRefresh = parent.RefreshCurrentTab;
			return;
		}
		TalsaRiaSellItemPanelScript panel = TalsaRiaSellItemPanelScript.CreateUse(itemId, true);
		panel.sellBtnEvent += (id, num) => Send("useitems", id, num, panel);
	}

	/// <summary>
	/// Strengthens the ring or medal once all its stats are at their maximum.
	/// </summary>
	public void OnTouchAssistBtn()
	{
		Player.medals medal = GetMedal();
		if (TalsaRiaDecorationPanelScript.CheckShiPingAttrubuteCanDengJieUp(medal))
		{
			TalsaRiaStrengthenDecorationPanelScript.Create(parent, medal);
		}
	}

	/// <summary>
	/// Sells or uses num of the item; the reply's goods are added, the panel closed and the bag redrawn.
	/// </summary>
	void Send(string func, int id, int num, TalsaRiaSellItemPanelScript panel)
	{
		JsonData jd = Helper.GetNewJsonWithPlayerId();
		jd["id"] = id;
		jd["num"] = num;
		Message.Send(func, jd, jsd =>
		{
			if (!Helper.CheckBackMessageError(jsd))
			{
				return;
			}
			panel.OnCloseBtn();
			GameMgr.GamePlayer.AddBagNum(id, -num);
			GameMgr.GamePlayer.UpdatePlayerBags(jsd);
			TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			int left = GameMgr.GamePlayer.GetNumByBags(id);
			if (left > 0)
			{
				parent.RefreshSingleIconUI(id, left);
				Init(id, guid);
			}
			else
			{
				gameObject.SetActive(false);
				parent.RefreshCurrentTab();
			}
		});
	}
}
