/*
 * Shows a short title for one entry of `roleInfoList`: its one-based position, name and level. A
 * button fetches that player's data from the server and opens the formation viewer. `Create`
 * stores the list and index, and `Start` draws the title.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiZhanTagInfoSimple : MonoBehaviour {
    public UIButton leftBtn;
    public UIButton rightBtn;
    public UIButton chakanBtn;
	public UILabel nameTiltle;
    int selectIndex;
	JsonData roleInfoList;

	public static TalsaRiaGongHuiZhanTagInfoSimple Create(JsonData roleInfoList ,int index)
	{
		TalsaRiaGongHuiZhanTagInfoSimple talsaRiaGongHuiZhanTagInfoSimple = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiZhanTagInfoSimple>(
			"UIs/gonghui/gongHuiBattle/GongHuiZhanTagInfoSimple");
        talsaRiaGongHuiZhanTagInfoSimple.selectIndex = index;
		talsaRiaGongHuiZhanTagInfoSimple.roleInfoList = roleInfoList;
		return talsaRiaGongHuiZhanTagInfoSimple;
	}

    /// <summary>
    /// The index must lie within `roleInfoList`. For example, index 0 produces the title number 1.
    /// </summary>
    public void RefreshName(int index)
    {
        selectIndex = index;
        nameTiltle.text = string.Format(DataMgr.GetString(-2180), selectIndex + 1, (string)roleInfoList[selectIndex]["name"],roleInfoList[selectIndex]["lv"]);
    }

	void HandleLeftBtnClick()
	{
		
	}
	void HandleRightBtnClick()
	{
		
	}
	void HandleChaKanBtnClick()
	{
		Player player = null;
		JsonData dta = new JsonData();
		dta["uid"] = GameMgr.GamePlayer.UID;
		dta["otheruid"] = (int)roleInfoList[selectIndex]["uid"];
		dta["type"] = 5;
		Message.SendAsyn("showplayerinfor", dta, (JsonData jsd) =>
		                 {
							int error = (int)jsd["error"];
							if (error == 0)
							{
								player = new Player();
								player.InitPlayerData(jsd);
								// Here the viewer gets the bare name, not the numbered title used
								// by the other guild-war windows.
								player.NAME = (string)roleInfoList[selectIndex]["name"];
                                TalsaRiaSeeFormationScriopt.CreateGongHuiZhanChaKan(player);
							}
							else
							{
								Dialog.ShowBox(DataMgr.GetString(error));
							}
		});
	}
	

	void Start()
	{
        EventDelegate.Add(leftBtn.onClick,HandleLeftBtnClick);
        EventDelegate.Add(rightBtn.onClick, HandleRightBtnClick);
        EventDelegate.Add(chakanBtn.onClick, HandleChaKanBtnClick);
        RefreshName(selectIndex);
	}
}
