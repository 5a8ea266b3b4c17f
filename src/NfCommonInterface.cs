/*
 * Wraps server requests for shop lists, mail and power, each sending a JsonData that carries the
 * player's uid to the server. On error 0 the handler copies response fields into
 * GameMgr.GamePlayer and related shared state, refreshes whatever UI is involved, then runs the
 * optional callback. Any other error code is shown as a dialog using the DataMgr string for that
 * code. The three shop methods refill the same JsonShopData list in the same way, and differ only
 * in the send call used and in whether they drive a shop screen.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using LitJson;

public class NfCommonInterface {
	public delegate  void CallBack(JsonData data);
	static Message.CallbackNew newcallback;
	/// <summary>
	/// Posts the current GameShop type through Message.SendAsyn and refills the shop list. It
	/// updates only the main icons and the callback, with no shop screen.
	/// </summary>
	public static void ShopBlackInterface(string method, UiBlackShopScript uis, CallBack function) {
		JsonData send = new JsonData();
		send["uid"] = GameMgr.GamePlayer.UID;
		send["type"] = (int)GameMgr.GameShop;
		Message.SendAsyn(method, send, delegate(JsonData jsd) {
			int err = (int)jsd["error"];
			if(err == 0) {
				Debug.Log("  接口成功 :" + method + "type: " + (int)GameMgr.GameShop);

				// A present "shopdata" array replaces the cached list wholesale. A missing key
				// keeps the previous list, and a non-array is logged and also left untouched.
				if(jsd.ContainsKey("shopdata")) {
					if(jsd["shopdata"].IsArray) {
						if(GameMgr.GamePlayer.JsonShopData != null) {
							GameMgr.GamePlayer.JsonShopData.Clear();
						}
						for(int i = 0; i < jsd["shopdata"].Count; i++) {
							GameMgr.GamePlayer.JsonShopData.Add(jsd["shopdata"][i]);
						}
					}else {
						Debug.LogError("接收数据不对~");
					}
				}


				TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);

				if(function != null)
					function(jsd);
			}else {
				Dialog.ShowBox(DataMgr.GetString(err));
			}
		});
	}
	/// <summary>
	/// Same steps as ShopInterface, except that the request goes through Message.Send instead of
	/// Message.SendAsyn.
	/// </summary>
	public static void ShopInterfaceSyn(string method, UiShopScript uis, CallBack function) {
		JsonData send = new JsonData();
		send["uid"] = GameMgr.GamePlayer.UID;
		send["type"] = (int)GameMgr.GameShop;
		Message.Send(method, send, delegate(JsonData jsd) {
			int err = (int)jsd["error"];
			if(err == 0) {
				Debug.Log("  接口成功 :" + method + "type: " + (int)GameMgr.GameShop);

				if(jsd.ContainsKey("shopdata")) {
					if(jsd["shopdata"].IsArray) {
						if(GameMgr.GamePlayer.JsonShopData != null) {
							GameMgr.GamePlayer.JsonShopData.Clear();
						}
						for(int i = 0; i < jsd["shopdata"].Count; i++) {
							GameMgr.GamePlayer.JsonShopData.Add(jsd["shopdata"][i]);
						}
					}else {
						Debug.LogError("接收数据不对~");
					}
				}

				// With no screen passed in, only the cache and callback are updated. For any shop
				// other than RongLianShop, "nowdate" and "shoprefresh" are read to start the
				// refresh handling, so those shops need both keys in the response.
				if(uis != null) {
					if(GameMgr.GamePlayer.JsonShopData != null) {
						uis.SetShopData(jsd);
						if(GameMgr.GameShop != ShopType.RongLianShop) {
							uis.ShopHandelStart(jsd["nowdate"].ToString(), jsd["shoprefresh"].ToString());
						}else {
							uis.RongLianRefresh();
						}
					}
					TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
					uis.UpdateUI();
				}

				if(function != null)
					function(jsd);
			}else {
				Dialog.ShowBox(DataMgr.GetString(err));
			}
		});
	}
	public static void ShopInterface(string method, UiShopScript uis, CallBack function) {
		JsonData send = new JsonData();
		send["uid"] = GameMgr.GamePlayer.UID;
		send["type"] = (int)GameMgr.GameShop;
		Message.SendAsyn(method, send, delegate(JsonData jsd) {
			int err = (int)jsd["error"];
			if(err == 0) {
				Debug.Log("  接口成功 :" + method + "type: " + (int)GameMgr.GameShop);

				if(jsd.ContainsKey("shopdata")) {
					if(jsd["shopdata"].IsArray) {
						if(GameMgr.GamePlayer.JsonShopData != null) {
							GameMgr.GamePlayer.JsonShopData.Clear();
						}
						for(int i = 0; i < jsd["shopdata"].Count; i++) {
							GameMgr.GamePlayer.JsonShopData.Add(jsd["shopdata"][i]);
						}
					}else {
						Debug.LogError("接收数据不对~");
					}
				}

				if(uis != null) {
					if(GameMgr.GamePlayer.JsonShopData != null) {
						uis.SetShopData(jsd);
						if(GameMgr.GameShop != ShopType.RongLianShop) {
							uis.ShopHandelStart(jsd["nowdate"].ToString(), jsd["shoprefresh"].ToString());
						}else {
							uis.RongLianRefresh();
						}
					}
					TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
					uis.UpdateUI();
				}

				if(function != null)
					function(jsd);
			}else {
				Dialog.ShowBox(DataMgr.GetString(err));
			}
		});
	}
	public static void GetMailInterface(int index, bool Isuimailbuild)    //index 0表示从首页第一个开始读取  >0 表示要读取的数据的ID
	{
		JsonData send = new JsonData();
		send["uid"] = GameMgr.GamePlayer.UID;
		send["firstopen"] = index;

		// The same index value is used again inside the callback to choose between a full rebuild
		// and a merge of single entries.
		Message.SendAsynCompress("getnewmail", send, delegate(JsonData jsd) {
			int err = (int)jsd["error"];
			if(err == 0) {

				if(jsd.ContainsKey("havenewmail"))
				{
					Main.HasNewMail = (bool)jsd["havenewmail"];
				}

				if(jsd.ContainsKey("mail"))
				{
					if(jsd["mail"].IsArray){ 

						// A full read (index 0) empties the cached mail list before rebuilding it.
						if(index == 0)
						{
							GameMgr.GamePlayer.JsonMailData.Clear();
						}
							
						for(int i = 0; i < jsd["mail"].Count; i++)
						{
							if(index == 0)
							{
								// Unread mails (isread 0) go to the front and read ones (isread 1)
								// to the back, so unread mails received as A, B end up ordered B,
								// A. Any other isread value is dropped.
								if((int)jsd["mail"][i]["isread"] == 0)
									GameMgr.GamePlayer.JsonMailData.Insert(0, jsd["mail"][i]);
								
								if((int)jsd["mail"][i]["isread"] == 1)
									GameMgr.GamePlayer.JsonMailData.Add(jsd["mail"][i]);

							}else{

								// When a specific mail is read, an entry with the same id is
								// removed first, so the re-insert replaces it rather than
								// duplicating it.
								int j_id = (int)jsd["mail"][i]["id"];
								JsonData result = GameMgr.GamePlayer.JsonMailData.Find(delegate(JsonData j) { return (int)j["id"] == j_id; });

								if(result != null)
									GameMgr.GamePlayer.JsonMailData.Remove(result);
								
								result = new JsonData();
								result = jsd["mail"][i];
										

								if((int)result["isread"] == 0)
									GameMgr.GamePlayer.JsonMailData.Insert(0, jsd["mail"][i]);
								
								if((int)result["isread"] == 1)
									GameMgr.GamePlayer.JsonMailData.Add(jsd["mail"][i]);
							}
						}

						// An open mail scroll is found by its instance name and rebuilt from the
						// updated list.
						GameObject go = GameObject.Find("mail_scroll(Clone)");
						if(go != null){
							TalsaRiaMailScript uimail = go.GetComponent<TalsaRiaMailScript>();
							if(uimail != null){
								uimail.create_allMailInfo();
							}
						}

					}else {
						Debug.LogError("接收数据不对~");
					}
				}

				if(Isuimailbuild)
				{
				}
					
				// The mail check runs after every successful reply, even one with no "mail" key.
				if(Main.inst != null)
					Main.inst.CheckMail();

			}else {
				Dialog.ShowBox(DataMgr.GetString(err));
			}
		});
	}
	//每次请求消息 回调函数 若涉及体力 则先跟更新体力接口
	//走正常逻辑
	public static void SyncPower(int err)
	{
		// Error 56 is the only code that triggers a power refresh. Every other code does nothing
		// here.
		if(err == 56)
			PowerInterface();
	}
	public static void PowerInterface()
	{
		JsonData send = new JsonData();
		send["uid"] = GameMgr.GamePlayer.UID;

		Message.SendAsyn("showfire", send, delegate(JsonData jsd) {
			int err = (int)jsd["error"];
			if(err == 0) {
				//先赋值 再计算
				GameMgr.GamePlayer.POWER = (int)jsd["power"];
				if(jsd.ContainsKey("worldpower"))
				{
					GameMgr.GamePlayer.worldpower = (int)jsd["worldpower"];
				}
				// Server time, nexttimes and taptime are set before CalcLastTime is called, so the
				// calculation works on this reply's values.
				ServerTime.ShareServerTime().init(jsd["nowtime"].ToString());
				GameMgr.m_powerinfor.nexttimes = (int)jsd["nexttimes"];
				GameMgr.m_powerinfor.p_taptime = (int)jsd["taptime"];
				GameMgr.m_powerinfor.CalcLastTime();
				TalsaRiaMainIconscripts.UpdataUi();
			}else {
				Dialog.ShowBox(DataMgr.GetString(err));
			}
		});
	}
}
