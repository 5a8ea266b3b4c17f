/*
 * Destroys its own GameObject when the assigned button is clicked.
 */
using UnityEngine;

public class FuhuaTiShi : MonoBehaviour {
	public  UIButton btn;
	
	// Use this for initialization
	void Start () {
	EventDelegate.Add(btn.onClick ,OnClick);
	}
	
	void OnClick(){
		Destroy(gameObject);
	}
}
