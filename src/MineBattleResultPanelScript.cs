/*
 * Shows the end-of-battle result. Create loads the prefab, stores the win flag and fills both
 * guilds' names and scores. Because win is set before Start runs, Start can pick message 5819 for
 * a win or 5818 for a loss. The sure button calls touchSure if one is set and then closes; the
 * close button just destroys the window.
 */
using UnityEngine;
using System;

public class MineBattleResultPanelScript : MonoBehaviour 
{

	public UILabel title;
	public UILabel tishi1;
	public UILabel tishi2;
	public UILabel btnStr;

	public UILabel selfName;
	public UILabel selfScore;
	public UILabel tagName;
	public UILabel tagScore;

	public UIButton closeBtn;
	public UIButton sureBtn;

	bool win;

	[HideInInspector]
	public Action<MineBattleResultPanelScript> touchSure;

	public static MineBattleResultPanelScript Create( bool win, string selfName, string selfScore, string tagName, string tagScore )
	{
		MineBattleResultPanelScript sp = TalsaRiaMgr.CreateWindow<MineBattleResultPanelScript>("UIs/gonghui/BattleOFghMine/MineBattleResult");
		sp.win = win;
		sp.InitSelfInfo( selfName, selfScore );
		sp.InitTagInfo( tagName, tagScore );
		return sp;
	}

	void OnClose()
	{
		Destroy (gameObject);
	}

	void InitString()
	{
		title.text = DataMgr.GetString (5823);
		if (win) {
			tishi1.text = DataMgr.GetString (5819);		
		} else {
			tishi1.text = DataMgr.GetString (5818);				
		}
		tishi2.text = DataMgr.GetString (5820);
	}

	void InitSelfInfo( string name, string scorce )
	{
		selfName.text = name;
		selfScore.text = scorce;
	}

	void InitTagInfo( string name, string scorce )
	{
		tagName.text = name;
		tagScore.text = scorce;
	}

	/// <summary>
	/// touchSure runs before the window is destroyed, so a handler can still read its labels.
	/// </summary>
	void OnTouchSureBtn()
	{
		if (touchSure != null) {
			touchSure( this );		
		}
		OnClose ();
	}

	// Use this for initialization
	void Start () 
	{
		EventDelegate.Add (closeBtn.onClick, OnClose);

		EventDelegate.Add (sureBtn.onClick, OnTouchSureBtn);

		InitString ();
	}
}
