/*
 * Runs the guild-creation panel. Create loads the panel and stores the server JSON, and Start
 * later reads it to show the crystal cost and level requirement. The player can ask the server
 * whether a name is available, pick an icon through a separate selection panel, and submit the
 * creation request. On success, the response feeds statistics, the main icons and a new member
 * panel, and this panel's parent is destroyed.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiInfoScript : MonoBehaviour
{

	public UIButton checkNameBtn;
	public UIButton modifyBtn;
	public UIButton createGongHuiBtn;
	public UIButton closeBtn;
	public UISprite icon;
    private int iconId = 0;

	public UILabel inforL;
	public UILabel spentNum;
	public UIInput GongHuiName;
	public JsonData _json;
	
	
	
	public static void Create (GameObject parent, JsonData json)
	{
		TalsaRiaGongHuiInfoScript tran = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiInfoScript> (parent, "UIs/gonghui/GongHuiInfo");
		// Start reads _json through initData. Start runs on a later frame than this assignment, so
		// the data is already set by then.
		tran._json = json;
	}
	
	// Use this for initialization
	void Start () {
		EventDelegate.Add (checkNameBtn.onClick, new EventDelegate.Callback(checkNameEvent));
		EventDelegate.Add (modifyBtn.onClick, new EventDelegate.Callback(modifyBtnEvent));
		EventDelegate.Add (createGongHuiBtn.onClick, new EventDelegate.Callback(createGongHuiEvent));
		EventDelegate.Add (closeBtn.onClick, new EventDelegate.Callback(closeEvent));
		initData();
		// The starting icon is the first entry of the icon table. It is set after initData, and
		// modifyBtnEvent can replace it later.
		iconId = DataMgr.Data_GongHuiIcon[0].icon;
		ChangeIcon();
	}

    void ChangeIcon()
    {
        // The sprite name is the icon id as text, so id 3 shows sprite "3".
        icon.spriteName = iconId.ToString();
    }

    void initData()
    {
        spentNum.text = _json["needusecrystal"].ToString();
        inforL.text = string.Format(DataMgr.GetString(-2091), (int)_json["needrolelv"],(int)_json["needusecrystal"]);
    }

	void checkNameEvent()
	{
        JsonData data = new JsonData();
        data["uid"] = GameMgr.GamePlayer.UID;
        data["guildname"] = GongHuiName.value;
        
        // A zero error means the name check passed. Any other value is used directly as a string
        // id for the message shown.
        Message.SendAsyn("checkguildname", data, delegate(JsonData json)
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                Dialog.ShowBox(DataMgr.GetString(-2092));
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });

        
	}

	void modifyBtnEvent()
	{
        // Each time the selection panel raises chanageEvent, the chosen id replaces iconId and the
        // sprite is redrawn. That id is what createGongHuiEvent sends.
        TalsaRiaGongHuiIconSelectScript.Create(this.gameObject).chanageEvent += delegate(int id) 
        { 
            iconId = id;
            ChangeIcon();
        };
	}

	void createGongHuiEvent()
	{
        JsonData data = new JsonData();
        data["uid"] = GameMgr.GamePlayer.UID;
        data["guildname"] = GongHuiName.value;
        data["guildicon"] = iconId;
        
        Message.SendAsyn("createguild", data, delegate(JsonData json)
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                // The crystals spent are the stored CRYSTAL minus the balance in the response, for
                // example 500 - 300 = 200. This runs before the main icon data is updated from the
                // same response.
                StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.CreateGuild, GameMgr.GamePlayer.CRYSTAL - (int)json["crystal"]);
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
                TalsaRiaGongHuiMemberPanelScript.Create(json);
                // On success the panel's parent object is destroyed, not just this panel.
                // closeEvent, by contrast, removes only this panel.
                Destroy(this.gameObject.transform.parent.gameObject);
                // The new icon id is stored before the refresh calls that follow.
                GuildManager.GetInstance().guildIconId = iconId;
                if (TalsaRiaGongHuiSomethingScript.inst != null)
                    TalsaRiaGongHuiSomethingScript.inst.RefreshIcon();

                if (TalsaRiaGongHuiScenceScript.self != null)
                {
                    TalsaRiaGongHuiScenceScript.self.UpDateGongHuiPaiZi();
                }
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
	}

	void closeEvent()
	{
		Destroy(this.gameObject);
	}
	
}
