/*
 * Represents one mercenary in the picker and places it into, or removes it from,
 * UiFormation.m_formationList on click. SetMercenary must run before Start, because Start and
 * setInTeam read merc and myGm; it builds the slot record with isMercenary set and isPet taken
 * from the item type. Start fills the labels and sprites, adds a marker for pet mercenaries, shows
 * the battlefield HP bar, then applies setInTeam. A click removes the mercenary if it is placed;
 * otherwise checks run in order for dead, level, use flag, duplicate hero and another placed
 * mercenary before it goes into the last clicked slot.
 */
using NF.nimbleframework.Skill;
using UnityEngine;

public class UiSingleMercenary : MonoBehaviour {
	
	public UISprite background;
	public UILabel lvLabel;
	public UILabel nameLabel;
	public UILabel coinLabel;
	
	public UILabel useLabel;
	public UISprite qua;
	public UISprite icon;
	public UISprite coin;
	public GameObject select;
	
	public Color disableColor;

	public UISlider hpSlider;
	public GameObject deadObj;

	private UiFormation.gridMgr myGm;
	private Mercenary merc;
	
	[HideInInspector]
	public bool canUseMercenary = false;

	[HideInInspector]
	public UiHeroWindow m_UiHeroWindowScript;
	
	[HideInInspector]
	public UISprite petFlag;
	public void SetMercenary(Mercenary m){
		merc = m;
		myGm = new UiFormation.gridMgr();
		myGm.roleId = m.heroId;
		myGm.uidOrFlag = m.uid;
		myGm.lvl = m.lv;
		myGm.isMercenary = true;
		myGm.countOrSLv = m.strengthenLv;
		myGm.isPet = DataMgr.GetItemType(m.heroId) == ItemType.Pet;
		myGm.tempFightValue = m.tempFightValue;
	}

	void Enable() {
		// Re-runs Start only once a mercenary has been set.
		if(merc != null){
			Start();
		}
	}

	void Start () {
		lvLabel.text = merc.lv.ToString();
		nameLabel.text = merc.name;
		if(coinLabel != null){
			coinLabel.text = merc.coin.ToString();
		}
		icon.spriteName = merc.heroId.ToString();
		// The quality frame comes from strengthenLv, not from hero data as in UiHeroIcon.
		qua.spriteName = string.Format("quality_{0}", merc.strengthenLv);

		if(myGm.isPet){
			petFlag = NGUITools.AddSprite(gameObject, TalsaRiaMgr.MainAltas, "gh_cw");
			petFlag.SetDimensions(50, 45);
			petFlag.transform.localPosition = new Vector3(-60, -76, 0);
		}

		// Only the battlefield scene shows HP, and a mercenary at 0 HP shows the dead marker,
		// which blocks placing it.
		if(UiFormation.s_entryScene == UiFormation.entryScene.ZhanChang
		   && hpSlider != null){
			hpSlider.gameObject.SetActive(true);
			hpSlider.value = GameMgr.zhanChang.GetMercenaryHpPer();
			deadObj.SetActive(GameMgr.zhanChang.mercenaryInfo.hpPer == 0);
		}
		
		setInTeam(canUseMercenary);
	}

	void OnClick(){
		for (int i = 0; i < UiFormation.m_formationList.Count; i++) {
			UiFormation.gridMgr _gm = UiFormation.m_formationList[i];
			// A match needs both heroId and uid; the slot is replaced with a fresh gridMgr and
			// listeners are told.
			if (merc.heroId == _gm.roleId && merc.uid == _gm.uidOrFlag) {
				UiFormation.m_formationList[i] = new UiFormation.gridMgr();
				m_UiHeroWindowScript.formationChanged();
				return;
			}
		}

		if(deadObj != null && deadObj.activeSelf){
			return;
		}
		
		// Each refusal shows a message from DataMgr and leaves the formation unchanged.
		if(merc.lv > GameMgr.GamePlayer.LV){
			Dialog.ShowBox(DataMgr.GetString(182));
			return;
		}
		
		if(!merc.use){
			Dialog.ShowBox(DataMgr.GetString(179));
			return;
		}
		
		if(HasSameHero()){
			Dialog.ShowBox(DataMgr.GetString(-2227));
			return;
		}
		
		//check merc in team
		if(HasMercenaryInTeam()){
			Dialog.ShowBox(DataMgr.GetString(-2228));
			return;
		}

		// The mercenary goes into the slot last clicked on the formation.
		UiFormation.m_formationList[UiFormation.m_lastClickGridId] = myGm;
		m_UiHeroWindowScript.formationChanged();
	}

	/// <summary>
	/// use is only stored in canUseMercenary; the colours grey out when the use flag is off, the
	/// level is above the player's, the entry is already placed or it is dead.
	/// </summary>
	public void setInTeam(bool use){
		if(useLabel != null){
			// The use label is shown exactly when the mercenary's use flag is off.
			useLabel.gameObject.SetActive(!merc.use);
		}
		
		canUseMercenary = use;
		bool isInTeam = IsEnterTeam();
		select.SetActive(isInTeam);
		if((!merc.use || merc.lv > GameMgr.GamePlayer.LV || isInTeam)
		   || (deadObj != null && deadObj.activeSelf)){
			background.color = disableColor;
			lvLabel.color = disableColor;
			nameLabel.color = disableColor;
			if(coinLabel != null){
				coinLabel.color = disableColor;
			}
			icon.color = disableColor;
			qua.color = disableColor;
			if(coin != null){
				coin.color = disableColor;
			}
			if(petFlag != null){
				petFlag.color = disableColor;
			}
		}
		else{
			background.color = Color.white;
			lvLabel.color = Color.white;
			nameLabel.color = Color.white;
			if(coinLabel != null){
				coinLabel.color = Color.white;
			}
			icon.color = Color.white;
			qua.color = Color.white;
			if(coin != null){
				coin.color = Color.white;
			}
			if(petFlag != null){
				petFlag.color = Color.white;
			}
		}
	}

	
	bool IsEnterTeam() {
		// Matches on both heroId and uid, the same test OnClick uses for removal.
		for (int i = 0; i < UiFormation.m_formationList.Count; i++) {
			UiFormation.gridMgr _gm = UiFormation.m_formationList[i];
			if (merc.heroId == _gm.roleId && merc.uid == _gm.uidOrFlag) {
				return true;
			}
		}
		
		return false;
	}
	
	//阵上是否有相同英雄
	bool HasSameHero() {
		// Compares heroId only, so a placed hero of the same type blocks the mercenary whoever
		// owns it.
		for (int i = 0; i < UiFormation.m_formationList.Count; i++) {
			if (merc.heroId == UiFormation.m_formationList[i].roleId) {
				return true;
			}
		}
		
		return false;
	}
	
	//阵上是否有雇佣兵
	bool HasMercenaryInTeam() {
		// Empty slots have roleId -1 and are skipped.
		for (int i = 0; i < UiFormation.m_formationList.Count; i++) {
			UiFormation.gridMgr _gm = UiFormation.m_formationList[i];
			if (_gm.roleId != -1 && _gm.isMercenary) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Shows or hides the child widgets rather than the entry's own object; UiMercenaryGrid uses
	/// this for scroll culling.
	/// </summary>
	public void Show(bool e)
	{
		background.gameObject.SetActive(e);
		lvLabel.gameObject.SetActive(e);
		nameLabel.gameObject.SetActive(e);
		if(coinLabel != null){
			coinLabel.gameObject.SetActive(e);
		}
		icon.gameObject.SetActive(e);
		qua.gameObject.SetActive(e);
		if(coin != null){
			coin.gameObject.SetActive(e);
		}
		if(petFlag != null){
			petFlag.gameObject.SetActive(e);
		}
	}

}
