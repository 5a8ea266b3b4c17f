/*
 * Shows a message window with OK and Cancel buttons; Show fills in the text and both callbacks
 * right after creating the window, and Start then wires each button to its handler.
 */
using UnityEngine;

public class DialogBox : MonoBehaviour {
	
	public delegate void Callback();
	
	public UILabel msg;
	public UIButton okBtn;
	public UIButton cancelBtn;
	Callback okCallback;
	Callback cancelCallback;
	
	public static void Show(string msg, Callback okCall, Callback cancelCall)
	{
		var obj = TalsaRiaMgr.CreateWindow<DialogBox>("UIs/Dialog/DialogBox");
		obj.msg.text = msg;
		obj.okCallback = okCall;
		obj.cancelCallback = cancelCall;
	}
	
	// Use this for initialization
	void Start () {
		EventDelegate.Add (okBtn.onClick, onOkClick);
		EventDelegate.Add (cancelBtn.onClick, onCancelClick);
	}
	
	void onOkClick()
	{
		// Either callback may be null; the window is destroyed after the click in both cases.
		if (okCallback != null) {
			okCallback();
		}
		
		Destroy(gameObject);
	}
	
	void onCancelClick()
	{
		if (cancelCallback != null) {
			cancelCallback();
		}
		
		Destroy(gameObject);
	}
}
