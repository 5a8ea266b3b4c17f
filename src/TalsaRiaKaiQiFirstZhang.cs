/*
 * Loads a tip control under this object each time it is enabled and destroys that control when it
 * is disabled.
 */
using UnityEngine;


public class TalsaRiaKaiQiFirstZhang : MonoBehaviour {	
	private GameObject ui; 
	
	// Use this for initialization
	void Start () {
	       
	}
	
	void OnEnable () {
        if (ui == null)
        {
			ui = TalsaRiaMgr.LoadControl(gameObject, "UIs/teach/KaiQiZhang_zhiyingTips");           
		}
	}
	
	void OnDisable()
    {
		if(ui != null)
		{
			GameObject.Destroy(ui);
			ui = null;
		}
	}
}
