/*
 * Result window for the activity. CreateBombWin sends the cleared layer count to the server with
 * "bombpkend", stores the remaining tries in GameMgr.BombActivity and opens the window with the
 * reply. Start sets the monster-count text and reward icon, and removes the goblin coin entry when
 * none was earned. openNumUI counts the boxes up, then counts up the coins or experience from the
 * reply and finally reveals the close button, which reloads the formation's level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class TalsaRiaActivityResultScript : MonoBehaviour 
{
	public UILabel goblinCoinText;
	public UISprite goblinIcon;
	public UILabel coinText;
	public GameObject[] boxs;
	public UILabel _num;
	public UIButton close;
	public float speed = 5;
	public float speed1 = 2;
	private int _boxNum;
	private int guaiNum;
	public GameObject lightFresh;
	public UILabel boxNum;
	public UISprite icon;
	LitJson.JsonData json;
	private int goblinCoinNum;
    /// <summary>
    /// num is the monster count shown in the text. boxNum is sent as the cleared layer and also
    /// drives the box count animation.
    /// </summary>
    public static void CreateBombWin(int num,int boxNum)
	{
		JsonData json = new JsonData();
		json ["uid"] = GameMgr.GamePlayer.UID;
		json ["layer"] = boxNum;
		json ["type"] = (int)TalsaRiaNewActivityScript.activityType;
		Message.Send ("bombpkend", json, jsd => {
			
			TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			GameMgr.BombActivity = (int)(jsd["boompktimes"]);

			TalsaRiaActivityResultScript obj = TalsaRiaMgr.CreateWindow<TalsaRiaActivityResultScript> ("UIs/NewActivity/DiJinActivity");
			obj._boxNum = boxNum;
			obj.guaiNum = num;
			obj.json = jsd;
			// getdjcoin is optional. When the key is missing, goblinCoinNum stays 0 and Start
			// removes the goblin row.
			if (jsd.ContainsKey("getdjcoin"))
			{
				obj.goblinCoinNum = (int)jsd["getdjcoin"];
			}
			obj.InitData (jsd);
		}, new Message.CallbackFail(err => {
			Dialog.ShowBox(DataMgr.GetString(err));
		}), true);
	}


	void Start ()
	{
		EventDelegate.Add (close.onClick, new EventDelegate.Callback (() => {
			GameMgr.LoadLevel(UiFormation.loadedLevelName, true);
			Destroy(this.gameObject);
		}));

		// Stays hidden until the coin count-up finishes, so the window cannot be closed
		// mid-animation.
		close.gameObject.SetActive (false);
		
		// speed1 is the box count-up duration in seconds: 1 for five or fewer boxes, 2 for more.
		if (_boxNum <= 5)
		{
			speed1 = 1;
		}
		else
		{
			speed1 = 2;
		}

		if (TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.Bomb) 
		{
			_num.text = string.Format(DataMgr.GetString(-2144),guaiNum);
			icon.spriteName = Helper.GetMoneyIcon(MoneyType.Coin);
		} 
		else 
		{
			_num.text = string.Format(DataMgr.GetString(-2145),guaiNum);
			icon.spriteName = Helper.GetMoneyIcon(MoneyType.AddExp);
		}

		if (goblinCoinNum == 0)
		{
			// Removes the goblin sprite component, then repositions the grid so the gap closes.
			DestroyImmediate(goblinIcon);

			icon.transform.parent.GetComponent<UIGrid>().Reposition();
			icon.transform.parent.GetComponent<UIGrid>().repositionNow = true;//加上这两句，父对象才可以自动调整位置
		}
		else
		{
			goblinCoinText.text = goblinCoinNum.ToString();
		}
	}

	void getDataFromServer ()
	{
		JsonData json = new JsonData ();
		json ["uid"] = GameMgr.GamePlayer.UID;
		json ["layer"] = _boxNum;
		json ["type"] = (int)TalsaRiaNewActivityScript.activityType;
		Message.Send ("bombpkend", json, jsd => {
			this.json = jsd;
			TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			GameMgr.BombActivity = (int)(jsd["boompktimes"]);
			InitData(jsd);
		}, new Message.CallbackFail(err => {
			Dialog.ShowBox(DataMgr.GetString(err));
		}), true);
	}

	/// <summary>
	/// Hides box 0 and shows boxes 1 to _boxNum. With six boxes and _boxNum 3, boxes 1–3 show and
	/// boxes 4–5 hide.
	/// </summary>
	void openBox ()
	{
		boxs [0].SetActive (false);
		for (int i = 1; i < boxs.Length; i ++) 
		{
			if (i <= _boxNum) 
			{
				boxs [i].SetActive (true);
			} 
			else 
			{
				boxs [i].SetActive (false);
			}
		}
	}


	void InitData(JsonData jsd)
	{
		TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
	}
	IEnumerator CoinAnimation(int getcoin)
	{
		if (getcoin == 0)
		{
			Debug.LogError("CoinAnimation getcoin = 0");
		}
		float starttime = Time.time;
		while (true)
		{
			yield return new WaitForFixedUpdate();
			
			// The shown value is elapsed time divided by speed, times the total. With speed 5 and
			// 500 coins, 2 seconds shows 200. Reaching the total shows it exactly and reveals the
			// close button.
			float dt = Time.time - starttime;
			float value = dt / speed;
			value = Mathf.Clamp(value, 0.0f, 1.0f);
			int addcoin = (int)(value * getcoin);

			if (addcoin >= getcoin)
			{
				coinText.text = getcoin.ToString();
				close.gameObject.SetActive(true);
				break;
			}
			coinText.text = addcoin.ToString();
		}
	}

	IEnumerator BoxAnimation()
	{
		float starttime = Time.time;
		while (true)
		{
			yield return new WaitForFixedUpdate();
			
			float dt = Time.time - starttime;
			float value = dt / speed1;
			value = Mathf.Clamp(value, 0.0f, 1.0f);
			// Counts from 1 up to _boxNum over speed1 seconds. With _boxNum 6 and speed1 2, after
			// 1 second (int)(0.5*5)+1 = 3. A _boxNum of 1 or less finishes on the first tick.
			int add = (int)(value * (_boxNum-1)) + 1;


			if (add >= _boxNum)
			{
				boxNum.text = _boxNum.ToString();
				PlayCoinAnim();
				break;
			}
			boxNum.text = add.ToString();
		}
	}

	public void openNumUI () {

		boxNum.transform.parent.gameObject.SetActive (true);


		StartCoroutine ("BoxAnimation");
	}
	void PlayCoinAnim ()
	{
		lightFresh.SetActive (true);
		// The reward is getgamecoin when present, otherwise getaddexp, and the icon is switched to
		// match.
		if (json.ContainsKey("getgamecoin"))
		{
			icon.spriteName = Helper.GetMoneyIcon(MoneyType.Coin);	
			StartCoroutine (CoinAnimation((int)json ["getgamecoin"]));

		}
		else if (json.ContainsKey("getaddexp"))
		{
			icon.spriteName = Helper.GetMoneyIcon(MoneyType.AddExp);	
			StartCoroutine (CoinAnimation((int)json ["getaddexp"]));

		}
		else
		{
			Debug.LogError("PlayCoinAnim No Find Any keyWord");
		}
	}
}
