/*
 * Builds one opponent row from a JSON entry and lets the player challenge that opponent. Create
 * loads the row prefab under the grid and stores the entry and the window to pass on. Start fills
 * a Player from the entry, sets the labels and sprites, and shows the state widgets. The challenge
 * button asks the server for the full player and then opens the match screen. The entry is read
 * only in Start, so Create must store it before the first frame.
 */
using LitJson;
using UnityEngine;

public class TalsaRiaEggCell : MonoBehaviour
{
    public delegate void UpDateEggList();

    /// <summary>
    /// Raised only after a successful reply, just before the match screen is created; the list
    /// subscribes to it to hide its window.
    /// </summary>
    public event UpDateEggList openUpperUiEvent;

    public UILabel lbl_guildName;
    public UILabel ghName;
    public UISprite ghIcon;
    public UISprite qua;
    public UILabel fighting;
    public UILabel lv;
    public UISprite title;
    public UIButton challengeBtn;
    public UIButton eggState;
    public UIButton eggState0;
    public UIButton eggNo;
    public UILabel eggName;
    public UISprite eggKuang;

    private JsonData _json;
    private Player m_player;

    /// <summary>
    /// Passed to TalsaRiaMatchEnemy, whose close button shows this window again.
    /// </summary>
    private GameObject ObjParent;

    public static TalsaRiaEggCell Create(GameObject Obj, GameObject parent, JsonData json)
    {
        TalsaRiaEggCell script = TalsaRiaMgr.LoadControl<TalsaRiaEggCell>(parent, "UIs/EggPanel/Prefabs/EggWarCell");
        script._json = json;
        script.ObjParent = Obj;
        return script;
    }
    void OnEnable()
    {
        
    }
    void Start()
    {
        EventDelegate.Add(challengeBtn.onClick, ChallengeEvent);
        // A new Player is made for each row. InitData fills only the fields the list entry
        // carries, and ChallengeEvent fills the rest from the server reply.
        m_player = new Player();
        InitData();

        EggState();
    }
    void InitData()
    {
        // Each key is cast directly; guildname is the only key checked for presence before it is
        // read.
        m_player.UID = (int)_json["uid"];
        m_player.HEADID = (int)_json["headid"];
        m_player.NAME = _json["name"].ToString();
        m_player.TITLE = (int)_json["title"];
        m_player.LV = (int)_json["lv"];
        m_player.TOTALATK = (int)_json["pvpeggattack"];
        m_player.eggWar.eggWarId = (int)_json["peteggid"];
        m_player.eggWar.state = (int)_json["state"];
        ghName.text = _json["name"].ToString();
        ghIcon.spriteName = DataMgr.GetIcon(m_player.eggWar.eggWarId);
        qua.spriteName = DataMgr.GetQuality(m_player.eggWar.eggWarId);
        lv.text = m_player.LV.ToString();
        fighting.text = _json["pvpeggattack"].ToString();
        title.spriteName = _json["title"].ToString();
        eggName.text = DataMgr.GetItemNameNew(m_player.eggWar.eggWarId);

        if (_json.ContainsKey("guildname"))
        {
            lbl_guildName.text = (string)_json["guildname"];
        }
        else
        {
            lbl_guildName.text = string.Empty;
        }
    }
    /// <summary>
    /// State 1 and state 0 each show their own badge, and any other value shows neither. Only -1
    /// darkens the frame, shows eggNo and hides the challenge button. Example: state 2 shows no
    /// badge but keeps the button.
    /// </summary>
    void EggState()
    {
        eggState.gameObject.SetActive(m_player.eggWar.state == 1);
        eggState0.gameObject.SetActive(m_player.eggWar.state == 0);
        if (m_player.eggWar.state == -1)
        {
            eggKuang.color = Color.black;
            eggNo.gameObject.SetActive(true);
            challengeBtn.gameObject.SetActive(false);
        }
        else
        {
            eggKuang.color = Color.white;
            eggNo.gameObject.SetActive(false);
            challengeBtn.gameObject.SetActive(true);
        }
    }

    #region
    //--------------------------------------------------------------
    void ChallengeEvent()
    {
        // Reads the shared attempt counter that the list writes. At 0 or fewer only a message is
        // shown and no request is sent.
        if (GameMgr.s_fightEggTime <= 0)
        {
            Dialog.ShowInfo(DataMgr.GetString(-68));
            return;
        }
        JsonData param = new JsonData();
        param["uid"] = GameMgr.GamePlayer.UID;
        param["otheruid"] = m_player.UID;
        // Both player ids and type 2 are sent; the reply must carry an error code plus the player
        // data that InitPlayerData reads.
        param["type"] = 2;
        // The reply comes later. On success the list window is hidden and the filled Player opens
        // the match screen, otherwise the error text is shown and the list stays.
        Message.Send("showplayerinfor", param, delegate(JsonData jsd)
        {
            int err = (int)jsd["error"];
            if (err == 0)
            {
                m_player.InitPlayerData(jsd);
                if (openUpperUiEvent != null)
                {
                    openUpperUiEvent();
                }
                SeePlayerFormation(m_player);
                return;
            }
            Dialog.ShowBox(DataMgr.GetString(err));
        });
    }

    public void SeePlayerFormation(Player p)
    {
        UiFormation.s_entryScene = UiFormation.entryScene.EGG_ENEMY_FIGHT;
        TalsaRiaMatchEnemy.Create(p, ObjParent);
    }

    //--------------------------------------------------------------
    #endregion
}
