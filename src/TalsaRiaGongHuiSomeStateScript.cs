/*
 * Shows a window with a title and a body text. Static Create and CreateLong load the standard or
 * the long prefab and store either a preset StateType or caller-supplied strings, and Start later
 * writes them into the labels. The integer overloads look their strings up through
 * DataMgr.GetString and then hand off to the string forms. Both buttons close the window and fire
 * the optional callBack event first.
 */
using UnityEngine;

//公会事项说明面板
public class TalsaRiaGongHuiSomeStateScript : MonoBehaviour
{
	public UILabel title;
	public UILabel text;
	public UIButton closeBtn;
	public UIButton ensureBtn;

	/// <summary>
	/// Explicit values 0 to 9. Only some have fixed texts in initData; the rest use the stored
	/// strings.
	/// </summary>
	public enum StateType
	{
		signState = 0,
		donateState = 1,
		friendState = 2,
		gonghuiCoinState = 3,
		heishiPkState = 4,
		externalSet = 5,
		eggState = 6,         //孵化文字说明
		chaifenState = 7,	  //拆分文字说明
		tianTiPvp = 8,		//天梯pvp说明	
		bossFigh = 9,		//boss战说明
	}


	/// <summary>
	/// Picks the text source in initData. The string-based factories set it to externalSet, which
	/// reaches the default branch.
	/// </summary>
	private StateType _type;

	/// <summary>
	/// Recorded by the factories and applied by initData during Start, after the window exists.
	/// </summary>
	private string titleStr;
	private string contextStr;
	private bool center;

	/// <summary>
	/// Builds a standard window from string IDs and, when the prefab has a UIPanel, sets its NGUI
	/// depth so it draws in the right order against other panels.
	/// </summary>
	public static TalsaRiaGongHuiSomeStateScript CreateWithDepth(int title, int context, int depth)
	{
		TalsaRiaGongHuiSomeStateScript script = Create(DataMgr.GetString(title), DataMgr.GetString(context), false);

		UIPanel panel = script.GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.depth = depth;
		}
		return script;
	}



	public static TalsaRiaGongHuiSomeStateScript Create(int title, int context)
	{
		return Create(DataMgr.GetString(title), DataMgr.GetString(context), false);
	}

	public static TalsaRiaGongHuiSomeStateScript Create(int title, int context, bool center)
	{
		return Create(DataMgr.GetString(title), DataMgr.GetString(context), center);
	}

	public static TalsaRiaGongHuiSomeStateScript Create(string title, string context)
	{
		return Create(title, context, false);
	}


	/// <summary>
	/// Only stores values, because the labels are filled later by Start. Callers can therefore
	/// still subscribe to callBack after this returns.
	/// </summary>
	public static TalsaRiaGongHuiSomeStateScript Create(string title, string context, bool center)
	{
		TalsaRiaGongHuiSomeStateScript script = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiSomeStateScript>("UIs/gonghui/GongHuiSomeStatPanel");
		script._type = StateType.externalSet;

		script.titleStr = title;
		script.contextStr = context;
		script.center = center;

		return script;
	}


	public static TalsaRiaGongHuiSomeStateScript CreateLong(int title, int context)
	{
		return CreateLong(DataMgr.GetString(title), DataMgr.GetString(context), false);
	}

	public static TalsaRiaGongHuiSomeStateScript CreateLong(int title, int context, bool center)
	{
		return CreateLong(DataMgr.GetString(title), DataMgr.GetString(context), center);
	}

	public static TalsaRiaGongHuiSomeStateScript CreateLong(string title, string context)
	{
		return CreateLong(title, context, false);
	}


	/// <summary>
	/// Same as the standard string factory but loads the Long prefab.
	/// </summary>
	public static TalsaRiaGongHuiSomeStateScript CreateLong(string title, string context, bool center)
	{
		TalsaRiaGongHuiSomeStateScript script = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiSomeStateScript>("UIs/gonghui/GongHuiSomeStatPanelLong");
		script._type = StateType.externalSet;

		script.titleStr = title;
		script.contextStr = context;
		script.center = center;

		return script;
	}

	//外部创建的
	public static TalsaRiaGongHuiSomeStateScript Create(StateType type)
	{
		return Create(type, false);
	}

	/// <summary>
	/// Stores only the type and leaves titleStr and contextStr unset, so the text must come from a
	/// case in initData's switch.
	/// </summary>
	public static TalsaRiaGongHuiSomeStateScript Create(StateType type, bool center)
	{
		TalsaRiaGongHuiSomeStateScript script = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiSomeStateScript>("UIs/gonghui/GongHuiSomeStatPanel");
		script._type = type;

		script.center = center;

		return script;
	}


	/// <summary>
	/// Both buttons go to the same close handler, then the labels are filled.
	/// </summary>
	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, closeEvent);
		EventDelegate.Add(ensureBtn.onClick, closeEvent);

		initData();
	}

	/// <summary>
	/// Centers the body only when asked; otherwise the prefab's alignment stays. Each preset type
	/// then maps to a pair of string IDs, so tianTiPvp gives title 5589 and body 5590. Types
	/// without a case use titleStr and contextStr.
	/// </summary>
	void initData()
	{
		if (center)
		{
			text.alignment = NGUIText.Alignment.Center;
		}

		if (_type == StateType.donateState)
		{
			title.text = DataMgr.GetString(-2110);
		}
		switch (_type)
		{
			case StateType.donateState:
				title.text = DataMgr.GetString(-2110);				//显示文字配表
				text.text = DataMgr.GetString(-2107);
				break;
			case StateType.signState:
				title.text = DataMgr.GetString(-2109);				//显示文字配表
				text.text = DataMgr.GetString(-2106);
				break;
			case StateType.friendState:
				title.text = DataMgr.GetString(-2131);
				text.text = DataMgr.GetString(-2132);
				break;
			case StateType.gonghuiCoinState:
				title.text = DataMgr.GetString(-2146);
				text.text = DataMgr.GetString(-2147);
				break;

			case StateType.heishiPkState:
				title.text = DataMgr.GetString(-2157);
				text.text = DataMgr.GetString(-2156);
				break;
			case StateType.eggState:
				title.text = DataMgr.GetString(-2207);
				text.text = DataMgr.GetString(-2208);
				break;
			case StateType.chaifenState:
				title.text = DataMgr.GetString(5425);
				text.text = DataMgr.GetString(5426);
				break;
			case StateType.tianTiPvp:
				title.text = DataMgr.GetString(5589);
				text.text = DataMgr.GetString(5590);
				break;
			default:
				title.text = titleStr;
				text.text = contextStr;
				break;
		}
	}

	public delegate void CallBack();

	/// <summary>
	/// Fired once when either button closes the window, just before it is destroyed.
	/// </summary>
	public event CallBack callBack;

	private void closeEvent()
	{
		if (callBack != null)
		{
			callBack();
		}
		Destroy(gameObject);
	}
}
