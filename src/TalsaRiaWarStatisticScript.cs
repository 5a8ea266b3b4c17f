/*
 * Shows the war statistics panel by handing the own and enemy sections of the JSON to the left and
 * right TalsaRiaWarStatisticSingle.
 */
using UnityEngine;



public class TalsaRiaWarStatisticScript : MonoBehaviour {

	public TalsaRiaWarStatisticSingle gongHuiStatiscalLeft;
	public TalsaRiaWarStatisticSingle gongHuiStatiscalRight;
	public UILabel lblResultTipStr;
	LitJson.JsonData _json;

	public static GameObject Create(GameObject parent,LitJson.JsonData json)
	{
		TalsaRiaWarStatisticScript ret = TalsaRiaMgr.LoadControl<TalsaRiaWarStatisticScript>(parent,"UIs/gonghui/gongHuiBattle/warStatisticPanel");
		ret._json = json;
		return ret.gameObject;
	}

	// Use this for initialization
	void Start () {
		// Each side is optional, and an unassigned one is skipped.
		if(gongHuiStatiscalLeft != null)
		{
            gongHuiStatiscalLeft.Init(_json["own"]);
		}
		if(gongHuiStatiscalRight != null)
		{
            gongHuiStatiscalRight.Init(_json["enemy"]);
		}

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
}
