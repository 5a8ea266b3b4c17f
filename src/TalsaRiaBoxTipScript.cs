/*
 * Shows a tooltip listing the contents of a reward box. Create loads it under the box's button,
 * recording the box id and that parent's reward box script. Start places it, subscribes Close to
 * the box's closeEvent and builds reward rows from the box table entry. OnDestroy removes the
 * subscription, so closing the box removes the tip.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class TalsaRiaBoxTipScript : MonoBehaviour
{

		public UIGrid grid;
		public UIWidget widget;
		public UILabel boxName;
		int boxid;
		TalsaRiaRewardBoxScript rewardBoxScript;

		public static void Create (GameObject parent, int id)
		{
				TalsaRiaBoxTipScript tip = TalsaRiaMgr.LoadControl<TalsaRiaBoxTipScript>(parent,"UIs/EveryDayActivity/BoxTip");
				tip.boxid = id;
				// The parent must carry TalsaRiaRewardBoxScript, because Start subscribes to it.
				tip.rewardBoxScript = parent.GetComponent<TalsaRiaRewardBoxScript> ();
		}
	
		// Use this for initialization
		void Start ()
		{
				this.transform.localPosition = new Vector3 (-80, -90, 0);
				rewardBoxScript.closeEvent += Close;
				DataActiveBox box = DataMgr.GetEveryDayActiveBoxTableData (boxid);
				boxName.text = box.info;
				List<ItemReward> itemrewards = new List<ItemReward> ();
				// Coin, crystal and experience are each listed only when positive.
				if (box.Coin > 0) {
						ItemReward reward = new ItemReward ();
						reward.itemid = 69998;
						reward.num = box.Coin;
						itemrewards.Add (reward);
				}
				if (box.Crystal > 0) {
						ItemReward reward = new ItemReward ();
						reward.itemid = 69999;
						reward.num = box.Crystal;
						itemrewards.Add (reward);
				}
		if (box.AddExp > 0) {
			ItemReward reward = new ItemReward ();
			reward.itemid = 69997;
			reward.num = box.AddExp;
			itemrewards.Add (reward);
		}

				if (box.items.Length > 0) {
						for (int i = 0; i < box.items.Length; i++) {
								// Item entries with a zero or negative count are skipped.
								if (box.items [i].num > 0) {
										ItemReward reward = new ItemReward ();
										reward.itemid = box.items [i].itemid;
										reward.num = box.items [i].num;
										itemrewards.Add (reward);
								}
						}
				}
				
				// 65 units per reward plus 80 for the frame; for example, 3 rewards give a height
				// of 275.
				widget.height = 65 * itemrewards.Count + 80;
				for (int i=0; i<itemrewards.Count; i++) {
						TalsaRiaEveryDayRewardScript.Create (grid.gameObject, itemrewards [i]);
				}

		}

		void OnDestroy ()
		{
				rewardBoxScript.closeEvent -= Close;
		}
		
		void Close ()
		{
				// Removes the tip at once; its OnDestroy runs and unsubscribes from closeEvent.
				DestroyImmediate (this.gameObject);
		}	
}
