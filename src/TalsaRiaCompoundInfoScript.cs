using UnityEngine;
using LitJson;

/// <summary>
/// How an item is made: its materials with held/needed counts, and the button that makes it from
/// them ("items_Synthesis"). Tapping a material reports its id to the registered handler.
/// </summary>
public class TalsaRiaCompoundInfoScript : MonoBehaviour
{
	public TalsaRiaMatrialSingleIconSrcipt[] matrials;
	public UIButton compoundBtn;

	int itemId;
	TalsaRiaEquipInfoPanelScript parentUi;
	TalsaRiaMatrialSelectPanelSrcip selectPanel;

	public void InitScript(int itemId, TalsaRiaEquipInfoPanelScript parentUi, TalsaRiaMatrialSelectPanelSrcip selectPanel)
	{
		this.itemId = itemId;
		this.parentUi = parentUi;
		this.selectPanel = selectPanel;
		int kinds = DataMgr.GetMixMaterialKindCount(itemId);
		for (int i = 0; i < matrials.Length; i++)
		{
			matrials[i].gameObject.SetActive(i < kinds);
			if (i < kinds)
			{
				matrials[i].InitItem(DataMgr.GetMixMaterialItemId(itemId, i), i, itemId);
			}
		}
	}

	public void RegisterTouchEvent(TalsaRiaMatrialSingleIconSrcipt.OnMatrialSingleIconClick func)
	{
		foreach (TalsaRiaMatrialSingleIconSrcipt m in matrials)
		{
			m.onClick -= func;
			m.onClick += func;
		}
	}

	void Start()
	{
		EventDelegate.Add(compoundBtn.onClick, OnCompound);
	}

	/// <summary>
	/// Every material must be held in the needed count, else nothing is sent.
	/// </summary>
	void OnCompound()
	{
		int kinds = DataMgr.GetMixMaterialKindCount(itemId);
		for (int i = 0; i < kinds; i++)
		{
			if (GameMgr.GamePlayer.GetItemNum(DataMgr.GetMixMaterialItemId(itemId, i)) < DataMgr.GetMixMaterialItemCount(itemId, i))
			{
				Dialog.ShowBox(DataMgr.GetString(23));
				return;
			}
		}
		JsonData post = Helper.GetNewJsonWithPlayerId();
		post["itemid"] = itemId;
		Message.Send("items_Synthesis", post, jsd =>
		{
			if (!Helper.CheckBackMessageError(jsd))
			{
				return;
			}
			GameMgr.GamePlayer.UseUpdateEquipDengjieMatrial(itemId);
			GameMgr.GamePlayer.UpdatePlayerBags(jsd);
			TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			selectPanel.SelScript.PlayCompoudFinishAnim(0f);
			InitScript(itemId, parentUi, selectPanel);
		});
	}
}
