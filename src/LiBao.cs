using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Level gifts: a free gift for each level step. The window shows the first gift not claimed yet
/// and claims it once the player has reached its level.
/// </summary>
public class LiBao : MonoBehaviour
{
	public class LiBaoData
	{
		public int lv;
		public int state;	// 2: claimed
		public JsonData reward;

		/// <summary>
		/// Reached and not claimed: a level-up makes a gift claimable without asking the server.
		/// </summary>
		public bool CanGet
		{
			get { return state != 2 && lv <= GameMgr.GamePlayer.LV; }
		}
	}

	/// <summary>
	/// The signed-in player's gifts by level; the main screen's button follows it.
	/// </summary>
	public static List<LiBaoData> libaoList = new List<LiBaoData>();

	public UILabel lvLbl;
	public UIGrid rewardGrid;
	public UIButton getBtn;
	public UIButton closeBtn;

	LiBaoData shown;

	public static LiBao Create()
	{
		return TalsaRiaMgr.CreateWindow<LiBao>("UIs/LiBao/LvLiBao");
	}

	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
		EventDelegate.Add(getBtn.onClick, OnGet);
		Show();
	}

	void Show()
	{
		shown = libaoList.Find(d => d.state != 2);
		if (shown == null)
		{
			Destroy(gameObject);
			return;
		}
		lvLbl.text = DataMgr.GetString(5067, shown.lv);
		ShowRewards(rewardGrid, shown.reward);
		Helper.SetButtonBackGropuImageColor(getBtn, shown.CanGet ? Color.white : Color.black);
	}

	void OnGet()
	{
		if (!shown.CanGet)
		{
			Dialog.ShowBox(DataMgr.GetString(5067, shown.lv));
			return;
		}
		JsonData jd = Helper.GetNewJsonWithPlayerId();
		jd["lv"] = shown.lv;
		Claim("getlvlibaoreward", jd, jsd =>
		{
			shown.state = 2;
			TalsaRiaPlayInfoScript.CheckLvLibBao();
			Show();
		});
	}

	/// <summary>
	/// The rewards of a reward JSON (gamecoin, crystal, addexp, cardid) as item cells.
	/// </summary>
	public static void ShowRewards(UIGrid grid, JsonData reward)
	{
		Helper.DestroyImmediateChildren(grid.gameObject);
		foreach (ItemReward r in DataMgr.GetRewardDataFromJson(reward))
		{
			UiSingleEuip.Create(grid.gameObject, r.itemid, r.num, true);
		}
		grid.repositionNow = true;
	}

	/// <summary>
	/// Sends a claim; on success the goods of the reply go to the bags and the currency bar, are
	/// shown, and done gets the reply.
	/// </summary>
	public static void Claim(string func, JsonData jd, Action<JsonData> done)
	{
		Message.Send(func, jd, jsd =>
		{
			if (!Helper.CheckBackMessageError(jsd))
			{
				return;
			}
			GameMgr.GamePlayer.UpdatePlayerBags(jsd);
			TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			TalsaRiaIsGetTaskRewardScript.Create(DataMgr.GetRewardDataFromJsonGetVersion(jsd));
			done(jsd);
		});
	}
}
