using System;
using UnityEngine;
using LitJson;

/// <summary>
/// Hiring the mercenary placed in the formation for one fight ("buylansquenet"): its name and
/// price; confirming pays and goes on to the fight (callback). type is the fight kind the hire is
/// for: 1 campaign, 2 battlefield, 3 void or armoury, 4 dungeon.
/// </summary>
public class NfBuyMercenary : MonoBehaviour
{
	public UILabel nameLbl;
	public UILabel costLbl;
	public UIButton sureBtn;
	public UIButton closeBtn;

	public int uid;
	public int heroId;
	public int type;
	public Action callback;

	int cost;

	public static NfBuyMercenary Create()
	{
		return TalsaRiaMgr.CreateWindow<NfBuyMercenary>("UIs/Formation/Prefabs/BuyMercenary");
	}

	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
		EventDelegate.Add(sureBtn.onClick, OnSure);
		Mercenary m = NfMercenaryMgr.inst.Get(uid, heroId);
		cost = m == null ? 0 : m.coin;
		nameLbl.text = DataMgr.GetItemName(heroId);
		costLbl.text = cost.ToString();
	}

	/// <summary>
	/// Short of coin: the coin exchange opens and nothing is sent.
	/// </summary>
	void OnSure()
	{
		if (GameMgr.GamePlayer.COIN < cost)
		{
			TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin);
			return;
		}
		JsonData jd = Helper.GetNewJsonWithPlayerId();
		jd["otheruid"] = uid;
		jd["id"] = heroId;
		jd["type"] = type;
		Message.Send("buylansquenet", jd, jsd =>
		{
			if (!Helper.CheckBackMessageError(jsd))
			{
				return;
			}
			TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			Destroy(gameObject);
			if (callback != null)
			{
				callback();
			}
		});
	}
}
