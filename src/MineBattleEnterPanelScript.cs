/*
 * Loads the guild mine-battle entry window from its prefab. When it starts it fills the title,
 * info and button text from string table ids, and it wires the close button to destroy the window.
 * The enter button's handler does nothing.
 */
using UnityEngine;

public class MineBattleEnterPanelScript : MonoBehaviour {

	public UIButton closeBtn;
	public UIButton enterBtn;

	public UILabel titleStr;
	public UILabel infoStr;
	public UILabel info2Str;

	public static MineBattleEnterPanelScript Create( )
	{
		MineBattleEnterPanelScript sp = TalsaRiaMgr.CreateWindow<MineBattleEnterPanelScript>("UIs/gonghui/BattleOFghMine/MineBattleEnterPanel");
		
		return sp;
	}

	void InitShowString( )
	{
		titleStr.text = DataMgr.GetString( 5792 );
		infoStr.text = DataMgr.GetString( 5790 );
		// The enter button's label is looked up among its children and is set only if one exists.
		UILabel btnlbl = enterBtn.GetComponentInChildren<UILabel>();
		if( btnlbl != null )
		{
			btnlbl.text = DataMgr.GetString( 5793 );
		}
		info2Str.text = DataMgr.GetString( 5791 );
	}

	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, OnClose);
		EventDelegate.Add (enterBtn.onClick, OnEnterBtn);
		InitShowString ();
	}

	void OnEnterBtn()
	{

	}

	void OnClose()
	{
		Destroy(gameObject);
	}
}
