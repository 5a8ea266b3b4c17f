/*
 * Loads a member cell under `parent` and fills its name and level labels from JSON. `Init` reads
 * `_json` in `Start`, so `Create` assigns it right after loading, before `Start` runs.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaMemberCellScript : MonoBehaviour {
    public UILabel lv;
    public UILabel gname;
	JsonData _json;
    public static void Create(GameObject parent,JsonData json)
    {
        TalsaRiaMemberCellScript sc = TalsaRiaMgr.LoadControl<TalsaRiaMemberCellScript>(parent,"UIs/gonghui/gongHuiBattle/memberCell");
        sc._json = json;
	}

	void Start () {
		Init();
	}

	void Init()
	{
		gname.text = _json["name"].ToString();
        lv.text = _json["lv"].ToString();
	}
}
