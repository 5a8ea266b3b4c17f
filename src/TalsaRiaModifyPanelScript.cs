/*
 * Edits the guild motto. Create loads the prefab with a given object and keeps that object as
 * parentObj. Start fills the input from the parent's motto label, and the modify button sends the
 * text with updateguild. On success GuildManager stores the new motto and the panel closes. Every
 * close refreshes the member panel's guild UI and destroys this panel.
 */
using UnityEngine;

/// <summary>
/// 修改面板
/// </summary>
public class TalsaRiaModifyPanelScript : MonoBehaviour {

	private TalsaRiaModifyPanelScriptType _type;

	public UIButton modifyBtn;
	public UIButton closeBtn;
	public UILabel title;
	public UILabel str;
	public UILabel defaultBtnStr;

	public UIInput inputControl;

	private GameObject parentObj = null;

	public enum TalsaRiaModifyPanelScriptType{
		GongHuiModifyXuanYan,//公会修改宣言
	}


	public static TalsaRiaModifyPanelScript Create(GameObject tag,TalsaRiaModifyPanelScriptType type){
		TalsaRiaModifyPanelScript script = TalsaRiaMgr.LoadControl<TalsaRiaModifyPanelScript >(tag,"UIs/gonghui/GongHuiXuanYanModify");
		script._type = type;
		// parentObj must carry TalsaRiaGongHuiMemberPanelScript, whose motto label seeds the input.
		script.parentObj = tag;
		return script;
	}

	// Use this for initialization
	void Start () {
		EventDelegate.Add(closeBtn.onClick,OnClose);
		EventDelegate.Add(modifyBtn.onClick,OnModifyBtn);

		// Only one type exists, so Start always goes on to fill the motto input.
		switch(_type){

		case TalsaRiaModifyPanelScriptType.GongHuiModifyXuanYan:
			InitModifyGonghui();
			break;
		}
	}
		
	//初始化宣言
	private bool InitModifyGonghui(){
		// With no parent there is no label to read, so the input keeps its prefab value.
		if (parentObj == null) {
			return false;
		}

		inputControl .value = parentObj.GetComponent<TalsaRiaGongHuiMemberPanelScript> ().gongHuiXuanYanLbl.text;

		// An empty motto shows the placeholder prompt in str; otherwise str shows the current
		// motto.
		if (inputControl.value == string.Empty) {
			str.text = "点击修改公会宣言";
		} else {
			str.text = inputControl.value;
		}

		return true;
	}
	//点击修改按钮 工会
	private void ProcessTouchModifyGonghuiBtn(){

		// Mottos over 30 characters are stopped with string 5005 before sending: 31 characters
		// stop here and 30 are sent.
		if (inputControl.value.Length > 30) {
			Dialog.ShowBox (DataMgr.GetString (5005));
			return;
		}
		LitJson.JsonData js = Helper.GetNewJsonWithPlayerId();

		js ["guildsign"] = inputControl.value;

		// GuildManager's copy changes only after the server accepts. On an error the panel stays
		// open and shows that error's string.
		Message.Send("updateguild", js, (jsd) => {
			int err = (int)jsd["error"];
			if(err == 0){
				Dialog.ShowBox(DataMgr.GetString(-2114));
				GuildManager.GetInstance().guildXuanYan = inputControl.value;
				OnClose();
			
			}else{
				
				Dialog.ShowBox(DataMgr.GetString(err));
			}
			
		});


	}

	/// <summary>
	/// Reached both from a successful update and from the close button.
	/// </summary>
	private void OnClose(){
		TalsaRiaGongHuiMemberPanelScript.RefresGuildUi ();
		GameObject.Destroy(gameObject);
	}

	private void OnModifyBtn(){
		switch(_type){

		case TalsaRiaModifyPanelScriptType.GongHuiModifyXuanYan:
			ProcessTouchModifyGonghuiBtn();
			break;
		}
	}
}
