using UnityEngine;
using LitJson;

/// <summary>
/// Where an item drops: a cell for every level whose drops (normal, or hard for dropshow2) show
/// it, in chapter order.
/// </summary>
public class TalsaRiaCompoudmapListScript : MonoBehaviour
{
	public UIGrid grid;
	public UIScrollView scrollView;

	public void InitScript(int itemId, TalsaRiaSuiPianGoGridScript.CellType type)
	{
		Helper.DestroyImmediateChildren(grid.gameObject);
		foreach (ChapterData chapter in DataMgr.chapters.Values)
		{
			JsonData range = JsonMapper.ToObject(chapter.level);
			for (int id = (int)range[0]; id <= (int)range[1]; id++)
			{
				LevelData level = DataMgr.GetLevel(id);
				if (level == null)
				{
					continue;
				}
				// The cell takes FubenAndHard as hard below level 1000 and as a dungeon from there.
				if (Drops(level.dropshow, itemId))
				{
					AddCell(id, itemId, id < 1000 ? GameMgr.GoType.Easy : GameMgr.GoType.FubenAndHard, type);
				}
				if (Drops(level.dropshow2, itemId))
				{
					AddCell(id, itemId, GameMgr.GoType.FubenAndHard, type);
				}
			}
		}
		grid.repositionNow = true;
		scrollView.ResetPosition();
	}

	static bool Drops(string dropshow, int itemId)
	{
		if (string.IsNullOrEmpty(dropshow) || dropshow == "null")
		{
			return false;
		}
		foreach (JsonData id in Helper.ListOf(JsonMapper.ToObject(dropshow)))
		{
			if ((int)id == itemId)
			{
				return true;
			}
		}
		return false;
	}

	void AddCell(int levelId, int itemId, GameMgr.GoType goType, TalsaRiaSuiPianGoGridScript.CellType type)
	{
		string path = "UIs/ShowRoles/Prefabs/SuiPianGoGrid";
		if (type == TalsaRiaSuiPianGoGridScript.CellType.longCell)
		{
			TalsaRiaSuiPianGoGridScript.CreateLogCell(grid.gameObject, path, levelId, itemId, goType);
		}
		else
		{
			TalsaRiaSuiPianGoGridScript.Create(grid.gameObject, path, levelId, itemId, goType);
		}
	}

	public void SetScrollDepth(int depth)
	{
		scrollView.GetComponent<UIPanel>().depth = depth;
	}
}
