/*
 * Drag handler for formation places. On drag start it raises the dragged sprites by 3 depth and
 * marks the original place as not in the team. On release it parses the grid index and asks the
 * parent UiCreatePlace to swap entries.
 */
using UnityEngine;

public class UiDragAndDropPlace : UIDragDropItem
{
	Transform parent;
	protected override void OnDragDropStart()
	{
		parent = transform.parent;

		if (UIDragDropRoot.root == null)
		{
			TalsaRiaMgr.LoadControl(GameObject.Find("UI Root"), "UIs/Prefabs/DragRoot");
		}

		base.OnDragDropStart();

		UiSinglePlace s_place = gameObject.GetComponent<UiSinglePlace>();
		s_place.initGetComponent();

		gameObject.GetComponent<UISprite>().depth += 3;
		s_place.m_iconUISprite.depth += 3;
		s_place.m_quality.depth += 3;

		// Everything from '(' onward is dropped, so "Place_3(Clone)" gives "Place_3".
		string place_name = gameObject.name.Split('(')[0];

		GameObject placeObj = Helper.FindChildObject(parent.gameObject,place_name);

		UiSinglePlace s_place_1 = placeObj.GetComponent<UiSinglePlace>();
		s_place_1.isHaveInTeam = false;
	}

	protected override void OnDragDropMove(Vector2 delta)
	{
		//ios 适配1.5 
		if (((float)Screen.width/(float)Screen.height) < 1.5f) //小于1.5宽度比
		{		
			// On screens with an aspect ratio below 1.5, movement is scaled by 1.28 on both axes.
			delta = new Vector2(delta.x * 1.28f,delta.y * 1.28f); //为了保证拖动绝对位移
		}
		mTrans.localPosition += (Vector3)delta;
	}

	protected override void OnDragDropRelease(GameObject surface)
	{
		UiCreatePlace createPlace = parent.gameObject.GetComponentInParent<UiCreatePlace>();
		
		string place_name = gameObject.name.Split('(')[0];
		
		// Skips the six-character "Place_" prefix and parses the rest as the grid index.
		int dragId = int.Parse(place_name.Substring(6));
		
		createPlace.DragAndChangeHandle(dragId);
		
		base.OnDragDropRelease (surface);

        Teach.HandleOnClick(surface);
	}
}
