/*
 * Shows the window for one dungeon chapter. Create puts the chapter id in a static field before
 * the window is built so that Awake can read it. Awake makes the drop-item icons, wires the
 * buttons and picks the level to select. OnEnable then rebuilds one NfFubenIcon per level, and the
 * icon for the selected level calls back into SelLevel to fill in the power cost, drops, sweep
 * button and attempt counts. GameMgr.fubenSelLevelId carries the selection between Awake, UpdateUI
 * and SelLevel, so it survives the window being disabled and enabled again.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class FuBenLevel
{
    public int id;
    public int star;
    /// <summary>
    /// Every new instance starts with the configured maximum number of attempts, read from DataMgr
    /// when the instance is built.
    /// </summary>
    public int remainNum = DataMgr.GetFuBenMaxCount();
    /// <summary>
    /// Counts attempts bought so far; NfFubenBuyNum compares it with the VIP purchase limit and
    /// uses it to price the next purchase.
    /// </summary>
    public int buyNum = 0;
}


public class NfFuben : MonoBehaviour
{
    public UIButton buyBtn;
    public UIButton saoDangBtn;
    public UIButton enterBtn;
    public UIButton closeBtn;
    public GameObject levelIcon;
    public UILabel fubenNameLabel;
    public UILabel remainLabel;
    public UILabel saoDangRemainlabel;
    public UIGrid dropIconGrid;
    public UILabel powerLabel;//所需体力

    private int currSelChapterId;
    private int currSelLevelId;
    private int newLevelId;

    private TalsaRiaSuiPianGoGridScript script;

    /// <summary>
    /// Written by Create just before the window is created, so that Awake can read the requested
    /// chapter.
    /// </summary>
    static int currFubenId;
    private GameObject dropIconPrefrabs;
    private List<Transform> dropIcons = new List<Transform>();

    /// <summary>
    /// The icon that is highlighted now; SelLevel uses it to deselect the previous icon and to
    /// ignore repeat clicks.
    /// </summary>
    NfFubenIcon selector;
    /// <summary>
    /// Set by OnEnter to the chapter being fought, so that it can be read after the window is gone.
    /// </summary>
    public static int FubenId = 0;
    //-------------------------------------------------
    public static NfFuben Create(int fubenId)
    {
        currFubenId = fubenId;
        return TalsaRiaMgr.CreateWindow<NfFuben>("UIs/Level/prefabs/FubenWindow");
    }
    void Awake()
    {
        dropIconPrefrabs = TalsaRiaMgr.LoadRes("UIs/Level/prefabs/DropIcon");
		// Builds a fixed pool of five drop icons; RefreshLevelUI shows at most this many and hides
		// the rest.
		for(int i = 0; i < 5; i++)
		{
		 	GameObject icon = NGUITools.AddChild(dropIconGrid.gameObject,dropIconPrefrabs);
			UiSingleEuip ue = icon.GetComponent<UiSingleEuip>();
            ue.OnPressEvent += new UiSingleEuip.OnTouchItemDelegate(OnPressIcon);
            ue.OnReslaseEvent += new UiSingleEuip.OnTouchItemDelegate(OnReslaseIcon);
		}

        dropIconGrid.repositionNow = true;

        currSelChapterId = currFubenId;
		EventDelegate.Add(buyBtn.onClick, OnBuyNum);
		EventDelegate.Add(closeBtn.onClick, OnClose);
		EventDelegate.Add(enterBtn.onClick, OnEnter);
		EventDelegate.Add(saoDangBtn.onClick, OnSaoDang);
        // Uses the chapter passed to Create; UpdateUI recomputes this after it derives the chapter
        // from the selected level.
        newLevelId = GameMgr.GamePlayer.GetNewFubenLevel(currSelChapterId).id;
        // A GoType.Fuben jump preselects the requested level; any other entry selects the player's
        // newest level in the chapter.
        switch(GameMgr.goType)
        {
            case GameMgr.GoType.Fuben:
                GameMgr.fubenSelLevelId = GameMgr.goLevelId;
                break;
            default:
                GameMgr.fubenSelLevelId = newLevelId;
                break;
        }

		// Hides the fragment grid under "UI Root" while this window is open; OnClose shows it
		// again.
		script = GameObject.Find("UI Root").GetComponentInChildren<TalsaRiaSuiPianGoGridScript>();
		
		if (script != null)
		{
			script.SetUIState(false);
		}

        // Collects the grid's children, which include the five icons added above, so
        // RefreshLevelUI can index them.
        foreach(Transform item in dropIconGrid.transform)
        {
            dropIcons.Add(item);
        }
    }


    void Start()
    {
        OnStart();
    }

    void OnStart()
    {
        // Marks a UI id as opened only for chapters 1001 to 1003; any other chapter does nothing
        // here.
        switch (currSelChapterId)
        {
            case 1001:
                GameMgr.SetAlreadyOpenUi(14);
                break;
            case 1002:
                GameMgr.SetAlreadyOpenUi(15);
                break;
            case 1003:
                GameMgr.SetAlreadyOpenUi(16);
                break;
        }

    }

    void OnClose()
    {
		if (script != null)
		{
		   script.SetUIState(true);
		}
        Destroy(gameObject);
        // Closes any drop-item tip that may still be open from a press on an icon.
        Tip.Close();
    }

    void OnBuyNum()
    {
        FuBenLevel fl = GameMgr.GamePlayer.GetFubenLevel(currSelChapterId, currSelLevelId);
        // Passes the number of purchases made so far; when the purchase is confirmed, the delegate
        // refreshes the labels and records the crystal spent.
        TalsaRiaShopRefeshScript.CreateFuBen(fl, currSelChapterId, fl.buyNum).OnClickSureDelegateEvent += delegate(TalsaRiaShopRefeshScript obj)
        {
            RefreshNum();
            GameMgr.GamePlayer.GetFubenLevelRemainNum(currSelChapterId, currSelLevelId);

			StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.FuBenCount,obj.useNum);
        };


    }

    // called when the gameObject is enabled (activeSelf is true), etc
    void OnEnable()
    {
        UpdateUI();

        // When the game comes back from a fight with FightOpenUi set to formation, the window
        // re-enters at once, which reopens the formation screen.
        if (GameMgr.FightOpenUi == OpenUI.formation)
        {
            OnEnter();
        }
    }

    private void UpdateUI()
    {
        // The chapter is derived from the selected level, not taken from currFubenId, so a
        // preselected level decides which chapter is shown.
        currSelLevelId = GameMgr.fubenSelLevelId;
		currSelChapterId = DataMgr.GetChapterIdOfLevel(currSelLevelId);
		newLevelId = GameMgr.GamePlayer.GetNewFubenLevel(currSelChapterId).id;
        RefreshChapterUI(currSelChapterId);
    }

    void OnEnter()
    {
        // Cleared before the checks, so the automatic re-entry from OnEnable happens at most once,
        // even when a check fails.
        GameMgr.FightOpenUi = OpenUI.None;
        if (!GameMgr.CheckPower(currSelLevelId))
        {
            return;
        }
        // String 67 is shown when no attempts remain for the selected level.
        if (!CheckHaveRemainNum())
        {
            Dialog.ShowBox(DataMgr.GetString(67));
            return;
        }

        // Stores the chapter, fight type and level in shared static state before the formation
        // screen is opened.
        FubenId = currSelChapterId;
        GameMgr.s_fightType = FightType.Fuben;
        GameMgr.gameData.levelId = currSelLevelId;

        UiFormation.s_entryScene = UiFormation.entryScene.FuBen;
        UiFormation.Create();
    }
	/// <summary>
	/// Reflashes the UI by chapter.
	/// </summary>
    protected void RefreshChapterUI(int chapterId)
    {
        // Children are copied to a list before they are destroyed, so the transform is not changed
        // while it is being enumerated; DestroyImmediate removes the old icons before the new ones
        // are added.
        List<GameObject> gameObs = new List<GameObject>();
        foreach (Transform child in levelIcon.transform)
        {
            gameObs.Add(child.gameObject);
        }

        foreach (GameObject ob in gameObs)
        {
            DestroyImmediate(ob);
        }
        gameObs = null;
        ChapterData chapterdata;
        chapterdata = DataMgr.GetChapter(chapterId);
        if (chapterdata != null)
        {
            fubenNameLabel.text = chapterdata.name;
            int tmpNewLevelID = newLevelId;
            // chapterdata.level is a JSON array of the first and last level ids, both inclusive;
            // for example [101,105] builds five icons, with 105 as the boss icon. Ids that have no
            // LevelData get no icon.
            JsonData levels = JsonMapper.ToObject(chapterdata.level);
            int firstLevel = (int)levels[0];
            int lastLevel = (int)levels[1];
            for (int i = firstLevel; i <= lastLevel; i++)
            {
                int libId = i;
                LevelData da = DataMgr.GetLevel(libId);
                if (da != null)
                {
                    NfFubenIcon li = null;
					if (libId == lastLevel)
					{
						li = NfFubenIcon.CreateBoss(levelIcon);
					}
					else
					{
						li = NfFubenIcon.Create(levelIcon);
					}
                    int icon = da.icon;
                    // Levels up to and including newLevelId are enabled; for example, with
                    // newLevelId 103, levels 101 to 103 can be clicked and later ones are dimmed.
                    li.SetId(libId, icon, tmpNewLevelID, libId <= tmpNewLevelID, this,da);
                    // Select calls SelLevel, which fills in the level details; if no level
                    // matches, the details are not refreshed.
                    if(currSelLevelId == libId)
                    {
                        li.Select();
                    }

                }
            }

        }
    }

    private void OnPressIcon(UiSingleEuip se, int itemid)
    {
        Tip.Create(itemid, Tip.TipType.FuBen, se.gameObject);
    }

    private void OnReslaseIcon(UiSingleEuip se, int itemid)
    {
        Tip.Close();
    }

    protected void RefreshLevelUI(int levelid)
    {
        LevelData levelData = DataMgr.GetLevel(levelid);

        if (levelData != null)
        {
            powerLabel.text = levelData.powers.ToString();

            // dropshow is a JSON array of item ids; the first ids fill icons in order, the icons
            // left over are hidden, and ids beyond the fifth are ignored.
            JsonData[] dropIconList = JsonMapper.ToObject<JsonData[]>(levelData.dropshow);
            for (int i = 0; i < dropIcons.Count; i++ )
            {
                GameObject icon = dropIcons[i].gameObject;
                if (i < dropIconList.Length)
                {
                    icon.SetActive(true);
                    UiSingleEuip itemIcon = icon.GetComponent<UiSingleEuip>();
                    itemIcon.InitDropData((int)dropIconList[i]);
                }
                else
                {
                    icon.SetActive(false);
                }
            }
            
        }
        // Repositions after the icons are shown or hidden, so the grid lays out only the visible
        // ones.
        dropIconGrid.repositionNow = true;

        RefreshSaoDang();
        RefreshNum();
    }


    private bool CheckHaveRemainNum()
    {
        int num = GameMgr.GamePlayer.GetFubenLevelRemainNum(currSelChapterId, currSelLevelId);
        if (num <= 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

	private void RefreshNum()
	{
        int num = GameMgr.GamePlayer.GetFubenLevelRemainNum(currSelChapterId, currSelLevelId);
        // Shows remaining attempts against the maximum; the buy button appears only when exactly
        // zero remain.
        remainLabel.text = string.Format(DataMgr.GetString(-2026), num, DataMgr.GetFuBenMaxCount());

        buyBtn.gameObject.SetActive(num == 0);

		saoDangRemainlabel.text = string.Format(DataMgr.GetString(5711), GameMgr.GamePlayer.FIGHTSWEEPTIMES);
	}

    protected void RefreshSaoDang()
    {
        // The sweep button and its label are shown only when the level is passed and at least one
        // sweep is left.
        if (GameMgr.GamePlayer.IsPassFubenLevel(currSelChapterId, currSelLevelId))
        {
            if (GameMgr.GamePlayer.FIGHTSWEEPTIMES > 0)
            {
                saoDangBtn.gameObject.SetActive(true);
				saoDangRemainlabel.gameObject.SetActive(true);
            }
            else
            {
                saoDangBtn.gameObject.SetActive(false);
				saoDangRemainlabel.gameObject.SetActive(false);
            }
        }
        else
        {
            saoDangBtn.gameObject.SetActive(false);
			saoDangRemainlabel.gameObject.SetActive(false);
        }





    }

    void OnSaoDang()
    {
        // Repeats the checks made by RefreshSaoDang: string 11 is shown when the level is not
        // passed, and string 67 when no sweeps are left.
        if (GameMgr.GamePlayer.IsPassFubenLevel(currSelChapterId, currSelLevelId))
        {
            if (GameMgr.GamePlayer.FIGHTSWEEPTIMES > 0)
            {
                // Sweeps once; on reply, the local remaining count drops by one before the labels
                // are refreshed.
                TalsaRiaFightSweepScript.SaoDangFuben(currSelChapterId, currSelLevelId, 1, delegate(JsonData jsd)
                {
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas();

                    FuBenLevel fubenLevel = GameMgr.GamePlayer.GetFubenLevel(currSelChapterId, currSelLevelId);
                    fubenLevel.remainNum--;

                    RefreshNum();
                });
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(67));
            }
        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(11));
        }
    }


    public void SelLevel(int levelid, NfFubenIcon li)
    {
        // Clicking the icon that is already selected changes nothing; otherwise the previous icon
        // is deselected first.
        if(selector == li)
        {
            return;
        }
        if (selector != null)
        {
            selector.Diselect();
        }
        selector = li;
        currSelLevelId = levelid;
        // Also written to GameMgr, so that UpdateUI restores this selection the next time the
        // window is enabled.
        GameMgr.fubenSelLevelId = currSelLevelId;

        RefreshLevelUI(levelid);
    }
}
