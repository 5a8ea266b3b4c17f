// Stands in for NGUI (not NGUI itself): layout and scrolling with no drawing — UIGrid lays its
// children out in cells, UIScrollView moves its content when dragged, UICenterOnChild and
// UICenterOnClick centre a child, UIDragDropItem/UIDragDropRoot move an item while it is dragged.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;
	public Comparison<Transform> onCustomSort;

	void Start() { Reposition(); }

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	// The children, hidden ones too (NGUI's hideInactive is off unless a prefab sets it), in the grid's order.
	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform t in transform) list.Add(t);
		if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		else if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
		return list;
	}

	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index < list.Count ? list[index] : null;
	}

	public void AddChild(Transform trans)
	{
		if (trans == null) return;
		trans.parent = transform;
		Reposition();
	}

	// Places the children cell by cell, maxPerLine to a line (0: one line).
	public void Reposition()
	{
		int x = 0, y = 0;
		foreach (Transform t in GetChildList())
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

// The content moves with the drag, the panel's clip offset the other way.
public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	UIPanel mPanel;
	Vector3 mStartPos;
	Vector2 mStartOffset;
	bool mDragging;

	public UIPanel panel { get { return mPanel; } }

	void Awake()
	{
		mPanel = GetComponent<UIPanel>();
		if (mPanel == null) return;
		mStartPos = transform.localPosition;
		mStartOffset = mPanel.clipOffset;
	}

	// Back to where the content started.
	public void ResetPosition()
	{
		if (mPanel == null) return;
		transform.localPosition = mStartPos;
		mPanel.clipOffset = mStartOffset;
	}

	public void MoveRelative(Vector3 relative)
	{
		if (mPanel == null) return;
		transform.localPosition += relative;
		mPanel.clipOffset -= new Vector2(relative.x, relative.y);
	}

	public void Press(bool pressed)
	{
		if (pressed || !mDragging) return;
		mDragging = false;
		if (onDragFinished != null) onDragFinished();
	}

	public void Drag(Vector2 delta)
	{
		if (!enabled) return;
		if (!mDragging)
		{
			mDragging = true;
			if (onDragStarted != null) onDragStarted();
		}
		MoveRelative(delta);
	}
}

// Passes the presses and drags of its object on to the scroll view above it.
public class UIDragScrollView : MonoBehaviour
{
	UIScrollView Find() { return enabled ? GetComponentInParent<UIScrollView>() : null; }

	void OnPress(bool pressed)
	{
		UIScrollView sv = Find();
		if (sv != null) sv.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		UIScrollView sv = Find();
		if (sv != null) sv.Drag(delta);
	}
}

// Centres the scroll view on a child: on CenterOn, and on the nearest child after a drag.
public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public OnCenterCallback onCenter;
	public Action onFinished;
	GameObject mCenteredObject;
	UIScrollView mScrollView;

	public GameObject centeredObject { get { return mCenteredObject; } }

	void Start()
	{
		mScrollView = GetComponentInParent<UIScrollView>();
		if (mScrollView != null) mScrollView.onDragFinished += Recenter;
	}

	// How far the target lies from the centre of the panel's clip region.
	Vector3 PanelOffset(Transform target)
	{
		if (mScrollView == null) mScrollView = GetComponentInParent<UIScrollView>();
		if (mScrollView == null || mScrollView.panel == null) return Vector3.zero;
		Vector3 p = mScrollView.transform.InverseTransformPoint(target.position);
		Vector2 c = mScrollView.panel.clipOffset;
		return new Vector3(p.x - c.x, p.y - c.y, 0f);
	}

	public void Recenter()
	{
		if (!enabled) return;
		Transform closest = null;
		float best = float.MaxValue;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeInHierarchy) continue;
			float d = PanelOffset(t).sqrMagnitude;
			if (d < best) { best = d; closest = t; }
		}
		if (closest != null) CenterOn(closest);
	}

	public void CenterOn(Transform target)
	{
		Vector3 offset = PanelOffset(target);
		if (mScrollView != null) mScrollView.MoveRelative(-offset);
		mCenteredObject = target.gameObject;
		if (onCenter != null) onCenter(mCenteredObject);
		if (onFinished != null) onFinished();
	}
}

public class UICenterOnClick : MonoBehaviour
{
	void OnClick()
	{
		UICenterOnChild center = GetComponentInParent<UICenterOnChild>();
		if (center != null && center.enabled) center.CenterOn(transform);
	}
}

// Dragging an item lifts it under the drag root; releasing puts it back under its parent.
public class UIDragDropItem : MonoBehaviour
{
	protected Transform mTrans;
	Transform mParent;

	protected virtual void Awake() { mTrans = transform; }

	protected virtual void OnDragDropStart()
	{
		mParent = mTrans.parent;
		if (UIDragDropRoot.root != null) mTrans.parent = UIDragDropRoot.root;
		Vector3 pos = mTrans.localPosition;
		mTrans.localPosition = new Vector3(pos.x, pos.y, 0f);
		RepositionGrid(mParent);
	}

	protected virtual void OnDragDropMove(Vector2 delta)
	{
		mTrans.localPosition += (Vector3)delta;
	}

	protected virtual void OnDragDropRelease(GameObject surface)
	{
		mTrans.parent = mParent;
		RepositionGrid(mParent);
	}

	static void RepositionGrid(Transform parent)
	{
		UIGrid grid = parent != null ? parent.GetComponentInParent<UIGrid>() : null;
		if (grid != null) grid.repositionNow = true;
	}
}

public class UIDragDropRoot : MonoBehaviour
{
	public static Transform root;

	void OnEnable() { root = transform; }
	void OnDisable() { if (root == transform) root = null; }
}
