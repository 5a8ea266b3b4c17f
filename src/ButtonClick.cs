using UnityEngine;

/// <summary>
/// A click target without a UIButton (a background, a 3D model): NGUI's camera sends OnClick,
/// which raises onClick.
/// </summary>
public class ButtonClick : MonoBehaviour
{
	public event System.Action onClick;

	void OnClick()
	{
		if (onClick != null)
			onClick();
	}
}
