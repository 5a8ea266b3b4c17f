using UnityEngine;

/// <summary>
/// The smithy around the smelter window (SplitPanelScript, opened with it): the top bar with the
/// smelting coin, the name and close button, the furnace fire and the spray effect the smelter
/// plays while it works.
/// </summary>
public class TieJiangPuScript : MonoBehaviour
{
	public static TieJiangPuScript inst;

	public GameObject topui;
	public GameObject penjian_eff;
	public GameObject fireSprite;
	public UILabel nameLbl;
	public UILabel rCoinLbl;
	public UIButton closeBtn;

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
		EventDelegate.Add(closeBtn.onClick, Close);
		penjian_eff.SetActive(false);
		RefreshTopUi();
		SplitPanelScript.Create(this);
	}

	public void RefreshTopUi()
	{
		rCoinLbl.text = GameMgr.GamePlayer.RCoin.ToString();
	}

	// The smelter shows the top bar again with this after a smelt, so the coins are read anew.
	public void SetNameWithCloseBtnShow(bool show)
	{
		nameLbl.gameObject.SetActive(show);
		closeBtn.gameObject.SetActive(show);
		if (show) RefreshTopUi();
	}

	void Close()
	{
		if (SplitPanelScript.inst != null)
		{
			Destroy(SplitPanelScript.inst.gameObject);
		}
		Destroy(gameObject);
	}
}
