/*
 * Drives one slot on the mine battle map. RefreshInfo fills it from a JSON object, where each key
 * is optional: ownership colour, fight marker, defence-win count and reward icon. Taps go to
 * whatever TouchCallBack holds. The panel sets index and the callback before Start runs, since
 * Start writes index into the label.
 */
using UnityEngine;
using LitJson;
using System;

public class MineBattleFightIconScript : MonoBehaviour {

	public UISprite stateIcon;
	public UISprite fightIcon;
	public UILabel indexLbl;
	public UISprite rewardIcon;
	[HideInInspector]
	public int index;

	public UIButton touchSelfBtn;
	
	[HideInInspector]
	public int fightIconId;
	[HideInInspector]
	public int tagUid;


	public UISprite skillIcon;
	public UILabel skillCount;
	[HideInInspector]
	public Action<MineBattleFightIconScript> TouchCallBack;
	[HideInInspector]
	public int defcount;
	
	void Start()
	{

		// Falls back to a UIButton on the same object; if there is none either, taps are never
		// reported.
		if (touchSelfBtn == null) {
			touchSelfBtn = GetComponent<UIButton>(); 		
		}

		if (touchSelfBtn != null) {
			EventDelegate.Add (touchSelfBtn.onClick, OnTouchSelfFunc);

		}
		indexLbl.text = index.ToString ();
	}

	public void RefreshSkillIcon(int skillid )
	{
		SkillData data = DataMgr.GetSkill (skillid, 1);
		if (data != null) {
			skillIcon.gameObject.SetActive (true);
			skillIcon.spriteName = data.icon.ToString();
		} else {
			skillIcon.gameObject.SetActive (false);
		}
	}

	public void RefreshInfo(JsonData info )
	{
		if( info.ContainsKey( "id" ) )
		{
			fightIconId = (int)( info[ "id" ] );
		}
		if (info.ContainsKey ("uid")) {
			tagUid = (int)(info ["uid"]);
		}
		if (info.ContainsKey ("isown")) {
			int isOwn = (int)(info ["isown"]);
			stateIcon.spriteName = GetFightStateIconName( isOwn );
		}
		if (info.ContainsKey ("state")) {
			int state = (int)(info ["state"]);
			// Any positive state shows the fight marker; zero or a negative value hides it.
			fightIcon.gameObject.SetActive( state > 0 );
		}
		if (info.ContainsKey ("defwin")) {
			defcount = (int)(info ["defwin"]);
			// The skill icon also serves as the defence-win badge, so a count of 0 hides it even
			// if RefreshSkillIcon has just shown it.
			if( defcount > 0 )
			{
				skillIcon.gameObject.SetActive ( true );
				skillCount.text = defcount.ToString();
			}else{

				skillIcon.gameObject.SetActive ( false );
			}
		}
		if (info.ContainsKey ("itemid")) {
			int rewardType = (int)(info ["itemid"]);
			string iconName= DataMgr.GetIcon( rewardType);
			IconData icon = Helper.GetIconSprite( iconName );
			rewardIcon.spriteName = icon.name;
			rewardIcon.atlas = icon.atlas;
		}
	}

	void OnTouchSelfFunc()
	{
		// The fight marker is hidden locally before the callback runs.
		fightIcon.gameObject.SetActive (false);
		if (TouchCallBack != null) {
			TouchCallBack( this );
		}
	}

	string GetFightStateIconName( int state )
	{
		// Any value other than 0, 1 or 2 falls back to "lcd_g", the same sprite as 0.
		string stateName = "lcd_g";
		switch (state) {
				case 0:
						stateName = "lcd_g";
						break;
				case 1:
						stateName = "lcd_y";
						break;
				case 2:
						stateName = "lcd_r";
						break;
				}
		return stateName;
	}

	string GetRewaedIconName( int type )
	{
		return Helper.GetConstTypeToIconName( type );
	}
}
