/*
 * Drives a level map scene in which level ids start at 1 and every per-level array is indexed from
 * 0, so id n maps to slot n-1. Start wires the back, info and reset buttons, then Refsh rebuilds
 * every level's flag, hero model or chest, name label and highlight effects and registers touch
 * handlers through initTouch; initCameraPos then places the camera at the preset of the level that
 * GetLastWinGuanKa returns. Touching an unwon level tweens the camera to its preset, and when the
 * tween ends TouchMoveCameraOver opens an enemy panel; closing that panel tweens the camera back.
 * Touching a won level whose chest is unclaimed plays the chest-opening animation and, 0.2 seconds
 * later, sends "fightopenbox". A confirmed reset sends "fightreset", reloads GameMgr.zhanChang
 * from the reply and reruns Refsh and initCameraPos. selectLevel and the saved camera pose,
 * lastPos and lastVec3, carry state between a touch, the tween callback and the return move.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
public class NfZhanChangZGScene : MonoBehaviour {


	public GameObject[] zhanChangBtn;
    public GameObject[] qizhiImage;
    public Animation[] allAnimations;
    public GameObject[] allBaoXiangs;
 	public GameObject[] allHeroModel;
    /// <summary>
    /// Hero models created by CreateModel, one slot per level; Refsh destroys them before it
    /// rebuilds, so they can be reloaded without piling up.
    /// </summary>
    private GameObject[] allHeroModelIns = new GameObject[10];
    /// <summary>
    /// Chest clones that are still unclaimed, indexed by level id minus 1; allocated lazily with
    /// ten slots on the first unclaimed chest and read by HandleTouchBtn to play the opening
    /// animation.
    /// </summary>
    private GameObject[] allBaoXiangsEff;
    public GameObject[] heroName;
    public UIButton BackBtn;
    public UIButton resetBtn;
    public UIButton infoBtn;
    float cameraX = 0.0f;
    float cameraY = 0.0f;
    float cameraZ = 0.0f;
    public Transform firstTouchTransform = null;
    ZhanChangMapScript mapScript = null;
    /// <summary>
    /// Level id (1-based) of the last touched level; reqBoxInfo, TouchMoveCameraOver and
    /// HandleOnCloseDelegateEvent all read it after HandleTouchBtn sets it.
    /// </summary>
    int selectLevel = 0;
    /// <summary>
    /// Highlight effects for up to two next levels: slot 1 is used only when a branch level opens
    /// both of its paths. ClearAllGuankaEff empties them.
    /// </summary>
    GameObject[] playZhanChangEff = new GameObject[2];
    /// <summary>
    /// Arrow effects, filled in the same slot order as playZhanChangEff and destroyed by
    /// ClearAllJiantouEff.
    /// </summary>
    GameObject[] playJiantou = new GameObject[2];
    /// <summary>
    /// Camera rotation (Euler angles) and position saved just before a forward move, so the return
    /// move in MoveCamera can restore them.
    /// </summary>
    Vector3 lastVec3;
    Vector3 lastPos;
    void Awake()
    {
        mapScript = null;
        // Adds the activity refresh component only when GameMgr.EveryDayOpenUi is none, and
        // records that one is present.
        if (GameMgr.EveryDayOpenUi == GameMgr.BarrierOpenExperience.none)
        {
            gameObject.AddComponent<TalsaRiaActivityFreshScript>();
            GameMgr.IsHaveEveryDayActivity = true;
        }
    }
    /// <summary>
    /// Builds the visuals for one level id; a level with no entry in infoList is shown as a fresh
    /// record that is neither won nor has its chest claimed.
    /// </summary>
    void initGuanka(int index)
    {
        ZhanChang.ZhanChangGuanKaInfo info = null;
        if (GameMgr.zhanChang.infoList.ContainsKey(index))
        {
            info = GameMgr.zhanChang.infoList[index];
            initGuanKaShow(index, info);
        }
        else
        {
            info = new ZhanChang.ZhanChangGuanKaInfo();
            info.id = index;
            info.isWin = false;
            info.isGetBox = false;
            initGuanKaShow(index, info);
        }
    }
    /// <summary>
    /// Unwon levels play "idle2", get the zc_qib flag material and load their hero model. Won
    /// levels play "idle1", get zc_qia, hide the hero placeholder and, only if the chest is
    /// unclaimed, get a chest clone.
    /// </summary>
    void initGuanKaShow(int index,ZhanChang.ZhanChangGuanKaInfo info)
    {
        if (info.isWin == false)
        {
            allAnimations[index-1].animation.Play("idle2");
            SkinnedMeshRenderer mr = allAnimations[index - 1].GetComponentInChildren<SkinnedMeshRenderer>();
            mr.material = LoadQiCaiZhiQiu(false);
            // showHeroId is indexed the same 0-based way as the other per-level arrays.
            HeroData hd = DataMgr.GetHero(GameMgr.zhanChang.showHeroId[index-1]);
            StartCoroutine(CreateModel(hd,index-1));
        }
        else
        {
            allAnimations[index-1].animation.Play("idle1");
            SkinnedMeshRenderer mr = allAnimations[index - 1].GetComponentInChildren<SkinnedMeshRenderer>();
            mr.material = LoadQiCaiZhiQiu(true);
            allHeroModel[index - 1].SetActive(false);
            // baoxiangInst serves only as a template: AddChild clones it under the chest anchor,
            // and the template is destroyed afterwards whether or not a clone was made.
            GameObject baoxiangInst = DataMgr.InstantiateCharacter("Characters/baoxiang/baoxiang_zc");
            baoxiangInst.transform.localPosition = allBaoXiangs[index - 1].transform.localPosition;
            if (info.isGetBox == false)
            {
                GameObject childObject = NGUITools.AddChild(allBaoXiangs[index - 1], baoxiangInst);
                childObject.animation.Play("zcidle");
                if (allBaoXiangsEff == null)
                {
                    allBaoXiangsEff = new GameObject[10];
                }
                allBaoXiangsEff[index - 1] = childObject;
            }
            DestroyImmediate(baoxiangInst);
        }
    }
    /// <summary>
    /// Hides every level's name label; callers then reactivate only the label of the highlighted
    /// level.
    /// </summary>
    void CloseAllTitle()
    {
        for (int i = 0; i < heroName.Length; i++)
        {
            heroName[i].SetActive(false);
        }
    }
    /// <summary>
    /// Handler for the map overlay's button event, which passes a 0-based index. The camera jumps
    /// only when level index+1 exists in infoList and is won; otherwise nothing happens.
    /// </summary>
    void OnChangeMapCarma(int index)
    {

        if (!GameMgr.zhanChang.infoList.ContainsKey(index+1))
        {
            return;        
        }
        ZhanChang.ZhanChangGuanKaInfo info = GameMgr.zhanChang.infoList[index + 1];
        
        if (!info.isWin)
        {
            return;        
        }
        mapScript.SetOpenHightImage(index+1);
        // The position tweens over 0.3 seconds while the rotation below is snapped at once.
        TweenPosition.Begin(gameObject, 0.3f, DataMgr.zhanChangCamera[index].position);
        // Setting eulerAngles overwrites all four components, so the all-zero starting quaternion
        // has no effect on the result.
        Quaternion q = new Quaternion(0, 0, 0, 0);
        q.eulerAngles = DataMgr.zhanChangCamera[index].direction;
        gameObject.transform.localRotation = q;
    }
    /// <summary>
    /// Rebuilds the whole map from GameMgr.zhanChang; it runs on Start and again after a reset. Old
    /// effects, models and chest clones are removed first so a second call does not duplicate them.
    /// </summary>
    void Refsh()
    {
        for (int i = 0; i < heroName.Length; i++)
        {
            // Won levels clear their name label; unwon or unrecorded levels show NAME and TITLE
            // from levelList at the same 0-based slot.
            if (GameMgr.zhanChang.infoList.ContainsKey(i + 1))
            {
                if (GameMgr.zhanChang.infoList[i+1].isWin)
                {
                    heroName[i].GetComponent<HeadName>().Reset();
                }
                else
                {
                    heroName[i].GetComponent<HeadName>().Set(GameMgr.zhanChang.levelList[i].NAME, GameMgr.zhanChang.levelList[i].TITLE);
                }
            }
            else
            {
                heroName[i].GetComponent<HeadName>().Set(GameMgr.zhanChang.levelList[i].NAME, GameMgr.zhanChang.levelList[i].TITLE);
            }
        }
        // The labels were just filled, but all of them stay hidden until the highlight code below
        // shows the one it needs.
        CloseAllTitle();
        // The map overlay is created once; on later refreshes it is only reset. Removing before
        // adding keeps exactly one subscription of OnChangeMapCarma.
        if (mapScript == null)
        {
            mapScript = ZhanChangMapScript.Create();
            mapScript.OnTouchMapBtnEvent -= OnChangeMapCarma;
            mapScript.OnTouchMapBtnEvent += OnChangeMapCarma;
        }
        else
        {
            mapScript.Reset();
        }

        ClearAllGuankaEff();
        ClearAllJiantouEff();
        foreach (GameObject obj in allHeroModelIns)
        {
            if (obj != null)
            {
                DestroyImmediate(obj);
            }
        }
        // Placeholders deactivated for won levels in a previous pass are reactivated so that
        // initGuanKaShow can decide afresh.
        foreach (GameObject obj in allHeroModel)
        {
            obj.SetActive(true);
        }
        // Removes the first chest clone under each anchor, the one initGuanKaShow added, so the
        // rebuild can add a new one.
        foreach (GameObject obj in allBaoXiangs)
        {
            if (obj.transform.childCount != 0)
            {
                GameObject childBox = obj.transform.GetChild(0).gameObject;
                if (childBox != null)
                {
                    DestroyImmediate(childBox);
                }
            }
        }    
        int lastWinIndex = GameMgr.zhanChang.GetLastWinGuanKa();
        // Levels 1, 4 and 7 are branch points whose next levels are id+1 and id+3, so
        // CreateDoubleEff may mark two buttons. Every other level marks a single button.
        switch (lastWinIndex)
        {
	  		case 1:
	  		case 4:
	  		case 7:
                    CreateDoubleEff(lastWinIndex);
	                break;
			default:
                Quaternion lastQ = new Quaternion(0, 0, 0, 0);
                lastQ.eulerAngles =new Vector3(90,0,0);
                GameObject zhanchangEff = CreateZhanChangEff();

                // If the last level is not yet won, the highlight sits on its own button (slot
                // lastWinIndex-1) with no arrow. If it is won, highlight and arrow go on the next
                // button, slot lastWinIndex; for example, won level 5 marks slot 5, which is level
                // 6. Level 10 gets no next marker.
                if (GameMgr.zhanChang.infoList[lastWinIndex].isWin == false)
                {
                    GameObject parent = Helper.FindObject(zhanChangBtn[lastWinIndex - 1], "zc_dz");
                    GameObject eff = NGUITools.AddChild(parent, zhanchangEff);
                    eff.transform.localRotation = lastQ;
                    eff.transform.localPosition = new Vector3(0, 0, 0.1f);
                    playZhanChangEff[0] = eff;
                    CloseAllTitle();
                    heroName[lastWinIndex - 1].SetActive(true);
                }
                else if (lastWinIndex != 10)
                {
                    GameObject parent = Helper.FindObject(zhanChangBtn[lastWinIndex], "zc_dz");
                    GameObject eff = NGUITools.AddChild(parent, zhanchangEff);
                    eff.transform.localRotation = lastQ;
                    eff.transform.localPosition = new Vector3(0, 0, 0.1f);
                    playZhanChangEff[0] = eff;
                    GameObject jiantouEff = CreateJianTouEff();
                    GameObject jiantouEffIns = NGUITools.AddChild(parent, jiantouEff);
                    playJiantou[0] = jiantouEffIns;
                    jiantouEffIns.transform.localRotation = lastQ;
                    CloseAllTitle();
                    heroName[lastWinIndex].SetActive(true);
                }
                // Only the clones are kept; the loaded effect used as their template is destroyed
                // here.
                DestroyImmediate(zhanchangEff);
	  		break;
        }
		for (int i = 1; i <= zhanChangBtn.Length; i++) {
			        initGuanka(i);
		}
        // Handlers are cleared before initTouch registers the currently reachable buttons, so
        // buttons from an earlier state stop responding.
        UI3DButton.Clear();
        initTouch();
    }

    /// <summary>
    /// Registers HandleTouchBtn, with a level id as its parameter, on the buttons the player may
    /// touch now. A level that is not won yet gets its own button. A won branch level (1, 4 or 7)
    /// gets id+1 and/or id+3 depending on which ids are in infoList, or both when neither or both
    /// are present. Any other won level gets the next id, clamped at 10 on button slot 9.
    /// HaveSameHandler skips buttons that are already registered.
    /// </summary>
    void initTouch()
    {
        int lastWinIndex = GameMgr.zhanChang.GetLastWinGuanKa();
        if (GameMgr.zhanChang.infoList.ContainsKey(lastWinIndex) == false)
        {
            return;
        }
        ZhanChang.ZhanChangGuanKaInfo info = GameMgr.zhanChang.infoList[lastWinIndex];
        if (info.isWin == false)
        {
            if (UI3DButton.HaveSameHandler(zhanChangBtn[lastWinIndex - 1]) == false)
            {
                UI3DButton.Add(zhanChangBtn[lastWinIndex - 1], HandleTouchBtn, lastWinIndex);
            }
        }
        else
        {
            if (lastWinIndex == 1 || lastWinIndex == 4 || lastWinIndex == 7)
            {
                // Example: won level 4 with entry 5 present and entry 7 absent registers only
                // button slot 4 for level 5.
                if (GameMgr.zhanChang.infoList.ContainsKey(lastWinIndex + 1) == true && GameMgr.zhanChang.infoList.ContainsKey(lastWinIndex + 3) == false)
                {
                    if (UI3DButton.HaveSameHandler(zhanChangBtn[lastWinIndex]) == false)
                    {
                        UI3DButton.Add(zhanChangBtn[lastWinIndex], HandleTouchBtn, lastWinIndex+1);
                    }
                }
                else if (GameMgr.zhanChang.infoList.ContainsKey(lastWinIndex + 1) == false && GameMgr.zhanChang.infoList.ContainsKey(lastWinIndex + 3) == true)
                {
                    if (UI3DButton.HaveSameHandler(zhanChangBtn[lastWinIndex+2]) == false)
                    {
                        UI3DButton.Add(zhanChangBtn[lastWinIndex+2], HandleTouchBtn, lastWinIndex + 3);
                    }
                }
                else
                {
                    if (UI3DButton.HaveSameHandler(zhanChangBtn[lastWinIndex]) == false)
                    {
                        UI3DButton.Add(zhanChangBtn[lastWinIndex], HandleTouchBtn, lastWinIndex + 1);
                    }
                    if (UI3DButton.HaveSameHandler(zhanChangBtn[lastWinIndex+2]) == false)
                    {
                        UI3DButton.Add(zhanChangBtn[lastWinIndex+2], HandleTouchBtn, lastWinIndex + 3);
                    }
                }
            }
            else
            {
                if (UI3DButton.HaveSameHandler(zhanChangBtn[lastWinIndex >= 10 ? 9 : lastWinIndex]) == false)
                {
                    UI3DButton.Add(zhanChangBtn[lastWinIndex >= 10 ? 9 : lastWinIndex], HandleTouchBtn, lastWinIndex + 1 > 10 ? 10 : lastWinIndex + 1);
                }
            }
        }
        // An unclaimed chest keeps the level's own button touchable, so the chest can be opened
        // even after the next level is opened.
        if (info.isGetBox == false)
        {
            if (UI3DButton.HaveSameHandler(zhanChangBtn[lastWinIndex - 1]) == false)
            {
                UI3DButton.Add(zhanChangBtn[lastWinIndex - 1], HandleTouchBtn, lastWinIndex);
            }
        }

        // Repeats the single next-level registration for non-branch levels other than 10 once the
        // chest is claimed; HaveSameHandler prevents a second registration.
        if (info.isWin == true && info.isGetBox == true && lastWinIndex != 1 && lastWinIndex != 4 && lastWinIndex != 7 && lastWinIndex != 10)
        {
            if (UI3DButton.HaveSameHandler(zhanChangBtn[lastWinIndex]) == false)
            {
                UI3DButton.Add(zhanChangBtn[lastWinIndex],HandleTouchBtn,lastWinIndex+1);
            }
        }

    }
    void HandleTouchInfoBtn()
    {
        ZGInfoPanelScript.Create();
    }
    /// <summary>
    /// With no resets left, a message dialog is shown. Otherwise a confirm panel opens, and a
    /// confirmed reset sends "fightreset" and rebuilds the scene from the reply.
    /// </summary>
    void HandleTouchResetBtn()
    {
        if (GameMgr.zhanChang.resetNum <= 0)
        {
            Dialog.ShowBox(DataMgr.GetString(-2072));
        }
        else 
        {
            ZGResetPanelScript panel = ZGResetPanelScript.Create();
            panel.OnResultEvent += delegate(bool sure)
            {
                if (sure == false)
                {
                    return;
                }
                JsonData jd = Helper.GetNewJsonWithPlayerId();

                Message.SendCompress("fightreset", jd, delegate(JsonData jsd2)
                {
                    if (Helper.CheckBackMessageError(jsd2))
                    {
                        // Init must run before Refsh and initCameraPos, because both read
                        // GameMgr.zhanChang; the reset count label and the saved ZhanChang
                        // formation are then updated.
                        GameMgr.zhanChang.Init(jsd2);
                        Refsh();
                        initCameraPos();
                        resetBtn.GetComponentInChildren<UILabel>().text = string.Format(DataMgr.GetString(-2073), GameMgr.zhanChang.resetNum);
                        UiFormation.DelFormation(UiFormation.entryScene.ZhanChang);
                    }
                    else
                    {
                        int errorCode = Helper.GetErrorId(jsd2);
                        Dialog.ShowBox(DataMgr.GetString(errorCode));
                    }
                });
            };
        }
    }
    /// <summary>
    /// Button handlers are attached once here; the reset label shows the current resetNum through a
    /// format string.
    /// </summary>
    void Start()
    {
        GameMgr.SetAlreadyOpenUi(GameMgr.BarrierOpenExperience.ZhanChang);
        TalsaRiaMainIconscripts.Create();

        EventDelegate.Add(BackBtn.onClick, HandleBack2ZhuCheng);
        EventDelegate.Add(infoBtn.onClick, HandleTouchInfoBtn);
        EventDelegate.Add(resetBtn.onClick, HandleTouchResetBtn);
        infoBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(-2074);
        resetBtn.GetComponentInChildren<UILabel>().text = string.Format(DataMgr.GetString(-2073), GameMgr.zhanChang.resetNum);
        Refsh();
        // Marks the fight type for this scene; HandleBack2ZhuCheng sets it back to PVE on leaving.
        GameMgr.s_fightType = FightType.ZhanChang;
        initCameraPos();
    }
    /// <summary>
    /// Places the camera without a tween at the preset of the last reached level. A value above the
    /// button count is clamped, so with 10 buttons a result of 11 uses preset slot 9.
    /// </summary>
    void initCameraPos()
    {
        int lastWinIndex = GameMgr.zhanChang.GetLastWinGuanKa();
        if (lastWinIndex > zhanChangBtn.Length)
        {
            lastWinIndex = zhanChangBtn.Length;
        }
        this.gameObject.transform.localPosition = DataMgr.zhanChangCamera[lastWinIndex - 1].position;
        Quaternion q = new Quaternion(0, 0, 0, 0);
        q.eulerAngles = DataMgr.zhanChangCamera[lastWinIndex - 1].direction;

        this.gameObject.transform.localRotation = q;
    }
    /// <summary>
    /// Places highlight and arrow effects for a branch level (index 1, 4 or 7). If the level is
    /// won, the markers go on the button for id+1 (slot index), the button for id+3 (slot index+2),
    /// or both, chosen by which of those ids infoList holds. If it is not won, they go on its own
    /// button.
    /// </summary>
    void CreateDoubleEff(int index)
    {
        Quaternion lastQ = new Quaternion(0, 0, 0, 0);
        lastQ.eulerAngles = new Vector3(90, 0, 0);
        GameObject jiantou = CreateJianTouEff();
        // The arrow prefab is loaded once and cloned for every marker placed below.
        if (GameMgr.zhanChang.infoList[index].isWin)
        {
            GameObject zhanchangEff = CreateZhanChangEff();
            #region first
            if (index == 1 || index == 4 || index == 7)
            {
                if (GameMgr.zhanChang.infoList.ContainsKey(index + 1) == true && GameMgr.zhanChang.infoList.ContainsKey(index + 3) == false)
                {
                    GameObject parent = Helper.FindObject(zhanChangBtn[index], "zc_dz");
                    GameObject eff = NGUITools.AddChild(parent, zhanchangEff);
                    GameObject jiantouEffIns = NGUITools.AddChild(parent, jiantou);
                    playJiantou[0] = jiantouEffIns;
                    jiantouEffIns.transform.localRotation = lastQ;
                    eff.transform.localPosition = new Vector3(0, 0, 0.1f);
                    eff.transform.localRotation = lastQ;
                    
                    playZhanChangEff[0] = eff;
                    CloseAllTitle();
                    heroName[index].SetActive(true);
                    DestroyImmediate(zhanchangEff);
                }
                else if (GameMgr.zhanChang.infoList.ContainsKey(index + 1) == false && GameMgr.zhanChang.infoList.ContainsKey(index + 3) == true)
                {
                    // Only the id+3 path exists, so the id+3 button gets the markers in slot 0 and
                    // the first loaded highlight template is not cloned.
                    GameObject childzhanchangEff = CreateZhanChangEff();
                    GameObject childParent = Helper.FindObject(zhanChangBtn[index + 2], "zc_dz");
                    GameObject childEff = NGUITools.AddChild(childParent, childzhanchangEff);
                    GameObject jiantouEffIns = NGUITools.AddChild(childParent, jiantou);
                    childEff.transform.localRotation = lastQ;
                    playZhanChangEff[0] = childEff;
                    playJiantou[0] = jiantouEffIns;
                    jiantouEffIns.transform.localRotation = lastQ;
                    childEff.transform.localPosition = new Vector3(0, 0, 0.1f);
                    DestroyImmediate(childzhanchangEff);
                    CloseAllTitle();
                    heroName[index + 2].SetActive(true);
                }
                else
                {
                    // Both paths are marked: the id+1 button fills slot 0 and the id+3 button
                    // fills slot 1; both name labels are shown.
                    CloseAllTitle();
                    GameObject parent = Helper.FindObject(zhanChangBtn[index], "zc_dz");
                    GameObject eff = NGUITools.AddChild(parent, zhanchangEff);
                    GameObject jiantouEffIns = NGUITools.AddChild(parent, jiantou);
                    playJiantou[0] = jiantouEffIns;
                    jiantouEffIns.transform.localRotation = lastQ;
                    eff.transform.localPosition = new Vector3(0, 0, 0.1f);
                    heroName[index].SetActive(true);
                    eff.transform.localRotation = lastQ;
                    playZhanChangEff[0] = eff;
                
                    GameObject childzhanchangEff = CreateZhanChangEff();
                    GameObject childParent = Helper.FindObject(zhanChangBtn[index + 2], "zc_dz");
                    GameObject childEff = NGUITools.AddChild(childParent, childzhanchangEff);
                    GameObject jiantouEffIns2 = NGUITools.AddChild(childParent, jiantou);
                    childEff.transform.localRotation = lastQ;
                    playZhanChangEff[1] = childEff;
                    playJiantou[1] = jiantouEffIns2;
                    jiantouEffIns2.transform.localRotation = lastQ;
                    childEff.transform.localPosition = new Vector3(0, 0, 0.1f);
                    DestroyImmediate(zhanchangEff);
                    DestroyImmediate(childzhanchangEff);
                    heroName[index + 2].SetActive(true);
                }
            }
            else
            {
                CloseAllTitle();
                GameObject parent = Helper.FindObject(zhanChangBtn[index], "zc_dz");
                GameObject eff = NGUITools.AddChild(parent, zhanchangEff);
                GameObject jiantouEffIns = NGUITools.AddChild(parent, jiantou);
                playJiantou[0] = jiantouEffIns;
                jiantouEffIns.transform.localRotation = lastQ;
                eff.transform.localPosition = new Vector3(0, 0, 0.1f);
                heroName[index].SetActive(true);
                eff.transform.localRotation = lastQ;
                playZhanChangEff[0] = eff;

                GameObject childzhanchangEff = CreateZhanChangEff();
                GameObject childParent = Helper.FindObject(zhanChangBtn[index + 2], "zc_dz");
                GameObject childEff = NGUITools.AddChild(childParent, childzhanchangEff);
                GameObject jiantouEffIns2 = NGUITools.AddChild(childParent, jiantou);
                childEff.transform.localRotation = lastQ;
                playZhanChangEff[1] = childEff;
                playJiantou[1] = jiantouEffIns2;
                jiantouEffIns2.transform.localRotation = lastQ;
                childEff.transform.localPosition = new Vector3(0, 0, 0.1f);
                DestroyImmediate(zhanchangEff);
                DestroyImmediate(childzhanchangEff);
                heroName[index + 2].SetActive(true);
            }
            #endregion
        }
        else
        {
            GameObject zhanchangEff = CreateZhanChangEff();
            GameObject parent = Helper.FindObject(zhanChangBtn[index-1], "zc_dz");
            GameObject eff = NGUITools.AddChild(parent, zhanchangEff);
            GameObject jiantouEffIns = NGUITools.AddChild(parent, jiantou);
            eff.transform.localRotation = lastQ;
            eff.transform.localPosition = new Vector3(0, 0, 0.1f);
            playZhanChangEff[0] = eff;
            playJiantou[0] = jiantouEffIns;
            jiantouEffIns.transform.localRotation = lastQ;
            DestroyImmediate(zhanchangEff);
            CloseAllTitle();
            heroName[index-1].SetActive(true);
        }
    }
    /// <summary>
    /// Loads the highlight effect; callers clone it with NGUITools.AddChild and then destroy the
    /// returned object.
    /// </summary>
    GameObject CreateZhanChangEff()
    {
        return EffectMgr.Load("Effects/eff_zhanchang/eff_zhanchang");
    }
    GameObject CreateJianTouEff()
    {
        Quaternion lastQ = new Quaternion(0, 0, 0, 0);
        lastQ.eulerAngles = new Vector3(0, 0, 0);
        GameObject jiantouEff = DataMgr.LoadEffectRes("Effects/eff_zhanchang/zhanchang_jiantou");
        return jiantouEff;
    }
    /// <summary>
    /// Chooses the flag material by result: zc_qia for won, zc_qib for not won.
    /// </summary>
    Material LoadQiCaiZhiQiu(bool isWin)
    {
        if (isWin == false)
        {
            return Resources.Load("Scenes/Materials/zc_qib") as Material;
        }
        else
        {
            return Resources.Load("Scenes/Materials/zc_qia") as Material;
        }
    }
    /// <summary>
    /// Coroutine that waits for the hero's asset request, then instantiates the model on layer 0,
    /// applies a uniform BagScale and the hero texture, stores it for later cleanup, and parents it
    /// under the level's placeholder with zeroed local position and rotation.
    /// </summary>
    private IEnumerator CreateModel(HeroData jd, int index)
    {
        AssetBundleRequest resq = DataMgr.LoadCharacterResAsync(jd.Model);
        yield return resq;
        GameObject m_modelObj = Instantiate(resq.asset) as GameObject;
        Helper.SetLayer(m_modelObj, 0);
        m_modelObj.transform.position = Vector3.zero;
        float scale = jd.BagScale;
        m_modelObj.transform.localScale = new Vector3(scale, scale, scale);
        ChangeTex(m_modelObj, jd);
        allHeroModelIns[index] = m_modelObj;
        Transform t = m_modelObj.transform;
        // The model is reparented after its world position has been set, and its local pose is
        // then reset, so it sits exactly on the placeholder.
        t.parent = allHeroModel[index].transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
    }
    private void ChangeTex(GameObject obj, HeroData jd)
    {
        Helper.ChangeTexture(obj, jd.Tex);
    }
    void HandleBack2ZhuCheng()
    {
        GameMgr.s_fightType = FightType.PVE;
        GameMgr.LoadLevel("DaTing", true);
    }
    /// <summary>
    /// Entry point for touches registered in initTouch; param is a level id. While some chest is
    /// unclaimed, only the level that GetFirstBoxLevelId returns can be touched, and any other
    /// touch shows a message.
    /// </summary>
    void HandleTouchBtn(object param)
    {
        ZhanChang.ZhanChangGuanKaInfo info = null;
        if (GameMgr.zhanChang.infoList.ContainsKey((int)param))
        {
            info = GameMgr.zhanChang.infoList[(int)param];
        }
        #region judge
        if (GameMgr.zhanChang.HaveNoGetBox() && GameMgr.zhanChang.GetFirstBoxLevelId() != (int)param)
        {
            Dialog.ShowBox(DataMgr.GetString(-2071));
            return;
        }        
        if (info == null)
        {
            info = new ZhanChang.ZhanChangGuanKaInfo();
            info.id = (int)param;
            info.isWin = false;
            info.isGetBox = false;
        }
        #endregion
        selectLevel = (int)param;
        if (info.isWin == false)
        {
            // An unwon level moves the camera forward with the callback enabled, so the enemy
            // panel opens once the camera arrives.
            selectLevel = (int)param;
            MoveCamera((int)param, false, true);
            return;
        }
        if (info.isGetBox == false)//播放动画
        {
            allBaoXiangsEff[(int)param - 1].animation.Play("zcdakai");
            // The delay gives the "zcdakai" animation time to play before the request; reqBoxInfo
            // reads selectLevel, which was set above.
            Invoke("reqBoxInfo",0.2f);
        }
        
    }
    /// <summary>
    /// Asks the server to open the chest of selectLevel. On success the button loses its handler,
    /// the chest anchor is hidden, the local record is marked claimed, and a reward panel is shown;
    /// player icons and bags are updated from the same reply.
    /// </summary>
    void reqBoxInfo()
    {
        // The record is read before the request so that the callback updates the same shared entry
        // in infoList.
        ZhanChang.ZhanChangGuanKaInfo info = GameMgr.zhanChang.infoList[selectLevel];
        JsonData jd = Helper.GetNewJsonWithPlayerId();
        jd["level"] = selectLevel;
        Message.Send("fightopenbox", jd, delegate(JsonData jsd)
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                UI3DButton.Remove(zhanChangBtn[selectLevel - 1]);
                allBaoXiangs[selectLevel - 1].SetActive(false);
                info.isGetBox = true;
                List<ItemReward> itemRewardList = DataMgr.GetRewardDataFromJson(jsd["reward"], false);
                TalsaRiaIsGetTaskRewardScript nu = TalsaRiaIsGetTaskRewardScript.Create(itemRewardList, true);
                // Two callbacks are chained on the reward panel: each receives a continuation p
                // and calls it when it finishes its own work. The second reports gold gained from
                // "gamecoin" when that amount is positive.
                nu.callback += delegate(TalsaRiaIsGetTaskRewardScript.Parameter p)
                {
                    Helper.CheckRewardItemCallOHero(itemRewardList, null, false);
                    p();
                };
                nu.title.text = string.Empty;
                nu.callback += p =>
                {
                    int tempGetGameCoin = (int)jsd["reward"]["gamecoin"];
                    if (tempGetGameCoin > 0)
                    {
                        StatisticsScript.GetMoney(tempGetGameCoin, StatisticsScript.GetMoneyType.ZhangChang);
                    }
                    if (p != null)
                    {
                        p();
                    }
                };
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                GameMgr.GamePlayer.UpdatePlayerBags(jsd);
            }
            else
            {
                int errorCode = Helper.GetErrorId(jsd);
                Dialog.ShowBox(DataMgr.GetString(errorCode));
            }
        });

        
    }
    void MoveCameraWithOutFunc(int index, bool back)
    {
        MoveCamera(index, back, false);
    }
    /// <summary>
    /// Moves the camera toward a level preset (back false) or returns it (back true). A forward
    /// move first saves the current pose in lastPos and lastVec3, tweens the position over 0.3
    /// seconds and snaps the rotation. When callFunction is true, the tween's finish message calls
    /// TouchMoveCameraOver.
    /// </summary>
    void MoveCamera(int index, bool back, bool callFunction)
    {
        if (back)
        {
            // When the camera already sits exactly at the target, no tween is started and the
            // finish step, if requested, runs directly.
            if (this.gameObject.transform.localPosition.x == lastPos.x && this.gameObject.transform.localPosition.y == lastPos.y && this.gameObject.transform.localPosition.z == lastPos.z)
            {
                if (callFunction)
                {
                    TouchMoveCameraOver();
                }
                return;
            }
        }
        else if(this.gameObject.transform.localPosition.x == DataMgr.zhanChangCamera[index-1].position.x && this.gameObject.transform.localPosition.y == DataMgr.zhanChangCamera[index-1].position.y && this.gameObject.transform.localPosition.z == DataMgr.zhanChangCamera[index-1].position.z)
        {
            if (callFunction)
            {
                TouchMoveCameraOver();
            }
            return;        
        }
        if (back == false)
        {
            lastVec3 = this.gameObject.transform.localRotation.eulerAngles;
            lastPos = this.gameObject.transform.localPosition;
            TweenPosition tp = TweenPosition.Begin(this.gameObject, 0.3f, DataMgr.zhanChangCamera[index - 1].position);
            // NGUI calls the method named in callWhenFinished on eventReceiver, which is why
            // TouchMoveCameraOver is public and named in a string here.
            tp.eventReceiver = this.gameObject;
            if (callFunction)
            {
                tp.callWhenFinished = "TouchMoveCameraOver";
            }
            else
            {
                tp.callWhenFinished = string.Empty;
            }
            Quaternion q = new Quaternion(0, 0, 0, 0);
            q.eulerAngles = DataMgr.zhanChangCamera[index - 1].direction;
            this.gameObject.transform.localRotation = q;
            
        }
        else
        {
            // Returning from level 1 goes to preset 0 instead of the saved pose.
            if (index == 1)
            {
                TweenPosition.Begin(this.gameObject, 0.3f, DataMgr.zhanChangCamera[index - 1].position);
                Quaternion q = new Quaternion(0, 0, 0, 0);
                q.eulerAngles = DataMgr.zhanChangCamera[index - 1].direction;
                this.gameObject.transform.localRotation = q;
            }
            else
            {
                TweenPosition.Begin(this.gameObject, 0.3f, lastPos);
                Quaternion q = new Quaternion(0, 0, 0, 0);
                q.eulerAngles = lastVec3;

                this.gameObject.transform.localRotation = q;
            }
        }
    }

    /// <summary>
    /// UI3DButton has its Update driven from here each frame.
    /// </summary>
    void Update()
    {
        UI3DButton.Update();
    }
    void ClearAllJiantouEff()
    {
        foreach (GameObject obj in playJiantou)
        {
            if (obj != null)
            {
                DestroyImmediate(obj);
            }
        }
    }
    void ClearAllGuankaEff()
    {
        foreach (GameObject obj in playZhanChangEff)
        {
            if (obj != null)
            {
                DestroyImmediate(obj);
            }
        }
    }
    /// <summary>
    /// Runs when the forward camera tween finishes: it opens the enemy panel for selectLevel
    /// (levelList slot selectLevel-1) and clears the tween's finish callback, so a later tween on
    /// the same TweenPosition does not open the panel again.
    /// </summary>
    public void TouchMoveCameraOver()
    {

        TalsaRiaZCEnemeyScript nu = TalsaRiaZCEnemeyScript.Create(GameMgr.zhanChang.levelList[selectLevel-1],selectLevel);
        nu.OnCloseDelegateEvent += HandleOnCloseDelegateEvent;
        TweenPosition tp = this.gameObject.GetComponent<TweenPosition>();
        tp.callWhenFinished = string.Empty;
    }
    /// <summary>
    /// Closing the enemy panel returns the camera to its saved pose, or to preset 0 for level 1.
    /// </summary>
    void HandleOnCloseDelegateEvent()
    {
        MoveCamera(selectLevel, true, true);
    }
}
