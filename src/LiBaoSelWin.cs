using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pick one of several rewards (the seventh day's heroes): tap a cell to select it, confirm to
/// hand its index to OnSevenDaySel.
/// </summary>
public class LiBaoSelWin : MonoBehaviour
{
	public UIGrid grid;
	public UIButton okBtn;
	public UIButton closeBtn;

	public event Action<int> OnSevenDaySel;

	List<ItemReward> rewards;
	List<SelectSingleEquipScript> cells = new List<SelectSingleEquipScript>();
	int sel = -1;

	public static LiBaoSelWin Create(List<ItemReward> rewards)
	{
		LiBaoSelWin win = TalsaRiaMgr.CreateWindow<LiBaoSelWin>("UIs/LiBao/LiBaoSelWin");
		win.rewards = rewards;
		return win;
	}

	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
		EventDelegate.Add(okBtn.onClick, OnOk);
		foreach (ItemReward r in rewards)
		{
			SelectSingleEquipScript cell = SelectSingleEquipScript.CreateMutilSelectCell(grid.gameObject, false, r);
			cell.OnTouchItemEvent += OnSel;
			cells.Add(cell);
		}
		grid.repositionNow = true;
	}

	void OnSel(UiSingleEuip icon, int itemId)
	{
		sel = cells.IndexOf(icon as SelectSingleEquipScript);
		for (int i = 0; i < cells.Count; i++)
		{
			cells[i].SetSelectItem(i == sel);
		}
	}

	void OnOk()
	{
		// Nothing is chosen yet: the window stays.
		if (sel < 0)
		{
			return;
		}
		if (OnSevenDaySel != null)
		{
			OnSevenDaySel(sel);
		}
		Destroy(gameObject);
	}
}
