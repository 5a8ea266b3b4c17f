/*
 * Holds the single main level window. Create destroys any existing instance before loading a new
 * one, and Awake stores the new one in the static inst so other code and the next Create can reach
 * it. Two tab buttons swap between an easy and a hard level window; only the tab of the shown mode
 * is visible, and clicking it switches to the other mode. While open, the window hides a grid
 * panel found under UI Root and shows it again in OnClose. OnDestroy puts back the menus, panels
 * and atlas that opening changed.
 */
using UnityEngine;

public class NfMainLevel : MonoBehaviour
{

	public UIButton easyTab;
	public UIButton hardTab;
	public UIButton closeBtn;
	public GameObject easyWin;
	public GameObject hardWin;
	public GameObject doubleIcon;
    private TalsaRiaSuiPianGoGridScript script = null;

	public static NfMainLevel inst;
	public UILabel zhandliTiShiStr;
    public UILabel zhandliTiShiValueStr;

	public static NfMainLevel Create()
	{
		if (inst != null)
        {
            // DestroyImmediate runs the old window's OnDestroy right away, so its atlas unload and
            // menu restore finish before the new window's Awake loads the atlas again.
            GameObject.DestroyImmediate(inst.gameObject);
        }
		return TalsaRiaMgr.CreateWindow<NfMainLevel>("UIs/Level/prefabs/MainLevelWindow");
	}

    public static NfMainLevel Create(int depth)
    {
        NfMainLevel mainLevel = Create();
        // The panel sits two above the given depth, so depth 10 gives panel depth 12.
        mainLevel.gameObject.GetComponent<UIPanel>().depth = depth + 2;
        return mainLevel;
    }

	void Awake()
	{
		inst = this;
        DataMgr.GetUIAtlas("LevelAtlas");
        EventDelegate.Add(easyTab.onClick, new EventDelegate.Callback(OnEasy));
        EventDelegate.Add(hardTab.onClick, new EventDelegate.Callback(OnHard));
		EventDelegate.Add (closeBtn.onClick, new EventDelegate.Callback (OnClose));

		// A Null go type falls through to the easy layout.
		switch (GameMgr.goType) 
        {
			case GameMgr.GoType.Null:
			case GameMgr.GoType.Easy:
				easyTab.gameObject.SetActive (true);
				hardTab.gameObject.SetActive (false); 
			    easyWin.SetActive (true);
		     	hardWin.SetActive (false);
				break;
			case GameMgr.GoType.Hard:
				easyTab.gameObject.SetActive (false);
				hardTab.gameObject.SetActive (true); 
				easyWin.SetActive (false);
				hardWin.SetActive (true);
				break;
		}

        if (doubleIcon != null)
        {
            doubleIcon.SetActive(false);
        }
        zhandliTiShiStr.text = DataMgr.GetString(5729);
    }

    void OnEnable()
    {
        GameMgr.s_fightType = FightType.PVE;
        if (GameMgr.TeachOpenMainBagUi)
        {
            Initialization.inst.SetMenuDown();
        }
        else if (inst != null && inst.gameObject.activeSelf == true)
        {
            Initialization.inst.SetMenuUp();
        }
        HideGoWin();
        // The double-reward marker only appears in hard mode, which is detected here by the easy
        // tab being hidden.
        if (easyTab.gameObject.activeSelf)
        { 
            if (doubleIcon != null)
            {
                doubleIcon.SetActive(false);
            }
        } 
        else
        {
            if (doubleIcon != null)
            {
                doubleIcon.SetActive(GameMgr.GamePlayer.doubleReward);
            }
        }
    }

    void OnDisable()
    {
        GameMgr.TeachOpenMainBagUi = false;
    }

    private void HideGoWin()
    {
        if (script == null)
        {
            script = GameObject.Find("UI Root").GetComponentInChildren<TalsaRiaSuiPianGoGridScript>();
        }

        if (script != null)
        {
            script.SetUIState(false);
        }
    }

	void OnEasy()
	{
        // Moving to hard mode is gated by player level: below the hardpve threshold a message box
        // shows the required level and nothing switches.
        int unlockLv = DataMgr.data_mainCondition.hardpve;
        if (unlockLv > GameMgr.GamePlayer.LV)
        {
            Dialog.ShowBox(string.Format(DataMgr.GetString(-2056), unlockLv));
            return;
        }
        easyWin.SetActive(false);
        hardWin.SetActive(true);
        easyTab.gameObject.SetActive(false);
        hardTab.gameObject.SetActive(true);

        if (doubleIcon != null)
        {
            doubleIcon.SetActive(GameMgr.GamePlayer.doubleReward);
        }
    }

	void OnHard()
	{
		easyWin.SetActive (true);
		hardWin.SetActive (false);
		easyTab.gameObject.SetActive (true);
		hardTab.gameObject.SetActive (false);

        if (doubleIcon != null)
        {
            doubleIcon.SetActive(false);
        }
    }

    public void OnClose()
	{
        if (script != null)
        {
            script.SetUIState(true);
        }
		UnityEngine.Object.Destroy (this.gameObject);
		Tip.Close ();
		inst = null;
        
	}

	void OnDestroy()
	{
		if (Initialization.inst != null) 
		{
			Initialization.inst.RestoreMenuState ();
		}

        if (GalleryHeroView.inst != null)
        {
            GalleryHeroView.inst.gameObject.SetActive(true);
        }

        if (TalsaRiaComboSkillPanelScript.inst != null)
        {
            TalsaRiaComboSkillPanelScript.inst.SetShow(true);
        }
        Tip.Close();

        DataMgr.UnloadUIAtlas("LevelAtlas");
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    public void Show()
    {
        this.gameObject.SetActive(true);
        HideGoWin();
    }
}
