/*
 * Drives the formation panel's summary widgets: the fighting-value label, the hero and pet count
 * labels, and a label listing the names of combo skills whose required heroes are all placed in
 * UiFormation.m_formationList. StartHandle sets up the placement script and scans every occupied
 * slot. ActiveComboSkill and DisableComboSkill are called per slot as members join or leave, and
 * each resolves the slot to a Hero from the player's bags. The comboNames dictionary, keyed by
 * combo skill id, is the state those calls add to and remove from, and the combo label is rebuilt
 * from it after a change. When the fighting value rises, SetFightingValue also starts a coroutine
 * that counts the label up over half a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UiFormationWindow : MonoBehaviour {

	public UiCreatePlace m_UiCreatePlaceScript;

	public UILabel m_fightingValue;
	public UILabel m_heroNum;
	public UILabel m_petNum;

	public UILabel comboLabel;

	/// <summary>
	/// Handle of the running count-up coroutine, kept so a later SetFightingValue can stop it
	/// first; AddNum sets it back to null when it finishes.
	/// </summary>
	private IEnumerator IEnumeratorAddNum;

	/// <summary>
	/// Listed combos keyed by skill id with the display name as value; the key check in
	/// UpdateComboSkillShow stops one combo being added twice when several of its members are
	/// placed.
	/// </summary>
	private Dictionary<int, string> comboNames = new Dictionary<int, string>();

	/// <summary>
	/// Needs m_formationList already filled; empty slots (roleId -1) are skipped, and no tip
	/// animation plays for combos found here.
	/// </summary>
	public void StartHandle() {
		m_UiCreatePlaceScript.Init();

		foreach(UiFormation.gridMgr gm in UiFormation.m_formationList.Values){
			if(gm.roleId != -1){
				ActiveComboSkill(gm, false);
			}
		}
	}

	public void EndClear() {
		m_UiCreatePlaceScript.Clear();
	}

	public UiCreatePlace UiCreatePlaceScript {
		get { return m_UiCreatePlaceScript; }
	}

	public void SetFightingValue(int val) {
		if(IEnumeratorAddNum != null){
			StopCoroutine(IEnumeratorAddNum);
		}
		// An empty label means nothing has been shown yet, so the value is written with no
		// animation; otherwise the label must hold an integer for int.Parse.
		if(string.IsNullOrEmpty(m_fightingValue.text)){
			m_fightingValue.text = val.ToString();
		}else{
			int currVal = int.Parse(m_fightingValue.text);
			// Only an increase animates: going from 1200 to 1500 starts AddNum(1200, 1500), while
			// a drop to 900 just writes 900.
			if(val > currVal){
				IEnumeratorAddNum = AddNum(currVal, val);
				StartCoroutine(IEnumeratorAddNum);
			}

			m_fightingValue.text = val.ToString();
		}
	}

	public void SetHeroNum(int current, int totoal){
		// Both count labels share one format string from DataMgr, with current as argument 0 and
		// totoal as argument 1.
		m_heroNum.text = string.Format(DataMgr.GetString(-2045), current, totoal);
	}

	public void SetPetNum(int current, int totoal){
		m_petNum.text = string.Format(DataMgr.GetString(-2045), current, totoal);
	}

	/// <summary>
	/// Empties the combo map and its label without touching the formation itself.
	/// </summary>
	public void ClearComboSkill(){
		comboNames.Clear();
		comboLabel.text = string.Empty;
	}
	
	/// <summary>
	/// Pets are looked up in Bag_pets by uidOrFlag and heroes in Bag_heroes by roleId; a key found
	/// in neither bag gives a null Hero, which UpdateComboSkillShow ignores.
	/// </summary>
	public void ActiveComboSkill(UiFormation.gridMgr _gm, bool playAnim){
		Hero h = null;
		if(_gm.isPet){
			if(GameMgr.GamePlayer.Bag_pets.ContainsKey(_gm.uidOrFlag)){
				h = GameMgr.GamePlayer.Bag_pets[_gm.uidOrFlag];
			}
		}
		else{
			if(GameMgr.GamePlayer.Bag_heroes.ContainsKey(_gm.roleId)){
				h = GameMgr.GamePlayer.Bag_heroes[_gm.roleId];
			}
		}
		
		UpdateComboSkillShow(h, playAnim);
	}

	public void UpdateComboSkillShow(Hero hero, bool playAnim){
		if(hero == null) return;
		
		// A hero with no combo (-1), or whose combo is already listed, goes straight to the label
		// rebuild.
		if(hero.comboSkillId != -1 && !comboNames.ContainsKey(hero.comboSkillId)){
			List<int> comboHeroIds = hero.comboHeroIds;
			// When this hero has no member list, the list is taken from the first placed member
			// that shares the combo id and has one.
			if(comboHeroIds == null){
				foreach(UiFormation.gridMgr _gm in UiFormation.m_formationList.Values){
					Hero h = null;
					if(_gm.isPet){
						if(GameMgr.GamePlayer.Bag_pets.ContainsKey(_gm.uidOrFlag)){
							h = GameMgr.GamePlayer.Bag_pets[_gm.uidOrFlag];
						}
					}
					else{
						if(GameMgr.GamePlayer.Bag_heroes.ContainsKey(_gm.roleId)){
							h = GameMgr.GamePlayer.Bag_heroes[_gm.roleId];
						}
					}
					if(h != null && h.comboSkillId == hero.comboSkillId && h.comboHeroIds != null){
						comboHeroIds = h.comboHeroIds;
						break;
					}
				}
			}
			if(comboHeroIds != null){
				bool comboAll = true;
				// Every listed id must equal the roleId of some slot; members [3, 7] with slots
				// holding 3 and 5 stop at 7 and add nothing. An empty list counts as complete.
				for(int i = 0; i < comboHeroIds.Count; i++){
					int id = comboHeroIds[i];
					bool hasId = false;
					foreach(UiFormation.gridMgr _gm in UiFormation.m_formationList.Values){
						if(_gm.roleId == id){
							hasId = true;
							break;
						}
					}
					if(!hasId){
						comboAll = false;
						break;
					}
				}

				if(comboAll){
					// The level 1 skill data supplies the name; if none comes back, nothing is
					// added.
					SkillData sd = DataMgr.GetSkill(hero.comboSkillId,1);
					if(sd != null){
						if(playAnim){
							GameObject controlObj = TalsaRiaMgr.LoadControl(gameObject, "UIs/Formation/Prefabs/combotip");
							GameObject labelObj = Helper.FindChildObject(controlObj, "GameObject/nameLabel");
							GameObject labelObj2 = Helper.FindChildObject(controlObj, "GameObject/nameLabel2");
							labelObj.GetComponent<UILabel>().text = sd.Name;
							labelObj2.GetComponent<UILabel>().text = sd.Name;
						}
						
						comboNames.Add(sd.ID, sd.Name);
					}
				}
			}
		}
		// The label is rebuilt from the whole map, one name per line, each followed by a newline.
		comboLabel.text = string.Empty;
		foreach(string name in comboNames.Values){
			comboLabel.text += name + '\n';
		}
	}

	public void DisableComboSkill(UiFormation.gridMgr gm){
		Hero h = null;
		if(gm.isPet){
			if(GameMgr.GamePlayer.Bag_pets.ContainsKey(gm.uidOrFlag)){
				h = GameMgr.GamePlayer.Bag_pets[gm.uidOrFlag];
			}
		}
		else{
			if(GameMgr.GamePlayer.Bag_heroes.ContainsKey(gm.roleId)){
				h = GameMgr.GamePlayer.Bag_heroes[gm.roleId];
			}
		}

		// Removes the entry for the member's own comboSkillId without checking the rest of the
		// formation; the label is rebuilt only when something was removed.
		if(h != null && comboNames.ContainsKey(h.comboSkillId)){
			comboNames.Remove(h.comboSkillId);
			comboLabel.text = string.Empty;
			foreach(string name in comboNames.Values){
				comboLabel.text += name + '\n';
			}
		}
	}

	/// <summary>
	/// Waits one fixed step, then on each later step shows from plus the elapsed share of 0.5 s
	/// times the gap, truncated. From 1200 to 1500 at 0.25 s this shows 1350; at 0.5 s or later it
	/// writes 1500 and stops.
	/// </summary>
	IEnumerator AddNum(int from, int to) {
		yield return new WaitForFixedUpdate ();

		float starttime = Time.time;

		int upExp = to - from;

		while (true) {
			yield return new WaitForFixedUpdate ();

			float dt = Time.time - starttime;
			float value = dt / 0.5f;
			value = Mathf.Clamp (value, 0, 1);

			int addexp = (int)(value * upExp);

			if (from + addexp >= to) {
				m_fightingValue.text = to.ToString();
				break;
			} else {
				m_fightingValue.text = (from + addexp).ToString();
			}
		}
		IEnumeratorAddNum = null;
	}
}
