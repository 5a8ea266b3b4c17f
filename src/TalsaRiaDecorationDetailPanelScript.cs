/*
 * Shows one ring or medal in a window that Create builds with the item, the hero and the calling
 * list panel, before Start fills the labels. Equipping sends a change request and, once the server
 * accepts it, updates the bindings, refreshes the panel and the fight value, plays the gained
 * attributes and closes.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// A ring or medal from the decoration panel's list: its stats, and the button that puts it on the
/// panel's hero in place of the one worn.
/// </summary>
public class TalsaRiaDecorationDetailPanelScript : MonoBehaviour
{
	public UiSingleEuip icon;
	public UILabel nameLbl;
	public UILabel mainAttrLbl;
	public UILabel descLbl;
	public UIButton equipBtn;
	public UIButton closeBtn;

	Player.medals info;
	int heroId;
	TalsaRiaDecorationPanelScript parent;

	public static TalsaRiaDecorationDetailPanelScript Create(Player.medals info, int heroId, TalsaRiaDecorationPanelScript parent)
	{
		TalsaRiaDecorationDetailPanelScript panel = TalsaRiaMgr.CreateWindow<TalsaRiaDecorationDetailPanelScript>("UIs/EquipList/Prefabs/DecorationDetailPanel");
		panel.info = info;
		panel.heroId = heroId;
		panel.parent = parent;
		return panel;
	}

	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
		EventDelegate.Add(equipBtn.onClick, OnEquip);
		icon.InitDropData(info.id, 1, false);
		nameLbl.text = DataMgr.GetItemNameNew(info.id);
		TalsaRiaAttributeRestPanelScript.SetAttributeLabel(mainAttrLbl, info.mainAtrr);
		descLbl.text = info.GetTipsString();
	}

	void OnEquip()
	{
		// The kind names both the message ("ornamentchange" or "medalchange") and its keys, for
		// example replace_medal_guid and old_medal_guid; 0 is sent as the old guid when the hero
		// wears none.
		string kind = info.IsOrnament() ? "ornament" : "medal";
		Player.medals worn = info.IsOrnament() ? GameMgr.GamePlayer.GetOrnament(heroId) : GameMgr.GamePlayer.GetMedalsItemByHeroId(heroId);
		JsonData jd = Helper.GetNewJsonWithPlayerId();
		jd["id"] = heroId;
		jd["replace_" + kind + "_guid"] = info.guid;
		jd["old_" + kind + "_guid"] = worn == null ? 0 : worn.guid;
		Message.Send(kind + "change", jd, json =>
		{
			int error = (int)json["error"];
			if (error != 0)
			{
				Dialog.ShowInfo(DataMgr.GetString(error));
				return;
			}
			if (worn != null)
			{
				// The worn item is cleared before the new one is bound, so if both are the same
				// object it still ends up bound to heroId.
				worn.bding = 0;
			}
			info.bding = heroId;
			parent.RefreshAll(info);
			NewUiRoleMsgWindow.RefresgFightValueTips();
			parent.PalyAniString(info.GetAttributeStringList(AddType.add, DataMgr.GetHeroAttrubute(heroId)), true);
			Destroy(gameObject);
		});
	}
}
