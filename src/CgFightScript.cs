/*
 * Skipping the cutscene fight sends the player straight back to LoginScene.
 */
using UnityEngine;

public class CgFightScript : MonoBehaviour
{
	public UIButton skipBtn;
	// Use this for initialization
	void Start ()
	{
		EventDelegate.Add(skipBtn.onClick, OnSkip);
	}

	void OnSkip()
	{
		GameMgr.LoadLevel("LoginScene", false);
	}
}
