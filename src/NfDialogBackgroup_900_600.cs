/*
 * Close button for a dialog background: a click unhooks the handler, unloads unused assets and
 * destroys the dialog.
 */
using UnityEngine;

class NfDialogBackgroup_900_600 : MonoBehaviour {
	
	public UIButton m_close;

	void Start () {
		EventDelegate.Add(m_close.onClick, clieckClose);
	}
	
	void clieckClose () {
        EventDelegate.Remove(m_close.onClick, clieckClose);
		Resources.UnloadUnusedAssets();

        // GetComponentInParent searches this object and its parents; if the panel found is the UI
        // Root, only this object is destroyed so the root survives.
        if (gameObject.GetComponentInParent<UIPanel>().gameObject.name == "UI Root")
        {
            Destroy(gameObject);
        }
        else
        {
            Destroy(gameObject.GetComponentInParent<UIPanel>().gameObject);
        }
	}
}
