/*
 * Fills one record row, once in Start, from the JSON entry stored by Create. beloottype picks the
 * texts: the state label uses entry 2000 plus the type, and the egg name format uses 2003 plus the
 * type. For example, type 1 reads entries 2001 and 2004. The state marker is shown only for types
 * 1 and 2.
 */
using LitJson;
using UnityEngine;

public class TalsaRiaEggRecordCell : MonoBehaviour
{
    public UILabel lbl_guildname;
    public UILabel ghName;
    public UISprite ghIcon;
    public UILabel time;
    public UILabel lv;
    public UILabel state;
    public UISprite eggIcon;
    public UILabel eggName;
    public GameObject eggState;
    public UISprite title;
    private JsonData _json;

    public static TalsaRiaEggRecordCell Create(GameObject parent,JsonData json)
    {
        TalsaRiaEggRecordCell script = TalsaRiaMgr.LoadControl<TalsaRiaEggRecordCell>(parent, "UIs/EggPanel/Prefabs/EggRecordCell");
        script._json = json;
        return script;
    }
    void Start()
    {
        InitData();
    }

    void InitData()
    {
        ghName.text = _json["name"].ToString();
        // The head id itself is used as the sprite name, unlike the egg icon, which goes through
        // DataMgr.GetIcon.
        ghIcon.spriteName = _json["headid"].ToString();
        lv.text = _json["lv"].ToString();
        time.text = string.Format(DataMgr.GetString(-2201),_json["createtime"].ToString());
        title.spriteName = _json["title"].ToString();

        int _state = (int)_json["beloottype"];
        int _eggId = (int)_json["peteggid"];

        eggState.SetActive(_state == 1 || _state == 2);
        state.text = DataMgr.GetString(2000+_state);

        eggIcon.spriteName = DataMgr.GetIcon(_eggId);
        eggName.text = string.Format(DataMgr.GetString(2003+_state),DataMgr.GetItemNameNew(_eggId));
        if (_json.ContainsKey("guildname"))
        {
            lbl_guildname.text = (string)_json["guildname"];
        }
        else
        {
            lbl_guildname.text = string.Empty;
        }
    }
}
