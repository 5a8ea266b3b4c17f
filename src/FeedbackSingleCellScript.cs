/*
 * Builds one reward row: it fills an icon, a name and a tip from a FeedbackData, and sets up a
 * claim button that has three states. Craete instantiates a prefab cached in a static field,
 * stores the data and state, and computes sortIndex. Start then wires the click, fills the labels
 * and applies the state through RefreshBuyBtn. A click raises TouchEvent with the cell's data, and
 * owners can call RefreshBuyBtn later to change the state and sortIndex together.
 */
using System;
using LitJson;
using UnityEngine;

public class FeedbackSingleCellScript : MonoBehaviour {
	static private GameObject obj;

	public UiSingleEuip iconObj;
	public UILabel showName;
	public UILabel tipInfo;

	public enum FeedbackCellState {
		unGet,
		canGet,
		alreadyGet
	}

	public UIButton lingquBtn;
	[HideInInspector]
	public FeedbackData data;
	[HideInInspector]
	public event Action<FeedbackData> TouchEvent;

	FeedbackCellState isBuy;
	[HideInInspector]
	public int sortIndex;
	/// <summary>
	/// canGet gets the smallest key 0, unGet gets 1 and alreadyGet gets 2.
	/// </summary>
	void SetSort(FeedbackCellState isBuy)
	{
		switch (isBuy) {
		case FeedbackCellState.alreadyGet:
			sortIndex = 2;
			break;
		case FeedbackCellState.unGet:
			sortIndex = 1;
			break;
		case FeedbackCellState.canGet:
			sortIndex = 0;
			break;
		}
	}


	/// <summary>
	/// The int isBuy is cast straight to FeedbackCellState, so 0, 1 and 2 mean unGet, canGet and
	/// alreadyGet, in declaration order.
	/// </summary>
	static public FeedbackSingleCellScript Craete(GameObject tag, FeedbackData data,int isBuy)
	{
		if (obj == null) {
			obj = TalsaRiaMgr.LoadRes ("UIs/task/GiftBag/FeedbackSingleCell");
		}

		GameObject oj = Instantiate (obj) as GameObject;
		oj.transform.parent = tag.transform;
		oj.transform.localScale = Vector3.one;


		FeedbackSingleCellScript cell = oj.GetComponent<FeedbackSingleCellScript> ();

		cell.data = data;
		cell.isBuy = (FeedbackCellState)isBuy;
		cell.SetSort (cell.isBuy);

		return cell;
	}

	/// <summary>
	/// Destroying any cell clears the shared prefab, so the next Craete loads it again.
	/// </summary>
	void OnDestroy()
	{
		if (obj != null) {
			obj = null;
		}
	}

	void OnTouchLingQuBtn()
	{
		if (TouchEvent != null) {
			TouchEvent (data);
		}
	}


	/// <summary>
	/// alreadyGet and unGet both darken the button and disable its collider, and differ only in
	/// label text; canGet falls to default and enables it again. The stored state and sortIndex are
	/// updated afterwards.
	/// </summary>
	public void RefreshBuyBtn (FeedbackCellState refreshBuy)
	{
		switch (refreshBuy) {
		case FeedbackCellState.alreadyGet:
			{
				Helper.SetButtonBackGropuImageBlackColor(lingquBtn);
				lingquBtn.GetComponent<BoxCollider>().enabled = false;
				lingquBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString (-2038);
			}
			break;
		case FeedbackCellState.unGet:
			{
				Helper.SetButtonBackGropuImageBlackColor(lingquBtn);
				lingquBtn.GetComponent<BoxCollider>().enabled = false;
				lingquBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString (-2039);
			}
			break;
		default:
			{
				lingquBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString (5069);
				Helper.SetButtonBackGropuImageWhiteColor(lingquBtn);
				lingquBtn.GetComponent<BoxCollider>().enabled = true;
			}
			break;
		}

		isBuy = refreshBuy;
		SetSort (isBuy);
	}

	// Use this for initialization
	void Start () 
	{
		EventDelegate.Add (lingquBtn.onClick, OnTouchLingQuBtn);

		iconObj.InitDropData (69999, data.feedback, false);
		showName.text = string.Format(DataMgr.GetString (5245),data.feedback);
		tipInfo.text = data.info;

		RefreshBuyBtn (isBuy);
	}	

}
