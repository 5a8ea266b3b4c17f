/*
 * One slot of the player's dispatched-mercenary list. With temp true it shows the dispatched
 * hero's coin, remaining time, icon and quality plus a recall button; with false it shows the add
 * slot, which opens the selection window. Recall sends "backlansquenet" with the hero id. On
 * success it refreshes the main icons and the mercenary manager data, then opens the reward window
 * for this record.
 */
using UnityEngine;
using LitJson;

public class NfUimyMercenaryCell : MonoBehaviour {

    public GameObject HaveMercenary;
    public GameObject AddMercenary;

    public UILabel _coin;
    public UILabel _time;
    public UISprite _icon;
    public UISprite _quality;
    public UIButton addMercenaryBtn;
    public UIButton comeBackBtn;

    bool _temp;
    Mercenary _json;

    public static void Create(GameObject parent, Mercenary json, bool temp)
    {
        var com = TalsaRiaMgr.LoadControl<NfUimyMercenaryCell>(parent, "UIs/gonghui/mercenary/myMercenaryCell");
        com._json = json;
        com._temp = temp;
    }

    void Start () {
        EventDelegate.Add(comeBackBtn.onClick , BackEvent);
        EventDelegate.Add(addMercenaryBtn.onClick, addMercenaryEvent);
        SetState();
        // Empty slots are created with a null record, so only SetState runs for them.
        if(_json != null )
        Init();
    }

    void SetState()
    {
        HaveMercenary.SetActive(_temp);
        AddMercenary.SetActive(!_temp);
    }

    void Init()
    {
        _coin.text = _json.coin.ToString();
        _time.text = Helper.FormatSecondTimeToZhongWenString(_json.time);
        // The icon sprite is named by the raw heroId, not looked up through DataMgr.GetIcon.
        _icon.spriteName = _json.heroId.ToString();
        _quality.spriteName = DataMgr.GetQuality(_json.heroId);

    }
	
    void BackEvent()
    {

        var playerdata = Helper.GetNewJsonWithPlayerId();
        playerdata["id"] = _json.heroId;
        Message.Send("backlansquenet", playerdata, (jsd) =>
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                NfMercenaryMgr.inst.InitMyMencenaryData(jsd);
                // The reward window gets this cell's record, and reads speccoin and coin from it.
                TalsaRiaMencenaryRewardScript.Create(_json);
            }
            else
            {
                var error = (int)jsd["error"];
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });

    }

    void addMercenaryEvent()
    {
        TalsaRiaMencenarySelectScript.Create();
    }


}
