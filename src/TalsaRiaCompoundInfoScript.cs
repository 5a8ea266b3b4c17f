using UnityEngine;

/// <summary>
/// How an item is made: its materials with held/needed counts. Tapping a material reports its id to
/// the registered handler.
/// </summary>
public class TalsaRiaCompoundInfoScript : MonoBehaviour
{
	public TalsaRiaMatrialSingleIconSrcipt[] matrials;

	public void InitScript(int itemId, TalsaRiaEquipInfoPanelScript parentUi, TalsaRiaMatrialSelectPanelSrcip selectPanel)
	{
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
}
