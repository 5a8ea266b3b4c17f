/*
 * Shows a combo-skill banner from the left or right prefab, chosen by isLeft; Create stores the
 * skill data before Start fills in the name, icon and combo text, and DelayClose destroys the
 * banner held in the static slot.
 */
using UnityEngine;

public class ShowComboSkillScript : MonoBehaviour {

	public UILabel skillName;
	public UISprite skillIcon;
	public UILabel combo;
	static ShowComboSkillScript script = null;
	SkillData skilldata;
	public static ShowComboSkillScript Create(bool isLeft,SkillData skilldata)
	{
		if(isLeft)
		{
			// Each Create overwrites the static slot, so DelayClose reaches only the most recently
			// created banner.
			script = TalsaRiaMgr.CreateWindow<ShowComboSkillScript>("UIs/ComboSkill/LeftComboSkill");
		}
		else
		{
			script = TalsaRiaMgr.CreateWindow<ShowComboSkillScript>("UIs/ComboSkill/RightComboSkill");
		}
		
		script.skilldata = skilldata;
		return script;
	}
	
	// Use this for initialization
	void Start () {
		skillName.text = skilldata.Name;
		skillIcon.spriteName = skilldata.icon.ToString ();
		// Resizes the sprite to the native size of the icon that was just set.
		skillIcon.MakePixelPerfect ();
		combo.text = DataMgr.GetString(5322);
	}

	public static void DelayClose()
	{
		if(script != null)
		{
			GameObject.Destroy(script.gameObject);
			script = null;
		}
	}
}
