/*
 * Builds the guild war event panel: a header with both guilds' icons, names and total scores, and
 * a scrolling grid with one TalsaRiaWarEventCell for each entry of the guildevent array. Create
 * attaches the prefab and stores the JSON that Start reads.
 */
using UnityEngine;

public class TalsaRiaWarEventScript : MonoBehaviour {

	public UIGrid grid;
	public UIScrollView scrollview;
	public UILabel score;
	public UISprite myIcon;
	public UISprite enemyIcon;
	public UILabel myName;
	public UILabel enemyName;
	public UILabel _score;
	public UILabel lblResultTipStr;

	LitJson.JsonData _json;
	public static GameObject Create(GameObject parent,LitJson.JsonData json)
	{
		TalsaRiaWarEventScript ret = TalsaRiaMgr.LoadControl<TalsaRiaWarEventScript>(parent,"UIs/gonghui/gongHuiBattle/warEventPanel");
		ret._json = json;

		return ret.gameObject;
	}

	// Use this for initialization
	void Start () {
		AddCell();
		Init();
	}

	void Init()
	{
        myIcon.spriteName = _json["guildicon"].ToString();//设置当前軍團的icon.
        enemyIcon.spriteName = _json["enemyguildcion"].ToString();//敌对军团
		myName.text = _json["guildname"].ToString();//我的軍團名
		enemyName.text = _json["enemyguildname"].ToString();//敌对军团名
		// Shown as own total, a colon, then enemy total, for example 120:95.
		_score.text = string.Format("{0}:{1}",(int)_json["allscore"],(int)_json["enemyallscore"]);//总积分

		//处理结果提示
		if(GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.battleResult)
		{
			lblResultTipStr.gameObject.SetActive(true);
			lblResultTipStr.text = DataMgr.GetString(-2218);
		}
		else
		{
			lblResultTipStr.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// 数据解析
    /// </summary>
	void AddCell()
	{
        int warlist = _json["guildevent"].Count;
		// Cells are created from the last entry back to the first, so the array's last event is
		// added to the grid first.
		for(int i = warlist - 1; i >= 0; i--)
		{
            TalsaRiaWarEventCell.Create(grid.gameObject,_json["guildevent"][i]);
		}
		MyResetPosition();//整理位置
	}

	void MyResetPosition()
	{
		// Runs right after the cells are created, and the grid repositions on its next update.
		scrollview.ResetPosition();
		grid.repositionNow = true;
	}
}
