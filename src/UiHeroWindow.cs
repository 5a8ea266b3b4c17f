/*
 * Runs the picker beside the formation, whose tabs switch between scroll views of the player's
 * heroes, pets and mercenaries. StartHandle fills the hero and pet grids, wires the close button
 * and selects the hero tab. It then shows or hides the pet and friend tabs by entry scene, guild
 * membership and pet counts. UpdateInTeam reads the team counts in UiFormation, picks a limit
 * state, pushes it to every hero and pet entry, and switches tab when one side is full. Entries
 * call formationChanged, and the close button raises closeEvent for listeners.
 */
using UnityEngine;

public class UiHeroWindow : MonoBehaviour {

	public delegate void closeDelegate();
	public delegate void formationChangedDelegate();

	public GameObject m_heroScrollView;
	public GameObject m_petScrollView;
	public GameObject m_friendScrollView;

	public UiRoleGrid m_UiRoleGridScript;
	public UiPetGrid m_UiPetGridScript;
	public UiMercenaryGrid m_UiMercenaryGridScript;

	public UIButton tabHero;
	public UIButton tabPet;
	public UIButton tabFriend;

	public UIButton m_closeScript;

	public enum jobMask{
		ROLE_HERO,
		ROLE_PET,
		ROLE_FRIEND,
		NULL
	}
	
	/// <summary>
	/// Starts as NULL so the first ClickTabButton call always applies the views.
	/// </summary>
	private jobMask m_lastClickJob = jobMask.NULL;

	public event formationChangedDelegate formationChangedEvent;
	public event closeDelegate closeEvent;

	public void StartHandle() {
		m_UiRoleGridScript.Init (this);
		m_UiPetGridScript.Init (this);

		EventDelegate.Add(m_closeScript.onClick, clickClose);
		
		// Selects the hero tab through its UiTabLabel before the tab visibility below is set.
		heroClick ();

		tabPet.gameObject.SetActive(true);
		tabFriend.gameObject.SetActive(false);
		// Only these five scenes can show the friend tab, and only to guild members; each of them
		// also requests mercenary data with no callback.
		switch (UiFormation.s_entryScene) {
		case UiFormation.entryScene.FuBen:
		case UiFormation.entryScene.ZhanChang:
		case UiFormation.entryScene.XuKong:
		case UiFormation.entryScene.WuQiKu:
		case UiFormation.entryScene.TUITU:
			tabFriend.gameObject.SetActive(GameMgr.GamePlayer.HaveGuild());
			NfMercenaryMgr.inst.ReqMercenaryData(null);
			break;
		}

		if(UiFormation.s_entryScene == UiFormation.entryScene.Bomo
		   && TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.Bomb){
			tabPet.gameObject.SetActive(false);
		}

		// The pet tab stays hidden when the player owns no pets or the team allows no pets.
		if(GameMgr.GamePlayer.Bag_pets.Count == 0
			|| UiFormation.m_maxInTeamPet == 0){
			tabPet.gameObject.SetActive(false);
		}
	}

	void OnTabChanged(UIButton btn){
		if(btn == tabHero){
			ClickTabButton(jobMask.ROLE_HERO);
		}
		else if(btn == tabPet){
			ClickTabButton(jobMask.ROLE_PET);
		}
		else if(btn == tabFriend){
			ClickTabButton(jobMask.ROLE_FRIEND);
		}
	}

	void heroClick() {
		tabHero.GetComponent<UiTabLabel> ().OnClick ();
	}

	void petClick() {
		tabPet.GetComponent<UiTabLabel> ().OnClick ();
	}

	void friendClick() {
		tabFriend.GetComponent<UiTabLabel> ().OnClick ();
	}

	void ClickTabButton(jobMask job) {
		// Clicking the current tab again does nothing; otherwise exactly one scroll view is left
		// active.
		if(m_lastClickJob != job){
			m_heroScrollView.SetActive(job == jobMask.ROLE_HERO);
			m_petScrollView.SetActive(job == jobMask.ROLE_PET);
			m_friendScrollView.SetActive(job == jobMask.ROLE_FRIEND);

			m_lastClickJob = job;
		}
	}

	public void UpdateInTeam(){
		// -1 means no limit reached, 0 whole team full, 1 hero side full, 2 pet side full.
		int formationTooltip = -1; //最大2(0, 1, 2)
		if(tabPet.gameObject.activeSelf){
			//有宠物
			int currInTeam = UiFormation.currInTeamHero + UiFormation.currInTeamPet;
			// A limit counts as reached at the configured cap or once every owned hero or pet is
			// placed; with room left in the team and 3 owned heroes all placed, the state is 1 and
			// the pet tab is selected.
			if(currInTeam >= UiFormation.m_maxInTeamNum
			   || currInTeam >= GameMgr.GamePlayer.MAXOPENSLOTNUM){
				formationTooltip = 0;
			}
			else if(UiFormation.currInTeamHero >= UiFormation.m_maxInTeamHero
			   || UiFormation.currInTeamHero >= GameMgr.GamePlayer.Bag_heroes.Count){
				formationTooltip = 1;
				petClick();
			}
			else if(UiFormation.currInTeamPet >= UiFormation.m_maxInTeamPet
			   || UiFormation.currInTeamPet >= GameMgr.GamePlayer.Bag_pets.Count){
				formationTooltip = 2;
				heroClick();
			}
		}
		else{
			//无宠物
			if(UiFormation.currInTeamHero >= UiFormation.m_maxInTeamHero
			   || UiFormation.currInTeamHero >= GameMgr.GamePlayer.Bag_heroes.Count){
				formationTooltip = 1;
			}
		}

		foreach(GameObject go in m_UiRoleGridScript.m_roleList){
			UiSingleRolePet script = go.GetComponent<UiSingleRolePet>();
			script.setInTeam(formationTooltip);
		}

		foreach(GameObject go in m_UiPetGridScript.m_petList){
			UiSingleRolePet script = go.GetComponent<UiSingleRolePet>();
			script.setInTeam(formationTooltip);
		}

		if(m_UiMercenaryGridScript.gameObject.activeSelf){
			// Mercenary entries may be used only while no mercenary is placed (currInTeamMercenary
			// is -1).
			bool merUse = UiFormation.currInTeamMercenary == -1;
			foreach(Transform t in m_UiMercenaryGridScript.transform){
				UiSingleMercenary script = t.GetComponent<UiSingleMercenary>();
				script.setInTeam(merUse);
			}
		}
	}

	public void formationChanged() {
		if(formationChangedEvent != null){
			formationChangedEvent();
		}
	}

	void clickClose() {
		if(closeEvent != null){
			closeEvent();
		}
	}

	public void EndClear() {
		m_UiRoleGridScript.Clear ();
		m_UiPetGridScript.Clear ();
	}
}
