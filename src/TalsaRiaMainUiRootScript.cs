/*
 * Static helpers that create, destroy, hide or refresh the single main UI root kept in
 * GameMgr.mainUI.
 */
using UnityEngine;

public class TalsaRiaMainUiRootScript
{

    public static void Create()
    {
        if (GameMgr.mainUI == null)
        {
            GameMgr.mainUI = TalsaRiaMgr.LoadControl("UIs/Main/UI Root");

            // The root survives scene loads until UIRootDestroy clears it. The null check in
            // Create prevents duplicates.
            GameObject.DontDestroyOnLoad(GameMgr.mainUI);
            GameMgr.mainUI.name = "UI Root";
        }
    }

    public static void UIRootDestroy()
    {
        if (GameMgr.mainUI != null)
        {
            GameObject.Destroy(GameMgr.mainUI);
            GameMgr.mainUI = null;
        }
        else
        {
            Debug.Log("null null null");
        }
    }

    public static void UIRootHIDE()
    {
        if (GameMgr.mainUI != null)
        {
            GameMgr.mainUI.SetActive(false);
        }
    }

    public static void RefreshUIRoot()
    {
        if (GameMgr.mainUI != null)
        {
            // Turning the root off and on again re-runs OnDisable and OnEnable on its components.
            GameMgr.mainUI.SetActive(false);
            GameMgr.mainUI.SetActive(true);
        }
    }
}
