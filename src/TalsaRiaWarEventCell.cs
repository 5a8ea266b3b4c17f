/*
 * Renders one entry of the guild war event log: both player names, the score, an outcome label and
 * icon for each side, and how long ago the event ended. Create attaches the prefab and stores the
 * entry's JSON, and Start then calls Init to fill everything.
 */
using UnityEngine;

public class TalsaRiaWarEventCell : MonoBehaviour {

    /// <summary>
    /// Values match the integer type field read from each event.
    /// </summary>
    public enum AttackType
    {		
		attackSuccess =1,
		attackFail = 2,
		defendSuccess = 3,
		defendFail = 4
    }
	public UILabel	myName;
	public UILabel	enemyName;
	public UILabel	myScore;
	public UILabel	enemyScore;
	public UILabel	myType;
	public UILabel	enemyType;
	public UILabel	time;
	public UISprite myTypeIcon;
	public UISprite enemyTypeIcon;
	AttackType attackType;
	LitJson.JsonData _json;

	public static void Create(GameObject parent,LitJson.JsonData json)
	{
		TalsaRiaWarEventCell cell = TalsaRiaMgr.LoadControl<TalsaRiaWarEventCell>(parent,"UIs/gonghui/gongHuiBattle/warEventCell");
		cell._json = json;
	}

	// Use this for initialization
	void Start () {
		Init();
	}

	void Init()
	{
		int int_type = (int)_json["type"];
        attackType = (AttackType)int_type;//设置类型
		myName.text = _json["name"].ToString();
		enemyName.text = _json["enemyname"].ToString();
		// Attack cases show the score on my side and hide the parent of the enemy score, and
		// defend cases do the reverse. attackFail and defendSuccess use the same two strings and
		// sprites with the sides swapped, as do attackSuccess and defendFail. An unknown type
		// leaves the scores, outcome labels and icons as they are in the prefab.
		switch(attackType)
		{
		case AttackType.attackFail:
			myScore.text = _json["score"].ToString();
			enemyScore.transform.parent.gameObject.SetActive(false);
			myType.text = DataMgr.GetString(-2184);
			enemyType.text = DataMgr.GetString(-2187);
			myTypeIcon.spriteName = "ghzz_9";
			enemyTypeIcon.spriteName = "ghzz_10";
            break;
		case AttackType.attackSuccess:
			myScore.text = _json["score"].ToString();
			enemyScore.transform.parent.gameObject.SetActive(false);
			myType.text = DataMgr.GetString(-2185);
			enemyType.text = DataMgr.GetString(-2186);
			myTypeIcon.spriteName = "ghzz_7";
			enemyTypeIcon.spriteName = "ghzz_8";

			break;
		case AttackType.defendFail:
			enemyScore.text = _json["score"].ToString();
			myScore.transform.parent.gameObject.SetActive(false);
			enemyType.text = DataMgr.GetString(-2185);
			myType.text = DataMgr.GetString(-2186);
			myTypeIcon.spriteName = "ghzz_8";
			enemyTypeIcon.spriteName = "ghzz_7";

			break;
		case AttackType.defendSuccess:
			enemyScore.text = _json["score"].ToString();
			myScore.transform.parent.gameObject.SetActive(false);
			enemyType.text = DataMgr.GetString(-2184);
			myType.text = DataMgr.GetString(-2187);
			myTypeIcon.spriteName = "ghzz_10";
			enemyTypeIcon.spriteName = "ghzz_9";

			break;
		default:
			break;
		}
		// endtime is split into hours and whole minutes, and leftover seconds are dropped. For
		// example, 3725 gives hour 1 and mini 2, while 125 gives hour 0 and uses the minutes-only
		// format.
		int time1 = (int)_json["endtime"];
		int hour = time1/3600;
		int mini = (time1%3600)/60;
		string text1;
		if(hour>0)
		{
			text1 = string.Format(DataMgr.GetString(-2188),hour,mini);
		}else
		{
			text1 = string.Format(DataMgr.GetString(-2189),mini);
		}
		time.text = string.Format(DataMgr.GetString(-2179),text1);

	}
}
