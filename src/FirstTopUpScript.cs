/*
 * Shows the first top-up window. Create goes on only when DataMgr.data_mainCondition.pay is true.
 * It requests "firstbuyinfo" and, on error 0, builds the window and hands it the reply and its
 * "firsttoup" state before Start runs; a nonzero error shows a dialog instead. Start fills item
 * icons from the reply's "cardid" list and labels the main button by state. A button press opens
 * VipInfoWin, claims rewards through "firstbuyreward", or only shows a message; the first two then
 * close the window and fire closeEvent.
 */
using UnityEngine;
using System;
using LitJson;

public class FirstTopUpScript : MonoBehaviour {

	public UiSingleEuip[] Items;
	public enum firsttoup{
		weichongzhi,//可购买状态
		getreward,//可领取
		unshow//不可达，购买但未达到成就
	}
	public UIButton chongzhiBtn;
	public UIButton closeBtn;
	
	public Action closeEvent;
	static public void Create(Action closeEvent)
	{
		if(!DataMgr.data_mainCondition.pay){
			return;
		}
		JsonData jd = Helper.GetNewJsonWithPlayerId ();
		// The lambda captures closeEvent from this Create call, so the window gets the callback
		// passed in.
		Message.Send ("firstbuyinfo", jd, (JsonData jsd) => {
			int  err = (int)jsd ["error"];
			if(err==0){
				FirstTopUpScript we = TalsaRiaMgr.CreateWindow<FirstTopUpScript> ("UIs/task/GiftBag/FirstTopUp");
				we.info = jsd;
				we.state = (firsttoup)(int)jsd ["firsttoup"];
				we.closeEvent = closeEvent;
			}else{
				Dialog.ShowBox (DataMgr.GetString(err));
			}
		});
	}

	static public void Create()
	{
		Create (null);
	}

	void OnTouchClose()
	{
		if(closeEvent!=null){
			closeEvent();
		}
		Destroy (this.gameObject);
	}


	/// <summary>
	/// tempValue holds the third element of the last cardid entry that had three elements, and
	/// stays DataMgr.invalidValue if none did.
	/// </summary>
	JsonData info;
	firsttoup state;
	int tempValue=DataMgr.invalidValue;
	void OnTouchchongzhiBtn(){
		switch (state) {
		case firsttoup.weichongzhi:
			VipInfoWin.Create (true);
			break;
		case firsttoup.getreward:
			// Depth is copied into a local so the reply callback does not read it from this
			// component, which OnTouchClose below destroys.
			int uiDepth=this.GetComponent<UIPanel>().depth;
			JsonData jd1 = Helper.GetNewJsonWithPlayerId ();
			Message.Send ("firstbuyreward", jd1, (JsonData jsd) => {
				int  err = (int)jsd ["error"];
				if(err==0){
                    var rewardList = DataMgr.GetRewardDataFromJsonGetVersion(jsd, false);
                    //添加英雄检测Callback 
                    Helper.CheckRewardItemCallOHero(rewardList);
					TalsaRiaIsGetTaskRewardScript.CreateRewardSetNorTile(rewardList, DataMgr.GetString(5249), uiDepth);
					GameMgr.GamePlayer.UpdatePlayerBags(jsd);
				}
				else{
					Dialog.ShowBox (DataMgr.GetString(err));
				}
			});
		
		break;
		// unshow returns early, so the window stays open.
		case firsttoup.unshow:
			Dialog.ShowBox (DataMgr.GetString(-2038));
			return ;
		}

		OnTouchClose ();
	}

	// Use this for initialization
	void Start () 
	{
		EventDelegate.Add (closeBtn.onClick, OnTouchClose);
		EventDelegate.Add (chongzhiBtn.onClick, OnTouchchongzhiBtn); 
	
		// Each cardid entry is [id, count] or [id, count, quality]; the count shows only above 1,
		// and a quality value sets the sprite, e.g. 3 gives "quality_3". Items needs at least as
		// many slots as entries.
		JsonData json = info ["cardid"];
		for (int i = 0; i < json.Count; i++) {
			JsonData item = json [i];
			int id = (int)item [0];
			int count=(int)item[1];
			Items [i].InitDropData (id, count, count>1);
			if(item.Count==3){
				tempValue=(int)item[2];
				Items[i].m_qualitySprite.spriteName=string.Format("quality_{0}",tempValue);
			}
			Items[i].OnPressEvent+=OnPressIcon;
			Items[i].OnReslaseEvent+=OnReslaseIcon;
		}

		switch (state) {
		case firsttoup.weichongzhi:
			chongzhiBtn.GetComponentInChildren<UILabel>().text=DataMgr.GetString(5088);
			break;
		case firsttoup.getreward:
			chongzhiBtn.GetComponentInChildren<UILabel>().text=DataMgr.GetString(5069);
			break;
		case firsttoup.unshow:
			chongzhiBtn.GetComponentInChildren<UILabel>().text=DataMgr.GetString(-2038);
			Helper.SetButtonBackGropuImageBlackColor(chongzhiBtn);
			break;
		}


	}

	void OnPressIcon(UiSingleEuip se,int itemid){
		// Hero items pass tempValue to the tip only when some entry set it.
		if (DataMgr.GetItemType (itemid) == ItemType.Hero&&tempValue!=DataMgr.invalidValue) {
			Tip.Create (itemid, Tip.TipType.sevenday, se.gameObject, tempValue);
		}else{
			Tip.Create (itemid, Tip.TipType.sevenday, se.gameObject);
		}
	}
	void OnReslaseIcon(UiSingleEuip se,int itemid){
		Tip.Close ();
	}
	/// <summary>
	/// Closes any tip still open when the window goes away.
	/// </summary>
	void OnDestroy()
	{
		Tip.Close ();
	}
}
