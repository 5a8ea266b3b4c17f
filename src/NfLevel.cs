/*
 * Runs a chapter and level selection panel for one difficulty, set by hardType. Awake and OnEnable
 * work out the newest reachable level and the selected level, both shared through GameMgr.
 * UpdataLevelUIData then hands the chapter to RefreshChapterUI, which rebuilds the icon map,
 * totals the stars for two reward boxes and settles the selection. When an icon calls SelLevel,
 * RefreshLevelUI fills the level name, power, drops, up to three 3D models, the remaining count
 * and the saoDang buttons. The arrow buttons step currSelChapterId through UpdateChapter, and the
 * enter, saoDang and buy buttons open other windows for currSelLevelId.
 */
using System.Collections.Generic;
using UnityEngine;

public class NfLevel : MonoBehaviour {
    public UIGrid dropIconGrid;
    public UILabel costLabel;
    public UIButton saoDangBtn10;
    public UIButton saoDangBtn;
    public UIButton enterBtn;
    public UIButton leftBtn;
    public UIButton rightBtn;
    public UILabel levelNameLabel;
    public UILabel chapterNameLabel;
    public UILabel chapterNumLabel;
    public UILabel c_power;
    public GameObject iconPrefabs;
    public GameObject bossIconPrefabs;
    public GameObject minIconPrefabs;
    public GameObject disIconPrefabs;
    public GameObject levelIcon;
    public UILabel cishu;
    public UILabel saoDanglabel;
    public UISprite sceneImage;
    public UISprite foregroundImage;
    public UILabel remainLabel;
    public UIButton buyNumBtn;
    public TalsaRiaRewardBoxScript rewards1;
    public TalsaRiaRewardBoxScript rewards2;
    public UISlider rewardsSlider;
    public UILabel havdStarLabel;

    /// <summary>
    /// On Simple difficulty MaxSaoDangNum returns this value, so it caps how many runs OnSaoDang10
    /// asks for.
    /// </summary>
    public int SaoDanMaxNum = 10;
    /// <summary>
    /// currSelChapterId is the chapter on screen. newLevelId is the highest level the panel treats
    /// as reachable, and currSelLevelId is clamped to it.
    /// </summary>
    protected int currSelChapterId;
    protected int newLevelId;
    protected int currSelLevelId;
    /// <summary>
    /// Awake reads this to pick the icon prefabs, so it must be set before Awake runs. It also
    /// chooses which GameMgr selection id is used, whether power is doubled and whether run counts
    /// apply.
    /// </summary>
    public FightHarder hardType = FightHarder.Simple;
    public const int jingYingCount = 3;
    public GameObject tips;

    /// <summary>
    /// Taken from GameMgr.levelInfos in Awake and keyed by level id. Writes through it, as in
    /// OnBuyNum, change that same dictionary. A missing key counts as no record: 0 stars, and on
    /// Difficult a default count.
    /// </summary>
    private Dictionary<int, GameMgr.Level> levelInfos;
    private GameObject dropIconPrefrabs;
    /// <summary>
    /// Models spawned by RefreshLevelUI, destroyed again in OnDisable and OnClose.
    /// </summary>
    private List<GameObject> modelObjs = new List<GameObject>();
    /// <summary>
    /// Recomputed by each RefreshLevelIcons call and read right after by RefreshChapterUI for the
    /// reward boxes and the star label.
    /// </summary>
    private int totalStar = 0;
    /// <summary>
    /// The selected level needs at least this many stars before the saoDang buttons are shown.
    /// </summary>
    public static int SaoDanStarNum = 3;


    /// <summary>
    /// The icon selected last, so SelLevel can ignore a repeat click and deselect the old icon.
    /// </summary>
    private NfLevelIcon selector;

    /// <summary>
    /// Builds the five drop slots once and hooks press and release to the item tip. RefreshLevelUI
    /// only shows or hides these slots later and never adds new ones. Awake then loads prefabs for
    /// this difficulty and seeds this difficulty's selection in GameMgr.
    /// </summary>
    void Awake() {
        dropIconPrefrabs = TalsaRiaMgr.LoadRes("UIs/Level/prefabs/DropIcon");
        for (int i = 0; i < 5; i++) {
            GameObject obj = NGUITools.AddChild(dropIconGrid.gameObject, dropIconPrefrabs);
            UiSingleEuip comp = obj.GetComponent<UiSingleEuip>();
            comp.OnPressEvent += this.OnPressIcon;
            comp.OnReslaseEvent += this.OnReslaseIcon;
        }
        // Asks the NGUI grid to lay out the new children on its next update.
        dropIconGrid.repositionNow = true;

        bossIconPrefabs = TalsaRiaMgr.LoadRes("UIs/Level/prefabs/BossLevelIcon");
        if (hardType == FightHarder.Simple) {
            iconPrefabs = TalsaRiaMgr.LoadRes("UIs/Level/prefabs/LevelIcon");
        } else {
            iconPrefabs = TalsaRiaMgr.LoadRes("UIs/Level/prefabs/HardLevelIcon");
        }
        newLevelId = GameMgr.GamePlayer.GetNewLevelId(hardType);
        // With GoType.Null, the selection for this difficulty resets to the newest level. With
        // Easy or Hard, the matching difficulty takes goEasyLevelId or goHardLevelId and the other
        // difficulty takes the newest level. Any other goType leaves the stored selection as it
        // was.
        switch (GameMgr.goType) {
            case GameMgr.GoType.Null:
				if (hardType == FightHarder.Simple){
					GameMgr.easySelLevelId = newLevelId;
				}else{
					GameMgr.hardSelLevelId = newLevelId;
				}
				
				
				
                break;
            case GameMgr.GoType.Easy:
			if (hardType == FightHarder.Simple){
				GameMgr.easySelLevelId = GameMgr.goEasyLevelId;
			}else{
				GameMgr.hardSelLevelId = newLevelId;
			}
                
                break;
            case GameMgr.GoType.Hard:
			if (hardType == FightHarder.Simple){
				GameMgr.easySelLevelId = newLevelId;
			}else{
				GameMgr.hardSelLevelId = GameMgr.goHardLevelId;
			}
               
			   
			   
                break;
        }
        levelInfos = GameMgr.levelInfos;
    }
	
	private void CallLeveloverScript()
	{
	}

    /// <summary>
    /// A plain refresh happens when newLevelId is 1, or when newLevelId is in the same chapter as
    /// newLevelId-1 and showTongGuanLevel is off. A chapter-clear window is made only on Simple,
    /// when newLevelId starts a new chapter and showTongGuanLevel is on. Every other case falls
    /// through to a plain refresh.
    /// </summary>
    void OnEnable() {
        newLevelId = GameMgr.GamePlayer.GetNewLevelId(hardType);
        int newIdChapterId = DataMgr.GetChapterIdOfLevel(newLevelId);
        int upperLevelChapterId = DataMgr.GetChapterIdOfLevel(newLevelId - 1);
        if (newLevelId == 1 || (newIdChapterId == upperLevelChapterId && !GameMgr.showTongGuanLevel)) {
            UpdataLevelUIData();
        }
        else if (hardType == FightHarder.Simple) {
            currSelLevelId = GameMgr.GetSelLevelId(hardType);
            if (newIdChapterId != upperLevelChapterId && GameMgr.showTongGuanLevel) {
                UpdataLevelUIData();

                // havdStarLabel.text is read after UpdataLevelUIData, so it holds the fresh "n/21"
                // tally for the chapter just worked out.
                LeveloverScript leveloverScript = LeveloverScript.Create(this.transform.parent.GetComponent<NfMainLevel>(), havdStarLabel.text);
                leveloverScript.nextBtnEvent += () => {
                    GameMgr.easySelLevelId++;
                    UpdataLevelUIData();
                };
                // The flag is on only during this refresh, so UpdataLevelUIData takes newLevelId
                // from easySelLevelId, including its 22 and 8 special cases.
                leveloverScript.fullBtnEvent += () => {
                    GameMgr.showTongGuanLevel = true;
                    UpdataLevelUIData();
                    GameMgr.showTongGuanLevel = false;
                };
                // Cleared at once so the next enable does not show the window again.
                GameMgr.showTongGuanLevel = false;
            }
            else {
                UpdataLevelUIData();
            }
        } else {
            UpdataLevelUIData();
        }

        // Once the player level reaches hardpve, enabling the Difficult panel marks UI 6 as open
        // and refreshes the level hint if the info panel exists.
        if (GameMgr.GamePlayer.LV >= DataMgr.data_mainCondition.hardpve && hardType == FightHarder.Difficult) {
            GameMgr.SetAlreadyOpenUi(6);
            if (TalsaRiaPlayInfoScript.inst != null)
                TalsaRiaPlayInfoScript.inst.RefreshLvTiShi();
        }
       
		// A pending formation request opens the formation window through OnEnter. The request is
		// then reset so it fires only once.
		var oto = GameMgr.FightOpenUi;
		switch (oto)
		{
		case OpenUI.formation:
			this.OnEnter();
			GameMgr.FightOpenUi = OpenUI.None;
			break;
		}
        // The tips object is shown once: on the first enable at level hardpve or higher where
        // LocalData has no elite-tip mark. The mark is written only when tips exists, so a panel
        // without tips does not use up the flag.
        if (GameMgr.GamePlayer.LV >= DataMgr.data_mainCondition.hardpve && !LocalData.GetEliteTip()) {
            if (tips != null) {
                tips.SetActive(true);
                LocalData.SetEliteTip();
            }
        }
        else {
            if(tips != null)
            tips.SetActive(false);
        }
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame. Clearing the list stops a later pass from
    /// touching destroyed objects.
    /// </summary>
    void OnDisable() {
        foreach (GameObject go in modelObjs) {
            Destroy(go);
        }
        modelObjs.Clear();
    }

    /// <summary>
    /// Button handlers are wired once here, not in OnEnable, so toggling the panel does not add
    /// duplicates. CanEnterFightPVE is set to true because OnEnter checks it first.
    /// </summary>
    void Start() {
        Main.CanEnterFightPVE = true;
        EventDelegate.Add(enterBtn.onClick, this.OnEnter);
        EventDelegate.Add(saoDangBtn.onClick, this.OnSaoDang);
        EventDelegate.Add(saoDangBtn10.onClick, this.OnSaoDang10);
        EventDelegate.Add(leftBtn.onClick, this.OnLeft);
        EventDelegate.Add(rightBtn.onClick, this.OnRight);
        EventDelegate.Add(buyNumBtn.onClick, this.OnBuyNum);
        if (GameMgr.EveryDayOpenUi == OpenUI.TuiTu || GameMgr.EveryDayOpenUi == OpenUI.Elite || GameMgr.EveryDayOpenUi == OpenUI.task) {
            this.gameObject.AddComponent<TalsaRiaActivityFreshScript>();
        }

        Helper.AdjustScreenResolution();
    }

    /// <summary>
    /// Works out newLevelId, clamps the stored selection to it and finds that level's chapter. If
    /// the player's level is below the chapter's playerlv, it steps back one chapter and selects
    /// that chapter's last level. For example, level "[11,20]" selects 20. It returns without
    /// touching the UI when either chapter is missing.
    /// </summary>
    public void UpdataLevelUIData() {
        GameMgr.hardType = hardType;
        // With showTongGuanLevel on, newLevelId follows easySelLevelId instead of progress. A
        // value of 22 becomes 21 for both. A value of 8, when TeachId equals breakTeachContinue,
        // becomes 7 for both.
        if (GameMgr.showTongGuanLevel) {
            if (GameMgr.easySelLevelId == 22) {
                newLevelId = GameMgr.easySelLevelId - 1;
                GameMgr.easySelLevelId = 21;
            }
			else if(GameMgr.easySelLevelId == 8 && GameMgr.GamePlayer.TeachId == DataMgr.data_mainCondition.breakTeachContinue)
			{
				newLevelId = GameMgr.easySelLevelId - 1;
                GameMgr.easySelLevelId = 7;
			}
            else {
                newLevelId = GameMgr.easySelLevelId;
            }
        }
        else {
            newLevelId = GameMgr.GamePlayer.GetNewLevelId(hardType);
        }
        currSelLevelId = GameMgr.GetSelLevelId(hardType);
        // For example, a stored selection of 15 with newLevelId 12 becomes 12, so nothing past the
        // reachable level is selected.
        if (currSelLevelId > newLevelId)
            currSelLevelId = newLevelId;
        currSelChapterId = DataMgr.GetChapterIdOfLevel(currSelLevelId);
        ChapterData dataChapter = DataMgr.GetChapter(currSelChapterId);
        if (dataChapter == null)
            return;

        int chapterNeedLv = dataChapter.playerlv;
        if (chapterNeedLv > GameMgr.GamePlayer.LV) {
            currSelChapterId--;
            ChapterData chapter2 = DataMgr.GetChapter(currSelChapterId);
            if (chapter2 == null)
                return;
            LitJson.JsonData json = LitJson.JsonMapper.ToObject(chapter2.level);
            currSelLevelId = (int)json[1];
        }
        RefreshChapterUI(currSelChapterId);
    }

    /// <summary>
    /// Clears the icon container, sets both arrows and the chapter labels, and moves the selection
    /// to a level that has an icon. It then rebuilds the icons and, on Simple only, the star
    /// rewards. Each shown caller passes currSelChapterId, which the right-arrow check reads
    /// directly.
    /// </summary>
    protected virtual void RefreshChapterUI(int chapterId) {
        List<GameObject> dels = new List<GameObject>();
        // Children are gathered before being destroyed, so the transform being looped over is not
        // changed while it is enumerated. DestroyImmediate removes them at once, so only the new
        // icons remain as children.
        foreach (Transform tr in levelIcon.transform) {
            dels.Add(tr.gameObject);
        }

        foreach (GameObject del in dels) {
            GameObject.DestroyImmediate(del);
        }
        dels = null;

        // The left arrow is hidden on chapter 1 or lower, which is the only bound OnLeft depends
        // on.
        leftBtn.gameObject.SetActive(chapterId > 1);
        LevelData level2 = DataMgr.GetLevel(newLevelId);

        // The right arrow shows when this chapter comes before newLevelId's chapter. In
        // newLevelId's chapter or later, it shows only if the chapter's last level equals
        // newLevelId, that level is passed, and a next chapter exists. With no data for newLevelId
        // the arrow is hidden.
        if (level2 != null) {
            if (currSelChapterId < level2.chapter) {
                rightBtn.gameObject.SetActive(true);
            }
            else {
                ChapterData nextChapter1 = DataMgr.GetChapter(currSelChapterId);
                if (nextChapter1 != null) {
                    LitJson.JsonData json2 = LitJson.JsonMapper.ToObject(nextChapter1.level);
                    int levelId3 = (int)json2[1];
                    if (levelId3 == newLevelId && GameMgr.IsPassLevel(hardType, levelId3)) {
                        rightBtn.gameObject.SetActive(true);
                    }
                    else {
                        rightBtn.gameObject.SetActive(false);
                    }
                }
                else rightBtn.gameObject.SetActive(false);

                ChapterData nextChapter = DataMgr.GetChapter(currSelChapterId + 1);
                if (nextChapter == null) rightBtn.gameObject.SetActive(false);
            }

        }
        else rightBtn.gameObject.SetActive(false);

        ChapterData chapter = DataMgr.GetChapter(chapterId);
        if (chapter != null) {
            chapterNameLabel.text = chapter.name;
            chapterNumLabel.text = string.Format(DataMgr.GetString(65), chapter.id);
            int newIdLevelId = newLevelId;
            LitJson.JsonData json = LitJson.JsonMapper.ToObject(chapter.level);
            if (foregroundImage != null) {
                foregroundImage.spriteName = chapter.image.ToString();
            }

            bool flag = false;

            // Scans from the selection up to newLevelId and takes the first level with a nonzero
            // icon. For example, with selection 5, icons 0 on 5 and 6 and nonzero on 7, and
            // newLevelId 9, the selection becomes 7. If nothing is found, or the selection is
            // already past newLevelId, it becomes newLevelId.
            for (int i = currSelLevelId; i <= newIdLevelId; i++) {
                LevelData level = DataMgr.GetLevel(i);
                if (level != null) {
                    int icon = level.icon;
                    if (icon != 0) {
                        currSelLevelId = i;
                        flag = true;
                        break;
                    }
                }

            }
            if (!flag)
                currSelLevelId = newIdLevelId;


            int startLevelId = (int)json[0];
            int endLevelId = (int)json[1];
			
			

            RefreshLevelIcons(newIdLevelId, startLevelId, endLevelId);
            // Each box gets state 0 below its threshold (7 stars for box 1, 21 for box 2), 2 when
            // its reward flag is 1, and 1 otherwise. For example, 9 stars with reward1 0 gives box
            // 1 state 1, box 2 state 0, and a slider at 9/21 ≈ 0.43.
            if (hardType == FightHarder.Simple) {
                LitJson.JsonData boxJson = LitJson.JsonMapper.ToObject(chapter.boxid);
                GameMgr.StarReward reward = GameMgr.GetStarRewards(chapterId);
                rewards1.initData(totalStar < 7 ? 0 : reward.reward1 == 1 ? 2 : 1, (int)boxJson[0], chapterId, 1);
                rewards2.initData(totalStar < 21 ? 0 : reward.reward2 == 1 ? 2 : 1, (int)boxJson[1], chapterId, 2);
                rewardsSlider.value = totalStar / 21f;
                havdStarLabel.text = totalStar + "/21";
            }
        }
    }


    /// <summary>
    /// Adds one child per level with data from start to end. Levels with a nonzero icon get the
    /// normal prefab, or the boss prefab for the last level, plus their stars from levelInfos. A
    /// level with icon 0 gets a selectable minimum icon only when it is the active level, and a
    /// disabled icon otherwise. Only levels with a nonzero icon add to totalStar.
    /// </summary>
    private void RefreshLevelIcons(int curActiveLevelId, int startLevelId, int endLevelId) {
        totalStar = 0;
        for (int i = startLevelId; i <= endLevelId; i++) {
            int levelId = i;
            LevelData level = DataMgr.GetLevel(levelId);
            if (level != null) {
                GameObject icon = null;
                int iconId = level.icon;
                if (iconId != 0) {
                    int star = 0;
                    if (levelInfos.ContainsKey(levelId)) {
                        star = levelInfos[levelId].GetStar(hardType);
                    }
                    if (i == endLevelId) {
                        icon = NGUITools.AddChild(levelIcon, bossIconPrefabs);
                    }
                    else {
                        icon = NGUITools.AddChild(levelIcon, iconPrefabs);
                    }

                    NfLevelIcon iconScript = icon.GetComponent<NfLevelIcon>();
                    iconScript.level = this;
                    // A level counts as unlocked when its id is at most curActiveLevelId. From
                    // RefreshChapterUI that is the same value as the newLevelId field passed
                    // beside it.
                    iconScript.SetId(levelId, iconId, newLevelId, levelId <= curActiveLevelId, star, hardType);
                    if (currSelLevelId == levelId) {
                        iconScript.Select();
                    }
                    totalStar += star;
                }
                else {
                    if (curActiveLevelId == levelId) {
                        icon = NGUITools.AddChild(levelIcon, minIconPrefabs);
                        NfLevelIcon iconScript = icon.GetComponent<NfLevelIcon>();
                        iconScript.level = this;
                        iconScript.SetId(levelId, iconId, newLevelId, true, 0, hardType);
                        if (currSelLevelId == levelId) {
                            iconScript.Select();
                        }
                    }
                    else {
                        // Disabled icons get no NfLevelIcon setup. Those already behind the active
                        // level are dimmed to alpha 0.4.
                        icon = NGUITools.AddChild(levelIcon, disIconPrefabs);
                        if (levelId < curActiveLevelId) {
                            icon.GetComponent<UISprite>().alpha = 0.4f;
                        }
                    }

                }

                if (icon != null) {
                    // level.pos is a JSON [x, y] local position inside levelIcon, with z set to 0.
                    LitJson.JsonData json = LitJson.JsonMapper.ToObject(level.pos);
                    Vector3 pos = new Vector3((float)json[0], (float)json[1], 0);
                    icon.transform.localPosition = pos;
                }
            }
        }
    }

    /// <summary>
    /// Press and release are paired through the events hooked in Awake. The tip opens for the
    /// slot's item id and closes on release.
    /// </summary>
    void OnPressIcon(UiSingleEuip se, int itemid) {
        Tip.Create(itemid, Tip.TipType.TuiTu, se.gameObject);
    }

    void OnReslaseIcon(UiSingleEuip se, int itemid) {
        Tip.Close();
    }



    /// <summary>
    /// Public overload that redraws the level panel for the current selection.
    /// </summary>
    public void RefreshLevelUI() {
        RefreshLevelUI(currSelLevelId);
    }

    /// <summary>
    /// The saoDang state is refreshed first, then the old models are removed at once so they never
    /// share a frame with the new ones.
    /// </summary>
    protected virtual void RefreshLevelUI(int levelid) {
        RefreshSaoDang();

        foreach (GameObject obj in modelObjs) {
            GameObject.DestroyImmediate(obj);
        }

        LevelData level = DataMgr.GetLevel(levelid);
        if (level != null) {
            levelNameLabel.text = level.name;
            sceneImage.spriteName = level.image.ToString();
            LitJson.JsonData[] json = null;
            // Difficult shows twice the level's power, for example 6 shows as "12", with drops
            // from dropshow2 and the abilityHard hint. Simple shows the plain power with dropshow
            // and ability.
            if (hardType == FightHarder.Difficult) {
                c_power.text = (level.powers * 2).ToString();
                json = LitJson.JsonMapper.ToObject<LitJson.JsonData[]>(level.dropshow2);
                if(NfMainLevel.inst.zhandliTiShiValueStr != null)
                NfMainLevel.inst.zhandliTiShiValueStr.text = DataMgr.GetLevel(levelid).abilityHard.ToString();
            }
            else if (hardType == FightHarder.Simple) {
                c_power.text = level.powers.ToString();
                json = LitJson.JsonMapper.ToObject<LitJson.JsonData[]>(level.dropshow);
                if (NfMainLevel.inst.zhandliTiShiValueStr != null)
                    NfMainLevel.inst.zhandliTiShiValueStr.text = DataMgr.GetLevel(levelid).ability.ToString();
            }
            // The first json.Length slots get an item id and the rest are hidden. For example,
            // three drops leave two of the five slots hidden, and drops beyond the slot count are
            // not shown.
            List<Transform> trs = dropIconGrid.GetChildList();
            for (int i = 0; i < trs.Count; i++) {
                GameObject obj = trs[i].gameObject;
                if (i < json.Length) {
                    obj.SetActive(true);
                    UiSingleEuip comp = obj.GetComponent<UiSingleEuip>();
                    comp.InitDropData((int)json[i]);
                }
                else {
                    obj.SetActive(false);
                }
            }

            // Fixed places and Y rotations for up to three models, chosen by their index in
            // level.model. A fourth id would index past these arrays.
            Vector3[] vecs = new Vector3[] { new Vector3(1.57f, 0, -1.12f), new Vector3(0, 0, -0.63f), new Vector3(-1.87f, 0, -1.12f) };
            Vector3[] rots = new Vector3[] { new Vector3(0, 340, 0), new Vector3(0, 0, 0), new Vector3(0, 20, 0) };


            json = LitJson.JsonMapper.ToObject<LitJson.JsonData[]>(level.model);
            for (int i = 0; i < json.Length; i++) {
                int heroId = (int)json[i];
                HeroData jsdHero = DataMgr.GetHero(heroId);
                // A model that fails to load is skipped, but its index still uses up its place, so
                // the other models keep their spots.
                GameObject modelObj = CreateModel(jsdHero);
                if (modelObj == null)
                    continue;

                modelObj.transform.position = vecs[i];
                modelObj.transform.rotation = Quaternion.Euler(rots[i]);
                modelObjs.Add(modelObj);
            }

         

            RefreshNum(levelid);
        }

    }

    /// <summary>
    /// Only Difficult levels have a run count. It is 3 when there is no record or hardStar is 0,
    /// and the record's num otherwise. At 0 or below, the label switches string and the buy button
    /// appears.
    /// </summary>
    public void RefreshNum(int levelid) {
        if (hardType == FightHarder.Difficult) {
            int countNum = 3;
            if (levelInfos.ContainsKey(levelid)) {
                GameMgr.Level levelInfo = levelInfos[levelid];
                if (levelInfo.hardStar > 0)
                    countNum = levelInfos[levelid].num;
            }
            remainLabel.text = countNum <= 0 ? string.Format(DataMgr.GetString(-2082), countNum, 3) : string.Format(DataMgr.GetString(-2026), countNum, 3);
            buyNumBtn.gameObject.SetActive(countNum <= 0);

            RefreshSaoDang();
        }
    }

    /// <summary>
    /// Finds whichever panel exists by its hierarchy path, trying Easy first, and calls
    /// RefreshSaoDang by name. SendMessage reaches the protected method despite its access level.
    /// </summary>
    public static void UpdateSaoDang() {
        GameObject obj = GameObject.Find("UI Root/MainLevelWindow(Clone)/EasyLevelWindow");
        if (obj != null) {
            obj.SendMessage("RefreshSaoDang");
        } else {
            obj = GameObject.Find("UI Root/MainLevelWindow(Clone)/HardLevelWindow");
            if (obj != null) {
                obj.SendMessage("RefreshSaoDang");
            }
        }
    }

    /// <summary>
    /// Both saoDang buttons show only when four things hold: the selected level has a record, the
    /// player level reaches the openShaoDangBtn config, the level has at least SaoDanStarNum stars,
    /// and MaxSaoDangNum is above 0. Buttons not assigned are skipped.
    /// </summary>
    protected virtual void RefreshSaoDang() {
        RefreshSaoDangLable();
        if (levelInfos.ContainsKey(currSelLevelId)) {
            if (GameMgr.GamePlayer.LV >= (int)DataMgr.Config["openShaoDangBtn"] && levelInfos[currSelLevelId].GetStar(hardType) >= SaoDanStarNum && MaxSaoDangNum > 0) {
                if (saoDangBtn != null)
                    saoDangBtn.gameObject.SetActive(true);
                if (saoDangBtn10 != null) 
                    saoDangBtn10.gameObject.SetActive(true);
            } else {
                if (saoDangBtn != null)
                    saoDangBtn.gameObject.SetActive(false);
                if (saoDangBtn10 != null)
                    saoDangBtn10.gameObject.SetActive(false);
            }
        } else {
            if (saoDangBtn != null)
                saoDangBtn.gameObject.SetActive(false);
            if (saoDangBtn10 != null)
                saoDangBtn10.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns a model with idle playing, a uniform BagScale, the "lueduo" layer and the hero
    /// texture, sitting at the origin. The caller places it and keeps track of it.
    /// </summary>
    protected GameObject CreateModel(HeroData jsd) {
        GameObject modelObj;
        modelObj = DataMgr.InstantiateCharacter(jsd.Model);
        if (modelObj == null)
            return null;

        modelObj.animation.Play("idle");
        float scale = jsd.BagScale;
        modelObj.transform.localScale = new Vector3(scale, scale, scale);
        modelObj.transform.position = Vector3.zero;
        Helper.SetLayer(modelObj, "lueduo");
        Helper.ChangeTexture(modelObj, jsd.Tex);
        return modelObj;
    }

    /// <summary>
    /// Destroys the spawned models first, since they are not children of this panel, then destroys
    /// the panel itself.
    /// </summary>
    protected void OnClose() {
        foreach (GameObject obj in modelObjs) {
            Destroy(obj);
        }
        modelObjs.Clear();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Checks run in order: the CanEnterFightPVE flag, then power for one run, then on Difficult
    /// the remaining count, using the same default of 3 as RefreshNum. Only then are the level and
    /// difficulty stored in GameMgr for the formation window, which opens at the parent panel's
    /// depth.
    /// </summary>
    void OnEnter() {
        if (!Main.CanEnterFightPVE)
            return;

        if (!GameMgr.CheckPower(currSelLevelId, 1, hardType))
            return;
        if (hardType == FightHarder.Difficult) {
            int countNum = 3;
            if (levelInfos.ContainsKey(currSelLevelId)) {
                GameMgr.Level levelInfo = levelInfos[currSelLevelId];
                if (levelInfo.hardStar > 0)
                    countNum = levelInfos[currSelLevelId].num;
            }
            if (countNum <= 0) {
                Dialog.ShowBox(DataMgr.GetString(67));
                return;
            }
        }

        GameMgr.hardType = hardType;
        GameMgr.gameData.levelId = currSelLevelId;
        UiFormation.s_entryScene = UiFormation.entryScene.TUITU;
        // GetComponentInParent also searches this object itself, so a UIPanel here is used before
        // any ancestor.
        UiFormation.Create(gameObject.GetComponentInParent<UIPanel>().depth);
    }

    /// <summary>
    /// Asks for one run. With free FIGHTSWEEPTIMES left it opens the sweep window directly.
    /// Otherwise it opens a crystal confirmation only if crystals cover one ShaoDangCrystal price,
    /// and does nothing when they do not. Either path refreshes the buttons when the sweep reports
    /// back.
    /// </summary>
    void OnSaoDang() {
        if (!GameMgr.CheckPower(currSelLevelId, 1, hardType))
            return;
        if (GameMgr.GamePlayer.FIGHTSWEEPTIMES <= 0) {
            int needNum = (int)DataMgr.Config["ShaoDangCrystal"];
            if (GameMgr.GamePlayer.CRYSTAL >= needNum * 1) {
                TalsaRiaShopRefeshScript tmpCs = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.CrystalShaoDang, "1");
                tmpCs.OnClickSureDelegateEvent += (obj) => {
                    TalsaRiaFightSweepScript.Create(this, currSelLevelId, 1, hardType, (jsds) => {
                        RefreshSaoDang();
                    });
                };
            }
        } else {
            TalsaRiaFightSweepScript.Create(this, currSelLevelId, 1, hardType, (jsds) => {
                RefreshSaoDang();
            });
        }
    }

    /// <summary>
    /// Power is checked for num runs, while the paid path below charges and asks for MaxSaoDangNum
    /// runs.
    /// </summary>
    void OnSaoDang10() {
        // Sweep count is the free sweeps capped at MaxSaoDangNum, e.g. 15 free with a cap of 10
        // gives 10. With no free sweeps it falls back to MaxSaoDangNum, matching the paid path
        // below.
        int num = GameMgr.GamePlayer.FIGHTSWEEPTIMES > MaxSaoDangNum ? MaxSaoDangNum : GameMgr.GamePlayer.FIGHTSWEEPTIMES;
        num = num == 0 ? MaxSaoDangNum : num;
        if (!GameMgr.CheckPower(currSelLevelId, num, hardType))
            return;
        if (GameMgr.GamePlayer.FIGHTSWEEPTIMES <= 0) {
            int needNum = (int)DataMgr.Config["ShaoDangCrystal"];
            // For example, a price of 5 with a cap of 10 needs at least 50 crystals before the
            // confirmation appears.
            if (GameMgr.GamePlayer.CRYSTAL >= needNum * MaxSaoDangNum) {
                TalsaRiaShopRefeshScript tmpCs = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.CrystalShaoDang, MaxSaoDangNum.ToString());
                tmpCs.OnClickSureDelegateEvent += (obj) => {
                    TalsaRiaFightSweepScript.Create(this, currSelLevelId, MaxSaoDangNum, hardType, (jsds) => {
                        RefreshSaoDang();
                    });
                };
            }
        }
        else {
            TalsaRiaFightSweepScript.Create(this, currSelLevelId, num, hardType, (jsds) => {
                RefreshSaoDang();
            });
        }
    }

    /// <summary>
    /// On Simple this is the fixed SaoDanMaxNum. On Difficult it is the selected level's remaining
    /// num, or 0 with no record. Unlike RefreshNum, it does not check hardStar.
    /// </summary>
    int MaxSaoDangNum {
        get {
            if (hardType == FightHarder.Simple) {
                return SaoDanMaxNum;
            } else {
                if (!levelInfos.ContainsKey(currSelLevelId)) {
                    return 0;
                } else {
                    GameMgr.Level levelInfo = levelInfos[currSelLevelId];
                    return levelInfo.num;
                }
            }
        }
    }

    /// <summary>
    /// cishu always shows the free count. With none left, saoDanglabel picks its string by whether
    /// crystals cover price × MaxSaoDangNum. Otherwise it shows the free count capped at
    /// MaxSaoDangNum, the same number OnSaoDang10 uses.
    /// </summary>
    public void RefreshSaoDangLable() {
        cishu.text = string.Format(DataMgr.GetString(-2061), GameMgr.GamePlayer.FIGHTSWEEPTIMES);
        if (GameMgr.GamePlayer.FIGHTSWEEPTIMES <= 0) {
            int needNum = (int)DataMgr.Config["ShaoDangCrystal"];
            if (GameMgr.GamePlayer.CRYSTAL < needNum * MaxSaoDangNum) {
                saoDanglabel.text = string.Format(DataMgr.GetString(-2060));
            }
            else {
                saoDanglabel.text = string.Format(DataMgr.GetString(5450)); ;
            }
        }
        else {
            saoDanglabel.text = string.Format(DataMgr.GetString(-2062), GameMgr.GamePlayer.FIGHTSWEEPTIMES > MaxSaoDangNum ? MaxSaoDangNum : GameMgr.GamePlayer.FIGHTSWEEPTIMES);
        }

    }

    /// <summary>
    /// No lower bound is checked here, because the left button is hidden at chapter 1. If
    /// UpdateChapter finds no chapter, the lowered id stays but nothing is redrawn.
    /// </summary>
    void OnLeft() {
        currSelChapterId--;
        UpdateChapter();
    }

    /// <summary>
    /// The next chapter must exist and the player level must meet its playerlv. On Simple, when
    /// easySelLevelId is the last level of the chapter holding EasyNewLevelId-1, newLevelId moves
    /// one past it so RefreshChapterUI can reach the new chapter.
    /// </summary>
    void OnRight() {
        ChapterData nextChapter = DataMgr.GetChapter(currSelChapterId + 1);
        if (nextChapter == null)
            return;

        int chapterNeedLv = nextChapter.playerlv;
        if (chapterNeedLv > GameMgr.GamePlayer.LV) {
            Dialog.ShowBox(string.Format(DataMgr.GetString(-2025), chapterNeedLv));
            return;
        }
						
		if (hardType == FightHarder.Simple)
		{
			int topPassChapterLevelId = DataMgr.GetLasatChapterLevelIdByLevelId(GameMgr.GamePlayer.EasyNewLevelId - 1);
			if (GameMgr.easySelLevelId == topPassChapterLevelId)
			{
				newLevelId = GameMgr.easySelLevelId + 1;
			}  
		}			
        

        if (hardType == FightHarder.Difficult) {
            // This local hides the newLevelId field. The furthest chapter allowed is the chapter
            // of EasyNewPassLevelId, minus one unless that level is its chapter's last. For
            // example, level 15 in chapter [11,20] allows chapter 1 at most.
            int newLevelId = GameMgr.GamePlayer.EasyNewPassLevelId;
            int newIdChapterId = DataMgr.GetChapterIdOfLevel(newLevelId);
            int temp = newIdChapterId;
            ChapterData newIdChapter = DataMgr.GetChapter(newIdChapterId);
            if (newIdChapter != null) {
                LitJson.JsonData json2 = LitJson.JsonMapper.ToObject(newIdChapter.level);
                int levelId3 = (int)json2[1];
                if (newLevelId < levelId3) {
                    temp--;
                }
            }
            if (currSelChapterId + 1 > temp) {
                Dialog.ShowBox(string.Format(DataMgr.GetString(-2233), currSelChapterId + 1));
                return;
            }
        }

        currSelChapterId++;
        UpdateChapter();

    }

    /// <summary>
    /// Selects the chapter's last level when progress is past it, else the newest level. For
    /// example, chapter [1,10] with newest 14 selects 10, and with newest 7 selects 7. The
    /// newLevelId field is left as it is for RefreshChapterUI.
    /// </summary>
    void UpdateChapter() {
        ChapterData chapter = DataMgr.GetChapter(currSelChapterId);
        if (chapter != null) {
            LitJson.JsonData json = LitJson.JsonMapper.ToObject(chapter.level.ToString());
            int newIdLevelId = GameMgr.GamePlayer.GetNewLevelId(hardType);
            int lastLevelId = (int)json[1];
            if (newIdLevelId > lastLevelId) {
                currSelLevelId = lastLevelId;
            }
            else {
                currSelLevelId = newIdLevelId;
            }
            RefreshChapterUI(currSelChapterId);
        }
    }

    /// <summary>
    /// Public so icons can reach it through the level reference set in RefreshLevelIcons. The
    /// choice is also stored in GameMgr, so UpdataLevelUIData and OnEnable pick it up again.
    /// </summary>
    public void SelLevel(int levelid, NfLevelIcon li) {
        if (selector == li)
            return;
        if (selector != null) {
            selector.Diselect();
        }
        selector = li;
        currSelLevelId = levelid;
        GameMgr.SetSelLevelId(hardType, currSelLevelId);
        RefreshLevelUI(levelid);
    }

    /// <summary>
    /// Reads levelInfos[currSelLevelId] directly. On confirm it sets that level's num back to 3 in
    /// the shared record, redraws the count and label, and records the crystal use.
    /// </summary>
    void OnBuyNum() {
        TalsaRiaShopRefeshScript tmpCs = TalsaRiaShopRefeshScript.CreatePve(currSelLevelId, levelInfos[currSelLevelId].buynum);
        tmpCs.OnClickSureDelegateEvent += (obj) => {
            levelInfos[currSelLevelId].num = 3;
            RefreshNum(currSelLevelId);
            RefreshSaoDangLable();
            StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.TollGetCount, obj.useNum);
        };
    }

	
}
