/*
 * One row of a daily record list. Type 0 loads the name-cell prefab and shows the whole JSON value
 * as text. Any other type loads the info-cell prefab and shows its "time" and "infor" fields. The
 * text is set in Start, after Create has stored the data.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaDailyRecordCell : MonoBehaviour {

	public UILabel time;

	public UILabel info;

	private JsonData dailyJson;

	private	int _type;

	public static TalsaRiaDailyRecordCell Create(GameObject parent, JsonData json, int type){

		string path;
		path = type == 0 ?  "UIs/gonghui/DailyRecordNameCell" : "UIs/gonghui/DailyRecordInfoCell";
		TalsaRiaDailyRecordCell sc = TalsaRiaMgr.LoadControl<TalsaRiaDailyRecordCell> (parent, path);
		sc.dailyJson = json;
		sc._type = type;
		return sc;
	}

	void Start () {
		InitData();
	}

	void InitData(){
		if (_type == 0) {
			time.text = dailyJson.ToString();		
		}else{
			time.text = dailyJson["time"].ToString();
			info.text = dailyJson["infor"].ToString();
		}
	}

}
