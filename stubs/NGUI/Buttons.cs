// Stands in for NGUI (not NGUI itself): buttons — UIButton runs its onClick list on the OnClick
// message when enabled, with the global click hooks; state colours kept on the target widget;
// UIEventTrigger press/release/click lists; UIButtonScale.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;
	[SerializeField] Color mDefaultColor = Color.white;
	[SerializeField] bool mInitDone;
	GameObject mTweenTarget;
	protected State mState = State.Normal;

	// The object whose widget takes the state colours (this object unless set).
	public GameObject tweenTarget
	{
		get { return mTweenTarget != null ? mTweenTarget : gameObject; }
		set { mTweenTarget = value; }
	}

	public Color defaultColor
	{
		get { CacheDefaultColor(); return mDefaultColor; }
		set { CacheDefaultColor(); mDefaultColor = value; SetState(mState, true); }
	}

	UIWidget Widget()
	{
		UIWidget[] ws = tweenTarget.GetComponents<UIWidget>();
		return ws.Length > 0 ? ws[0] : null;
	}

	// The default colour is the target widget's colour when first asked for.
	public void CacheDefaultColor()
	{
		if (mInitDone) return;
		mInitDone = true;
		UIWidget w = Widget();
		if (w != null) mDefaultColor = w.color;
	}

	public void SetState(State state, bool instant)
	{
		CacheDefaultColor();
		mState = state;
		UIWidget w = Widget();
		if (w == null) return;
		w.color = state == State.Hover ? hover : state == State.Pressed ? pressed : state == State.Disabled ? disabledColor : mDefaultColor;
	}
}

public class UIButton : UIButtonColor
{
	public static Action<GameObject> onGlobalClick;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	Collider FindCollider()
	{
		Collider[] cs = GetComponents<Collider>();
		return cs.Length > 0 ? cs[0] : null;
	}

	// Enabled while the script and its collider (if any) are.
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider c = FindCollider();
			return c == null || c.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider c = FindCollider();
			if (c != null) c.enabled = value;
			else enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	public void UpdateColor(bool instant)
	{
		SetState(isEnabled ? State.Normal : State.Disabled, instant);
	}

	protected virtual void OnClick()
	{
		if (!isEnabled) return;
		if (onGlobalClick != null) onGlobalClick(gameObject);
		EventDelegate.Execute(onClick);
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public static Action<GameObject> onGlobalClick;
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnPress(bool pressed)
	{
		EventDelegate.Execute(pressed ? onPress : onRelease);
	}

	void OnClick()
	{
		if (onGlobalClick != null) onGlobalClick(gameObject);
		EventDelegate.Execute(onClick);
	}
}

// Scales the object by `pressed` while it is held down.
public class UIButtonScale : MonoBehaviour
{
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	Vector3 mScale;
	bool mStarted;

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		if (!mStarted) { mStarted = true; mScale = transform.localScale; }
		transform.localScale = isPressed ? Vector3.Scale(mScale, pressed) : mScale;
	}
}

// NGUI's event camera: the object under the pointer (none while nothing points, as in the host).
public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject;
}
