/*
 * Shows one guild member row in the guild battle selection list and lets the player pick that
 * member to watch or join. Create loads the prefab under a parent and stores the member's JSON and
 * list index, which Start uses to wire both buttons and fill the labels. Either button posts a
 * guildchooseplayer request. On a zero error code the row flips its buttons and raises
 * upDataFightNumEvent so a listener can update its count.
 */
using UnityEngine;

public class NfUigonghuiFightCell : MonoBehaviour {

	public delegate void UpDateFightNum(int num);
	/// <summary>
	/// Raised only after the server accepts a choice, carrying the same 1 or 0 that was sent.
	/// </summary>
	public event UpDateFightNum upDataFightNumEvent;

	public UIButton	seeFighting;
	public UIButton	joinFighting;
	public UILabel gName;
	public UILabel job;
	public UILabel	lv;
	public UISprite lvSprite;
	public UILabel	rank;
	public UILabel	fighting;
	public UILabel time;
	public UILabel notifyString;
	LitJson.JsonData _json;
	int _index;
	/// <summary>
	/// The fields are set right after loading, before Unity calls Start, so Init can read them.
	/// </summary>
	public static NfUigonghuiFightCell Create(GameObject parent,LitJson.JsonData json,int index)
	{
		NfUigonghuiFightCell cell = TalsaRiaMgr.LoadControl<NfUigonghuiFightCell>(parent,"UIs/gonghui/gongHuiBattle/ghfightselectCell");
		cell._json = json;
		cell._index = index;
		return cell;
	}

	// Use this for initialization
	void Start () {
		EventDelegate.Add(seeFighting.onClick,SeeFightEvent);
		EventDelegate.Add(joinFighting.onClick,JoinFightEvent);
		Init();
	}

	void Init()
	{
		notifyString.gameObject.SetActive(false);
		//排名从1开始 
		rank.text = (_index + 1).ToString();
		gName.text = _json["name"].ToString();
		fighting.text = _json["attack"].ToString();
		lvSprite.spriteName = _json["title"].ToString();
		lv.text = string.Format(DataMgr.GetString(-2029),_json["lv"].ToString());
		// The member's rank comes from the integer type field, and every rank except the normal
		// one gets a bracketed title.
		GuildManager.Permissions permisttion = (GuildManager.Permissions)(int)_json["type"];
		if(permisttion != GuildManager.Permissions.Permissions_normal)
		{
			job.text = string.Format("({0})",Helper.ConvertGuildPermissionsToStr(permisttion));//普通成员不显示
		}else
		{
			job.gameObject.SetActive(false);
		}
		time.text = _json["logintime"].ToString() + DataMgr.GetString(-2111);//分钟前服务器取
		UpDataButton((int)_json["fightstate"]);
	}

	void SeeFightEvent()
	{
		NotificationDataToServer(1);
	}

	void JoinFightEvent()
	{
		NotificationDataToServer(0);
	}

	void UpDataButton(int num)
	{
		// An ablefight of 0 hides both buttons and shows the notice. Otherwise state 0 shows only
		// watch and state 1 only join, so a successful watch request (1) swaps the row to the join
		// button, and join does the reverse.
		bool ablefight = ((int)_json["ablefight"] == 0 ? false : true);
			if(ablefight){
			seeFighting.gameObject.SetActive(num == 0);
			joinFighting.gameObject.SetActive(num == 1);
			notifyString.gameObject.SetActive(false);
		}else
		{
			seeFighting.gameObject.SetActive(false);
			joinFighting.gameObject.SetActive(false);
			notifyString.gameObject.SetActive(true);
		}
	}

	void MyUpDate(int num)
	{
		if(upDataFightNumEvent != null)
			upDataFightNumEvent(num);
	}
	void NotificationDataToServer(int num)//1：观战 0 參加
	{
		LitJson.JsonData json = new LitJson.JsonData();
		json["uid"] = GameMgr.GamePlayer.UID;
		json["otheruid"] = (int)_json["uid"];
		Message.SendAsyn("guildchooseplayer",json,delegate(LitJson.JsonData json1) {
			int errornum = (int)json1["error"];
			if(errornum == 0)
			{
				UpDataButton(num);
				MyUpDate(num);
			}else
			{
				Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(errornum));
				Dialog.ShowBox(DataMgr.GetString(errornum));
			}
		});
	}
}
