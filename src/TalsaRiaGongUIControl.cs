/*
 * Holds the shared guild UI root, hiding it when this component is destroyed and destroying it on
 * request.
 */
using UnityEngine;

public class TalsaRiaGongUIControl : MonoBehaviour {

	public static GameObject uiRoot = null;
	
	void Start () 
	{
	}

	void OnDestroy ()
	{
		if(uiRoot!=null)
			uiRoot.SetActive(false);

	}

	public static void DestroyUIRoot()
	{
		if(uiRoot!=null)
		{
			Destroy(uiRoot);
			uiRoot = null;
		}
	}
}
