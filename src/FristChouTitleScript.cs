/*
 * Keeps a single title control in a static slot: Create reuses it or loads a new one, Start fills
 * both titles from strings 5323 and 5324, and DelayDestroy destroys it and empties the slot.
 */
using UnityEngine;

public class FristChouTitleScript : MonoBehaviour {
	public UILabel title1;
	public UILabel title2;
	static FristChouTitleScript script = null;//当前单例
	
	public static FristChouTitleScript Create(GameObject tag)
	{
		if(script != null)
		{
			// When an instance already exists, its tag argument is ignored.
			return script;
		}
		
		script = TalsaRiaMgr.LoadControl<FristChouTitleScript>(tag, "UIs/ComboSkill/FristChou");
		return script;
	}
	
	public static void DelayDestroy()
	{
		if(script != null)
		{
			GameObject.Destroy(script.gameObject);
			script = null;
		}
	}
	
	// Use this for initialization
	void Start () {
		title1.text = DataMgr.GetString(5323);
		title2.text = DataMgr.GetString(5324);
	}
}
