/*
 * Shows a guild-war detail window with four tabs. Selecting a tab clears the current content,
 * highlights that tab and requests its data from the server by message name, then builds the
 * matching content object under parent from the reply. The window keeps one content object in
 * child at a time, and selTab decides whether a reply still applies. The Create(bool) overload can
 * enable an again button, which sends a cancel message and, on success, closes the window and
 * calls OnStartBtn on the battle panel's instance.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiWarDetailScript : MonoBehaviour {

  public enum TeamType
  {
    ourTeam = 1,
    enemyTeam = 2,
  }

  /// <summary>
  /// Awake fills this in the fixed order statistics, events, our team, enemy team.
  /// SetTableBtnBackImage treats each position as the tab index, so this order must match the
  /// indices OnTabChanged passes.
  /// </summary>
  private UIButton[] tabBtns = new UIButton[4];

  public UIButton warStatisticTab;
  public UIButton warEventTab;
  public UIButton ourTeamTab;
  public UIButton enemyTeamTab;
  public UIButton againButton;
  private UIButton selTab;
  public UIButton closeBtn;
  public GameObject parent;

  /// <summary>
  /// Read once in Start. Only the Create(bool) overload sets it, so windows from the parameterless
  /// Create never wire the again button.
  /// </summary>
  bool showAgainBtn = false;

  private delegate void CallBack(JsonData json);

  /// <summary>
  /// The single content object currently shown under parent, replaced whenever a tab's data
  /// arrives.
  /// </summary>
  GameObject child = null;
  
  public static void Create()
  {
    TalsaRiaMgr.CreateWindow ("UIs/gonghui/gongHuiBattle/GongGuiWarDetail");
  }

  public static void Create(bool Show)
  {
    // The flag is assigned after the window is created, so it takes effect only because Start, not
    // Awake, reads it.
    TalsaRiaGongHuiWarDetailScript script = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiWarDetailScript>("UIs/gonghui/gongHuiBattle/GongGuiWarDetailBarShow");
    script.showAgainBtn = Show;
  }
  
  void Awake ()
  {
    tabBtns [0] = warStatisticTab;
    tabBtns [1] = warEventTab;
    tabBtns [2] = ourTeamTab;
    tabBtns [3] = enemyTeamTab;
    
    warStatisticTab.GetComponentInChildren<UILabel> ().text = DataMgr.GetString( 5277 );
    warEventTab.GetComponentInChildren<UILabel> ().text = DataMgr.GetString( 5278 );
    ourTeamTab.GetComponentInChildren<UILabel> ().text = DataMgr.GetString( 5279 );
    enemyTeamTab.GetComponentInChildren<UILabel> ().text = DataMgr.GetString( 5280 );
  }

  /// <summary>
  /// Highlights exactly one tab. For index 2, the our team tab gets the selected sprite and the
  /// other three get the plain one. An index outside 0–3 leaves all four plain.
  /// </summary>
  private void SetTableBtnBackImage(int index)
  {
    for (int i = 0; i < tabBtns.Length; i++) {
      UISprite backImage = tabBtns[i].GetComponentInChildren<UISprite>();
      if(i == index)
      {
        backImage.spriteName = "9gg_lan_b";
      }
      else
      {
        backImage.spriteName = "9gg_lan_a";
      }
    }
  }
  
  void Start ()
  {
    EventDelegate.Add (closeBtn.onClick, new EventDelegate.Callback(CloseEvent));
    // againButton may be absent from the window's layout, hence the null check.
    if (againButton != null && showAgainBtn) {
      EventDelegate.Add(againButton.onClick, new EventDelegate.Callback(OnTouchAgainEvent));
    }
  }

  void OnTouchAgainEvent()
  {
    JsonData param = Helper.GetNewJsonWithPlayerId ();

    Message.Send ("guildfightcancle", param, new Message.CallbackNew(delegate(JsonData jsd) {
      int error = (int)jsd["error"];
      if(error == 0)
      {
        // Destroy takes effect at the end of the frame, so the battle panel call below still runs.
        Destroy(gameObject);
        if(TalsaRiaGonghuiBattlePanelScript.inst != null)
        {
          TalsaRiaGonghuiBattlePanelScript.inst.OnStartBtn();
        }
      }
      else
      {
        // The error code itself is used as the string id for the message shown.
        Dialog.ShowBox(DataMgr.GetString(error));
      }
    }));
  }
  
  void OnTabChanged(UIButton tab)
  {
    // selTab must be set before GetDataFromServer, which captures it to drop replies for a tab the
    // user has since left.
    selTab = tab;
    if(selTab == warStatisticTab)
    {
      // Removing the old content right away leaves the area empty while the request is pending.
      if( child != null)
      {
        Destroy(child);
        child = null;
      }
      this.SetTableBtnBackImage(0);
      GetDataFromServer("guildfightcount", Helper.GetNewJsonWithPlayerId(), delegate(JsonData json) {
        child = TalsaRiaWarStatisticScript.Create(parent, json);
      });
    }
    else if(selTab == warEventTab)
    {
      if( child != null)
      {
        Destroy(child);
        child = null;
      }
      this.SetTableBtnBackImage(1);
      GetDataFromServer("guildfightevent", Helper.GetNewJsonWithPlayerId(), delegate(JsonData json) {
        child = TalsaRiaWarEventScript.Create(parent, json);
      });
    }
    else if(selTab == ourTeamTab)
    {
      if( child != null)
      {
        Destroy(child);
        child = null;
      }
      this.SetTableBtnBackImage(2);
      JsonData parms = Helper.GetNewJsonWithPlayerId();
      // Type 1 matches TeamType.ourTeam, and the 2 below matches enemyTeam. Both tabs send the
      // same message and differ only in this value.
      parms["type"] = 1;
      GetDataFromServer("guildfightdata", parms, delegate(JsonData json) {
        child = TalsaRiaGongHuiZhanDuiInfoControlScript.Create(parent, TeamType.ourTeam, json);
      });
    }
    else if(selTab == enemyTeamTab)
    {
      if( child != null)
      {
        Destroy(child);
        child = null;
      }
      this.SetTableBtnBackImage(3);
      JsonData parms = Helper.GetNewJsonWithPlayerId();
      parms["type"] = 2;
      GetDataFromServer("guildfightdata", parms, delegate(JsonData json) {
        child = TalsaRiaGongHuiZhanDuiInfoControlScript.Create(parent, TeamType.enemyTeam, json);
      });
    }
  }

  /// <summary>
  /// callback runs only when the reply's error is 0 and the tab that sent the request is still
  /// selected; any content already in child is destroyed first. A nonzero error in a reply does
  /// nothing here; only a failed send shows a dialog.
  /// </summary>
  private void GetDataFromServer(string func, JsonData param, CallBack callback)
  {
    // For example, if the user opens our team and switches to enemy team before the first reply
    // arrives, that reply finds selTab equal to enemyTeamTab and is dropped.
    UIButton requestTab = selTab;
    Message.Send (func, param, new Message.CallbackNew(delegate(JsonData json) {
      int error = (int)json["error"];
      if(error == 0 && selTab == requestTab)
      {
        // Needed even though OnTabChanged already cleared child, because an earlier request for
        // this same tab may have answered first and filled it.
        if(child != null)
        {
          Destroy(child);
          child = null;
        }
        callback(json);
      }
    }), new Message.CallbackFail(delegate(int err) {
      Dialog.ShowBox(DataMgr.GetString(err));
    }));
  }
  
  void CloseEvent()
  {
    Destroy(gameObject);
  }
}
