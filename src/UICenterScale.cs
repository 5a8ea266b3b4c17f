using UnityEngine;

/// <summary>
/// A page of a centred scroll list (UICenterOnChild). A click on the page in the centre raises
/// enterEvent with the page's index; a click on another page only centres it.
/// </summary>
public class UICenterScale : MonoBehaviour
{
	public delegate void EnterEvent(int index);
	public event EnterEvent enterEvent;

	// The value the page stands for (TalsaRiaNewActivityScript: the activity type, 1 to 3).
	public int index;

	void OnClick()
	{
		UICenterOnChild center = GetComponentInParent<UICenterOnChild>();
		if (center == null) return;
		if (center.centeredObject != gameObject) center.CenterOn(transform);
		else if (enterEvent != null) enterEvent(index);
	}
}
