/// <summary>
/// Input shared by the 3D scenes: a press on the UI must not also rotate or click the 3D scene
/// behind it.
/// </summary>
public class UiManager
{
	// True while the pointer is over an NGUI widget.
	public static bool isHandClickUI
	{
		get { return UICamera.hoveredObject != null; }
	}
}
