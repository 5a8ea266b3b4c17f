// Stands in for Unity plug-ins used only as components (not rebuilt): iTween's iTweenEvent (its
// Values as the scene sets them), Camera Path's CameraPathBezierAnimator and the MotionBlur image
// effect (its enabled flag is Behaviour's).
using System.Collections.Generic;
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
	public Dictionary<string, object> Values = new Dictionary<string, object>();
}

public class CameraPathBezierAnimator : MonoBehaviour
{
	// Nothing plays the path here, so there is nothing to stop.
	public void Stop() { }
}

public class MotionBlur : MonoBehaviour
{
}
