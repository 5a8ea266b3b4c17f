using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// The month's check-in calendar. The check-in table (DataMgr.checkinRewards) gives each day's
/// reward; the days before the player's check-in count (kept in LocalData) are marked done, and
/// the next one is today's reward while today is not checked in yet. Tapping it checks in
/// ("checkin"); tapping any other day shows its reward.
/// </summary>
public class TalsaRiaCheckinPanelScript : MonoBehaviour
{
	const string path = "UIs/Checkin/Prefabs/CheckinPanel";

	public UIGrid grid;
	public UIButton closeBtn;

	List<CheckinItem> items = new List<CheckinItem>();
	List<TalsaRiaCheckinButtonScript> cells = new List<TalsaRiaCheckinButtonScript>();

	public static TalsaRiaCheckinPanelScript CreateWindows()
	{
		return TalsaRiaMgr.CreateWindow<TalsaRiaCheckinPanelScript>(path);
	}

	/// <summary>
	/// Made inside the daily activity window, or as a window without a parent.
	/// </summary>
	public static TalsaRiaCheckinPanelScript Create(GameObject parent = null)
	{
		return parent == null ? CreateWindows() : TalsaRiaMgr.LoadControl<TalsaRiaCheckinPanelScript>(parent, path);
	}

	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
		// A new month or table version starts the count again.
		GameMgr.GamePlayer.RefreshCheckin();
		foreach (JsonData j in DataMgr.checkinRewards)
		{
			items.Add(ParseItem(j));
			TalsaRiaCheckinButtonScript cell = TalsaRiaMgr.LoadControl<TalsaRiaCheckinButtonScript>(grid.gameObject, "UIs/Checkin/Prefabs/CheckinButton");
			cell.OnTouchItemEvent += OnTouchDay;
			cells.Add(cell);
		}
		Refresh();
	}

	static CheckinItem ParseItem(JsonData j)
	{
		CheckinItem item = new CheckinItem();
		item.type = (CheckinItemRewardType)(int)j["type"];
		item.needVipLv = Helper.GetInt(j, "viplv", 0);
		item.coin = Helper.GetInt(j, "coin", 0);
		item.crystal = Helper.GetInt(j, "crystal", 0);
		item.exp = Helper.GetInt(j, "exp", 0);
		item.item = new CheckinItem.Item();
		item.item.itemId = Helper.GetInt(j, "itemid", 0);
		item.item.count = Helper.GetInt(j, "count", 0);
		return item;
	}

	void Refresh()
	{
		int count = GameMgr.GamePlayer.checkinCount;
		for (int i = 0; i < cells.Count; i++)
		{
			cells[i].Reset(items[i], i < count);
		}
		grid.repositionNow = true;
	}

	void OnTouchDay(UiSingleEuip icon, int itemId)
	{
		int day = cells.IndexOf(icon as TalsaRiaCheckinButtonScript);
		int count = GameMgr.GamePlayer.checkinCount;
		if (day != count || GameMgr.GamePlayer.isCheckin)
		{
			TalsaRiaCheckinRewardWindowsPanel.Create(gameObject, items[day], day < count);
			return;
		}
		JsonData jd = Helper.GetNewJsonWithPlayerId();
		jd["day"] = day + 1;
		LiBao.Claim("checkin", jd, jsd =>
		{
			GameMgr.GamePlayer.Checkin();
			Refresh();
			if (TalsaRiaPlayInfoScript.inst != null)
			{
				TalsaRiaPlayInfoScript.inst.CheckShowCheckTips();
			}
			if (TalsaRiaEveryDayActivityScript.inst != null)
			{
				TalsaRiaEveryDayActivityScript.inst.RefreshCheckinBtn();
			}
		});
	}
}
