/*
 * Shows a relogin window, but only while the game is running; the label shows the string for the
 * given error id, and the button calls Global.Relogin and then destroys the window.
 */
using UnityEngine;

public class TalsaRiaReloginScript : MonoBehaviour {
	public UIButton btn;
	public UILabel lblStr;
	int errorid;
	
	public static void Create(int id)
	{
		if (!GameMgr.isInGame) {
			return;
		}
		var obj = TalsaRiaMgr.CreateWindow<TalsaRiaReloginScript>("UIs/Dialog/ReLogin");
		obj.errorid = id;
	}

	void Start () {	
        EventDelegate.Add(btn.onClick, delegate() 
                {
                    Global.Relogin();
                    Destroy(gameObject);
                }
        );
		lblStr.text = DataMgr.GetString(errorid);
	}
}
