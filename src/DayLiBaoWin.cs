using UnityEngine;
using LitJson;

/// <summary>
/// The daily gift: once it is held, its rewards can be claimed every few days.
/// </summary>
public class DayLiBaoWin : MonoBehaviour
{
	public class Info
	{
		public int day = -1;	// -1: none; 0: can be claimed now; else the days until it can
		public JsonData reward;
	}

	/// <summary>
	/// The daily gift held; the main screen's button follows it.
	/// </summary>
	public static Info libao = new Info();

	static void Parse(JsonData jsd)
	{
		libao.day = (int)jsd["day"];
		if (jsd.ContainsKey("reward"))
		{
			libao.reward = jsd["reward"];
		}
		TalsaRiaPlayInfoScript.CheckDayLibBao();
	}

	public UILabel dayLbl;
	public UIGrid rewardGrid;
	public UIButton getBtn;
	public UIButton closeBtn;

	public static DayLiBaoWin Create()
	{
		return TalsaRiaMgr.CreateWindow<DayLiBaoWin>("UIs/LiBao/DayLiBao");
	}

	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
		EventDelegate.Add(getBtn.onClick, OnGet);
		LiBao.ShowRewards(rewardGrid, libao.reward);
		Refresh();
	}

	void Refresh()
	{
		dayLbl.text = libao.day == 0 ? DataMgr.GetString(5069) : DataMgr.GetString(5066, libao.day);
		Helper.SetButtonBackGropuImageColor(getBtn, libao.day == 0 ? Color.white : Color.black);
	}

	void OnGet()
	{
		if (libao.day != 0)
		{
			Dialog.ShowBox(DataMgr.GetString(5066, libao.day));
			return;
		}
		LiBao.Claim("getdaylibaoreward", Helper.GetNewJsonWithPlayerId(), jsd =>
		{
			Parse(jsd);
			Refresh();
		});
	}
}
