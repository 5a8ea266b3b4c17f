/*
 * Keeps one persistent UI root in a static field: the first Start loads it and marks it
 * DontDestroyOnLoad, later Starts reactivate it, and OnDestroy hides it and frees the CSAtlas
 * atlas and unused assets.
 */
using UnityEngine;

public class NfPortal : MonoBehaviour {

    public static GameObject uiRoot = null;

    void Awake()
    {
        DataMgr.GetUIAtlas("CSAtlas");
    }

    // Use this for initialization
	void Start () {
        if (uiRoot != null)
        {
            uiRoot.SetActive(true);
        }
        else
        {
            uiRoot = TalsaRiaMgr.LoadControl("UIs/portal/UI Root");
            DontDestroyOnLoad(uiRoot);
            uiRoot.name = "UI Root";
        }
	}

    public static void DestroyUIRoot()
    {
        if (uiRoot != null)
        {
            DestroyImmediate(uiRoot);
            uiRoot = null;
        }
    }

    void OnDestroy()
    {
        if (uiRoot != null)
            uiRoot.SetActive(false);
        DataMgr.UnloadUIAtlas("CSAtlas");
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
