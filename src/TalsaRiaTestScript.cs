/*
 * Turns drags on a scroll view into page steps. On drag start it records the panel's clip offset
 * and local position. On drag end it moves one 1302-unit page by setting the clip offset to
 * index*1302 and the local position to its negative.
 */
using UnityEngine;

public class TalsaRiaTestScript : MonoBehaviour
{
	public UIScrollView uiscrollview;
	Vector2 fStart;
	Vector3 pStart;
	Vector2 fEnd;
	Vector3 pEnd;
	public UICenterOnClick center;
	int index = 0;

	public static void Create ()
	{

	}

	void Start ()
	{

		uiscrollview.onDragStarted += MyDragStart;
		uiscrollview.onDragFinished += MyDragFinished;
	}

	void MyDragStart ()
	{

		fStart = uiscrollview.panel.clipOffset;
		pStart = uiscrollview.transform.localPosition;

		Debug.Log ("fStart: " + fStart + "  pStart: " + pStart);
	}

	void MyDragFinished ()
	{

		fEnd = uiscrollview.panel.clipOffset;
		pEnd = uiscrollview.transform.localPosition;

		Debug.Log ("fEnd: " + fEnd + "   pEnd: " + pEnd);  

		// A leftward move advances index by one. Any other end position, even an unchanged one,
		// steps index back by one.
		if (pEnd.x < pStart.x) 
		{
			index ++;
			uiscrollview.panel.clipOffset = new Vector2 (index * 1302, fStart.y);
			uiscrollview.transform.localPosition = new Vector3 (-(index * 1302), pStart.y, pStart.z);

		} 
		else 
		{
			index --;
			uiscrollview.panel.clipOffset = new Vector2 (index * 1302, fStart.y);
			uiscrollview.transform.localPosition = new Vector3 (-(index * 1302), pStart.y, pStart.z);
		}


		Debug.Log ("index: " + index + "uiscrollview.panel.clipOffset: " + uiscrollview.panel.clipOffset + "   uiscrollview.transform.localPosition: " + uiscrollview.transform.localPosition);
	}
}
