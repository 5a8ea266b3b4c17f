/*
 * Fills the picker's mercenary grid on Start and thins out its entries as the scroll bar moves. In
 * the battlefield scene with a mercenary hero set, a single entry is built from the battlefield's
 * mercenary; otherwise there is one entry per mercenary in NfMercenaryMgr's sorted list, and only
 * those are kept in allObj for the scroll handler.
 */
using UnityEngine;
using NF.nimbleframework.Net;
using System.Collections.Generic;

public class UiMercenaryGrid : MonoBehaviour {
	
	public UIGrid m_GridScript;
	
	public UiHeroWindow m_UiHeroWindowScript;
	
	public GameObject singleGridPrefrabs;
	public GameObject zhanChangGridPrefrabs;

	public UIProgressBar bar;
	private List<UiSingleMercenary> allObj = new List<UiSingleMercenary>();

	void Start () {
		EventDelegate.Add(bar.onChange, OnChangeBar);

		bool merUse = UiFormation.currInTeamMercenary == -1;
		if(UiFormation.s_entryScene == UiFormation.entryScene.ZhanChang
		   && GameMgr.zhanChang.mercenaryHero != null){
			//advice huoban
			GameObject go = NGUITools.AddChild(m_GridScript.gameObject, zhanChangGridPrefrabs);
			UiSingleMercenary scp = go.GetComponent<UiSingleMercenary>();
			
			scp.m_UiHeroWindowScript = m_UiHeroWindowScript;
			scp.SetMercenary(GameMgr.zhanChang.mercenaryInfo.m);
			scp.canUseMercenary = merUse;
		} else {
			//get merc
			List<Mercenary> list = NfMercenaryMgr.inst.GetSortList();
			foreach (var m in list) {
				GameObject go = NGUITools.AddChild (m_GridScript.gameObject, singleGridPrefrabs);
				UiSingleMercenary scp = go.GetComponent<UiSingleMercenary> ();

				scp.m_UiHeroWindowScript = m_UiHeroWindowScript;
				scp.SetMercenary (m);
				scp.canUseMercenary = merUse;
				allObj.Add(scp);
			}
		}
		
		m_GridScript.repositionNow = true;
	}

	private void Clear() {
		List<Transform> child = m_GridScript.GetChildList();
		foreach (Transform t in child){
			GameObject obj = t.gameObject;
			DestroyImmediate(obj);
		}
	}

	void OnChangeBar(){
		// Entries sit two per row; rows from three above to four below the bar's row stay visible,
		// and the last eight entries always show. With 40 entries (20 rows) at value 0.5, indices
		// 14 to 28 and 32 to 39 are shown.
		int maxLine = (allObj.Count + 1)/2;
		int showLine = (int)(bar.value * maxLine);

			int minLine = (showLine - 3)*2;
			int maxL = (showLine+4)*2;
			
			for(int i = 0; i < allObj.Count; i++){
				if(i < minLine && i < allObj.Count - 8){
					allObj[i].Show(false);
				}else if(i > maxL && i < allObj.Count - 8){
					allObj[i].Show(false);
				}else{
					allObj[i].Show(true);
				}
			}
	}
}
