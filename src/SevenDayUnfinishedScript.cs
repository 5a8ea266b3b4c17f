/*
 * Overlay that shows one of three child texts for a seven-day cell state. Create returns null for
 * getreward. For other states it loads the overlay prefab under tag, places it at local x 285 and
 * calls SetState.
 */
using UnityEngine;

public class SevenDayUnfinishedScript : MonoBehaviour {


	public GameObject[] showStr ;


	

	/// <summary>
	/// Hides every child, then shows index 0 for weichongzhi, 1 for saleDone or 2 for unshow. Any
	/// other state leaves all children hidden.
	/// </summary>
	public void SetState(SvenDayPanelScript.runState state)
	{
		foreach (var g in showStr) {
			g.SetActive(false);
		}

		switch (state) {
		case SvenDayPanelScript.runState.saleDone:
				showStr[1].SetActive(true);
			break;
		case SvenDayPanelScript.runState.weichongzhi:
			showStr[0].SetActive(true);
			break;
		case SvenDayPanelScript.runState.unshow:
			showStr[2].SetActive(true);
			break;

		}
	}



	public static SevenDayUnfinishedScript Create(GameObject tag ,SvenDayPanelScript.runState state)
	{
		if (state == SvenDayPanelScript.runState.getreward) {
			return null;
		}

		SevenDayUnfinishedScript cell = TalsaRiaMgr.LoadControl<SevenDayUnfinishedScript>(tag,"UIs/task/GiftBag/SevenDayUnfinished");
		cell.transform.localPosition = new Vector3 (285, 0, 0);

		cell.SetState (state);
		return cell;
	}
	void Start () {
	
	}
	

}
