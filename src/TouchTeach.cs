/*
 * Hides its own GameObject as soon as the assigned UIEventTrigger reports a press; with no trigger
 * assigned it does nothing.
 */
using UnityEngine;

public class TouchTeach : MonoBehaviour {
	public UIEventTrigger et;
	// Use this for initialization
	void Start()
	{
		if (et != null)
		{
			EventDelegate.Add(et.onPress, () =>
			 {
				 gameObject.SetActive(false);
			 });
		}
	}
}
