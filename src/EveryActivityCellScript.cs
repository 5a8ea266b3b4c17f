/*
 * Drives one row of the daily activity list. Create loads the row prefab and stores a JSON array
 * together with a pet-times count. Start then wires the buttons and fills the row from the
 * activity table. The state in the array picks which button shows: go (0), claim (1) or claimed
 * (2). Go opens the activity's linked system and hides the daily activity panel one frame later.
 * Get sends "getdaytaskreward" and, on success, updates the player data, shows a reward popup,
 * removes the row and refreshes the panel. Clicking the cell passes the activity's info text to
 * TipCallBackEvent.
 */
using UnityEngine;
using Logic;

using System.Collections.Generic;

public class EveryActivityCellScript : MonoBehaviour
{		

		/// <summary>
		/// Signature for TipCallBackEvent; the argument is the activity's info text.
		/// </summary>
		public delegate void TipCallBack (string str);
		
		public event TipCallBack TipCallBackEvent;
		public UILabel _name;
		public UILabel times;
		public UILabel rewardNum;
		public UISprite rewardIcon;
		public UIButton goBtn;
		public UIButton getRewardBtn;
		public UIButton haveGetRewardBtn;
		public UIEventTrigger cellEvent;
		/// <summary>
		/// Row data as read by InitCellData: index 0 is the activity table id, index 1 is shown as
		/// the times text, and index 2 is the claim state.
		/// </summary>
		private LitJson.JsonData jsd_data;
		public UILabel getText;
		
		/// <summary>
		/// Copied from the activity table and sent as "type" in the claim request.
		/// </summary>
		private int type;
		
		private DataActive _active;
		
		private GameObject parentObj;

		/// <summary>
		/// Shown as the reward amount and granted amount in place of the table count for the
		/// special cases in InitCellData and ShowGetReward.
		/// </summary>
		private int _pettimes;


		/// <summary>
		/// Fields are assigned right after loading, before Unity calls Start, so InitCellData can
		/// read jsd_data.
		/// </summary>
		public static EveryActivityCellScript Create (GameObject parentGrid,LitJson.JsonData jsd,int pettimes)
		{
				var tagScript = TalsaRiaMgr.LoadControl<EveryActivityCellScript>(parentGrid,"UIs/EveryDayActivity/EveryActivityCell");
				tagScript.jsd_data = jsd;
				tagScript.parentObj = parentGrid;
		tagScript._pettimes = pettimes;
				return tagScript;
		}

		// Use this for initialization
		void Start ()
		{

				// Both the claim and the claimed button call Get; Get itself turns the claimed
				// case into a message.
				EventDelegate.Add (goBtn.onClick, Go);

				EventDelegate.Add (getRewardBtn.onClick, Get);

				EventDelegate.Add (haveGetRewardBtn.onClick, Get);

				EventDelegate.Add (cellEvent.onClick, cellBoxInfo);

				InitCellData ();
		// Cleared after the row is built; Go sets it again before opening a system.
		GameMgr.EveryDayOpenUi = OpenUI.None;

		}

	/// <summary>
	/// Background tint applied only to rows whose state is 1 (claimable).
	/// </summary>
	public Color mColor;
	public UISprite bgSprite;
		void InitCellData ()
		{
				_active = DataMgr.GetEveryDayAcitveTableData ((int)jsd_data [0]);

				_name.text = _active.name;

				type = _active.type;

				times.text = jsd_data [1].ToString ();

				int state = (int)jsd_data [2];

				// Exactly one button is visible for states 0, 1 and 2; any other state hides all
				// three.
				goBtn.gameObject.SetActive (state == 0);

				getRewardBtn.gameObject.SetActive (state == 1);

				haveGetRewardBtn.gameObject.SetActive (state == 2);

				rewardIcon.spriteName=Helper.GetMoneyIcon((MoneyType)_active.rewardType);
		// Example: rewardType 7 with Go -1 shows _pettimes, so 5 pet times shows "5"; any other
		// row shows the table count.
		if (_active.rewardType == 7 && _active.Go == -1) {
			rewardNum.text = _pettimes.ToString ();
		} else {
			rewardNum.text = _active.count.ToString ();
		}

		if (state == 1) {
			bgSprite.color = mColor;
		}
		}

		void Go ()
		{
				// Go -1 marks an activity with no linked system, so the button does nothing.
				if (_active.Go == -1) {
						return;
				}

				GameMgr.EveryDayOpenUi = (OpenUI)_active.Go;

		// The panel's entry is dropped before OpenSystem and re-added or hidden one frame later.
		if (GameMgr.GameObjectUIDic.ContainsKey(OpenUI.EveryDayActivity))
		{
			GameMgr.GameObjectUIDic.Remove(OpenUI.EveryDayActivity);
		}

		Helper.OpenSystem (GameMgr.EveryDayOpenUi);

		Helper.NextFrameExecute(this , () =>{
			if (TalsaRiaEveryDayActivityScript.inst != null)
			{
				TalsaRiaEveryDayActivityScript.inst.gameObject.SetActive(false);
			}
			if (GameMgr.GameObjectUIDic.ContainsKey(OpenUI.EveryDayActivity))
			{
				GameMgr.GameObjectUIDic[OpenUI.EveryDayActivity].SetActive(false);
			}
			else
			{
				GameMgr.GameObjectUIDic.Add(OpenUI.EveryDayActivity, TalsaRiaEveryDayActivityScript.inst.gameObject);
			}
		});
		}

		

		void Get ()
		{
				// A claimed row only shows a message and sends no request.
				if (haveGetRewardBtn.gameObject.activeSelf) {
						Dialog.ShowBox (DataMgr.GetString (-2038));
						return;
				}

				LitJson.JsonData jsd = Helper.GetNewJsonWithPlayerId ();

				jsd ["type"] = type;
				Message.Send ("getdaytaskreward", jsd, (json) => {

						// Zero means success; any other value is used as a string id for the error
						// message.
						int error=(int)json["error"];
						if(error == 0)
				{
					TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
					GameMgr.GamePlayer.UpdatePlayerBags(json);
				
						
						// The popup is built while the row still exists; setting index 2 to 2
						// marks the shared JSON entry as claimed before the row is destroyed.
						ShowGetReward();						
						jsd_data[2] = 2;
						DestroyImmediate(this.gameObject);

						// The panel rebuilds its reward boxes from the reply and refreshes the
						// task list.
						if(TalsaRiaEveryDayActivityScript.inst != null)
						{
							TalsaRiaEveryDayActivityScript.inst.InitRewardBox(json);
							TalsaRiaEveryDayActivityScript.inst.UpdateDayTask();
						}
				}
				else
				{
						Dialog.ShowBox(DataMgr.GetString(error));
				}
				});
		}

		/// <summary>
		/// Builds at most one reward entry, chosen by the reward type. The popup still opens with
		/// an empty list when the count and _pettimes are both zero or the type has no case.
		/// </summary>
		void ShowGetReward ()
		{
				List<ItemReward> itemrewards = new List<ItemReward> ();
				if (_active.count > 0 || _pettimes > 0) {
						switch ((MoneyType)_active.rewardType) {
						case MoneyType.Coin:
								ItemReward itemReward1 = new ItemReward ();
								itemReward1.itemid = 69998;
								itemReward1.num = _active.count;
								itemrewards.Add (itemReward1);
								break;
						case MoneyType.Crystal:
								ItemReward itemReward2 = new ItemReward ();
								itemReward2.itemid = 69999;
								itemReward2.num = _active.count;
								itemrewards.Add (itemReward2);
								break;
						case MoneyType.PlayerExp:
								ItemReward itemReward3 = new ItemReward ();
								itemReward3.itemid = -1003;
								itemReward3.num = _active.count;
								itemrewards.Add (itemReward3);
								break;
						case MoneyType.Honor:
								ItemReward itemReward4 = new ItemReward ();
								itemReward4.itemid = 69994;
								itemReward4.num = _active.count;
								itemrewards.Add (itemReward4);
								break;
						case MoneyType.Power:
								ItemReward itemReward5 = new ItemReward ();
								itemReward5.itemid = -1006;
								itemReward5.num = _active.count;
								itemrewards.Add (itemReward5);
								break;
						case MoneyType.SaoDang:
								ItemReward itemReward6 = new ItemReward ();
								itemReward6.itemid = 69992;
				// Same rule as the label in InitCellData: with Go -1 the granted amount is
				// _pettimes.
				if(_active.Go == -1)
				{
					itemReward6.num = _pettimes;
				}
				else
				{
					itemReward6.num = _active.count;
				}
								itemrewards.Add (itemReward6);
								break;
						case MoneyType.tiantiPvpCoin:
								ItemReward itemReward7 = new ItemReward ();
								itemReward7.itemid = 69975;
								itemReward7.num = _active.count;
								itemrewards.Add (itemReward7);
								break;
						default:
								break;
						}
				}
		TalsaRiaIsGetTaskRewardScript script = TalsaRiaIsGetTaskRewardScript.Create (itemrewards, parentObj.GetComponentInParent<TalsaRiaEveryDayActivityScript> (), false);

				// When the popup completes, coin (1) and crystal (2) rewards are recorded in
				// statistics, then the passed continuation runs if one is given.
				script.callback += p => {
						if (_active.rewardType == 1) {
								StatisticsScript.GetMoney (_active.count, StatisticsScript.GetMoneyType.Task);
						}
						if (_active.rewardType == 2) {
								StatisticsScript.GetCrystal (_active.count, StatisticsScript.GetCrystalType.MonthEvent);
						}
						if(p != null)
						{
							p();
						}
				};
				script.title.text = _active.name;
		}

		void cellBoxInfo ()
		{
				// With no subscriber, clicking the cell does nothing.
				if (TipCallBackEvent != null) {
						TipCallBackEvent (_active.info);
				}
		}
}
