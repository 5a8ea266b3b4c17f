/*
 * Drives a scene with a main view and three sub-views (CHOUJIANG, FUHUA, LUEDUO). Each sub-view is
 * entered by tapping a 3D object registered with UI3DButton and is seen through its own camera
 * while the main camera is off. m_currState records the active view: Update polls the 3D buttons
 * only in MAIN, and clickClose either leaves the scene or undoes the sub-view's setup. Server
 * replies from "openhatch", "userewardask" and "usereward" choose the animations, panels and
 * labels to show. Every entry disables the close button for the length of its animation, and the
 * showRedpoint markers are refreshed on return to MAIN.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class NfShoulanLogic : MonoBehaviour
{
    /// <summary>
    /// Signature of closeEvent, which clickClose raises at the end of every call, after handling
    /// whichever state was active.
    /// </summary>
    public delegate void closeDelegate();

    /// <summary>
    /// Active view. MAIN uses m_mainCanera; each other value matches one camera object
    /// (m_choujiangCamera, m_fuhuaCamera, m_lueduoCamera) that is active while the state holds.
    /// </summary>
    public enum currState
    {
        MAIN = 0,
        CHOUJIANG,
        FUHUA,
        LUEDUO,
    }

    public Vector3 m_initPos;
    /// <summary>
    /// Disabled on entering any sub-view and re-enabled by every non-MAIN branch of clickClose.
    /// </summary>
    public Camera m_mainCanera;
    /// <summary>
    /// Registered in Start as a tappable 3D button; its legacy Animation component plays every
    /// fuhua clip below.
    /// </summary>
    public GameObject m_fuhua;
    public GameObject m_fuhuaCamera;
    public GameObject m_lueduo;
    public GameObject m_lueduoCamera;
    public GameObject m_choujiang;
    public GameObject m_choujiangCamera;

    /// <summary>
    /// Raised after clickClose has handled the state, including MAIN, where a level load has
    /// already been requested.
    /// </summary>
    public event closeDelegate closeEvent;
    
    /// <summary>
    /// Found by path in Start. Its UIButton is toggled by SetCloseBtnDisableDalyOpen, and the whole
    /// object is hidden while draw animations and the soul window play.
    /// </summary>
    private GameObject closeObj;
    private UIButton fudanGuiZheBtn;//%附蛋规则按钮
    private UIButton buzhenBtn;

    public GameObject fuHuaObj;
    public UIButton btnOne;
    public UIButton btnTen;
    public UIButton preViewBtn;
    public UILabel spentOne;
    public GameObject freeOne;
    public GameObject GspentOne;
    public UILabel spentTen;
    public UILabel _time;
    public UILabel _countTishiStr;
    public UILabel _count;
    public GameObject UIlottery;

    public GameObject egg_fuhuaName;
    public GameObject egg_pveName;

    /// <summary>
    /// Seconds before the free single draw. It starts at DataMgr.invalidValue, is set from the
    /// "freetime" reply in updateUILottery, and is counted down by schedule_free.
    /// </summary>
    private int free_time = DataMgr.invalidValue;
    /// <summary>
    /// Delay before lueduo creates TalsaRiaEggWarDetail. Start sets it to 0 when it opens lueduo
    /// directly and to 1 otherwise.
    /// </summary>
    private float _timeCreate = 1.0f;
    /// <summary>
    /// Used both to re-enable the close button after entering choujiang and as the wait in
    /// delaytime.
    /// </summary>
    private float chouJiangAnimaionTime = 1.5f;
    /// <summary>
    /// Close-button delay for StartFuhuaCamera, the wait in SelectEggButton, and the Invoke delay
    /// before the fuhua panel appears.
    /// </summary>
    private float fuhuaaniTime = 1.0f;

    public Animator UiAnimator;

    public GameObject shichouEff;//附蛋+召唤抽卡特效；
    public GameObject[] showRedpoint;

    /// <summary>
    /// Set by the "openhatch" replies: true for codes 32 and 42, false for 31 and 35. EggInforShow
    /// reads it to decide whether the info panel shows.
    /// </summary>
    [HideInInspector]
    public bool eggInforState = false;
    public Soul soul;
    public UILabel buyagainLbl = null;//再买一次
    public UILabel buyagainTishiLbl = null;//如果存的钱足够，将立即为你购买
    public UILabel buyOnceStringLbl = null;//%一次九折，十次八折
    public UILabel buyTenStringLbl = null;
    public UILabel songLbl = null;
    public UILabel freeLbl = null;

    [HideInInspector]
    public currState m_currState = currState.MAIN;

    public TalsaRiaEggInforScript eggInforScript;
    public UILabel eggName;
    private GameObject fuhuaTiShiObj;

    /// <summary>
    /// Plain holder for two object references, exposed through the soul field.
    /// </summary>
    public class Soul
    {
        public GameObject fuhuaSoulUI;
        public GameObject btn;
    }


    /// <summary>
    /// Runs before Start. It loads the atlas that OnDestroy unloads and fills the static label
    /// texts from DataMgr strings.
    /// </summary>
    void Awake()
    {
        DataMgr.GetUIAtlas("bmpkAtlas");

        buyagainLbl.text = DataMgr.GetString(5754);
        buyagainTishiLbl.text = DataMgr.GetString(5755);
        buyOnceStringLbl.text = DataMgr.GetString(5756);
        buyTenStringLbl.text = DataMgr.GetString(5756);
        songLbl.text = DataMgr.GetString(5757);
        // An inactive label is switched on just long enough to receive its text and then switched
        // off again, so it keeps its original visibility either way.
        if (freeLbl.gameObject.activeSelf==false)//这里做一个正确显示再愿密欧问题；
        {
            freeLbl.gameObject.SetActive(true);
            freeLbl.text = DataMgr.GetString(5958);
            freeLbl.gameObject.SetActive(false);
        }
        else
        {
            freeLbl.text = DataMgr.GetString(5958);
        }
    }
    
    /// <summary>
    /// Looks up objects under "UI Root" by path. These lookups, and the GetComponent calls on their
    /// results, need that hierarchy to exist. Start then wires the 3D and NGUI buttons, hides the
    /// panels, asks the server for the fuhua status, and decides whether to open lueduo right away.
    /// </summary>
    void Start()
    {
        GameMgr.SetAlreadyOpenUi(9);
        GameObject canvas = GameObject.Find("UI Root");
        closeObj = Helper.FindObjectByPath(canvas, "UI Root/TopRight/Close");
        fudanGuiZheBtn = Helper.FindObjectByPath(canvas, "UI Root/fuhuaPanel/qiangdanguizhe").GetComponent<UIButton>();
        buzhenBtn = Helper.FindObjectByPath(canvas, "UI Root/fuhuaPanel/fangshou").GetComponent<UIButton>();
        fuHuaObj = Helper.FindObjectByPath(canvas, "UI Root/fuhuaPanel");

        UI3DButton.Add(m_fuhua, this.fuhua);
        UI3DButton.Add(m_lueduo, this.lueduo);
        UI3DButton.Add(m_choujiang, this.choujiang);


        // Each name label appears only once EasyNewPassLevelId has reached the threshold that
        // fuhua and lueduo use to gate entry.
        egg_fuhuaName.SetActive(GameMgr.GamePlayer.EasyNewPassLevelId >= DataMgr.data_mainCondition.egg_fudan);
        egg_pveName.SetActive(GameMgr.GamePlayer.EasyNewPassLevelId >= DataMgr.data_mainCondition.egg_pve);

        EventDelegate.Add(btnOne.onClick, this.yichou);
        EventDelegate.Add(btnTen.onClick, this.shichou);

        EventDelegate.Add(fudanGuiZheBtn.onClick, OnFuDanGuizheBtn);
        EventDelegate.Add(buzhenBtn.onClick, buzhen);
        EventDelegate.Add(preViewBtn.onClick, this.OnTouchPreViewBtn);
        TalsaRiaMainIconscripts.Create();
        UIlottery.SetActive(false);
        GspentOne.SetActive(false);

        fuHuaObj.SetActive(false);

        // The tip stays hidden until InitFuhua receives error 0 while the view is still MAIN.
        fuhuaTiShiObj = TalsaRiaMgr.LoadControl(GameObject.Find("UI Root"), "UIs/EggPanel/Prefabs/FuhuaTiShi");
        fuhuaTiShiObj.SetActive(false);
        fuhuaTiShiObj.transform.localPosition = new Vector3(170f, 238f, 0f);

        // Sends a request whose reply arrives later, possibly after the state has changed, which
        // is why that reply checks m_currState.
        InitFuhua();

        // Three cases. If a daily activity UI is pending, only the flag is set, the view stays on
        // MAIN and _timeCreate keeps its default of 1. If there is no fight type, lueduo opens at
        // once with zero delay. Otherwise the view stays on MAIN with a delay of 1.
        if (GameMgr.EveryDayOpenUi != EveryDayActUiDrive.Type.NONE)
        {
            GameMgr.IsHaveEveryDayActivity = true;
        }
        else
        {
            if (GameMgr.s_fightType == FightType.NULL)
            {
                _timeCreate = 0.0f;
                lueduo();
            }
            else
            {
                _timeCreate = 1.0f;
            }
        }
        // Must run before the refresh so both markers already carry their HeadScript anchors.
        InitShowHongDian();
        RefreshShowHongDianState();
    }

    /// <summary>
    /// Marker 0 shows when isFuDanOver is set and the view is not in lueduo. Marker 1 follows
    /// GetHatchpoolfreeState and is off when Initialization.inst is null. Marker 2 is left
    /// untouched, and showRedpoint needs at least two entries.
    /// </summary>
    private void RefreshShowHongDianState()
    {
        //====附蛋===========
        if (GameMgr.isFuDanOver && !inLueDuo)
            showRedpoint[0].SetActive(true);
        else
            showRedpoint[0].SetActive(false);

        if (Initialization.inst != null)
        {
            if (Initialization.inst.GetHatchpoolfreeState())
                showRedpoint[1].SetActive(true);
            else
                showRedpoint[1].SetActive(false);
        }
        else
        {
            showRedpoint[1].SetActive(false);
        }
    }

    /// <summary>
    /// Hides every marker, including index 2, which only choujiang turns back on.
    /// </summary>
    private void CloseShowHongDian()
    {
        foreach (var go in showRedpoint)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Attaches a HeadScript to markers 0 and 1, pointing at scene models found by name, with fixed
    /// height and width offsets. If either model is missing, GameObject.Find returns null and the
    /// .transform access throws. Marker 2 is hidden, so the array needs at least three entries.
    /// </summary>
    private void InitShowHongDian()
    {
        var scri_headScript0 = showRedpoint[0].AddComponent<HeadScript>();
        var go_fuHuaMode = GameObject.Find("shoulan_fuhua");
        scri_headScript0.model = go_fuHuaMode.transform;
        scri_headScript0.height = 0f - (0.38f);
        scri_headScript0.width = 0.26f;


        var scri_headScript1 = showRedpoint[1].AddComponent<HeadScript>();
        var go_renZaoMode = GameObject.Find("shoulan_renzaoFBX");
        scri_headScript1.model = go_renZaoMode.transform;
        scri_headScript1.height = 0f - (0.93f);
        scri_headScript1.width = 0.03f;

        //=======抽卡========
        showRedpoint[2].SetActive(false);
    }

    void OnFuDanGuizheBtn()//附蛋规则；
    {
        TalsaRiaCheckinInfoShowPanel.Create(TalsaRiaCheckinInfoShowPanel.ShowType.qiangDan);
    }

    /// <summary>
    /// Clears the static UI3DButton registrations so they do not outlive this scene, stops
    /// coroutines, unloads the atlas loaded in Awake, and then frees unused assets and forces a
    /// garbage collection.
    /// </summary>
    void OnDestroy()
    {
        UI3DButton.Clear();
        StopAllCoroutines();
        DataMgr.UnloadUIAtlas("bmpkAtlas");
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    /// <summary>
    /// Only MAIN polls the 3D buttons, so taps on the fuhua, lueduo and choujiang objects are
    /// ignored while a sub-view is open.
    /// </summary>
    void Update()
    {
        switch (m_currState)
        {
            case currState.MAIN:
                UI3DButton.Update();
                break;
        }
    }

    public void clickClose()
    {
        // Cleared before any branch runs, so closing any view drops the EGG_PVP type set by lueduo
        // or buzhen.
        GameMgr.s_fightType = FightType.NULL;
        if (m_currState == currState.MAIN)
        {
            GameMgr.LoadLevel("zhucheng", true);
        }
        else if (m_currState == currState.CHOUJIANG)
        {
            m_currState = currState.MAIN;
            m_mainCanera.enabled = true;
            m_choujiangCamera.SetActive(false);
            UIlottery.SetActive(false);
            GspentOne.SetActive(false);
            // Removes the first-draw title through the same class that delaytime uses to create
            // it.
            FristChouTitleScript.DelayDestroy();
            RefreshShowHongDianState();
            showRedpoint[2].SetActive(false);
        }
        else if (m_currState == currState.FUHUA)
        {
            m_currState = currState.MAIN;
            m_mainCanera.enabled = true;
            m_fuhuaCamera.SetActive(false);
            CloseEggInforShow();
            // Stops every coroutine on this component, including pending SelectEggButton and
            // RunFHFinishDanAnim runs, so they cannot fire after the return to MAIN.
            StopAllCoroutines();
            HideFuhuaTiShi();
            fuHuaObj.SetActive(false);
            // Cancels the delayed calls scheduled by name in RunFHInAnim, RunFHFinishDanAnim and
            // the fuhua reply branches.
            CancelInvoke("EggInforShow");
            CancelInvoke("OpenFudanGuiZheBtn");
            RefreshShowHongDianState();
        }
        else if (m_currState == currState.LUEDUO)
        {
            // Cleared before the refresh so marker 0 can show again.
            inLueDuo = false;
            m_currState = currState.MAIN;
            m_mainCanera.enabled = true;
            m_lueduoCamera.SetActive(false);
            RunLDIdle();
            HideFuhuaTiShi();
            RefreshShowHongDianState();
        }

        if (closeEvent != null)
        {
            closeEvent();
        }
    }

    /// <summary>
    /// Hides all markers and then lets marker 2 alone reflect the free-draw state. It switches
    /// cameras, refreshes prices and the countdown through updateUILottery, slides the lottery
    /// panel in, and restarts delaytime.
    /// </summary>
    private void choujiang()
    {
        CloseShowHongDian();
        if (Initialization.inst != null)
        {
            showRedpoint[2].SetActive(Initialization.inst.GetHatchpoolfreeState());
        }
        HideFuhuaTiShi();
        m_currState = currState.CHOUJIANG;
        m_mainCanera.enabled = false;
        m_choujiangCamera.SetActive(true);
        Helper.AdjustScreenResolution();
        updateUILottery();
        UIlottery.SetActive(true);
        // Rewinding before PlayForward makes the slide replay from its start on every entry, not
        // only the first.
        UIlottery.GetComponent<TweenPosition>().ResetToBeginning();
        UIlottery.GetComponent<TweenPosition>().PlayForward();
        // A coroutine stopped by name must also have been started by name. Restarting keeps only
        // one delaytime pending when the view is re-entered quickly.
        StopCoroutine("delaytime");
        StartCoroutine("delaytime");
        SetCloseBtnDisableDalyOpen(chouJiangAnimaionTime);
    }

    /// <summary>
    /// Reveals fuhuaPanel, which holds the rule and defence buttons found in Start. It is called
    /// through Invoke by name, so clickClose cancels it by that name.
    /// </summary>
    void OpenFudanGuiZheBtn()
    {
        fuHuaObj.SetActive(true);
    }



    /// <summary>
    /// After the entry animation, shows the first-draw title unless LocalData records that a draw
    /// has already been made; OnChouJiang saves that record.
    /// </summary>
    IEnumerator delaytime()
    {
        yield return new WaitForSeconds(chouJiangAnimaionTime);
        if (LocalData.LoadDanChouTimes() == false)
        {
            FristChouTitleScript.Create(btnOne.transform.parent.parent.gameObject);    
        }  
    }

    /// <summary>
    /// Prices for the single and ten draw come straight from DataMgr. The server reply then sets
    /// the counter labels and the free-draw countdown. For example, nowtimes 5 shows "5" with
    /// string 5559, while nowtimes 1 or a nonzero mustdrop hides the counter and shows string 5557.
    /// If mustdrop is absent, the counter labels are left as they were.
    /// </summary>
    private void updateUILottery()
    {
        if (spentOne != null)
            spentOne.text = DataMgr.GetUserewards(1)["price"].ToString();
        if (spentTen != null)
            spentTen.text = DataMgr.GetUserewards(2)["price"].ToString();
        JsonData jd = new JsonData();
        jd["uid"] = GameMgr.GamePlayer.UID;
        Message.Send("userewardask", jd, jsd =>
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                if (jsd.ContainsKey("mustdrop"))
                {
                    bool isOpusDrop = (int)jsd["mustdrop"] == 0 ? false : true;
                    if (isOpusDrop)
                    {
                        if (_count != null)
                            _count.gameObject.SetActive(false);
                        _countTishiStr.text = DataMgr.GetString(5557);
                    }
                    else
                    {
                        int nowTimes = (int)jsd["nowtimes"];
                        if (_count != null)
                        {
                            _count.text = nowTimes.ToString();
                            if (nowTimes == 1)
                            {
                                _count.gameObject.SetActive(false);
                                _countTishiStr.text = DataMgr.GetString(5557);
                            }
                            else
                            {
                                _countTishiStr.text = DataMgr.GetString(5559);
                                _count.gameObject.SetActive(true);
                            }
                        }
                    }
                }
                // Read whether or not mustdrop was present. It replaces the countdown, and the
                // timer coroutine restarts from the new value.
                int time = (int)jsd["freetime"];
                free_time = time;
                if (_time != null)
                    _time.text = Helper.FormatSecondTimeToString(free_time) + DataMgr.GetString(-7);
                // Unity's overloaded null check reports false once the object is destroyed, so a
                // reply that arrives late starts no coroutine.
                if (gameObject != null)
                {
                    StopCoroutine("schedule_free");
                    StartCoroutine("schedule_free");
                }
            }
            else
            {
                Debug.LogError("登陆失败~" + error);
                Debug.Log("error error=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    /// <summary>
    /// Ticks once a second while free_time is at least 0, writing the label after each wait. With
    /// freetime 2: after 1 s the label shows 2 with the paid price; after 2 s it shows 1; after 3 s
    /// it shows 0, freeOne shows, free_time drops to -1 and the loop ends. yichou reads freeOne to
    /// choose the free draw.
    /// </summary>
    IEnumerator schedule_free()
    {
        while (free_time >= 0)
        {
            yield return new WaitForSeconds(1f);
            _time.text = string.Format(DataMgr.GetString(-2054), Helper.FormatSecondTimeToString(free_time));
            if (free_time <= 0)
            {
                freeOne.SetActive(true);
                GspentOne.SetActive(false);
            }
            else
            {
                freeOne.SetActive(false);
                GspentOne.SetActive(true);
            }
            free_time--;
        }
    }

    private void HideFuhuaTiShi()
    {
        if (fuhuaTiShiObj != null)
        {
            fuhuaTiShiObj.SetActive(false);
        }		
    }	
    /// <summary>
    /// Status request sent with set 0. Error 0 plays wudanidle and shows the tip only while still
    /// in MAIN. Code 32 plays yaodanidle, 31 and 35 play wudanidle, and 42 plays dengnadanidle,
    /// each also setting eggInforState. Any other code changes nothing, and error 0 leaves
    /// eggInforState as it was.
    /// </summary>
    private void InitFuhua()
    {
        HideFuhuaTiShi();
        JsonData jd = new JsonData();
        jd["uid"] = GameMgr.GamePlayer.UID;
        jd["set"] = 0;
        Message.Send("openhatch", jd, jsd =>
        {
            int errId = (int)jsd["error"];
            if (errId == 0)
            {
                if (m_fuhua != null)
                    m_fuhua.animation.Play("wudanidle");
                if (fuhuaTiShiObj != null)
                    fuhuaTiShiObj.SetActive(m_currState == currState.MAIN);
            }
            else if (errId == 32)
            {
                eggInforState = true;
                if (m_fuhua != null)
                    m_fuhua.animation.Play("yaodanidle");
            }
            else if (errId == 35)
            {
                eggInforState = false;
                if (m_fuhua != null)
                    m_fuhua.animation.Play("wudanidle");
            }
            else if (errId == 31)
            {
                eggInforState = false;
                if (m_fuhua != null)
                    m_fuhua.animation.Play("wudanidle");
            }
            else if (errId == 42)
            {
                eggInforState = true;
                if (m_fuhua != null)
                    m_fuhua.animation.Play("dengnadanidle");
            }            
        });
    }

    void OnTouchPreViewBtn()
    {
        DropGallery.Create(DropGallery.ShowType.petGamble);
    }

    /// <summary>
    /// Requests the player's own info (otheruid is the player's UID, type 2), builds a Player from
    /// the reply, and sets the EGG_PVP fight type and the FUDAN_Defend entry scene before the
    /// formation UI is created. The error callback only shows a dialog.
    /// </summary>
    void buzhen()
    {
        JsonData jd = Helper.GetNewJsonWithPlayerId();
        jd["otheruid"] = GameMgr.GamePlayer.UID;
        jd["type"] = 2;
        Message.SendAsyn("showplayerinfor", jd, jsd =>
        {
            Player player = new Player();
            player.InitPlayerData(jsd);

            GameMgr.s_fightType = FightType.EGG_PVP;
            UiFormation.s_entryScene = UiFormation.entryScene.FUDAN_Defend;
            UiFormation.SetFormation(player);
            UiFormation.Create();
        }, err =>
        {
            Dialog.ShowBox(err);
        });
    }
    

    /// <summary>
    /// Below the level threshold it shows dialog 5081 with the chapter and level name and stays in
    /// MAIN. Otherwise it sends set 1, and every reply branch enters the view through
    /// StartFuhuaCamera. Code 0, and any unlisted code such as 31, plays wudanidle and loads the
    /// egg selector later. Code 32 shows the countdown panel, 35 the FAILED panel and 42 the finish
    /// sequence.
    /// </summary>
    void fuhua()
    {
        if (GameMgr.GamePlayer.EasyNewPassLevelId < DataMgr.data_mainCondition.egg_fudan)
        {
            var levelCfg = DataMgr.GetLevel(DataMgr.data_mainCondition.egg_fudan);
            var chapterCfg = DataMgr.GetChapter(levelCfg.chapter);
            Dialog.ShowBox(5081, chapterCfg.zhang, levelCfg.name);
            return;
        }

        // Markers and tip are hidden before the request, so they are gone whichever reply comes
        // back.
        CloseShowHongDian();
        HideFuhuaTiShi();
        JsonData jd = new JsonData();
        jd["uid"] = GameMgr.GamePlayer.UID;
        jd["set"] = 1;
        Message.Send("openhatch", jd, jsd =>
        {
            JsonData jsFH = jsd;
            int errId = (int)jsd["error"];
            if (errId == 0)
            {
                StartFuhuaCamera();
                RunFHWuDanAnim();
                // Eggs are re-initialised only when the reply carries "peteggs"; the unlisted-code
                // branch below never reloads them.
                if (jsFH.ContainsKey("peteggs"))
                {
                    string peteggsString = jsFH["peteggs"].ToJson();
                    GameMgr.GamePlayer.initEggs(peteggsString);
                }

                StartCoroutine(SelectEggButton());
            }
            else if (errId == 32)
            {
                StartFuhuaCamera();
                RunFHInAnim();
                // Stored statically before UiInEgging.Create. EggInforShow reads it again when the
                // info panel appears one second later.
                UiInEgging.s_finishEggId = (int) jsFH["petid"];
                if (eggName != null)
                    eggName.text = DataMgr.GetItemName(UiInEgging.s_finishEggId);
                int leftTime = (int) jsFH["date"];
                UiInEgging.s_inEggState = UiInEgging.inEggState.IN;
                var otherUi = UiInEgging.Create();
                UiInEgging uiinegging = otherUi.GetComponent<UiInEgging>();
                // The reply's "date" value is handed to the panel's TimeCountTotalSecond.
                uiinegging.TimeCountTotalSecond(leftTime);
                Invoke("OpenFudanGuiZheBtn", fuhuaaniTime);
            }
            else if (errId == 35)
            {
                StartFuhuaCamera();
                RunFHBeiDuoAnim();
                if (jsFH.ContainsKey("peteggs"))
                {
                    string peteggsString = jsFH["peteggs"].ToJson();
                    GameMgr.GamePlayer.initEggs(peteggsString);
                }
                UiInEgging.s_inEggState = UiInEgging.inEggState.FAILED;
                UiInEgging.Create();
                Invoke("OpenFudanGuiZheBtn", fuhuaaniTime);
            }
            else if (errId == 42)
            {
                StartFuhuaCamera();
                // StartCoroutine runs up to the first yield at once, so danfuwan starts before
                // UiInEgging.Create below. UiInEgging.Inst is touched only after the clip's wait,
                // once the panel exists.
                StartCoroutine(RunFHFinishDanAnim());
                if (jsFH.ContainsKey("petid"))
                {
                    UiInEgging.s_finishEggId = (int)jsFH["petid"];
                    if (eggName != null)
                        eggName.text = DataMgr.GetItemName(UiInEgging.s_finishEggId);
         
                }
                UiInEgging.s_inEggState = UiInEgging.inEggState.FINISH;
                UiInEgging.Create();
                Invoke("OpenFudanGuiZheBtn", fuhuaaniTime);
            }
            else
            {
                StartFuhuaCamera();
                RunFHWuDanAnim();
                StartCoroutine(SelectEggButton());
            }
        });
    }

    /// <summary>
    /// Shared entry step for every fuhua reply: it sets the state, swaps cameras, locks the close
    /// button for fuhuaaniTime and readjusts the resolution.
    /// </summary>
    void StartFuhuaCamera()
    {
        m_currState = currState.FUHUA;
        m_mainCanera.enabled = false;
        m_fuhuaCamera.SetActive(true);
        SetCloseBtnDisableDalyOpen(fuhuaaniTime);
        Helper.AdjustScreenResolution();
    }


    /// <summary>
    /// Waits out the entry animation before loading the egg selection prefab. clickClose's
    /// StopAllCoroutines prevents this if the view is left early.
    /// </summary>
    IEnumerator SelectEggButton()
    {
        yield return new WaitForSeconds(fuhuaaniTime);
        TalsaRiaMgr.LoadControl("UIs/EggPanel/Prefabs/SelectEggButton");
    }
    

    /// <summary>
    /// Plays chudanidle for its full clip length and then switches to the yaodanidle loop through
    /// RunFHInAnim. If m_fuhua is null it ends at once.
    /// </summary>
    public IEnumerator RunFHChuDanAnim()
    {
        if (m_fuhua != null)
        {
            AnimationClip clip = m_fuhua.animation.GetClip("chudanidle");
            m_fuhua.animation.Play("chudanidle");
            yield return new WaitForSeconds(clip.length);
            RunFHInAnim();
        }
    }

    /// <summary>
    /// Also schedules EggInforShow 1 s later by name; clickClose cancels it if the view closes
    /// first.
    /// </summary>
    public void RunFHInAnim()
    {
        if (m_fuhua != null)
            m_fuhua.animation.Play("yaodanidle");
        Invoke("EggInforShow", 1.0f);
    }

    public void RunFHWuDanAnim()
    {
        if (m_fuhua != null)
            m_fuhua.animation.Play("wudanidle");
    }

    /// <summary>
    /// Plays danfuwan and opens the rule panel after 1 s. When the clip ends it loops
    /// dengnadanidle, activates the existing UiInEgging instance and shows the egg info. Unlike the
    /// other Run methods, it has no null check on m_fuhua.
    /// </summary>
    public IEnumerator RunFHFinishDanAnim()
    {
        AnimationClip clip = m_fuhua.animation.GetClip("danfuwan");
        m_fuhua.animation.Play("danfuwan");
        Invoke("OpenFudanGuiZheBtn", 1.0f);
        yield return new WaitForSeconds(clip.length);
        m_fuhua.animation.Play("dengnadanidle");
        UiInEgging.Inst.setActive();
        EggInforShow();
    }

    public void RunFHBeiDuoAnim()
    {
        if (m_fuhua != null)
            m_fuhua.animation.Play("danbeiduo");
    }


    public GameObject shougedanEff;
    /// <summary>
    /// Turns on the effect and stops every playing clip so shougedan starts cleanly. After its full
    /// length it turns the effect off, returns to wudanidle and opens ObtainHero with the given id,
    /// callback and q.
    /// </summary>
    public IEnumerator RunFHShouGeAnim(int id, ObtainHero.Callback callback, int q)
    {
        shougedanEff.SetActive(true);

        AnimationClip clip = m_fuhua.animation.GetClip("shougedan");
        m_fuhua.animation.Stop();
        m_fuhua.animation.Play("shougedan");
        yield return new WaitForSeconds(clip.length);

        shougedanEff.SetActive(false);

        RunFHWuDanAnim();
        ObtainHero.Create(id, callback, 1, q);
    }

    /// <summary>
    /// Length of the same clip RunFHShouGeAnim waits on, so callers can time their own steps
    /// against it.
    /// </summary>
    public float FHShouGeAnimLength
    {
        get
        {
            AnimationClip clip = m_fuhua.animation.GetClip("shougedan");
            return clip.length;
        }
    }


    /// <summary>
    /// Set on entering lueduo and cleared only by clickClose's LUEDUO branch; while true,
    /// RefreshShowHongDianState keeps marker 0 hidden.
    /// </summary>
    bool inLueDuo = false;
    void lueduo()
    {
        inLueDuo = true;
        CloseShowHongDian();
        HideFuhuaTiShi();
        if (GameMgr.GamePlayer.EasyNewPassLevelId < DataMgr.data_mainCondition.egg_pve)
        {
            var levelCfg = DataMgr.GetLevel(DataMgr.data_mainCondition.egg_pve);
            var chapterCfg = DataMgr.GetChapter(levelCfg.chapter);
            Dialog.ShowBox(-2265, chapterCfg.zhang, levelCfg.name);
            return;
        }
        // A zero delay is replaced by 0.1 s for the close button. When opened from Start, the
        // button comes back after 0.1 s and the detail panel is created at once. When tapped
        // later, with _timeCreate 1, both happen after 1 s.
        SetCloseBtnDisableDalyOpen(_timeCreate == 0f ? 0.1f : _timeCreate);
        m_currState = currState.LUEDUO;
        // On a fresh entry (no fight type and no daily UI), the animator is turned off and the
        // camera is placed directly at a fixed local position, rotation and scale. Otherwise the
        // UiAnimator is left enabled.
        if (GameMgr.s_fightType == FightType.NULL && GameMgr.EveryDayOpenUi == EveryDayActUiDrive.Type.NONE)
        {
            UiAnimator.enabled = false;
            m_lueduoCamera.transform.localPosition = new Vector3(2.72756f, 2.960099f, 3.056676f);
            m_lueduoCamera.transform.localEulerAngles = new Vector3(43.3135f, 150.990f, 15.64908f);
            m_lueduoCamera.transform.localScale = Vector3.one;
        }
        else
        {
            UiAnimator.enabled = true;
        }
        // Assigned only after the check above, because that check reads the previous fight type.
        GameMgr.s_fightType = FightType.EGG_PVP;
        m_mainCanera.enabled = false;
        m_lueduoCamera.SetActive(true);

        if (_timeCreate == 0.0f)
        {
            TalsaRiaEggWarDetail.Create(this, GameObject.Find("MainIcons(Clone)"), closeObj);
        }
        else
        {
            StartCoroutine(DeleteCreate(_timeCreate));
        }
        Helper.AdjustScreenResolution();
    }

    /// <summary>
    /// Delayed form of the detail creation used when _timeCreate is nonzero.
    /// </summary>
    IEnumerator DeleteCreate(float time)
    {
        yield return new WaitForSeconds(time);
        TalsaRiaEggWarDetail.Create(this, GameObject.Find("MainIcons(Clone)"), closeObj);
    }

    /// <summary>
    /// idle1 and idle are the two lueduo clips; clickClose returns to idle on leaving.
    /// </summary>
    public void RunAddLDEggAnim()
    {
        m_lueduo.animation.Play("idle1");
    }

    public void RunLDIdle()
    {
        m_lueduo.animation.Play("idle");
    }

    /// <summary>
    /// Sends id 3 while freeOne is visible, which schedule_free sets once free_time reaches 0, and
    /// id 1 otherwise.
    /// </summary>
    public void yichou()
    {
        if (freeOne.activeSelf)
        {
            reward(3);
        }
        else
        {
            reward(1);
        }
    }

    public void shichou()
    {
        reward(2);
    }

    /// <summary>
    /// Stamps Time.time before sending so the reply can turn it into a round-trip duration. The
    /// reward list is cleared so the reply fills it fresh.
    /// </summary>
    void reward(int cishu)
    {
        JsonData jd = new JsonData();
        jd["uid"] = GameMgr.GamePlayer.UID;
        jd["id"] = cishu;
        linkServerNeedTime = Time.time;
        m_rewardList.Clear();
        OnChouJiang(cishu, jd);
    }

    /// <summary>
    /// On success, changeValue is the crystal held before minus the reply's "crystal", taken before
    /// UpdateMainIconsDatas runs with the reply. For example, 500 before and 380 returned gives
    /// 120; with no "crystal" key it is 0. Ids 1 and 3 play the single animation and refresh
    /// prices, while id 2 plays the ten animation.
    /// </summary>
    void OnChouJiang(int cishu, JsonData param)
    {
        Message.Send("usereward", param, jsd =>
        {  
            int error = (int) jsd["error"];
            if (error == 0)
            {
                linkServerNeedTime = Time.time - linkServerNeedTime;
                int changeValue = 0;
                if (jsd.ContainsKey("crystal"))
                {
                    changeValue = GameMgr.GamePlayer.CRYSTAL - (int)jsd["crystal"];
                }
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                Helper.ConvertRewardJson(jsd, m_rewardList);
                showRedpoint[2].SetActive(false);
                if (cishu == 1 || cishu == 3)
                {
                    AudioMgr.Inst.PlayUISound("PetOne");
                    StartCoroutine(RunRewardOneAnim());
                    updateUILottery();
                }
                else
                {
                    AudioMgr.Inst.PlayUISound("PetTen");
                    StartCoroutine(RunRewardTenAnim());
                }

                // Id 1 records spending only when crystals dropped; id 2 always records. Both save
                // the first-draw flag when the change is not negative, but the free id 3 saves
                // nothing.
                if (cishu == 1)
                {
                    if (changeValue > 0)
                    {
                        StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.EggOnceChou, changeValue);
                    }
                    if (changeValue >= 0)
                    {
                        LocalData.SaveDanChouTimes(true);
                        FristChouTitleScript.DelayDestroy();
                    }

                }
                else if (cishu == 2)
                {
                    StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.EggTenChou, changeValue);
                    if (changeValue >= 0)
                    {
                        LocalData.SaveDanChouTimes(true);
                        FristChouTitleScript.DelayDestroy();
                    }
                }


                // The lottery panel stays hidden while the result animation plays; close and
                // close_one slide it back in.
                UIlottery.SetActive(false);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

 

    /// <summary>
    /// Waits for the animation length minus the measured round trip, floored at zero. With a 2.0 s
    /// clip and a 0.5 s round trip it waits 1.5 s; with a 3 s round trip it waits 0 s.
    /// </summary>
    IEnumerator rewardResult(int id)
    {
        float wait = id == 1 ? RewardOneAnimLength - linkServerNeedTime : RewardTenAnimLength - linkServerNeedTime;
        wait = Mathf.Clamp(wait, 0, float.PositiveInfinity);
        yield return new WaitForSeconds(wait);
    }

    /// <summary>
    /// Hides close, plays yichou with its effect, and opens the result panel 0.3 s before the clip
    /// ends. The panel is opened only when the reply produced at least one reward.
    /// </summary>
    public IEnumerator RunRewardOneAnim()
    {

        closeObj.SetActive(false);
        AnimationClip clipz = m_choujiang.animation.GetClip("yichou");
        m_choujiang.animation.Play("yichou");
        yichouEff.SetActive(true);
        yield return new WaitForSeconds(clipz.length - 0.3f);
        if (m_rewardList.Count > 0)
            ShowRewardOneUI();

    }
    void ShowRewardOneUI()
    {
        TalsaRiaTenContainerScript.CreateShouLan(this, m_rewardList, MoneyType.Crystal, 1, true);
    }

    /// <summary>
    /// Holds a timestamp between reward and the reply, then the elapsed seconds once the reply
    /// succeeds.
    /// </summary>
    private float linkServerNeedTime;
    /// <summary>
    /// Filled by Helper.ConvertRewardJson and handed to the result panels, which receive this same
    /// list instance.
    /// </summary>
    private List<UiFormation.gridMgr> m_rewardList = new List<UiFormation.gridMgr>();
    public GameObject yichouEff;


    public GameObject fuhuaSoul_win;//资质突破飘标界面；
    public UIButton fuhuaSoul_btn;//资质突破飘标点击；
    public GameObject fuhuaSoul_bottom;//设置振动效果；
    public UISprite fuhuaSoul_icon;//设置图标；
    public UISprite fuhauSoul_qua;//设置品质；
    public UILabel fuhuaSoul_name;//名字；
    public GameObject fuhuaSoul_num;//光点数量；
    public GameObject fuhuaSoul_flag;
    /// <summary>
    /// Same opening as RunFHShouGeAnim. It then hides close, fills the window's icon, quality and
    /// name from suipianId and name, and shows it. After 0.5 s the bottom part appears, replays its
    /// slide from the start and displays num.
    /// </summary>
    public IEnumerator RunFuhuaSoulAnim(string name,int suipianId, int num)
    {
        shougedanEff.SetActive(true);

        AnimationClip clip = m_fuhua.animation.GetClip("shougedan");
        m_fuhua.animation.Stop();
        m_fuhua.animation.Play("shougedan");
        yield return new WaitForSeconds(clip.length);

        shougedanEff.SetActive(false);

        RunFHWuDanAnim();
        closeObj.SetActive(false);
        EventDelegate.Add(fuhuaSoul_btn.onClick, OnFuhuaSoulClose);
        fuhuaSoul_icon.spriteName = (string)DataMgr.GetIcon(suipianId);
        fuhauSoul_qua.spriteName = (string)DataMgr.GetQuality(suipianId);
        fuhuaSoul_name.text = name;
        fuhuaSoul_win.SetActive(true);
        fuhuaSoul_bottom.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        fuhuaSoul_bottom.SetActive(true);
        fuhuaSoul_bottom.GetComponent<TweenPosition>().ResetToBeginning();
        fuhuaSoul_bottom.GetComponent<TweenPosition>().PlayForward();
        fuhuaSoul_num.GetComponent<UILabel>().text = num.ToString();
    }

    /// <summary>
    /// Restores the close button and calls the static TalsaRiaFuDanCloseUp.s_callback, which must
    /// already be set, or the call throws.
    /// </summary>
    private void OnFuhuaSoulClose()
    {
        fuhuaSoul_win.SetActive(false);
        closeObj.SetActive(true);
        TalsaRiaFuDanCloseUp.s_callback();
    }

    public float RewardOneAnimLength
    {
        get
        {
            AnimationClip clip = m_choujiang.animation.GetClip("yichou");
            return clip.length;
        }
    }

    /// <summary>
    /// Hides close and the effect, then plays idle for 0.1 s before shichou so the clip and effect
    /// restart even after a previous ten draw. The panel opens 0.3 s before the clip ends, whatever
    /// the list holds.
    /// </summary>
    public IEnumerator RunRewardTenAnim()
    {
        closeObj.SetActive(false);
        shichouEff.SetActive(false);
        m_choujiang.animation.Play("idle");
        yield return new WaitForSeconds(0.1f);
        AnimationClip clip = m_choujiang.animation.GetClip("shichou");
        m_choujiang.animation.Play("shichou");
        shichouEff.SetActive(true);
        yield return new WaitForSeconds(clip.length - 0.3f);
        ShowRewardTenUI();
    }
    void ShowRewardTenUI()
    {
        TalsaRiaTenContainerScript.CreateShouLan(this, m_rewardList, MoneyType.Crystal, 2, false);
    }
    public float RewardTenAnimLength
    {
        get
        {
            AnimationClip clip = m_choujiang.animation.GetClip("shichou");
            return clip.length;
        }
    }

    /// <summary>
    /// Clears the ten-draw effect before starting another ten draw so the animation can turn it on
    /// afresh.
    /// </summary>
    void OnceAgainLottery()
    {
        shichouEff.SetActive(false);

        shichou();
    }

    void OnlyOnceLottery()
    {

        yichou();
        yichouEff.SetActive(false);
    }

    /// <summary>
    /// Return path after ten-draw results: resets the model to idle, hides the effect, restores
    /// close and slides the lottery panel back in. Restarting delaytime lets the first-draw title
    /// reappear if no draw has been recorded. close_one does the same for the single-draw effect.
    /// </summary>
    public void close()
    {

        m_choujiang.animation.Play("idle");
        shichouEff.SetActive(false);
        closeObj.SetActive(true);
        UIlottery.SetActive(true);
        UIlottery.GetComponent<TweenPosition>().ResetToBeginning();
        UIlottery.GetComponent<TweenPosition>().PlayForward();
        StopCoroutine("delaytime");
        StartCoroutine("delaytime");
    }

    public void close_one()
    {
        m_choujiang.animation.Play("idle");
        yichouEff.SetActive(false);
        closeObj.SetActive(true);
        UIlottery.SetActive(true);
        UIlottery.GetComponent<TweenPosition>().ResetToBeginning();
        UIlottery.GetComponent<TweenPosition>().PlayForward();
        StopCoroutine("delaytime");
        StartCoroutine("delaytime");

    }
    /// <summary>
    /// Called after a delay, so the panel shows only if the view is still FUHUA, with visibility
    /// following eggInforState. In any other state it is hidden.
    /// </summary>
    void EggInforShow()
    {
        if (eggInforScript != null)
        {
            if (m_currState == currState.FUHUA)
            {
                eggInforScript.gameObject.SetActive(eggInforState);
                if (eggInforState && eggName != null)
                    eggName.text = DataMgr.GetItemName(UiInEgging.s_finishEggId);
            }
            else
            {
                eggInforScript.gameObject.SetActive(false);
            }
        }
    }
    public void CloseEggInforShow()
    {
        if (eggInforScript != null)
        {
            eggInforScript.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Disables only the UIButton component, leaving the object visible, and re-enables it after
    /// time seconds. Overlapping calls each start their own coroutine, so the earliest to finish
    /// re-enables the button.
    /// </summary>
    private void SetCloseBtnDisableDalyOpen(float time)
    {
        UIButton clostbtn = closeObj.GetComponent<UIButton>();
        clostbtn.enabled = false;
        StartCoroutine(DalyOpenCloseBtn(time));
    }

    IEnumerator DalyOpenCloseBtn(float time)
    {
        yield return new WaitForSeconds(time);
        UIButton clostbtn = closeObj.GetComponent<UIButton>();
        clostbtn.enabled = true;
    }
}
