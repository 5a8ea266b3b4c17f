using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// The formation's combo picker: every combo skill whose units the player all owns; picking one
/// places those units in the formation (UiFormation.BuZhen).
/// </summary>
public class ComboSkillSelect : MonoBehaviour
{
	public UIGrid grid;
	public UIButton closeBtn;

	/// <summary>
	/// Drawn two above the formation window of that depth.
	/// </summary>
	public static ComboSkillSelect Create(int depth)
	{
		ComboSkillSelect win = TalsaRiaMgr.CreateWindow<ComboSkillSelect>("UIs/Formation/Prefabs/ComboSkillSelect");
		win.GetComponent<UIPanel>().depth = depth + 2;
		return win;
	}

	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
		List<int> skills = new List<int>();
		foreach (HeroData hd in DataMgr.heroDatas.Values)
		{
			if (string.IsNullOrEmpty(hd.ComboSkill) || hd.ComboSkill == "null")
			{
				continue;
			}
			int skillId = (int)JsonMapper.ToObject(hd.ComboSkill)[0];
			List<int> ids = Helper.GetComboSkillAllHero(skillId);
			if (skills.Contains(skillId) || ids.Count < 2 || !ids.TrueForAll(Owned))
			{
				continue;
			}
			skills.Add(skillId);
			TalsaRiaComboSkillCellScirpt cell = TalsaRiaComboSkillCellScirpt.Create(gameObject, grid.gameObject, DataMgr.GetSkill(skillId, 1).Name, skillId, ids);
			EventDelegate.Add(cell.GetComponent<UIButton>().onClick, () =>
			{
				UiFormation.Inst.BuZhen(ids);
				Destroy(gameObject);
			});
		}
		grid.repositionNow = true;
	}

	static bool Owned(int id)
	{
		if (DataMgr.GetItemType(id) == ItemType.Hero)
		{
			return GameMgr.GamePlayer.Bag_heroes.ContainsKey(id);
		}
		return GameMgr.GamePlayer.Bag_pets.ContainsKey(id);
	}
}
