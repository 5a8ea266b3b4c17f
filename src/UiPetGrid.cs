/*
 * Builds one entry per owned pet in the picker's pet grid, ordered by
 * NewUiRoleWindow.SortBagHeroShow, and destroys the entries on Clear.
 */
using UnityEngine;
using System.Collections.Generic;

public class UiPetGrid : MonoBehaviour {

	private UIGrid	m_petGridScript;
	private Transform m_thisT;

	[HideInInspector]
	public List<GameObject> m_petList;

	[HideInInspector]
	public UiHeroWindow m_UiHeroWindowScript;

	public  void Init(UiHeroWindow uiHeroWindowScript){
		m_UiHeroWindowScript = uiHeroWindowScript;

		m_petGridScript = gameObject.GetComponent<UIGrid>();
		m_thisT = gameObject.transform;

		// Init only appends to this list, so Clear must empty it between uses.
		if(m_petList == null){
			m_petList = new List<GameObject>();
		}
		GameObject singlePet = Resources.Load("UIs/Formation/Prefabs/singleRole") as GameObject;
		List<Pet> heroList = new List<Pet>(GameMgr.GamePlayer.Bag_pets.Values);
		
		NewUiRoleWindow.SortBagHeroShow(heroList);

		for(int i = 0; i < heroList.Count; i++){
			Pet hero = heroList[i];
			GameObject roleObj = (GameObject)Object.Instantiate(singlePet);
			Transform roleT = roleObj.transform;

			roleT.parent = m_thisT;
			roleT.localScale = Vector3.one;

			UiSingleRolePet uiSingleRoleScript = roleObj.GetComponent<UiSingleRolePet>();
			UiFormation.gridMgr gm = new UiFormation.gridMgr();
			// A pet uses its ID as both roleId and uidOrFlag, which matches ActiveComboSkill's
			// Bag_pets lookup by uidOrFlag.
			gm.roleId = hero.ID;
			gm.uidOrFlag = hero.ID;
			gm.isPet = true;
			uiSingleRoleScript.InitById(gm, m_UiHeroWindowScript);

			m_petList.Add(roleObj);
		}

		// With fewer than seven entries, drag-to-scroll is turned off on each entry.
		if(m_petList.Count < 7){
			for(int i = 0; i < m_petList.Count; i++){
				m_petList[i].GetComponent<UIDragScrollView>().enabled = false;
			}
		}

		// Lays out the grid, then resets the parent scroll view to its start position.
		m_petGridScript.Reposition();
		m_petGridScript.transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}

	void Start () {
		// Covers Start running before Init by fetching the grid itself.
		if(m_petGridScript == null){
			m_petGridScript = gameObject.GetComponent<UIGrid>();
		}

		m_petGridScript.Reposition();
		m_petGridScript.transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}

	public void Clear() {
		if(m_petList != null){
			// Destroys entries from the end, nulls each slot, then empties the list.
			for(int i = m_petList.Count - 1; i >= 0; i--){
				Destroy(m_petList[i]);
				m_petList[i] = null;
			}
			m_petList.Clear();
		}
	}
}
