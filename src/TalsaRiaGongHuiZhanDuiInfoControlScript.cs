/*
 * Shows one guild's side of a war. Create loads the control under the given parent, stores the
 * reply JSON and the team side, and returns the game object so the detail window can later destroy
 * it. Start then sets the button visibility for that side, fills the guild header labels and adds
 * one member row to the grid for each entry of guildmemberdata.
 */
using UnityEngine;
using LitJson;
public class TalsaRiaGongHuiZhanDuiInfoControlScript : MonoBehaviour {

  JsonData data;
  public UIButton mailBtn;
  public UIButton logBtn;

  public UILabel guildName;
  public UISprite guildIconId;
  public UILabel gonghuixuanyan;
  public UILabel totalPoint;
  public UILabel winCount;
  public UILabel memberCount;
  public UILabel guildLv;
  public UILabel guildAddType;
  public UIGrid scrollView;

  /// <summary>
  /// Assigned by Create before Start runs; only ourTeam shows the mail and log buttons.
  /// </summary>
  public TalsaRiaGongHuiWarDetailScript.TeamType teamType;

  public static GameObject Create(GameObject parent, TalsaRiaGongHuiWarDetailScript.TeamType type, JsonData data)
  {
    TalsaRiaGongHuiZhanDuiInfoControlScript script = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiZhanDuiInfoControlScript>(parent, "UIs/gonghui/gongHuiBattle/GongHuiZhanDuiInfoControl");
    script.data = data;
    script.teamType = type;
    return script.gameObject;
  }

  void Start ()
  {
    EventDelegate.Add(mailBtn.onClick, new EventDelegate.Callback(OnTouchMailBtn));
    EventDelegate.Add(logBtn.onClick, new EventDelegate.Callback(OnTouchLogBtn));

    // All three steps read fields that Create assigned, so Create must finish before Start runs.
    this.UpDateButtonState ();
    this.Init ();
    this.AddCell ();
  }

  private void Init()
  {
    guildName.text = data["guildname"].ToString();
    guildIconId.spriteName = data["guildicon"].ToString();
    totalPoint.text = data["guildtotalscore"].ToString();
    winCount.text = data["guildwincombo"].ToString();
    gonghuixuanyan.text = data["guildsign"].ToString();
    // Uses the same format string as a member's defence result, here with the guild's fight count
    // first and its member count second.
    memberCount.text = string.Format(DataMgr.GetString(-2045), (int)data["guildfightnum"], (int)data["guildnum"]);
    guildLv.text = data["guildlv"].ToString();
    // guildlimitlv is passed as text into a one-argument format string.
    guildAddType.text = string.Format(DataMgr.GetString(-2182), data["guildlimitlv"].ToString());
  }

  private void AddCell()
  {
    // Rows are numbered from one, so the third entry gets index 3. An empty member array adds no
    // rows.
    for (int i = 0, n = data ["guildmemberdata"].Count; i < n; i++) {
      TalsaRiaGongHuiZhanDuiInfoCellScript.Create(scrollView.gameObject, data["guildmemberdata"][i], i + 1);
    }
    // Asks the grid to lay out all added rows together on its next update rather than after each
    // one.
    scrollView.repositionNow = true;
  }

  void OnTouchLogBtn()
  {

  }

  void OnTouchMailBtn()
  {

  }

  private void UpDateButtonState()
  {
    mailBtn.gameObject.SetActive (teamType == TalsaRiaGongHuiWarDetailScript.TeamType.ourTeam);
    logBtn.gameObject.SetActive (teamType == TalsaRiaGongHuiWarDetailScript.TeamType.ourTeam);

  }

}
