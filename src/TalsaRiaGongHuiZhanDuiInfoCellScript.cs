/*
 * Fills one member row of a team list from a JSON object. Create loads the row control and stores
 * the data and row number, and Start then writes the level, name, role text, defence result, total
 * score and two fight slots into the labels.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiZhanDuiInfoCellScript : MonoBehaviour {

  JsonData cellData;
  /// <summary>
  /// One-based row number shown in noNum; the list control passes its loop index plus one.
  /// </summary>
  int _index;

  public UILabel noNum;
	public UILabel lvNum;
	public UILabel memberName;
  public UILabel zhiwu;
  public UILabel firstPoint;
  public UILabel firstTagName;
  public UILabel secondPoint;
  public UILabel secondTagName;
  public UILabel defPoint;
  public UILabel totalPoint;

	public static TalsaRiaGongHuiZhanDuiInfoCellScript Create(GameObject obj, JsonData data, int index)
	{
		TalsaRiaGongHuiZhanDuiInfoCellScript tmp = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiZhanDuiInfoCellScript>(obj, "UIs/gonghui/gongHuiBattle/GongHuiZhanDuiInfoCell");
    tmp.cellData = data;
    tmp._index = index;
    return tmp;
	}

	void Start ()
  {
    // Runs after Create has assigned cellData and _index, which Init needs.
    this.Init ();
	}

  private void Init()
  {
    noNum.text = _index.ToString();
    lvNum.text = cellData["lv"].ToString();
    memberName.text = cellData["name"].ToString();
    // The JSON type field is read as an int and cast to GuildManager.Permissions before being
    // turned into text.
    zhiwu.text = Helper.ConvertGuildPermissionsToStr((GuildManager.Permissions)(int)cellData["type"]);
    // Both counts fill the same two-argument format string the team header uses for its member
    // counts, with wins first and the total second.
    defPoint.text = string.Format(DataMgr.GetString(-2045), (int)cellData["fightbeattackwin"], (int)cellData["fightbeattacktotal"]);
    totalPoint.text = cellData["fightallscore"].ToString();
    // An empty fight name marks the slot as unused: the score's parent object is hidden and the
    // tag label shows a fixed placeholder string instead.
    if (cellData["fightname1"].ToString().Equals(string.Empty)) {
      firstPoint.transform.parent.gameObject.SetActive(false);
      firstTagName.text = DataMgr.GetString(-2181);
    } else {
      firstPoint.text = cellData["fightscore1"].ToString();
      firstTagName.text = cellData["fightname1"].ToString();
    }
    if (cellData["fightname2"].ToString().Equals(string.Empty)) {
      secondPoint.transform.parent.gameObject.SetActive(false);
      secondTagName.text = DataMgr.GetString(-2181);
    } else {
      secondPoint.text = cellData["fightscore2"].ToString();
      secondTagName.text = cellData["fightname2"].ToString();
    }
  }
}
