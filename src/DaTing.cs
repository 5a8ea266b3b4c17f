/*
 * Keeps one UI root alive across scene loads. The first Start loads the prefab, keeps it through
 * scene changes and opens the battle room, and later Starts only reactivate it. OnDestroy hides it
 * and releases the atlas loaded in Awake, while DestroyUIRoot really destroys it and clears the
 * static field.
 */
using UnityEngine;

public class DaTing : MonoBehaviour {

    public static GameObject uiRoot = null;

	void Awake () 
    {
        DataMgr.GetUIAtlas("bmpkAtlas");
	}

    void Start()
    {
        if (uiRoot != null)
        {
            uiRoot.SetActive(true);
        }
        else
        {

            uiRoot = TalsaRiaMgr.LoadControl("UIs/ZhanChang/Prefabs/UI Root");
            DontDestroyOnLoad(uiRoot);
            uiRoot.name = "UI Root";
            var zz = ZhanChangRoom.Create();

            // The pending jump to bmpk runs once and then resets.
            if (GameMgr.goType == GameMgr.GoType.bmpk)
            {
                zz.OnClickALaXi();
                GameMgr.goType = GameMgr.GoType.Null;
            }
            
        }

    }

    void OnDestroy()
    {
        if (uiRoot != null)
        {
            uiRoot.SetActive(false);
        }

        DataMgr.UnloadUIAtlas("bmpkAtlas");
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public static void DestroyUIRoot()
    {
        if (uiRoot != null)
        {
            DestroyImmediate(uiRoot);
            // A null field makes the next Start build a fresh root.
            uiRoot = null;
        }
    }
}
