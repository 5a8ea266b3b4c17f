/*
 * Builds one entry per owned hero in the picker's hero grid and destroys the entries on Clear. The
 * hero named by the PlaceTopHero config value is moved to the front before
 * NewUiRoleWindow.SortBagHeroShow orders the list. Each entry gets a slot record with isPet false.
 */
using UnityEngine;
using System.Collections.Generic;

public class UiRoleGrid : MonoBehaviour {

	private UIGrid	m_roleGridScript;
	private Transform m_thisT;

	[HideInInspector]
	public List<GameObject> m_roleList;

	[HideInInspector]
	public UiHeroWindow m_UiHeroWindowScript;

	public  void Init(UiHeroWindow uiHeroWindowScript){
		m_UiHeroWindowScript = uiHeroWindowScript;

		m_roleGridScript = gameObject.GetComponent<UIGrid>();
		m_thisT = gameObject.transform;

		if(m_roleList == null){
			m_roleList = new List<GameObject>();
		}

		GameObject singleRole = Resources.Load("UIs/Formation/Prefabs/singleRole") as GameObject;
		List<Hero> heroList = new List<Hero>(GameMgr.GamePlayer.Bag_heroes.Values);
		
		// The cast needs the PlaceTopHero config value to be a boxed int; whether the moved hero
		// stays first depends on SortBagHeroShow.
		int topHeroId = (int)DataMgr.Config["PlaceTopHero"];
		Hero topHero = heroList.Find(r => r.ID == topHeroId);
		if(topHero != null){
			heroList.Remove(topHero);
			heroList.Insert(0, topHero);
		}
		
		NewUiRoleWindow.SortBagHeroShow(heroList);
		
		for(int i = 0; i < heroList.Count; i++){
			Hero hero = heroList[i];
			GameObject roleObj = (GameObject)Object.Instantiate(singleRole);
			Transform roleT = roleObj.transform;
			
			roleT.parent = m_thisT;
			roleT.localScale = Vector3.one;

			UiSingleRolePet uiSingleRoleScript = roleObj.GetComponent<UiSingleRolePet>();

			UiFormation.gridMgr gm = new UiFormation.gridMgr();
			gm.roleId = hero.ID;
			// Heroes carry DataMgr.invalidValue in uidOrFlag and are looked up by roleId.
			gm.uidOrFlag = DataMgr.invalidValue;
			gm.isPet = false;
			uiSingleRoleScript.InitById(gm, m_UiHeroWindowScript);

			m_roleList.Add(roleObj);
		}

		// With fewer than seven entries, drag-to-scroll is turned off on each entry.
		if(m_roleList.Count < 7){
			for(int i = 0; i < m_roleList.Count; i++){
				m_roleList[i].GetComponent<UIDragScrollView>().enabled = false;
			}
		}

		// Lays out the grid, then resets the parent scroll view to its start position.
		m_roleGridScript.Reposition();
		m_roleGridScript.transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}

	void Start () {
		// Covers Start running before Init by fetching the grid itself.
		if(m_roleGridScript == null){
			m_roleGridScript = gameObject.GetComponent<UIGrid>();
		}
		m_roleGridScript.Reposition();
		m_roleGridScript.transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}

	public void Clear() {
		if(m_roleList != null){
			// Destroys entries from the end, nulls each slot, then empties the list.
			for(int i = m_roleList.Count - 1; i >= 0; i--){
				Destroy(m_roleList[i]);
				m_roleList[i] = null;
			}
			m_roleList.Clear();
		}
	}
}
