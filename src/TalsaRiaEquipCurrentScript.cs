using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One equipment slot of the rank-up preview: the ranked-up equipment's icon and name, and a line
/// (name and value) per stat the equipment shows.
/// </summary>
public class TalsaRiaEquipCurrentScript : MonoBehaviour
{
	public NewUiSingleBag icon;
	public UILabel nameLbl;
	public UIGrid attrGrid;

	public static TalsaRiaEquipCurrentScript Create(GameObject parent, List<DataMgr.EquipLvup> array, Equip item, string[] str)
	{
		TalsaRiaEquipCurrentScript script = TalsaRiaMgr.LoadControl<TalsaRiaEquipCurrentScript>(parent, "UIs/EquipList/Prefabs/EquipCurrent");
		if (item != null)
		{
			script.RefreshInfo(array, item, str, AttributeType.None);
		}
		return script;
	}

	/// <summary>
	/// str[i] is the text of array[i]'s stat.
	/// </summary>
	public void RefreshInfo(List<DataMgr.EquipLvup> array, Equip item, string[] str, AttributeType heroAttr)
	{
		icon.Init(heroAttr, item, null);
		nameLbl.text = DataMgr.GetItemNameNew(item.ItemId);
		Helper.DestroyImmediateChildren(attrGrid.gameObject);
		for (int i = 0; i < array.Count; i++)
		{
			UILabel line = TalsaRiaMgr.LoadControl(attrGrid.gameObject, "UIs/EquipList/Prefabs/EquipCurrentAttr").GetComponent<UILabel>();
			line.text = DataMgr.GetAttrubutStrByType(array[i].type) + " " + str[i];
		}
		attrGrid.repositionNow = true;
	}
}
