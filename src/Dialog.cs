using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[SLua.CustomLuaClass]
public class Dialog : MonoBehaviour {
	
	static public GameObject instObj;
	
	// 风格 电脑上编辑 
	public GUIStyle style;
	public string svalue;
	
	public GameObject objLabel;
	public GameObject objSprite;
	private UILabel uiLabel;
	private UISprite uiSprite;
	public UIButton uibutton;
	private bool noCollide = false;
	
	// 弹出对话框 无遮挡 具体参数 参考下面方法
	public static void ShowBoxNoBox( string message)
	{
		if (message.Contains("null:0"))//过滤错误提示
		{
			return;
		}
		
		ShowInfo(message);		
	}
	
	// 弹出对话框 具体参数 参考下面方法
	public static void ShowBox( string message)
	{
		if (message.Contains("null:0"))//过滤错误提示
		{
			return;
		}
		
		ShowInfo(message);
	}
	
	// 弹出对话框 具体参数 参考下面方法
	public static void ShowBox(int stringId, params object[] args)
	{
		// The string table entry is formatted first, so the filter also catches "null:0" that
		// comes from args.
		string info = string.Format(DataMgr.GetString(stringId), args);
		
		if (info.Contains("null:0"))//过滤错误提示
		{
			return;
		}
		
		ShowInfo(info);
	}

	
	private class DiaLabel
	{
		public string text;	// 信息文字
		public Vector2 size;// 弹出窗口大小
	}
	// 显示方法
	public static Dialog ShowInfo(string message)
	{
		// Any dialog still shown is removed first, so instObj always points at the one visible
		// dialog.
		Destroy();
		
		Dialog dialog = TalsaRiaMgr.CreateWindow<Dialog> ("UIs/MessageBox/Dialog");
		dialog.svalue = message;
		// Dialogs from ShowInfo never take clicks; they close only through the timer or when
		// disabled.
		dialog.noCollide = true;
		instObj = dialog.gameObject;
		
		return dialog;
	}
	
	public static GameObject ShowInfoGameObject( string message)
	{
		return ShowInfo(message).gameObject;
	}
	
	void Start()
	{
		DiaLabel label = new DiaLabel();
		label.text = svalue;
		label.size = this.style.CalcSize(new GUIContent(label.text));
		
		uiLabel = objLabel.GetComponent<UILabel>();
		uiLabel.text = label.text;
		// Both label and background get 50 px of padding: text measured at 200x30 gives 250x80.
		uiLabel.width = (int)label.size.x + 50;
		uiLabel.height = (int)label.size.y + 50;
		
		uiSprite = objSprite.GetComponent<UISprite>();
		uiSprite.width = (int)label.size.x + 50;
		uiSprite.height = (int)label.size.y + 50;
		
		if (noCollide) 
		{
			uibutton.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		else 
		{
			EventDelegate.Add (uibutton.onClick, OnEnterClick);
		}
		
		// The dialog stays fully visible for 1.5 s, fades over 0.5 s, and is destroyed at 2 s.
		StartCoroutine(OnClose());
	}
	
	/// <summary>
	/// Destroy is static and acts on instObj, so disabling a dialog removes it only while it is
	/// the current one.
	/// </summary>
	void OnDisable()
	{
		if (instObj == gameObject)
		{
			Destroy();
		}
	}
	
	private void OnEnterClick()
	{
		Destroy();
	}
		
	private IEnumerator OnClose()
	{
		yield return new WaitForSeconds(1.5f);
		TweenAlpha.Begin(gameObject, .5f, 0);
		
		yield return new WaitForSeconds(.5f);
		Destroy();
	}
	
	/// <summary>
	/// The window is removed from TalsaRiaMgr before the object is destroyed; clearing instObj makes
	/// later calls do nothing.
	/// </summary>
	private static void Destroy()
	{
		if (instObj != null)
		{
			TalsaRiaMgr.RemoveWindow(instObj);
			GameObject.Destroy(instObj);
			instObj = null;
		}
	}
}
