/*
 * Runs one battle scene as a Unity singleton. Awake seeds the shared random generators and
 * anti-cheat keys, fixes the formation size and falls back to test data when no team is set. Init
 * then loads the map, skill camera paths and battle UI, and starts LoadCharacters, which walks the
 * friendly heroes in and brings in the first monster round. While startFight is true, Update calls
 * HandleAttack each frame: it waits for running skills and moving characters, turns pending skill
 * requests into the front of attackQueue, tops the queue up in AS order and casts the next attack
 * or combined attack. Deaths come in through HandleDead, which records them, checks for a wiped
 * camp and spawns drops; SetFightResult then loads the next round or shows the result screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using SLua;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// SLua generates Lua bindings for the public members of this class; members marked DoNotToLua are
/// left out of those bindings.
/// </summary>
[CustomLuaClass]
public class Fight : MonoBehaviour {
    /// <summary>
    /// Slot count of the largest formation. It is assigned to MAXOPENSLOTNUM for TeamSlot.Slot14,
    /// and uicreate also compares the player level against it.
    /// </summary>
    public const int MaxSlotNum = 14;
    /// <summary>
    /// Offset into positionTransform for enemy positions, and the split used for test data: slots
    /// below 16 join myTeam, 16 and up join enemyTeam. An enemy in slot 3 runs in to
    /// positionTransform[19].
    /// </summary>
    public const int EnemyBeginSlot = 16;

    [DoNotToLua]
    private const string GEZI_Eff_FileName = "Effects/eff_zhengxing_xin/eff_pian_gezi";
    private const string firstGEZI_Eff_FileName = "Effects/eff_zhengxing_xin/eff_pian_gezi";

    /// <summary>
    /// One ground marker per slot, keyed by the slot index passed to ShowGeZiEffect. It is created
    /// on first use and reused afterwards, and its refCount decides when it is hidden.
    /// </summary>
    private Dictionary<int, GeZiEffect> geZiEffects = new Dictionary<int, GeZiEffect>();

    [DoNotToLua]
    public const float gameSpeed = 1.2f;
    /// <summary>
    /// Parent transform for all per-slot markers; Awake creates it as the GeZiNodes object.
    /// </summary>
    private Transform geZiNodes;
    [DoNotToLua]
    public Transform[] positionTransform;
    [DoNotToLua]
    public GameObject scene;
    [DoNotToLua]
    public Camera mainCam;
    /// <summary>
    /// Lets one marker be shown by several callers. Each Show increments refCount and each Hide
    /// decrements it, and the effect is deactivated when the count reaches zero.
    /// </summary>
    protected class GeZiEffect {
        public int refCount;
        public GameObject eff;
    }

    /// <summary>
    /// Set in Awake and cleared in OnDestroy. Static helpers such as Rand read instance state
    /// through it, so they need a live Fight.
    /// </summary>
    private static Fight inst;

    public static Fight Inst {
        get {
            return inst;
        }
    }

    private ConfigFightData m_ConfigFightDataScript;

    /// <summary>
    /// Index 0 holds friends and index 1 enemies, matching the (int)CampType casts used by the
    /// lookups. Both lists are created in LoadCharacters after the first end of frame.
    /// AddOneRoundMonster sorts them by ascending slot, so scans from the end reach the highest
    /// slot first.
    /// </summary>
    public List<Character>[] teams = new List<Character>[2];

    [DoNotToLua]
    public List<DeadCharInfo>[] deadChars = new List<DeadCharInfo>[2];
    [DoNotToLua]
    public bool isOver = false;
    private GameObject UiInGameObj;
    [DoNotToLua]
    public UiInGame m_UiInGameScript;

    /// <summary>
    /// Becomes true once the first StartFight has recorded the camera's starting position, rotation
    /// and field of view, so later rounds keep those first values.
    /// </summary>
    private bool initCameraSrcPos = false;
    private Vector3 srcMainCamPos;
    private Quaternion srcMainCamRot;
    private float srcMainFOV;
    private GameObject geziEffObj;
    [DoNotToLua]
    public GameObject music;
    [HideInInspector]
    [DoNotToLua]
    public GameObject hudPanel;
    private GameObject redHudTextPrefrabs;
    private GameObject greenHudTextPrefrabs;
    private GameObject yellowHudTextPrefrabs;
    /// <summary>
    /// HUD label pools. The Get methods take a label from the front of a pool or instantiate a new
    /// one; the Recovery methods deactivate a label and append it. InitHUD pre-fills only the red
    /// pool, with 10 labels.
    /// </summary>
    private List<UILabel> redHudTexts = new List<UILabel>();
    private List<UILabel> greenHudTexts = new List<UILabel>();
    private List<UILabel> yellowHudTexts = new List<UILabel>();
    /// <summary>
    /// Turn order. CalcAttackQueue rebuilds it in AS order and ProcessAttackQueue tops it up. Skill
    /// requests are inserted at the front by HandleReqBigSkill, PushAttackQueFirst and BreakAttack.
    /// </summary>
    private List<Character> attackQueue = new List<Character>();
    /// <summary>
    /// Characters hidden while a monster's enter camera animation plays. The delayed event in
    /// AddOneRoundMonster makes them visible again.
    /// </summary>
    private List<Character> allHideCharacters = new List<Character>();
    /// <summary>
    /// Scratch list that ProcessAttackQueue clears and refills on each top-up.
    /// </summary>
    private List<Character> tempAtkQue = new List<Character>();
    /// <summary>
    /// Kinds of skill request. In non-story fights HandleReqBigSkill places them at the front of
    /// the queue in this order: start, combo, big, then trigger.
    /// </summary>
    enum SkillType
    {
        BigSkill,
        ComboSkill,
        TiggerSkill,
        StartSkill,
    };
    /// <summary>
    /// One pending skill request. skillId and skillLv are used for trigger and start skills; big
    /// and combo requests pass -1 and 1.
    /// </summary>
    class ReqSkill
    {
        public Character attacker = null;
        public SkillType type;
        public int skillId = -1;
        public int skillLv = 1;
    };
    /// <summary>
    /// Pending skill requests, ordered by AddBigSkillList and drained by HandleReqBigSkill once
    /// each attacker can act.
    /// </summary>
    List<ReqSkill> bigSkillList = new List<ReqSkill>();
    [DoNotToLua]
    public List<Character> attackers = new List<Character>();
    class Drop {
        public GameObject obj;
        public string xiaoshiEff;
    }
    /// <summary>
    /// Clickable chests lying on the field. A click destroys and removes one, and
    /// checkResTryAddMonster collects all that remain when the next round loads.
    /// </summary>
    private List<Drop> allDrop = new List<Drop>();
    /// <summary>
    /// Number of drops earned, shown by the in-game UI and passed to the result screens. Only Init
    /// resets it, so it accumulates across every round of the fight.
    /// </summary>
    int dropNum = 0;

    [DoNotToLua]
    public bool enableFight = true;
    [DoNotToLua]
    public int cgCombo = 36; // 剧情cg的回合
    [DoNotToLua]
    public float smooth = 20.0f;

    /// <summary>
    /// Pointer position from the previous frame while rotating, used to get the per-frame
    /// horizontal drag.
    /// </summary>
    private Vector3 mMouseDownPos;
    private bool mIsRotate;
    private bool mIsScale;
    /// <summary>
    /// Finger distance from the previous frame during a pinch zoom.
    /// </summary>
    private float mScaleDist;
    /// <summary>
    /// Camera position chosen by the player's orbit and zoom. RestoreCameraParam returns the camera
    /// here after a skill camera has run.
    /// </summary>
    private Vector3 cameraPos;
    [DoNotToLua]
    public Transform cameraLookAt;
    /// <summary>
    /// Cleared while skill or enter camera animations run. UpdateCamera ignores input until it is
    /// set again.
    /// </summary>
    private bool canRotateCam;
    /// <summary>
    /// Horizontal pointer movement in pixels since the last frame, consumed by RotateCamera.
    /// </summary>
    private float rotateOX;

    private GameObject duihuaPrefrab;

    /// <summary>
    /// Loads the HUD panel and the three label prefabs, then pre-creates 10 inactive red labels.
    /// Green and yellow labels are created on first request.
    /// </summary>
    private void InitHUD() {
        hudPanel = TalsaRiaMgr.LoadControl(GameObject.Find("UI Root"), "HUD/HUDPanel"); ;
        redHudTextPrefrabs = DataMgr.LoadUIRes("HUD/HUDTextRed");
        greenHudTextPrefrabs = DataMgr.LoadUIRes("HUD/HUDTextGreen");
        yellowHudTextPrefrabs = DataMgr.LoadUIRes("HUD/HUDTextYellow");

        for (int i = 0; i < 10; i++) {
            UILabel label = NGUITools.AddChild(hudPanel, redHudTextPrefrabs).GetComponent<UILabel>();
            label.gameObject.SetActive(false);
            redHudTexts.Add(label);
        }
    }
    /// <summary>
    /// Reuses the oldest pooled label, or instantiates a new one under hudPanel when the pool is
    /// empty. It then restarts the label's TweenScale from the beginning. The caller owns the label
    /// until it hands it back through RecoveryRedHUDText.
    /// </summary>
    [DoNotToLua]
    public UILabel GetRedHUDText() {
        UILabel hudText = null;
        // 当前可用的血量文本
        if (redHudTexts.Count > 0) {
            hudText = redHudTexts[0];
            redHudTexts.RemoveAt(0);
        } else {
            hudText = NGUITools.AddChild(hudPanel, redHudTextPrefrabs).GetComponent<UILabel>();
        }

        hudText.gameObject.SetActive(true);
        hudText.GetComponent<TweenScale>().ResetToBeginning();
        hudText.GetComponent<TweenScale>().PlayForward();

        return hudText;
    }
    /// <summary>
    /// 去当前可用的绿色血量对象
    /// </summary>
    /// <returns></returns>
    [DoNotToLua]
    public UILabel GetGreenHUDText() {
        // Same pooling as the red labels, drawing on the green pool. That pool starts empty and
        // only grows through RecoveryGreenHUDText.
        UILabel hudText = null;
        if (greenHudTexts.Count > 0) {
            hudText = greenHudTexts[0];
            greenHudTexts.RemoveAt(0);
        } else {
            hudText = NGUITools.AddChild(hudPanel, greenHudTextPrefrabs).GetComponent<UILabel>();
        }

        hudText.gameObject.SetActive(true);
        hudText.GetComponent<TweenScale>().ResetToBeginning();
        hudText.GetComponent<TweenScale>().PlayForward();
        return hudText;
    }

    [DoNotToLua]
    public UILabel GetYellowHUDText() {
        // Same pooling as the red labels, drawing on the yellow pool, which is filled only by
        // RecoveryYellowHUDText.
        UILabel hudText = null;
        if (yellowHudTexts.Count > 0) {
            hudText = yellowHudTexts[0];
            yellowHudTexts.RemoveAt(0);
        } else {
            hudText = NGUITools.AddChild(hudPanel, yellowHudTextPrefrabs).GetComponent<UILabel>();
        }

        hudText.gameObject.SetActive(true);
        hudText.GetComponent<TweenScale>().ResetToBeginning();
        hudText.GetComponent<TweenScale>().PlayForward();
        return hudText;
    }

    /// <summary>
    /// Deactivates the label and appends it to the red pool. A label recovered twice would appear
    /// twice in the pool and be handed out twice.
    /// </summary>
    [DoNotToLua]
    public void RecoveryRedHUDText(UILabel hudText) {
        hudText.gameObject.SetActive(false);
        redHudTexts.Add(hudText);
    }

    /// <summary>
    /// Returns a green label to its pool; the same rules apply as for red labels.
    /// </summary>
    [DoNotToLua]
    public void RecoveryGreenHUDText(UILabel hudText) {
        hudText.gameObject.SetActive(false);
        greenHudTexts.Add(hudText);
    }

    /// <summary>
    /// Returns a yellow label to its pool; the same rules apply as for red labels.
    /// </summary>
    [DoNotToLua]
    public void RecoveryYellowHUDText(UILabel hudText) {
        hudText.gameObject.SetActive(false);
        yellowHudTexts.Add(hudText);
    }

    /// <summary>
    /// When true, OverCheck reports a friendly defeat whichever camp was actually wiped.
    /// </summary>
    [DoNotToLua]
    public static ObscuredBool cheating = false;
    /// <summary>
    /// Awake replaces this with the PvpHpFactor entry of DataMgr.PKConfig.
    /// </summary>
    [DoNotToLua]
    public static ObscuredFloat PvpHpFactor = 1.3f;
    /// <summary>
    /// Seed for the shared generator created in Awake and for every range-specific generator that
    /// Rand creates. The same seed therefore replays the same random results.
    /// </summary>
    [DoNotToLua]
    public static int randSeed = 0;

    // Use this for initialization
    void Awake() {
        // Setup order matters here: the atlas and sound bundle load first, inst is set before
        // InitHUD and Init, and Init runs last.
        DataMgr.GetUIAtlas("ComboAtlas");
        DataMgr.LoadSoundBundle();
        GameObject go = GameObject.Find("StartMusic");
        if (go != null) {
            go.GetComponent<AudioSource>().enabled = AudioMgr.Inst.EnableMusic;
        }

        // Container for the per-slot markers that ShowGeZiEffect creates.
        var geziNodes = new GameObject("GeZiNodes");
        geZiNodes = geziNodes.transform;
        inst = this;
        RenderSettings.ambientLight = Color.white;

        // Reseeds the shared generator from randSeed and draws new keys for the obscured types
        // from it. These draws advance the generator, so adding or reordering them changes every
        // later RandF result.
        rand = new System.Random(randSeed);
        byte[] randomStats = new byte[1];
        rand.NextBytes(randomStats);
        ObscuredInt.SetNewCryptoKey(rand.Next());
        ObscuredBool.SetNewCryptoKey(randomStats[0]);
        ObscuredFloat.SetNewCryptoKey(rand.Next());

        GameObject prefabmusic = Resources.Load("Music/music") as GameObject;
        music = Instantiate(prefabmusic) as GameObject;
        music.name = "music";

        InitHUD();

        // A null team means the scene was opened outside the normal game flow. Test data and Lua
        // are set up here and level 20000 is used.
        if (GameMgr.gameData.myTeam == null) {
            DataMgr._LoadTestFile();

            LuaMgr.Init();
            LuaMgr.InitLua();

            GameMgr.gameData.levelId = 20000;
        }

        // Builds both teams from test.json. Each entry is [slot, monster id, skill id, level]. An
        // entry with slot 2 joins myTeam and one with slot 17 joins enemyTeam; the single skill id
        // becomes that hero's reqSkillQueue.
        if (GameMgr.gameData.myTeam == null) {
            TextAsset text = Resources.LoadAssetAtPath<TextAsset>("Assets/Build/Data/test.json");
            JsonData json = JsonMapper.ToObject(text.text);

            GameMgr.gameData.myTeam = new List<GameMgr.GameData.Slot>();
            GameMgr.gameData.enemyTeam = new List<GameMgr.GameData.Slot>();

            // For test runs the scene name sets the formation size: zhenxing14 gives 14 slots,
            // zhenxing9 gives 9, anything else gives 4.
            if (Application.loadedLevelName == "zhenxing14") {
                GameMgr.GamePlayer.MAXOPENSLOTNUM = MaxSlotNum;
                GameMgr.gameData.teamSlot = TeamSlot.Slot14;
            } else if (Application.loadedLevelName == "zhenxing9") {
                GameMgr.GamePlayer.MAXOPENSLOTNUM = 9;
                GameMgr.gameData.teamSlot = TeamSlot.Slot9;
            } else {
                GameMgr.GamePlayer.MAXOPENSLOTNUM = 4;
                GameMgr.gameData.teamSlot = TeamSlot.Slot4;
            }

            for (int i = 0; i < json.Count; i++) {
                JsonData item = json[i];
                GameMgr.GameData.Slot slot = new GameMgr.GameData.Slot();
                int monid = (int)item[1];
                slot.slot = (int)item[0];
                slot.hero = new Hero();
                slot.hero.LV = (int)item[3];
                slot.hero.Data = DataMgr.GetHero(monid);
                slot.hero.reqSkillQueue = new int[] { (int)item[2] };
                if (slot.slot < EnemyBeginSlot) {
                    GameMgr.gameData.myTeam.Add(slot);
                } else {
                    GameMgr.gameData.enemyTeam.Add(slot);
                }
            }
        }

        // Derives the open slot count from teamSlot on normal runs as well. A teamSlot not listed
        // here leaves MAXOPENSLOTNUM unchanged.
        if (GameMgr.gameData.teamSlot == TeamSlot.Slot4) {
            GameMgr.GamePlayer.MAXOPENSLOTNUM = 4;
        } else if (GameMgr.gameData.teamSlot == TeamSlot.Slot9) {
            GameMgr.GamePlayer.MAXOPENSLOTNUM = 9;
        } else if (GameMgr.gameData.teamSlot == TeamSlot.Slot14) {
            GameMgr.GamePlayer.MAXOPENSLOTNUM = MaxSlotNum;
        }

        // The config value is converted to float before it is stored in the obscured field.
        PvpHpFactor = (float)DataMgr.PKConfig["PvpHpFactor"];

        Init();
    }

    /// <summary>
    /// PvP fights skip level bundle caching.
    /// </summary>
    private void CacheLevelBundle() {
        if (Helper.IsPvP()) return;
        m_ConfigFightDataScript.CacheLevelBundle();
    }

    /// <summary>
    /// Spawns the friendly team. Each hero runs in to its slot while the camera tween plays, then
    /// the UI is started and the first monster round is added.
    /// </summary>
    IEnumerator LoadCharacters() {
        // Waits for the end of the first frame; until it resumes, teams and deadChars hold no
        // lists.
        yield return new WaitForEndOfFrame();

        teams[0] = new List<Character>();
        teams[1] = new List<Character>();

        deadChars[0] = new List<DeadCharInfo>();
        deadChars[1] = new List<DeadCharInfo>();

        float moveSpeed = 3.0f;
        float camTime = (float)gameObject.GetComponent<iTweenEvent>().Values["time"];
        // Heroes run at 3 units per second for as long as the camera's iTween lasts. With a tween
        // time of 2 they start 6 units left of their slot and arrive when the camera does.
        float dist = camTime * moveSpeed;
        foreach (GameMgr.GameData.Slot s in GameMgr.gameData.myTeam) {
            Character c = Character.Create(s.hero);
            c.SetCamp(CampType.Friend);
            c.isMyHero = true;
            c.InitUI();
            c.slot = s.slot;
            // Battlefield and tower modes carry HP and anger over from earlier fights. hpPer[0] is
            // a fraction of MaxHp, and hpPer[1] is applied as anger directly: {0.5, 30} with MaxHp
            // 1000 gives 500 HP and 30 anger. The matching mercenary uses its own stored HP
            // fraction, rounded.
            if (GameMgr.s_fightType == FightType.ZhanChang) {
                float[] hpPer = GameMgr.zhanChang.GetMyHeroHpPer(c.id);
                if (GameMgr.zhanChang.mercenaryInfo.id == c.id && c.isMercenary) {
                    c.SetHp(Mathf.RoundToInt(GameMgr.zhanChang.GetMercenaryHpPer() * c.MaxHp));
                    c._SetAnger(GameMgr.zhanChang.mercenaryInfo.angerPer);
                } else {
                    if (hpPer != null) {
                        c.SetHp((int)(hpPer[0] * c.MaxHp));
                        c._SetAnger((int)hpPer[1]);
                    }
                }
            } else if (GameMgr.s_fightType == FightType.QianCengTa) {
                float[] hpPer = GuildManager.GetInstance().GetMyHeroHpPer(c.id);
                if (GuildManager.GetInstance().mercenaryInfo != null && GuildManager.GetInstance().mercenaryInfo.id == c.id && c.isMercenary) {
                    c.SetHp(Mathf.RoundToInt(GuildManager.GetInstance().GetMercenaryHpPer() * c.MaxHp));
                    c._SetAnger(GuildManager.GetInstance().mercenaryInfo.angerPer);
                } else {
                    if (hpPer != null) {
                        c.SetHp((int)(hpPer[0] * c.MaxHp));
                        c._SetAnger((int)hpPer[1]);
                    }
                }
            }
            // 这里相机起始位置是140方位，直接算t是比较困难的，就用估算吧
            Vector3 sp = positionTransform[s.slot].position;
            // SrcPos and SrcRotation record the slot position and its +x facing. The hero itself
            // starts dist units further along -x and walks there playing "run".
            Vector3 endPos = new Vector3(sp.x, sp.y, sp.z);
            Vector3 startPos = new Vector3(sp.x - dist, sp.y, sp.z);
            c.SrcPos = endPos;
            c.SrcRotation = Quaternion.Euler(new Vector3(0, 90, 0));
            c.position = startPos;
            c.direction = new Vector3(1, 0, 0);
            c.initAnim = "run";
            c.MoveTo(endPos, moveSpeed, 1.0f);
            teams[0].Add(c);
        }
        // The UI is started before the first round is added, and Lua's OnFightInitFinish is called
        // after both.
        if (m_UiInGameScript != null) {
            m_UiInGameScript.StartHandle();
        }

        TryAddOneRoundMonster();

        LuaMgr.CallFunc("OnFightInitFinish");
    }

    /// <summary>
    /// Chooses the map from the level data for the current mode, creates or finds the scene object,
    /// starts the matching music and prepares lights and dialogue.
    /// </summary>
    void LoadScene() {
        string map = null;
        if (GameMgr.s_fightType == FightType.QianCengTa) {
            GhlevelData data = DataMgr.GetGHLevel(GameMgr.gameData.levelId);
            map = data.map;
        } else {
            if (SystemSetting.scene == SystemSetting.Set.Height) {
                LevelData data = DataMgr.GetLevel(GameMgr.gameData.levelId);
                map = data.map;
            } else if (SystemSetting.scene == SystemSetting.Set.Normal) {
                map = "Scenes/zd002";
            }
        }
        // Story fights (FightType.NULL) use the scene object already in the level; other fights
        // instantiate the map and turn fog off.
        if (GameMgr.s_fightType == FightType.NULL) {
            scene = GameObject.Find("scene");
        } else {
            scene = Instantiate(Resources.Load(map)) as GameObject;
            RenderSettings.fog = false;
        }

        string music = DataMgr.GetMusic(map);
        GameMusic.Play(music);

        // Directional light intensities are saved before the Normal setting disables lights.
        // RestoreLight uses them to undo a big-skill dim.
        BackupBigSkillLight();
        ParseDuiHua();

        // 关闭场景灯
        Light[] lights;
        // With SystemSetting.model set to Normal, every directional, point and spot light that is
        // found is disabled; Height leaves them on.
        switch (SystemSetting.model)
        {
            case SystemSetting.Set.Height:
                break;
            case SystemSetting.Set.Normal:
                lights = Light.GetLights(LightType.Directional, 0);
                foreach(Light l in lights)
                {
                    l.enabled = false;
                }
                lights = Light.GetLights(LightType.Point, 0);
                foreach(Light l in lights)
                {
                    l.enabled = false;
                }
                lights = Light.GetLights(LightType.Spot, 0);
                foreach(Light l in lights)
                {
                    l.enabled = false;
                }
                break;
        }
    }
    
    /// <summary>
    /// Prepares the fight before any character exists. Camera paths are captured before the map
    /// loads, ConfigFightData is created only once per Fight, and characters are loaded last in a
    /// coroutine.
    /// </summary>
    void Init() {
        dropNum = 0;

        // Main target marker, kept hidden until StartFight shows it in non-story fights.
        geziEffObj = EffectMgr.Load(GEZI_Eff_FileName);
        geziEffObj.SetActive(false);

        // helpTeam is cleared here, so reinforcements appear only after something else sets it
        // during the fight.
        GameMgr.timeScale = gameSpeed;
        GameMgr.gameData.helpTeam = null;
        BackupCameraParam();
        LoadScene();
        if (m_ConfigFightDataScript == null) {
            m_ConfigFightDataScript = new ConfigFightData();
            m_ConfigFightDataScript.Init();
        }
    
        CacheLevelBundle();
        initUI();

        NfBuff.ClearAllShowBuff();

        StartCoroutine(LoadCharacters());
    }

    /// <summary>
    /// Calls f once, time seconds after the coroutine starts.
    /// </summary>
    IEnumerator DelayInvoke(float time, GameEvent.Func f) {
        yield return new WaitForSeconds(time);
        f();
    }
    /// <summary>
    /// Calls f count times, waiting time seconds before each call; a count of 0 or less calls
    /// nothing.
    /// </summary>
    IEnumerator DelayInvokeRepeating(float time, GameEvent.Func f, int count) {
        while (count > 0) {
            yield return new WaitForSeconds(time);
            f();
            count--;
        }
    }
    /// <summary>
    /// 定时执行
    /// </summary>
    /// <param name="time">Time.</param>
    /// <param name="f">F.</param>
    public void AddEvent(float time, GameEvent.Func f) {
        // The delay runs as a coroutine on this Fight, so a pending call is dropped if the Fight
        // is destroyed first.
        StartCoroutine(DelayInvoke(time, f));
    }
    public void AddEvent(float time, GameEvent.Func f, int count) {
        StartCoroutine(DelayInvokeRepeating(time, f, count));
    }
    /// <summary>
    /// Polls f once per fixed update step until it returns true; the first call comes after the
    /// first fixed update.
    /// </summary>
    IEnumerator InvokeRepeating(GameEvent.FuncNoTime f) {
        while (true) {
            yield return new WaitForFixedUpdate();
            if (f()) {
                break;
            }
        }
    }
    public void AddEvent(GameEvent.FuncNoTime f) {
        StartCoroutine(InvokeRepeating(f));
    }

    /// <summary>
    /// Starts a new monster round if ConfigFightData has one. Per-round state is reset, and
    /// startFight is set false so HandleAttack pauses until StartFight re-enables it. With no round
    /// left, the enemy side counts as beaten.
    /// </summary>
    void TryAddOneRoundMonster() {
        if (m_ConfigFightDataScript.HasNextRound()) {
            startFight = false;
            isLockCheckFightRes = false;
            attackQueue.Clear();
            attackers.Clear();
            deadChars[1].Clear();
            NfBuff.enemyShowBuffs.Clear();
            if (m_UiInGameScript != null) {
                m_UiInGameScript.InitBuff();
            }
            AddOneRoundMonster();

            UpdateGeZi();

            geziEffObj.SetActive(false);

            // Non-story fights start the round with an empty queue and let ProcessAttackQueue fill
            // it; story fights compute their scripted order now.
            if (GameMgr.s_fightType != FightType.NULL) {
                attackQueue.Clear();
            } else {
                CalcAttackQueue();
            }
            if (m_UiInGameScript != null) {
                m_UiInGameScript.SetRounds(m_ConfigFightDataScript.CurrRoundProp, m_ConfigFightDataScript.TotalRoundProp);
                m_UiInGameScript.isCanClickSkill = startFight;
            }

        } else {
            OverCheck(CampType.Enemy); // 没有剩余怪物
        }
    }

    /// <summary>
    /// Replaces the enemy team with the next round's monsters and adds any helper heroes. It
    /// handles enemy entrance animations or run-ins, re-sorts both teams and then schedules
    /// StartFight.
    /// </summary>
    void AddOneRoundMonster() {
        allHideCharacters.Clear();
        ClearMonsterTeam();
        ClearFriendDead();
        // The enemy loop below reads GameMgr.gameData.enemyTeam after this call.
        m_ConfigFightDataScript.AddOneRoundMonster();
        float moveSpeed = 3.0f;
        float camTime = (float)gameObject.GetComponent<iTweenEvent>().Values["time"];
        float dist = camTime * moveSpeed;
        // Without an enter animation, StartFight waits the camera time plus 0.3 seconds. An enemy
        // with an enter clip replaces this wait with its clip length, and the last such enemy
        // wins.
        camTime += 0.3f;

        // Helper heroes join teams[0] invisible. Each keeps its listed slot when no living friend
        // holds it, and otherwise takes GetEmptySlot.
        if (GameMgr.gameData.helpTeam != null) {
            foreach (GameMgr.GameData.Slot slot in GameMgr.gameData.helpTeam) {
                Character c = Character.Create(slot.hero);
                c.SetCamp(CampType.Friend);
                c.InitUI();

                if (IsEmptySlot(c.srccamp, slot.slot)) {
                    c.slot = slot.slot;
                } else {
                    c.slot = GetEmptySlot(c.srccamp);
                }

                Vector3 sp = positionTransform[c.slot].position;
                Vector3 endPos = new Vector3(sp.x, sp.y, sp.z);
                c.SrcPos = endPos;
                c.SrcRotation = Quaternion.Euler(new Vector3(0, 90, 0));
                c.direction = new Vector3(1, 0, 0);
                c.visible = false;
                teams[0].Add(c);
            }
        }

        bool isShowEnter = false;
        foreach (GameMgr.GameData.Slot slot in GameMgr.gameData.enemyTeam) {
            Character c = Character.Create(slot.hero);
            c.SetCamp(CampType.Enemy);
            c.InitUI();
            c.slot = slot.slot;

            Vector3 sp = positionTransform[slot.slot].position;
            Vector3 endPos = new Vector3(sp.x, sp.y, sp.z);
            c.SrcPos = endPos;
            c.SrcRotation = Quaternion.Euler(new Vector3(0, -90, 0));
            c.direction = new Vector3(-1, 0, 0);

            // Unlike friends, enemies read hpPer[1] as a fraction of MaxAnger. {0.5, 0.25} with
            // MaxHp 800 and MaxAnger 100 gives 400 HP and 25 anger.
            if (GameMgr.s_fightType == FightType.ZhanChang) {
                float[] hpPer = GameMgr.zhanChang.GetEnemyHeroHpPer(c.id);
                if (hpPer != null) {
                    c.SetHp((int)(hpPer[0] * c.MaxHp));
                    c._SetAnger((int)(hpPer[1] * c.MaxAnger));
                }
            } else if (GameMgr.s_fightType == FightType.QianCengTa) {
                float[] hpPer = GuildManager.GetInstance().GetEnemyHeroHpPer(c.id);
                if (hpPer != null) {
                    c.SetHp((int)(hpPer[0] * c.MaxHp));
                    c._SetAnger((int)(hpPer[1] * c.MaxAnger));
                }
            }

            JsonData mon = DataMgr.GetMonster(c.id);
            // The string "null" in EnterAnim or CameraAnim means none is set. An enemy with an
            // enter clip plays it in place. With a camera animation, the main camera, UI and
            // directional light go off, and after the clip length the enemy casts EnterSkill and
            // the view is restored.
            if (mon != null && (string)mon["EnterAnim"] != "null") {
                String enterType = (string)mon["EnterAnim"];
                c.initAnim = enterType;
                c.ForcePlayAnim(enterType);
                var clip = c.mAnim.GetClip(enterType);
                if (clip != null) {
                    camTime = clip.length;
                    int enterSkill = (int)mon["EnterSkill"];
                    GameObject dirLightObj = null;
                    String camera = (String)mon["CameraAnim"];
                    GameObject camAnimObj = null;
                    if (camera != "null") {
                        GameObject camObj = Resources.Load(camera, typeof(GameObject)) as GameObject;
                        if (camObj != null) {
                            camAnimObj = Instantiate(camObj) as GameObject;
                            mainCam.enabled = false;
                            if (m_UiInGameScript != null) {
                                m_UiInGameScript.gameObject.SetActive(false);
                            }
                            isShowEnter = true;
                            canRotateCam = false;
                            NGUITools.PlaySound(camAnimObj.GetComponent<AudioSource>().clip);
                            camAnimObj.GetComponent<AudioSource>().enabled = false;
                            Helper.AdjustScreenResolution();
                            dirLightObj = GameObject.Find("Main Camera/Directional light");
                            if (dirLightObj != null) {
                                dirLightObj.SetActive(false);
                            }
                        }
                    }

                    // Runs once the clip has played. Hidden characters are shown again only if a
                    // camera animation was actually instantiated.
                    AddEvent(clip.length, () =>
                    {
                        c.PushSkill(enterSkill, 1);
                        if (camAnimObj != null) {
                            mainCam.enabled = true;
                            if (m_UiInGameScript != null) {
                                m_UiInGameScript.gameObject.SetActive(true);
                            }
                            DestroyObject(camAnimObj);
                            foreach (var other in allHideCharacters) {
                                other.visible = true;
                            }
                        }
                        if (dirLightObj != null) {
                            dirLightObj.SetActive(true);
                        }
                    });
                }
            }


            teams[1].Add(c);
        }

        // During a cinematic, every visible non-boss character in both teams is hidden. Otherwise
        // each enemy still in "idle" starts dist units to the right of its slot and runs in.
        if (isShowEnter) {
            foreach (List<Character> team in teams) {
                foreach (Character chara in team) {
                    if (chara.visible && chara.monsterType != Monster.MonsterType.Boss) {
                        chara.visible = false;
                        allHideCharacters.Add(chara);
                    }
                }
            }
        } else {
            foreach (Character c in teams[1]) {
                if (c.initAnim == "idle") {
                    Vector3 sp = positionTransform[c.slot + EnemyBeginSlot].position;
                    Vector3 endPos = new Vector3(sp.x, sp.y, sp.z);
                    Vector3 startPos = new Vector3(sp.x + dist, sp.y, sp.z);
                    c.initAnim = "run";
                    c.position = startPos;
                    c.MoveTo(endPos, moveSpeed, 1.0f);
                }
            }
        }

        // 对战阵型位置不一致问题修
        for (int i = 0; i < teams.Length; i++) {
            // Ascending slot order lets the reverse scans in the Find methods meet the highest
            // slot first, and FindBackRowTargets relies on c[0] holding the lowest slot. Passive
            // skills are requested after sorting, so they are requested in slot order.
            if (teams[i].Count >= 2) {
                teams[i].Sort((v1, v2) =>
                {
                    if (v1.slot > v2.slot) {
                        return 1;
                    } else if (v1.slot < v2.slot) {
                        return -1;
                    } else {
                        return 0;
                    }
                });
            }

            for (int j = 0; j < teams[i].Count; j++) {
                teams[i][j].ReqPassiveSkill();
            }
        }
        // Enter cinematics play at normal speed; StartFight sets Time.timeScale back to
        // GameMgr.timeScale when the wait ends.
        if (isShowEnter) {
            Time.timeScale = 1.0f;
        }
        StartCoroutine(StartFight(camTime));

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Destroys the character at the end of the frame, and only if it is still in the team of its
    /// current camp.
    /// </summary>
    [DoNotToLua]
    public void DelayDestroyChar(Character chara) {
        StartCoroutine(_DelayDestroyChar(chara));
    }


    IEnumerator _DelayDestroyChar(Character c) {
        yield return new WaitForEndOfFrame();

        if (teams[(int)c.camp].Contains(c)) {
            teams[(int)c.camp].Remove(c);
            Destroy(c.gameObject);
        }
    }

    /// <summary>
    /// Destroys every character in the given list. ClearMonsterTeam passes a copy, so clearing
    /// teams[1] right afterwards does not empty this list.
    /// </summary>
    IEnumerator DelayDestroyChar(List<Character> chars) {
        yield return 5.0f;
        foreach (Character c in chars) {
            Destroy(c.gameObject);
        }
        chars.Clear();
    }

    /// <summary>
    /// Old enemies leave teams[1] at once but are destroyed by the coroutine afterwards.
    /// </summary>
    void ClearMonsterTeam() {
        if (teams[1] != null) {
            StartCoroutine(DelayDestroyChar(new List<Character>(teams[1])));
            teams[1].Clear();
        }
    }

    void ClearFriendDead() {
        // 我的英雄阵亡的无法去除，因为明阵星计算复活数据的
    }

    /// <summary>
    /// Reuses an InGameWin already under UI Root, or instantiates one, then hands this Fight to its
    /// script. m_UiInGameScript stays null if the component is missing, which is why so many calls
    /// check for null.
    /// </summary>
    void initUI() {
        UiInGameObj = GameObject.Find("UI Root/InGameWin");
        if (UiInGameObj == null) {
            UiInGameObj = Instantiate(TalsaRiaMgr.LoadRes("UIs/InGame/Prefabs/InGameWin")) as GameObject;
        }

        if (UiInGameObj != null) {
            m_UiInGameScript = UiInGameObj.GetComponent<UiInGame>();
            if (m_UiInGameScript != null) {
                m_UiInGameScript.initAndAwake(this);
            }
        }
    }

    
    /// <summary>
    /// Orders by AS descending, so a character with AS 120 acts before one with 80. List.Sort is
    /// not stable, so characters with equal AS may come out in either order.
    /// </summary>
    int SortByCharacterAS(Character v1, Character v2) {
        if (v1.AS < v2.AS) {
            return 1;
        } else if (v1.AS > v2.AS) {
            return -1;
        } else {
            return 0;
        }
    }

    /// <summary>
    /// Calculates the attack queue.
    /// </summary>
    void CalcAttackQueue() {
        // Rebuilds the queue from scratch. Used at the start of story rounds and, in story fights
        // without a script, whenever the queue runs empty.
        attackQueue.Clear();
        // Story fights with a scripted order take heroes by id from CgFight.atkQue, looking in
        // friends first. Ids with no matching character are skipped.
        if (GameMgr.s_fightType == FightType.NULL && CgFight.atkQue.Count > 0) { // cg
            foreach (int heroId in CgFight.atkQue) {
                Character ch = teams[0].Find(r => r.id == heroId);
                if (ch == null) {
                    ch = teams[1].Find(r => r.id == heroId);
                }

                if (ch != null) {
                    attackQueue.Add(ch);
                }
            }
        } else {
            foreach (Character c in teams[0]) {
                if (!c.IsDead) {
                    attackQueue.Add(c);
                }
            }

            foreach (Character c in teams[1]) {
                if (!c.IsDead) {
                    attackQueue.Add(c);
                }
            }

            attackQueue.Sort(SortByCharacterAS);
        }

    }

    /// <summary>
    /// Drops dead characters and, when fewer are queued than are alive, appends the missing ones in
    /// AS order behind the existing entries. With A queued and B (AS 90) and C (AS 50) alive, the
    /// queue becomes A, B, C. Characters with isXuLi are not appended, so the count can stay short
    /// and this repeats next frame.
    /// </summary>
    void ProcessAttackQueue() {
        int aliveCount = 0;
        foreach (Character c in teams[0]) {
            if (!c.IsDead) {
                aliveCount++;
            }
        }
        foreach (Character c in teams[1]) {
            if (!c.IsDead) {
                aliveCount++;
            }
        }
        attackQueue.RemoveAll(r => r.IsDead);
        if (aliveCount > 0 && attackQueue.Count < aliveCount) {
            tempAtkQue.Clear();
            foreach (Character c in teams[0]) {
                if (!c.IsDead && !c.isXuLi && !attackQueue.Contains(c)) {
                    tempAtkQue.Add(c);
                }
            }

            foreach (Character c in teams[1]) {
                if (!c.IsDead && !c.isXuLi && !attackQueue.Contains(c)) {
                    tempAtkQue.Add(c);
                }
            }
            tempAtkQue.Sort((v1, v2) =>
            {
                if (v1.AS < v2.AS) {
                    return 1;
                } else if (v1.AS > v2.AS) {
                    return -1;
                } else {
                    return 0;
                }
            });
            attackQueue.AddRange(tempAtkQue);
        }
    }

    [DoNotToLua]
    public void AddCurrAttack(Character c) {
        if (!attackers.Contains(c)) {
            attackers.Add(c);
        }
    }

    public void RemoveCurrAttack(Character c) {
        attackers.Remove(c);
    }

    /// <summary>
    /// Returns the live list, so callers see every later change to it.
    /// </summary>
    public List<Character> GetCurrAttackers() {
        return attackers;
    }

    /// <summary>
    /// Finds the attack target.
    /// </summary>
    /// <returns>The attack target.</returns>
    /// <param name="atkChar">Atk char.</param>
    public Character FindAttackTarget(Character atkChar) {
        return FindAttackTarget(atkChar.camp);
    }

    /// <summary>
    /// Scans the opposing team from its end. As teams are kept in ascending slot order, this finds
    /// the attackable opponent in the highest slot; the result is null when none can be attacked.
    /// </summary>
    public Character FindAttackTarget(CampType camp) {
        Character attackTarget = null;
        var targetTeam = teams[camp == CampType.Friend ? 1 : 0];
        for (int i = targetTeam.Count - 1; i >= 0; i--) {
            Character targetChar = targetTeam[i];
            if (targetChar.CanBeAtk) {
                attackTarget = targetChar;
                break;
            }
        }
        return attackTarget;
    }

    /// <summary>
    /// Searches the character's current camp by id, dead or alive, and returns the first match.
    /// </summary>
    public Character FindFriend(Character Char, int id) {
        List<Character> c = teams[(int)Char.camp];
        foreach (Character ch in c) {
            if (ch.id == id) {
                return ch;
            }
        }
        return null;
    }


    /// <summary>
    /// Living characters of the same current camp, in reverse list order.
    /// </summary>
    public List<Character> FindAllFriend(Character Char) {
        List<Character> ret = new List<Character>();
        List<Character> c = teams[(int)Char.camp];
        for (int i = c.Count - 1; i >= 0; i--) {
            Character ch = c[i];
            if (!ch.IsDead) {
                ret.Add(ch);
            }
        }
        return ret;
    }

    /// <summary>
    /// Rows are the slot bands 9 and up, 4 to 8, 1 to 3, and 0. The method keeps attackable
    /// characters of Char's own camp in the same band whose slot is greater than my - count. For my
    /// 6 and count 2, slots 5 to 8 qualify. A character in slot 0 gets only itself, whatever count
    /// is.
    /// </summary>
    public List<Character> FindRowTargets(Character Char, int count) {
        List<Character> ret = new List<Character>();
        List<Character> c = teams[(int)Char.camp];
        int my = Char.slot;
        if (my >= 9) {
            for (int i = c.Count - 1; i >= 0; i--) {
                Character ch = c[i];
                if (ch.CanBeAtk && ch.slot >= 9 && ch.slot > my - count) {
                    ret.Add(ch);
                }
            }
        } else if (my >= 4) {
            for (int i = c.Count - 1; i >= 0; i--) {
                Character ch = c[i];
                if (ch.CanBeAtk && ch.slot >= 4 && ch.slot < 9 && ch.slot > my - count) {
                    ret.Add(ch);
                }
            }
        } else if (my >= 1) {
            for (int i = c.Count - 1; i >= 0; i--) {
                Character ch = c[i];
                if (ch.CanBeAtk && ch.slot >= 1 && ch.slot < 4 && ch.slot > my - count) {
                    ret.Add(ch);
                }
            }
        } else {
            ret.Add(Char);
        }
        return ret;
    }

    /// <summary>
    /// Attackable same-camp characters in the row behind Char: 9 and up looks at 4 to 8, and 4 to 8
    /// looks at 1 to 3. From 1 to 3 only c[0] is checked, which works because the team is sorted
    /// and slot 0 comes first. Slot 0 gets an empty list.
    /// </summary>
    public List<Character> FindBackRowTargets(Character Char) {
        List<Character> ret = new List<Character>();
        List<Character> c = teams[(int)Char.camp];
        int my = Char.slot;
        if (my >= 9) {
            for (int i = c.Count - 1; i >= 0; i--) {
                Character ch = c[i];
                if (ch.CanBeAtk && ch.slot >= 4 && ch.slot < 9) {
                    ret.Add(ch);
                }
            }
        } else if (my >= 4) {
            for (int i = c.Count - 1; i >= 0; i--) {
                Character ch = c[i];
                if (ch.CanBeAtk && ch.slot >= 1 && ch.slot < 4) {
                    ret.Add(ch);
                }
            }
        } else if (my >= 1 && c.Count > 0) {
            Character ch = c[0];
            if (ch.CanBeAtk && ch.slot == 0) {
                ret.Add(ch);
            }
        }
        return ret;
    }

    /// <summary>
    /// 查找指定位置的英雄，如果有已死亡的，返回null
    /// </summary>
    public Character FindCharacter(CampType camp, int slot) {
        // Scans from the end and stops at the first character in the slot. It returns that
        // character if it can be attacked and null otherwise, without looking at other characters
        // in the same slot.
        var c = teams[(int)camp];
        for (int i = c.Count - 1; i >= 0; i--) {
            Character cc = c[i];
            if (cc.slot == slot) {
                if (cc.CanBeAtk) {
                    return cc;
                } else {
                    return null;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Starts with Char itself, even if it cannot be attacked, then steps back count-1 times with
    /// GetBackSlotIdx, adding each attackable character found. From slot 11 with count 3 it checks
    /// slots 6 and 2; once the column ends, the remaining steps look up slot -1.
    /// </summary>
    public List<Character> FindColumnTargets(Character Char, int count) {
        List<Character> targets = new List<Character>();
        targets.Add(Char);
        int i = 1;
        int slot = Char.slot;
        while (i < count) {
            ++i;
            slot = GetBackSlotIdx(slot);
            Character c = FindCharacter(Char.camp, slot);
            if (c != null) {
                targets.Add(c);
            }
        }
        return targets;
    }
    /// <summary>
    /// Attackable characters of chara's camp whose slots are in the column group that
    /// FindForwardColumnSlots gives for chara's slot.
    /// </summary>
    public List<Character> FindColumnTargets(Character chara) {
        List<Character> ret = new List<Character>();
        List<Character> c = teams[(int)chara.camp == 0 ? 0 : 1];
        List<int> sIdxs = FindForwardColumnSlots(chara.slot);
        for (int i = c.Count - 1; i >= 0; i--) {
            Character cc = c[i];
            if (cc.CanBeAtk && sIdxs.Contains(cc.slot)) {
                ret.Add(cc);
            }
        }
        return ret;
    }
    // 无视前排目标
    public Character FindExistBackTarget(Character Char) {
        // Finds the first attackable character behind Char, passing over unattackable ones. From
        // slot 11 it checks 6, and if that character cannot be attacked it moves on to 2. This
        // works because the scan runs from high to low slots, so lower back slots are still ahead.
        // An empty back slot stops slot from advancing and yields null.
        List<Character> c = teams[(int)Char.camp];
        int slot = GetBackSlotIdx(Char.slot);
        for (int i = c.Count - 1; i >= 0; i--) {
            Character cc = c[i];
            if (cc.slot == slot) {
                if (cc.CanBeAtk) {
                    return cc;
                } else {
                    slot = GetBackSlotIdx(slot);
                }
            }
        }
        return null;
    }

    public Character FindLastAttackTarget(Character atkChar) {
        return FindLastAttackTarget(atkChar.camp);
    }

    /// <summary>
    /// Same as FindAttackTarget but scans from the start, so it returns the attackable opponent in
    /// the lowest slot.
    /// </summary>
    public Character FindLastAttackTarget(CampType camp) {
        Character attackTarget = null;
        var targetTeam = teams[camp == CampType.Friend ? 1 : 0];
        for (int i = 0; i < targetTeam.Count; i++) {
            Character targetChar = targetTeam[i];
            if (targetChar.CanBeAtk) {
                attackTarget = targetChar;
                break;
            }
        }
        return attackTarget;
    }

    /// <summary>
    /// Every attackable opponent, highest slot first.
    /// </summary>
    public List<Character> FindAllAttackTarget(Character atkChar) {
        List<Character> ret = new List<Character>();
        var targetTeam = teams[atkChar.camp == CampType.Friend ? 1 : 0];
        for (int i = targetTeam.Count - 1; i >= 0; i--) {
            Character targetChar = targetTeam[i];
            if (targetChar.CanBeAtk) {
                ret.Add(targetChar);
            }
        }
        return ret;
    }

    //前排三个英雄
    public List<Character> FindForward3Target(Character chara) {
        // Works on chara's own camp, not the opponents. It takes the slot in front of chara plus
        // that slot's left and right neighbours: for slot 2 the front is 6, giving slots 6, 7 and
        // 5. Slots above 8 have no front, so the set is {-1}.
        List<Character> ret = new List<Character>();
        var targetTeam = teams[chara.camp == CampType.Friend ? 0 : 1];
        int frontIdx = GetFrontSlotIdx(chara.slot);
        var slotIdxs = GetLeftRight_3SlotIdxs(frontIdx);
        for (int i = targetTeam.Count - 1; i >= 0; i--) {
            Character targetChar = targetTeam[i];
            if (targetChar.CanBeAtk && slotIdxs.Contains(targetChar.slot)) {
                ret.Add(targetChar);
            }
        }
        return ret;
    }

    public List<Character> FindForwardColumnTargets(CampType camp, int slot) {
        List<Character> ret = new List<Character>();
        var targetTeam = teams[camp == CampType.Friend ? 0 : 1];
        List<int> sIdxs = FindForwardColumnSlots(slot);
        for (int i = targetTeam.Count - 1; i >= 0; i--) {
            Character targetChar = targetTeam[i];
            if (targetChar.CanBeAtk && sIdxs.Contains(targetChar.slot)) {
                ret.Add(targetChar);
            }
        }
        return ret;
    }

    /// <summary>
    /// Fixed column groups of the 14-slot grid: slot 5, for example, gives {1, 5, 10}. A slot
    /// outside every group, such as -1 or 14, gives an empty list.
    /// </summary>
    public List<int> FindForwardColumnSlots(int slot) {
        List<int> sIdxs = new List<int>();
        if (slot == 0 || slot == 2 || slot == 6 || slot == 11) {
            sIdxs.Add(0); sIdxs.Add(2);
            sIdxs.Add(6); sIdxs.Add(11);
        } else if (slot == 1 || slot == 5 || slot == 10) {
            sIdxs.Add(1); sIdxs.Add(5); sIdxs.Add(10);
        } else if (slot == 4 || slot == 9) {
            sIdxs.Add(4); sIdxs.Add(9);
        } else if (slot == 3 || slot == 7 || slot == 12) {
            sIdxs.Add(3); sIdxs.Add(7); sIdxs.Add(12);
        } else if (slot == 8 || slot == 13) {
            sIdxs.Add(8); sIdxs.Add(13);
        }
        return sIdxs;
    }

    /// <summary>
    /// Returns the live team list, not a copy.
    /// </summary>
    public List<Character> GetAllCharacter(CampType camp) {
        return teams[(int)camp];
    }

    /// <summary>
    /// Appends by source camp without sorting. Call SortAllChar afterwards to restore the slot
    /// order the scans rely on.
    /// </summary>
    public void AddCharacter(Character c) {
        teams[(int)c.srccamp].Add(c);
    }

    public void SortAllChar() {
        for (int i = 0; i < teams.Length; i++) {
            SortAllChar(i);
        }
    }

    public void SortAllChar(CampType camp) {
        SortAllChar((int)camp);
    }

    /// <summary>
    /// Sorts one team by ascending slot; a list with fewer than two entries is left alone.
    /// </summary>
    public void SortAllChar(int i) {
        if (teams[i].Count >= 2) {
            teams[i].Sort((v1, v2) =>
            {
                if (v1.slot > v2.slot) {
                    return 1;
                } else if (v1.slot < v2.slot) {
                    return -1;
                } else {
                    return 0;
                }
            });
        }
    }

    /// <summary>
    /// Rows run 0, then 1 to 3, 4 to 8 and 9 to 13, each further forward. Slot 0 maps to 2, slots 1
    /// to 3 add 4 (2 gives 6), slots 4 to 8 add 5 (6 gives 11), and the front row 9 to 13 gives -1.
    /// </summary>
    public int GetFrontSlotIdx(int slot) {
        if (slot == -1) return -1;
        int front = -1;
        if (slot > 8) {
            front = -1;
        } else if (slot > 3) {
            front = slot + 5;
        } else if (slot > 0) {
            front = slot + 4;
        } else if (slot == 0) {
            front = 2;
        }
        return front;
    }

    /// <summary>
    /// Inverse of GetFrontSlotIdx. The front row subtracts 5 (11 gives 6), the middle row subtracts
    /// 4 (6 gives 2), and slot 2 gives 0. Slots 0, 1, 3, 4 and 8 have nothing behind them and give
    /// -1.
    /// </summary>
    public int GetBackSlotIdx(int slot) {
        if (slot == -1) return -1;
        int back = -1;
        if (slot > 8) {
            back = slot - 5;
        } else if (slot == 8 || slot == 4
                   || slot == 3 || slot == 1
                   || slot == 0) {
            back = -1;
        } else if (slot > 3) {
            back = slot - 4;
        } else if (slot == 2) {
            back = slot - 2;
        }
        return back;
    }

    /// <summary>
    /// Neighbour one slot lower in the same row (slot - 1): 7 gives 6. Slots 9, 4, 1 and 0 start
    /// their rows and give -1.
    /// </summary>
    public int GetNextSlotIdx(int slotIdx) {
        if (slotIdx == -1) return -1;
        int nextSlotIdx = -1;
        if (slotIdx == 9 || slotIdx == 4
            || slotIdx == 1 || slotIdx == 0) { // 放置最左排位置的时候
            nextSlotIdx = -1;
        } else {
            nextSlotIdx = slotIdx - 1;
        }
        return nextSlotIdx;
    }

    /// <summary>
    /// Neighbour one slot higher in the same row (slot + 1): 6 gives 7. The row ends 13, 8, 3 and 0
    /// give -1.
    /// </summary>
    public int GetPrevSlotIdx(int slotIdx) {
        if (slotIdx == -1) return -1;
        int prevSlotIdx = -1;

        if (slotIdx == 13 || slotIdx == 8
            || slotIdx == 3 || slotIdx == 0) { // 放置在最右排的时候
            prevSlotIdx = -1;
        } else {
            prevSlotIdx = slotIdx + 1;
        }

        return prevSlotIdx;
    }

    /// <summary>
    /// The 8-slot ring around the slot plus the slot itself.
    /// </summary>
    public List<int> GetAOE_9SlotIdxs(int slot) {
        List<int> sIdxs = GetAOE_8SlotIdxs(slot);
        sIdxs.Add(slot);
        return sIdxs;
    }

    /// <summary>
    /// Left and right neighbours, then the front slot with its neighbours, then the back slot with
    /// its neighbours. Slot 6 gives {7, 5, 11, 12, 10, 2, 3, 1}. When nothing is behind, slots 1
    /// and 3 add 0, 4 adds 1 and 8 adds 3, so edge slots still reach the row behind.
    /// </summary>
    public List<int> GetAOE_8SlotIdxs(int slot) {
        List<int> ret = new List<int>();

        int prev = GetPrevSlotIdx(slot);
        if (prev != -1) { ret.Add(prev); }
        int next = GetNextSlotIdx(slot);
        if (next != -1) { ret.Add(next); }

        int front = GetFrontSlotIdx(slot);
        if (front != -1) {
            ret.Add(front);
            prev = GetPrevSlotIdx(front);
            if (prev != -1) { ret.Add(prev); }
            next = GetNextSlotIdx(front);
            if (next != -1) { ret.Add(next); }
        }
        int back = GetBackSlotIdx(slot);
        if (back != -1) {
            ret.Add(back);
            prev = GetPrevSlotIdx(back);
            if (prev != -1) { ret.Add(prev); }
            next = GetNextSlotIdx(back);
            if (next != -1) { ret.Add(next); }

        } else {
            if (slot == 1 || slot == 3) {
                ret.Add(0);
            } else if (slot == 4) {
                ret.Add(1);
            } else if (slot == 8) {
                ret.Add(3);
            }
        }
        return ret;
    }

    /// <summary>
    /// Cross shape of the slot, its side neighbours and the slots directly in front and behind;
    /// slot 6 gives {6, 7, 5, 11, 2}.
    /// </summary>
    public List<int> GetAOE_5SlotIdxs(int slot) {
        List<int> ret = new List<int>();
        ret.Add(slot);
        int prev = GetPrevSlotIdx(slot);
        if (prev != -1) { ret.Add(prev); }
        int next = GetNextSlotIdx(slot);
        if (next != -1) { ret.Add(next); }

        int front = GetFrontSlotIdx(slot);
        if (front != -1) {
            ret.Add(front);
        }
        int back = GetBackSlotIdx(slot);
        if (back != -1) {
            ret.Add(back);
        }
        return ret;
    }

    /// <summary>
    /// The same cross as GetAOE_5SlotIdxs without the centre slot.
    /// </summary>
    public List<int> GetAOE_4SlotIdxs(int slot) {
        List<int> ret = new List<int>();

        int prev = GetPrevSlotIdx(slot);
        if (prev != -1) { ret.Add(prev); }
        int next = GetNextSlotIdx(slot);
        if (next != -1) { ret.Add(next); }

        int front = GetFrontSlotIdx(slot);
        if (front != -1) {
            ret.Add(front);
        }
        int back = GetBackSlotIdx(slot);
        if (back != -1) {
            ret.Add(back);
        }
        return ret;
    }

    /// <summary>
    /// Only the slot directly behind is checked, with no skipping. The result is null when that
    /// slot is empty or its occupant cannot be attacked.
    /// </summary>
    public Character FindBackTarget(Character Char) {
        int slot = GetBackSlotIdx(Char.slot);
        List<Character> c = teams[(int)Char.camp];
        foreach (Character ch in c) {
            if (ch.slot == slot && ch.CanBeAtk) {
                return ch;
            }
        }
        return null; // null means no target
    }

    /// <summary>
    /// 相邻位置的英雄
    /// </summary>
    /// <returns></returns>
    public List<Character> FindNearTargets(Character chara) {
        // Collects attackable characters in chara's slot, the slot one lower and the slot behind
        // (held in front). For slot 7 that is slots 7, 6 and 3. Left-edge slots 9, 4, 1 and 0 drop
        // the lower neighbour.
        List<Character> ret = new List<Character>();
        int prev = chara.slot - 1;
        if (prev < 0) {
            prev = 0;
        }
        int front = GetBackSlotIdx(chara.slot);
        int tmp = chara.slot;
        if (tmp == 9 || tmp == 4 || tmp == 1 || tmp == 0) {
            prev = -1;
        }
        List<Character> c = teams[(int)chara.camp];
        foreach (Character ch in c) {
            if (ch.slot == prev || ch.slot == front || ch.slot == chara.slot) {
                if (ch.CanBeAtk) {
                    ret.Add(ch);
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// 相邻位置的前后排英雄
    /// </summary>
    /// <returns></returns>
    public List<Character> FindNearAndBackTargets(Character chara) {
        // Adds the slot behind the lower neighbour to FindNearTargets' set: slot 7 gives 7, 6, 3
        // and 2. Without a lower neighbour, prevFront stays -1.
        List<Character> ret = new List<Character>();
        int prev = chara.slot - 1;
        if (prev < 0) {
            prev = 0;
        }
        int front = GetBackSlotIdx(chara.slot);
        int tmp = chara.slot;
        if (tmp == 9 || tmp == 4 || tmp == 1 || tmp == 0) {
            prev = -1;
        }

        int prevFront = prev == -1 ? -1 : GetBackSlotIdx(prev);
        List<Character> c = teams[(int)chara.camp];
        foreach (Character ch in c) {
            if (ch.slot == prev || ch.slot == front || ch.slot == chara.slot || ch.slot == prevFront) {
                if (ch.CanBeAtk) {
                    ret.Add(ch);
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// 取得任意一个活着的阵营对象
    /// </summary>
    /// <returns></returns>
    public Character FindFriendFirstTarget(Character chara) {
        // Returns the attackable character of chara's own camp in the highest slot, or null.
        List<Character> c = teams[(int)chara.camp];
        for (int i = c.Count - 1; i >= 0; i--) {
            if (c[i].CanBeAtk) {
                return c[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 随机站位9宫格的 5+
    /// </summary>
    /// <returns>The AO e_9 targets.</returns>
    /// <param name="camp">Camp.</param>
    /// <param name="slot">Slot.</param>
    public List<Character> FindAOE_9Targets(CampType camp, int slot) {
        // The FindAOE and FindRound family all work the same way: they keep attackable characters
        // of the given camp whose slot is in the computed set, highest slot first. The camp passed
        // in is searched directly, not its opponent.
        List<Character> ret = new List<Character>();
        List<Character> c = teams[(int)camp];
        List<int> sIdxs = GetAOE_9SlotIdxs(slot);
        for (int i = c.Count - 1; i >= 0; i--) {
            Character ch = c[i];
            if (ch.CanBeAtk && sIdxs.Contains(ch.slot)) {
                ret.Add(ch);
            }
        }
        return ret;
    }

    public List<Character> FindAOE_5Targets(CampType camp, int slot) {
        List<Character> ret = new List<Character>();
        List<Character> c = teams[(int)camp];
        List<int> sIdxs = GetAOE_5SlotIdxs(slot);
        for (int i = c.Count - 1; i >= 0; i--) {
            Character ch = c[i];
            if (ch.CanBeAtk && sIdxs.Contains(ch.slot)) {
                ret.Add(ch);
            }
        }
        return ret;
    }

    public List<Character> FindAOE_4Targets(CampType camp, int slot) {
        List<Character> ret = new List<Character>();
        List<Character> c = teams[(int)camp];
        List<int> sIdxs = GetAOE_4SlotIdxs(slot);
        for (int i = c.Count - 1; i >= 0; i--) {
            Character ch = c[i];
            if (ch.CanBeAtk && sIdxs.Contains(ch.slot)) {
                ret.Add(ch);
            }
        }
        return ret;
    }

    public List<Character> FindAOE_8Targets(CampType camp, int slot) {
        List<Character> ret = new List<Character>();
        List<Character> c = teams[(int)camp];
        List<int> sIdxs = GetAOE_8SlotIdxs(slot);
        for (int i = c.Count - 1; i >= 0; i--) {
            Character ch = c[i];
            if (ch.CanBeAtk && sIdxs.Contains(ch.slot)) {
                ret.Add(ch);
            }
        }
        return ret;
    }

    /// <summary>
    /// Slot, the slot behind, and both side neighbours with the slots behind them; slot 6 gives {6,
    /// 2, 5, 1, 7, 3}.
    /// </summary>
    public List<int> GetRound_6SlotIdxs(int slot) {
        List<int> ret = new List<int>();
        ret.Add(slot);
        int back = GetBackSlotIdx(slot);
        if (back != -1) {
            ret.Add(back);
        }
        int next = GetNextSlotIdx(slot);
        if (next != -1) {
            ret.Add(next);
            int backNext = GetBackSlotIdx(next);
            if (backNext != -1) {
                ret.Add(backNext);
            }
        }
        int prev = GetPrevSlotIdx(slot);
        if (prev != -1) {
            ret.Add(prev);
            int backPrev = GetBackSlotIdx(prev);
            if (backPrev != -1) {
                ret.Add(backPrev);
            }
        }
        return ret;
    }

    /// <summary>
    /// 给定位置和左右共6个位置
    /// </summary>
    /// <returns>The round_6 targets.</returns>
    /// <param name="camp">Camp.</param>
    /// <param name="slot">Slot.</param>
    public List<Character> FindRound_6Targets(CampType camp, int slot) {
        List<Character> ret = new List<Character>();
        List<Character> c = teams[(int)camp];
        List<int> sIdxs = GetRound_6SlotIdxs(slot);
        for (int i = c.Count - 1; i >= 0; i--) {
            Character ch = c[i];
            if (ch.CanBeAtk && sIdxs.Contains(ch.slot)) {
                ret.Add(ch);
            }
        }
        return ret;
    }

    /// <summary>
    /// Slot with its side neighbours, so slot 11 gives {11, 12, 10}; a row end gives only two
    /// slots.
    /// </summary>
    public List<int> GetLeftRight_3SlotIdxs(int slot) {
        List<int> ret = new List<int>();
        ret.Add(slot);
        int prev = GetPrevSlotIdx(slot);
        if (prev != -1) {
            ret.Add(prev);
        }
        int next = GetNextSlotIdx(slot);
        if (next != -1) {
            ret.Add(next);
        }
        return ret;
    }

    // 3个位置
    public List<Character> FindLeftRight_3Targets(CampType camp, int slot) {
        List<Character> ret = new List<Character>();
        List<Character> c = teams[(int)camp];
        List<int> sIdxs = GetLeftRight_3SlotIdxs(slot);
        for (int i = c.Count - 1; i >= 0; i--) {
            Character ch = c[i];
            if (ch.CanBeAtk && sIdxs.Contains(ch.slot)) {
                ret.Add(ch);
            }
        }
        return ret;
    }


    /// <summary>
    /// Checks that an anchor exists at the raw index, treating indices past the array as missing.
    /// </summary>
    public bool HasSlotPos(int slot) {
        if (slot >= positionTransform.Length) {
            return false;
        }
        return positionTransform[slot] != null;
    }

    /// <summary>
    /// Camp-aware check: enemy slots are shifted by EnemyBeginSlot before indexing.
    /// </summary>
    public bool HasSlotPos(CampType camp, int slot) {
        if (camp == CampType.Enemy) {
            slot += EnemyBeginSlot;
        }
        return positionTransform[slot] != null;
    }

    /// <summary>
    /// Returns Vector3.zero for slots past the array or slots with no anchor.
    /// </summary>
    public Vector3 GetSlotPos(int slot) {
        if (slot >= positionTransform.Length || positionTransform[slot] == null) {
            return Vector3.zero;
        }
        return positionTransform[slot].position;
    }

    public Vector3 GetSlotPos(CampType camp, int slot) {
        if (camp == CampType.Enemy) {
            slot += EnemyBeginSlot;
        }

        return GetSlotPos(slot);
    }

    /// <summary>
    /// A slot held only by dead characters counts as empty.
    /// </summary>
    public bool IsEmptySlot(CampType camp, int slot) {
        List<Character> c = teams[(int)camp];
        foreach (Character ch in c) {
            if (ch.slot == slot && !ch.IsDead) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Prefers the first queued character of the camp that can attack. Failing that, it takes the
    /// attackable character with the highest AS; on equal AS the earlier one in the list is kept.
    /// </summary>
    public Character FindNextCastSkillTarget(CampType camp) {
        foreach (Character ch in attackQueue) {
            if (ch.camp == camp && ch.CanAttack) {
                return ch;
            }
        }
        List<Character> c = teams[(int)camp];
        Character next = null;
        int AS = -1;
        foreach (Character ch in c) {
            if (ch.CanBeAtk && ch.AS > AS) {
                AS = ch.AS;
                next = ch;
            }
        }
        return next;
    }

    /// <summary>
    /// Only living characters count; HandleAttack and ProcessReqAttack wait while this is true.
    /// </summary>
    bool HasCharacterMoving() {
        for (int i = 0; i < teams.Length; i++) {
            for (int j = 0; j < teams[i].Count; j++) {
                Character c = teams[i][j];
                if (!c.IsDead && c.isMove) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Turn counter, advanced by HandleHuiHe and compared with cgHuihe to trigger story dialogs.
    /// </summary>
    [DoNotToLua]
    public int huiHe;
    /// <summary>
    /// Dialogue wave counter. StartFight resets it to 0, and HandleWaveAttack advances it when no
    /// dialogue blocks the next wave.
    /// </summary>
    [DoNotToLua]
    public int waveNum;
    /// <summary>
    /// Makes SetFightResult act once per round; TryAddOneRoundMonster clears it.
    /// </summary>
    private bool isLockCheckFightRes = false;

    /// <summary>
    /// cgui and cgHuihe are parallel arrays walked by cgIdx; dialog cgIdx appears when huiHe
    /// reaches cgHuihe[cgIdx].
    /// </summary>
    [DoNotToLua]
    public GameObject[] cgui; // 剧情对话
    [DoNotToLua]
    public int[] cgHuihe; // 剧情对话在哪个回合出现

    /// <summary>
    /// Non-null while a story dialog is on screen.
    /// </summary>
    GameObject currCgUI = null;
    int cgIdx = 0;

    /// <summary>
    /// Hides the current story dialog after 8 seconds and resumes the fight. It is started by name
    /// so the string form of StopCoroutine can cancel it.
    /// </summary>
    IEnumerator DelayHideCgTalk() {
        yield return new WaitForSeconds(8f);
        startFight = true;
        currCgUI.SetActive(false);
        currCgUI = null;
        cgIdx++;
    }

    [DoNotToLua]
    bool _startFight;
    /// <summary>
    /// Reads true only when both the stored flag and enableFight are set. Setting it also tells the
    /// UI whether skill buttons may be clicked.
    /// </summary>
    [DoNotToLua]
    public bool startFight {
        get {
            return _startFight && enableFight;
        }
        set {
            _startFight = value;
            if (m_UiInGameScript != null) {
                m_UiInGameScript.isCanClickSkill = startFight;
            }
        }
    }

    /// <summary>
    /// Waits for the round's entrance, switches back to the main camera and starts the fight. On
    /// the first call it also records the camera baseline that ResetCamera and RestoreCameraParam
    /// use.
    /// </summary>
    IEnumerator StartFight(float time) {
        waveNum = 0;
        // Wave 0 dialogue is set up before the wait, so it can appear during the entrance.
        HandleNpcDuiHua(waveNum);
        yield return new WaitForSeconds(time);

        GameObject mCam = GameObject.Find("Main Camera");
        mCam.GetComponent<Camera>().enabled = true;
        GameObject bossCam = GameObject.Find("Boss Camera");
        if (bossCam != null) bossCam.GetComponent<Camera>().enabled = false;

        if (!initCameraSrcPos) {
            initCameraSrcPos = true;
            srcMainCamPos = mainCam.transform.position;
            srcMainCamRot = mainCam.transform.rotation;
            srcMainFOV = mainCam.fieldOfView;
            cameraPos = srcMainCamPos;
        }
    
        // A story dialog at index 0 holds the fight until it is clicked away or the 8-second timer
        // hides it.
        if (cgui != null && cgui.Length > 0) {
            cgIdx = 0;
            currCgUI = cgui[cgIdx];
            currCgUI.SetActive(true);
            StartCoroutine("DelayHideCgTalk");
        } else {
            startFight = true;
        }

        if (GameMgr.s_fightType != FightType.NULL) {
            geziEffObj.SetActive(true);
        }
        canRotateCam = true;
        Time.timeScale = GameMgr.timeScale;
    }


    /// <summary>
    /// Without hand-click mode, any release dismisses the dialog. In hand-click mode, a ray from
    /// the UI camera must hit a collider named like the dialog object. Dismissing resumes the fight
    /// and moves on to the next dialog index.
    /// </summary>
    private void OnClickCgUI() {
        if (currCgUI != null)
        {
            if (!UiManager.isHandClickUI)
            {
                startFight = true;
                currCgUI.SetActive(false);
                currCgUI = null;
                cgIdx++;
            }
            else
            {
                Camera cam = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
                if ( cam!= null ){
                    Ray ray = cam.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit) )
                    {
                        if (hit.collider.name == currCgUI.name)
                        {
                            startFight = true;
                            currCgUI.SetActive(false);
                            currCgUI = null;
                            cgIdx++;
                        }
                    }
                }
            }
        }
    }


    // Update is called once per frame
    void Update() {
        // A mouse release cancels the auto-hide timer before the click is handled. Attacks are
        // processed only while startFight is true, and camera input is taken only outside story
        // fights.
        UI3DButton.Update();
        if (Input.GetMouseButtonUp(0))
        {
            StopCoroutine("DelayHideCgTalk");
            OnClickCgUI();
        }
        if (startFight) {
            HandleAttack();
        }
        if (GameMgr.s_fightType != FightType.NULL) {
            UpdateCamera();
        }
    }

    /// <summary>
    /// Camera input is read from the mouse or from touches, depending on GameMgr.useTouch.
    /// </summary>
    void UpdateCamera() {
        if (!canRotateCam) {
            return;
        }
        if (!GameMgr.useTouch) {
            ProcessMouse();
        } else {
            ProcessTouch();
        }
    }

    /// <summary>
    /// Orbits the camera around the world origin about the up axis, then aims it at cameraLookAt.
    /// Speed is scaled to a 1280-pixel reference width: on a 2560-wide screen, a 100-pixel drag
    /// turns 0.5 * 0.1 * 100 = 5 degrees.
    /// </summary>
    void RotateCamera() {
        float adaptScaleX = (float)1280 / (float)Screen.width;
        float rotSpeed = adaptScaleX * 0.1f;
        Transform cam = Camera.main.transform;
        cam.RotateAround(Vector3.zero, Vector3.up, rotSpeed * rotateOX);
        cam.LookAt(cameraLookAt);
        cameraPos = cam.position;
        if (m_UiInGameScript != null) {
            m_UiInGameScript.ShowResetCamera();
        }
    }

    /// <summary>
    /// The rotation step uses the flag from earlier frames, so the frame the button goes down only
    /// records the position. Release stops rotating. Scrolling changes the distance to cameraLookAt
    /// within 12 to 23, or 18 to 30 for 14 slots.
    /// </summary>
    private void ProcessMouse() {
        if (mIsRotate) {
            rotateOX = Input.mousePosition.x - mMouseDownPos.x;
            RotateCamera();
            mMouseDownPos = Input.mousePosition;
        }

        if (Input.GetMouseButtonDown(0)) {
            if (!UiManager.isHandClickUI) {
                mIsRotate = true;
                mMouseDownPos = Input.mousePosition;
            }
        } else if (Input.GetMouseButtonUp(0)) {
            mIsRotate = false;
        } else if (Input.GetAxis("Mouse ScrollWheel") != 0) {
            // Scroll is scaled by 5 and the 1280 reference: a wheel value of 0.1 on a 1280-wide
            // screen moves the camera 0.5 units further out before clamping.
            float w = Input.GetAxis("Mouse ScrollWheel");
            float adaptScaleX = (float)1280 / (float)Screen.width;
            w = w * adaptScaleX * 5f;
            Transform cam = Camera.main.transform;
            float distance = Vector3.Distance(cam.position, cameraLookAt.position);
            if (GameMgr.gameData.teamSlot != TeamSlot.Slot14) {
                distance = Mathf.Clamp(distance + w, 12, 23);
            } else {
                distance = Mathf.Clamp(distance + w, 18, 30);
            }

            Vector3 dir = cam.position - cameraLookAt.position;
            dir.Normalize();

            cam.position = cameraLookAt.position + dir * distance;
            cameraPos = cam.position;

        }
    }

    /// <summary>
    /// One finger rotates and two fingers zoom. A second finger beginning switches to zoom and
    /// records the starting distance, and any finger ending stops both.
    /// </summary>
    void ProcessTouch() {
        if (mIsRotate && Input.touchCount == 1) {
            Touch touch = Input.GetTouch(0);
            rotateOX = touch.position.x - mMouseDownPos.x;
            RotateCamera();
            mMouseDownPos = touch.position;
        } else if (mIsScale && Input.touchCount == 2) {
            ScaleCamera();
        }
        if (Input.touchCount == 1) {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began) {
                if (!UiManager.isHandClickUI) {
                    mIsRotate = true;
                    mIsScale = false;
                    mMouseDownPos = touch.position;
                }
            } else if (touch.phase == TouchPhase.Ended) {
                mIsRotate = false;
                mIsScale = false;
            }
        } else if (Input.touchCount == 2) {
            Touch touch1 = Input.GetTouch(0);
            Touch touch2 = Input.GetTouch(1);

            if (touch2.phase == TouchPhase.Began) {
                mIsRotate = false;
                mIsScale = true;

                mScaleDist = Vector2.Distance(touch1.position, touch2.position);
            }

            if (touch1.phase == TouchPhase.Ended || touch2.phase == TouchPhase.Ended) {
                mIsRotate = false;
                mIsScale = false;
            }
        } else {
            mIsRotate = mIsScale = false;
        }
    }

    /// <summary>
    /// Zooms by the change in finger distance since the last frame. On a 1280-wide screen,
    /// spreading the fingers 100 pixels gives -100 * 0.02 = -2, moving the camera 2 units closer
    /// before clamping.
    /// </summary>
    void ScaleCamera() {
        Touch touch1 = Input.GetTouch(0);
        Touch touch2 = Input.GetTouch(1);

        float dist = Vector2.Distance(touch1.position, touch2.position);
        float deltDist = mScaleDist - dist;

        float adaptScaleX = (float)1280 / (float)Screen.width;
        float scale = adaptScaleX * 0.02f;
        deltDist *= scale;

        Transform cam = Camera.main.transform;
        float distance = Vector3.Distance(cam.position, cameraLookAt.position);

        if (GameMgr.gameData.teamSlot != TeamSlot.Slot14) {
            distance = Mathf.Clamp(distance + deltDist, 12, 23);
        } else {
            distance = Mathf.Clamp(distance + deltDist, 18, 30);
        }

        Vector3 dir = cam.position - cameraLookAt.position;
        dir.Normalize();

        cam.position = cameraLookAt.position + dir * distance;
        mScaleDist = dist;
        cameraPos = cam.position;

    }

    /// <summary>
    /// Clears the singleton, releases effects, caches and the combo atlas, and resets
    /// GameMgr.timeScale so scenes loaded afterwards run at normal speed.
    /// </summary>
    void OnDestroy() {
        inst = null;
        AudioMgr.Inst.Clear();
        EffectMgr.RemoveAll();
        DataMgr.UnloadCache(false);
        DataMgr.UnloadUIAtlas("ComboAtlas");
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        GameMgr.timeScale = 1.0f;
        UI3DButton.enabled = true;
    }

    /// <summary>
    /// Breaks the attack.
    /// </summary>
    void BreakAttack() {
        // Interrupts the current attackers so a friendly big or combo skill can act. Friendly
        // NfBianShen casters keep going, and so do friends in a big, combo or start skill. Every
        // other attacker is removed from attackers.
        List<Character> needRemove = new List<Character>();
        int insertInx = 0;
        for (int i = 0; i < attackers.Count; i++) {
            Character attacker = attackers[i];
            if (attacker.camp == CampType.Friend && attacker.CurrSkill != null && attacker.CurrSkill is NfBianShen) { // 我方允许的
                continue;
            }
            if (attacker.camp == CampType.Enemy || (!attacker.isActiveBigSkill && !attacker.isActiveComboSkill && !attacker.isStartSkill)) {
                needRemove.Add(attacker);
                if (attacker.BreakSkill()) {
                    // Characters whose BreakSkill returns true are reinserted at increasing
                    // indices from 0, so they keep their relative order at the front of the queue.
                    attackQueue.Insert(insertInx++, attacker);
                }
            }
        }
        foreach (Character ch in needRemove) {
            attackers.Remove(ch);
        }
    }

    /// <summary>
    /// Skill camera paths in the order BackupCameraParam found them; GetCameraAnim indexes into
    /// this list.
    /// </summary>
    List<CameraPathBezierAnimator> skillCamAnim = new List<CameraPathBezierAnimator>();

    #region Utility

    /// <summary>
    /// Directional light intensities recorded by BackupBigSkillLight, matched to the lights by
    /// index.
    /// </summary>
    private float[] lightIntensitys;

    /// <summary>
    /// A generator dedicated to one (min, max) pair used with Rand.
    /// </summary>
    [DoNotToLua]
    public class RandTool {
        public int min;
        public int max;
        public System.Random rand;
    }

    /// <summary>
    /// Shared generator for RandF and RandPos, seeded in Awake.
    /// </summary>
    private static System.Random rand;

    /// <summary>
    /// Each distinct (min, max) pair gets its own generator seeded with randSeed, so its sequence
    /// does not depend on calls made with other ranges. max is exclusive: Rand(0, 101) returns 0 to
    /// 100.
    /// </summary>
    public static int Rand(int min, int max) {
        System.Random r = null;
        for (int i = 0; i < Inst.randList.Count; i++) {
            RandTool rt = Inst.randList[i];
            if (rt.min == min && rt.max == max) {
                r = rt.rand;
                break;
            }
        }

        if (r == null) {
            RandTool rt = new RandTool();
            rt.min = min;
            rt.max = max;
            rt.rand = new System.Random(randSeed);
            Inst.randList.Add(rt);
            r = rt.rand;
        }

        int ret = r.Next(min, max);
        return ret;

    }

    /// <summary>
    /// Scales NextDouble, which lies in [0, 1), onto [min, max); RandF(2, 4) with a draw of 0.25
    /// gives 2.5.
    /// </summary>
    public static float RandF(float min, float max) {
        float r = (float)rand.NextDouble();
        r = r * (max - min) + min;
        return Mathf.Clamp(r, min, max);
    }

    private List<RandTool> randList = new List<RandTool>();

    /// <summary>
    /// Picks x and z within radius of pos, then clamps z to -4..3. pos.z 2.5 with radius 1 gives z
    /// between 1.5 and 3.
    /// </summary>
    public static Vector3 RandPos(Vector3 pos, float radius) {
        float x = Fight.RandF(pos.x - radius, pos.x + radius);
        float z = Fight.RandF(pos.z - radius, pos.z + radius);
        z = Mathf.Clamp(z, -4.0f, 3.0f);
        return new Vector3(x, pos.y, z);
    }

    /// <summary>
    /// Falls back to the first path when type is out of range, so at least one path must have
    /// loaded. The path is reset, and camera rotation is disabled until RestoreCameraParam runs.
    /// </summary>
    [DoNotToLua]
    public CameraPathBezierAnimator GetCameraAnim(int type) {
        CameraPathBezierAnimator anim;
        if (type < skillCamAnim.Count) {
            anim = skillCamAnim[type];
        } else {
            anim = skillCamAnim[0];
        }
        anim.gameObject.SetActive(true);
        anim.Stop();
        canRotateCam = false;
        return anim;
    }

    /// <summary>
    /// Tries CameraAnim1 to CameraAnim20 and skips any that are missing, so list indices shift down
    /// after a gap.
    /// </summary>
    private void BackupCameraParam() {
        mainCam = Camera.main;

        for (int i = 0; i < 20; i++) {
            GameObject camObj = Resources.Load(string.Format("Camera/CameraAnim{0}", i + 1), typeof(GameObject)) as GameObject;
            if (camObj == null)
                continue;
            GameObject camAnimObj = Instantiate(camObj) as GameObject;

            skillCamAnim.Add(camAnimObj.GetComponent<CameraPathBezierAnimator>());
            camAnimObj.SetActive(false);
        }
    }

    /// <summary>
    /// Restores the lights and field of view. Story fights return to the recorded start pose; other
    /// fights return to the player's orbit position and re-enable rotation.
    /// </summary>
    [DoNotToLua]
    public void RestoreCameraParam() {
        RestoreLight();

        mainCam.fieldOfView = srcMainFOV;
        if (GameMgr.s_fightType == FightType.NULL) {
            mainCam.transform.position = srcMainCamPos;
            mainCam.transform.rotation = srcMainCamRot;
        } else {
            mainCam.transform.position = cameraPos;
            mainCam.transform.LookAt(cameraLookAt);
            canRotateCam = true;
        }
    }

    /// <summary>
    /// cameraPos is reset even while rotation is disabled, so the next RestoreCameraParam moves the
    /// camera to the original spot.
    /// </summary>
    [DoNotToLua]
    public void ResetCamera() {
        cameraPos = srcMainCamPos;
        if (canRotateCam) {
            mainCam.transform.position = cameraPos;
            mainCam.transform.LookAt(cameraLookAt);
            mainCam.fieldOfView = srcMainFOV;
        }
    }

    /// <summary>
    /// Must run before SetBigSkillLight so that RestoreLight has values to put back.
    /// </summary>
    private void BackupBigSkillLight() {
        Light[] lights = Light.GetLights(LightType.Directional, 0);
        lightIntensitys = new float[lights.Length];
        for (int i = 0; i < lights.Length; i++) {
            lightIntensitys[i] = lights[i].intensity;
        }
    }

    /// <summary>
    /// Sets every directional light to 0.3 intensity for the big-skill effect; RestoreLight undoes
    /// it.
    /// </summary>
    [DoNotToLua]
    public void SetBigSkillLight(Character chara) {
        Light[] lights = Light.GetLights(LightType.Directional, 0);

        for (int i = 0; i < lights.Length; i++) {
            lights[i].intensity = 0.3f;
        }
    }

    /// <summary>
    /// Pairs lights with the saved intensities by index.
    /// </summary>
    private void RestoreLight() {
        Light[] lights = Light.GetLights(LightType.Directional, 0);

        for (int i = 0; i < lights.Length; i++) {
            lights[i].intensity = lightIntensitys[i];
        }
    }

    /// <summary>
    /// Moves the character to the front of the queue, adding it there if it was not queued.
    /// </summary>
    public void PushAttackQueFirst(Character attacter) {
        attackQueue.Remove(attacter);
        attackQueue.Insert(0, attacter);
    }

    #endregion

    /// <summary>
    /// 获取存活的阵营对象数量
    /// </summary>
    /// <returns>The live character count.</returns>
    /// <param name="camp">Camp.</param>
    int GetLiveCharacterCount(CampType camp) {
        // Counts living characters in the camp's current team list, so charmed characters that
        // moved to the other list are counted there.
        int count = 0;
        foreach (Character c in teams[(int)camp]) {
            if (!c.IsDead) {
                ++count;
            }
        }
        return count;
    }

    /// <summary>
    /// Ids of dead heroes by source camp, without duplicates; split clones are not recorded.
    /// </summary>
    [DoNotToLua]
    public List<int> myDeadHeroIds = new List<int>();
    [DoNotToLua]
    public List<int> enemyDeadHeroIds = new List<int>();

    /// <summary>
    /// Shows the ge zi effect.
    /// </summary>
    /// <param name="slot">Slot.</param>
    [DoNotToLua]
    public void ShowGeZiEffect(int slot) {
        // Story fights and slots without an anchor get no marker. A new marker sits at the slot's
        // x and z at height 0.01, just above the ground, under GeZiNodes.
        if (GameMgr.s_fightType == FightType.NULL) {
            return;
        }

        if (!Inst.HasSlotPos(slot)) {
            return;
        }

        if (geZiEffects.ContainsKey(slot)) {
            GeZiEffect ge = geZiEffects[slot];
            ge.refCount++;
            ge.eff.SetActive(true);
        } else {
            GeZiEffect ge = new GeZiEffect();
            ge.eff = EffectMgr.Load(GEZI_Eff_FileName);
            Vector3 slotPos = Inst.GetSlotPos(slot);
            ge.eff.transform.parent = geZiNodes.transform;
            ge.eff.transform.position = new Vector3(slotPos.x, 0.01f, slotPos.z);
            ge.refCount = 1;
            geZiEffects.Add(slot, ge);
        }
    }

    /// <summary>
    /// Hides the ge zi effect.
    /// </summary>
    /// <param name="slot">Slot.</param>
    [DoNotToLua]
    public void HideGeZiEffect(int slot) {
        // Only deactivates the effect, never destroys it, and the count never goes below zero;
        // unknown slots are ignored.
        if (geZiEffects.ContainsKey(slot)) {
            GeZiEffect eff = geZiEffects[slot];
            eff.refCount--;
            if (eff.refCount <= 0) {
                eff.refCount = 0;
                eff.eff.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Moves the main marker onto the enemy slot that FindAttackTarget would pick for friends; with
    /// no target it stays where it was.
    /// </summary>
    private void UpdateGeZi() {
        Character c = FindAttackTarget(CampType.Friend);
        if (c != null) {
            Vector3 slotPos = GetSlotPos(CampType.Enemy, c.slot);
            geziEffObj.transform.position = new Vector3(slotPos.x, 0.01f, slotPos.z);
        }
    }

    /// <summary>
    /// Gets the empty slot.
    /// </summary>
    /// <returns>The empty slot.</returns>
    /// <param name="camp">Camp.</param>
    public int GetEmptySlot(CampType camp) {
        // Scans from MAXOPENSLOTNUM - 1 downwards and returns the first slot with no living
        // character (hasUse is true when the slot is free). With 9 slots and friends alive in 8
        // and 7, it returns 6. If every slot is taken, it still returns MAXOPENSLOTNUM - 1.
        List<Character> team = Inst.GetAllCharacter(camp);
        int slot = GameMgr.GamePlayer.MAXOPENSLOTNUM - 1;
        for (int i = GameMgr.GamePlayer.MAXOPENSLOTNUM - 1; i >= 0; --i) {
            bool hasUse = true;

            for (int j = team.Count - 1; j >= 0; --j) {
                Character c = team[j];
                if (!c.IsDead && c.slot == i) {
                    hasUse = false;
                    break;
                }
            }

            if (hasUse) {
                slot = i;
                break;
            }
        }

        return slot;
    }
    #region 对话
    /// <summary>
    /// Parsed dialogue entries. HandleNpcDuiHua removes staged entries once they have been shown.
    /// </summary>
    private List<NpcDuiHua> npcDuiHuas = new List<NpcDuiHua>();
    /// <summary>
    /// Skipped on Difficult. Each entry is [heroId, wave, lines, icons?, icon sides?, sounds?].
    /// Side flags equal to 1 become true, and sounds fill by index up to the icon count.
    /// </summary>
    private void ParseDuiHua() {
        if (GameMgr.hardType == FightHarder.Difficult) {
            return;
        }

        DuihuaData data = DataMgr.GetDuihuaData(GameMgr.gameData.levelId);
        if (data != null && data.duihua != "null") {
            duihuaPrefrab = TalsaRiaMgr.LoadRes("UIs/InGame/Prefabs/DuiHuaDialog");
            JsonData json = JsonMapper.ToObject(data.duihua);
            for (int i = 0; i < json.Count; i++) {
                JsonData o = json[i];
                int heroId = (int)o[0];
                int wave = (int)o[1];
                JsonData duihua = o[2];
                NpcDuiHua npc = new NpcDuiHua();
                npc.wave = wave;
                npc.heroId = heroId;
                npc.infos = new string[duihua.Count];
                for (int j = 0; j < duihua.Count; j++) {
                    npc.infos[j] = duihua[j].ToString();
                }
                // A fourth element makes the entry a staged dialogue, with stage taking the hero
                // id value. The icon count must equal the line count, or the entry is logged and
                // dropped.
                if (o.Count > 3) {
                    npc.stage = heroId;
                    JsonData xImg = o[3];
                    if (npc.infos.Length != xImg.Count) {
                        Log.e("LevelId:" + GameMgr.gameData.levelId + " 对话参数个数不统一");
                        continue;
                    }
                    npc.icon = new string[xImg.Count];
                    npc.iconPos = new bool[xImg.Count];
                    npc.sound = new string[xImg.Count];
                    for (int j = 0; j < xImg.Count; j++) {
                        JsonData imgId = xImg[j];
                        npc.icon[j] = imgId.ToString();
                    }
                }

                if (o.Count > 4) {
                    JsonData pos = o[4];
                    for (int j = 0; j < pos.Count && j < npc.icon.Length; j++) {
                        JsonData p = pos[j];
                        npc.iconPos[j] = (int)p == 1;
                    }
                }

                if (o.Count > 5) {
                    JsonData snd = o[5];
                    for (int j = 0; j < snd.Count && j < npc.icon.Length; j++) {
                        JsonData p = snd[j];
                        npc.sound[j] = p.ToString();
                    }
                }
                npcDuiHuas.Add(npc);
            }
        }
    }

    /// <summary>
    /// Takes the first entry for the wave. A staged entry matching the current round is removed
    /// and, unless the level is already passed, opens NpcShuoHua3 and returns true, which stops
    /// HandleWaveAttack advancing the wave. Otherwise a speech bubble is attached to the enemy with
    /// that hero id.
    /// </summary>
    private bool HandleNpcDuiHua(int wave) {
        NpcDuiHua ndh = npcDuiHuas.Find(r => r.wave == wave);
        if (ndh != null) {
            if (ndh.stage == m_ConfigFightDataScript.CurrRoundProp) {
                npcDuiHuas.Remove(ndh);
                if (!GameMgr.IsPassLevel(GameMgr.hardType, GameMgr.gameData.levelId)) {
                    NpcShuoHua3.Create(ndh);
                    return true;
                } 
                return false;
            }

            Character c = teams[1].Find(r => r.id == ndh.heroId);
            if (c != null) {
                DuiHua h = Helper.AddChild<DuiHua>(GameObject.Find("UI Root"), duihuaPrefrab);
                h.infos = ndh.infos;
                c.duihuaObj = h.gameObject;
            }
        }
        return false;
    }

    /// <summary>
    /// Shows the lines of the first dialogue entry whose hero id matches the character.
    /// </summary>
    [DoNotToLua]
    public void HandleNpcShuoHua(Character c) {
        NpcDuiHua ndh = npcDuiHuas.Find(r => r.heroId == c.id);
        if (ndh != null) {
            NpcShuoHua2.Create(ndh.infos, c.id);
        }
    }
    #endregion
    /// <summary>
    /// Snapshot of a dead character and its anger at death, kept for revival.
    /// </summary>
    [DoNotToLua]
    public class DeadCharInfo {
        public Character chara;
        public int anger;
    }

    /// <summary>
    /// Records the id once per source camp; split clones (isFenLie) are ignored.
    /// </summary>
    private void AddDeadCharacter(Character chara) {
        if (chara.isFenLie) {
            return;
        }

        if (chara.srccamp == CampType.Friend) {
            if (!myDeadHeroIds.Contains(chara.id)) {
                myDeadHeroIds.Add(chara.id);
            }
        } else {
            if (!enemyDeadHeroIds.Contains(chara.id)) {
                enemyDeadHeroIds.Add(chara.id);
            }
        }
    }

    /// <summary>
    /// Queues the character as a revival candidate under its source camp; split clones are ignored.
    /// </summary>
    private void AddFuHuoCharacter(Character chara) {
        if (chara.isFenLie) {
            return;
        }

        DeadCharInfo dci = new DeadCharInfo();
        dci.chara = chara;
        dci.anger = chara.Anger;
        deadChars[(int)chara.srccamp].Add(dci);
    }

    /// <summary>
    /// Looks up the list by the character's current camp.
    /// </summary>
    public void RemoveFuHuoCharacter(DeadCharInfo dci) {
        List<DeadCharInfo> dcis = deadChars[(int)dci.chara.camp];
        dcis.Remove(dci);
    }

    /// <summary>
    /// Returns the most recently added dead character without removing it, or null when there is
    /// none.
    /// </summary>
    public DeadCharInfo GetFuHuoCharacter(CampType camp) {
        List<DeadCharInfo> dcis = deadChars[(int)camp];
        if (dcis.Count > 0) {
            DeadCharInfo dci = dcis[dcis.Count - 1];
            return dci;
        }
        return null;
    }

    public int GetFuHuoCharacterCount(CampType camp) {
        return deadChars[(int)camp].Count;
    }

    /// <summary>
    /// Creates the chest hidden on the ground under the dead character and makes it clickable; a
    /// click plays the vanish effect and removes it. The chest appears and plays "bao" once the
    /// character's die animation has had time to play.
    /// </summary>
    IEnumerator _HandleDrop(Character chara, string eff, string xiaoshiEff) {
        Vector3 pos = new Vector3(chara.position.x, 0, chara.position.z);
        GameObject dropEff = DataMgr.InstantiateCharacter(eff);
        if (dropEff != null) {
            dropEff.tag = "GameController";
            dropEff.transform.position = pos;
            dropEff.transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
            dropEff.SetActive(false);
            Drop d = new Drop();
            d.obj = dropEff;
            d.xiaoshiEff = xiaoshiEff;
            allDrop.Add(d);
            UI3DButton.Add(d.obj, () =>
            {
                DestroyDrop(d);
                allDrop.Remove(d);
            });
        }

        yield return new WaitForSeconds(chara.GetAnimLength("die"));
        if (dropEff != null) {
            dropEff.SetActive(true);
            dropEff.animation.Play("bao");
        }
    }

    /// <summary>
    /// Updates the UI drop count after a fixed 2.26-second delay, with no chest object.
    /// </summary>
    IEnumerator _HandleDrop2() {
        yield return new WaitForSeconds(2.26f);
        if (m_UiInGameScript != null) {
            m_UiInGameScript.HandleDrop(dropNum);
        }
    }

    IEnumerator DelayDestroy(GameObject obj, float delay) {
        yield return new WaitForSeconds(delay);
        Destroy(obj);
    }

    /// <summary>
    /// Plays the vanish effect, removed after one second, updates the UI count and destroys the
    /// chest. It does not touch allDrop; callers remove the entry.
    /// </summary>
    void DestroyDrop(Drop d) {
        GameObject obj = EffectMgr.Load(d.xiaoshiEff);
        obj.transform.position = d.obj.transform.position;

        StartCoroutine(DelayDestroy(obj, 1));

        if (m_UiInGameScript != null) {
            m_UiInGameScript.HandleDrop(dropNum);
        }
        UI3DButton.Remove(d.obj);
        Destroy(d.obj);
    }

    /// <summary>
    /// Friends drop nothing. In the XuKong activity, dropCount config adds counts per monster id,
    /// capped at 99. Ids in dropMonsterId always drop a chest. Otherwise a random chest is drawn
    /// from the UiFormation.dropNum budget.
    /// </summary>
    void HandleDrop(Character chara) {
        if (chara.srccamp == CampType.Friend) { // 我方阵亡的英雄，无任何宝箱
            return;
        }
        if (GameMgr.s_fightType == FightType.HuoDong) {
            if (TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.XuKong) {
                if (chara.deadType == Character.DeadType.FenLie) {
                    return;
                }
                JsonData d = DataMgr.Config["dropCount"];
                for (int i = 0; i < d.Count; i++) {
                    int id = (int)d[i][0];
                    int count = (int)d[i][1];
                    if (chara.id == id) {
                        dropNum += count;
                    }
                }
                if (dropNum > 99) {
                    dropNum = 99;
                }
                StartCoroutine(_HandleDrop2());
                return;
            }
        }
        JsonData drops = DataMgr.Config["dropMonsterId"];
        for (int i = 0; i < drops.Count; i++) {
            if ((int)drops[i] == chara.id) {
                dropNum++;
                StartCoroutine(_HandleDrop(chara, "Characters/baoxiang/baoxiang02", "Effects/eff_baoxiang/eff_baoxiang_xiaoshi"));
                return;
            }
        }

        if (UiFormation.dropNum <= 0) {
            return;
        }

        // MonsterNum is compared before its decrement, and Rand runs only when it exceeds the
        // remaining budget. A roll of 16 to 100, 85 of 101 outcomes, skips the drop. With
        // MonsterNum 5 and budget 2, a roll of 40 skips; with MonsterNum 2 and budget 2 the drop
        // is forced, so the budget is spent by the last monsters.
        if (m_ConfigFightDataScript.MonsterNum-- > UiFormation.dropNum &&  Rand(0, 101) > 15) {
            return;
        }
        UiFormation.dropNum--;

        dropNum++;
        StartCoroutine(_HandleDrop(chara, "Characters/baoxiang/baoxiang", "Effects/eff_baoxiang/eff_baoxiang_xiaoshi"));
    }

    /// <summary>
    /// Shows the boss banner when the next round has a boss entrance, waiting 1.2 seconds before
    /// and 1.8 seconds after it appears; otherwise it waits t. Then it loads the next round or ends
    /// the fight and collects every chest still on the field.
    /// </summary>
    IEnumerator  checkResTryAddMonster(float t)
    {
        GameObject bossenter = null;
        if(m_ConfigFightDataScript.HasBossEnter())
        {
            yield return new WaitForSeconds(gameSpeed);
            bossenter = TalsaRiaMgr.LoadControl("UIs/InGame/Boss/BossEnter");
            bossenter.transform.parent = GameObject.Find("UI Root").transform;
            bossenter.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(1.8f);
        }else{
             yield return new WaitForSeconds(t);
        }

        TryAddOneRoundMonster();
        UnityEngine.Object.Destroy(bossenter);


        foreach(Drop d in allDrop) {
            DestroyDrop(d);
        }
        allDrop.Clear();
    }

    /// <summary>
    /// A wipe on the enemy side plays the friends' win pose. The cheating flag turns any result
    /// into a friendly loss before the result screen is built.
    /// </summary>
    void OverCheck(CampType deadCamp) {
        if (deadCamp != CampType.Friend)
        {
            playWinAnimation();
        }

        if (cheating)
        {
            deadCamp = CampType.Friend;
        }

        StartCoroutine(uicreate(deadCamp));


    }

    /// <summary>
    /// Living friends play their special idle animation.
    /// </summary>
    void playWinAnimation()
    {
        List<Character> curTeam = teams[0];

         foreach (Character c in curTeam)
         {
             if (!c.IsDead)
             {
                c.Specialidle();
             }
         }
    }

    /// <summary>
    /// Ends the special idle animation after 4 seconds.
    /// </summary>
    IEnumerator stopani(Character c)
    {
        yield return new WaitForSeconds(4.0f);
        c.stopSpecialidle();
    }

    /// <summary>
    /// After one second it hides the battle UI, lowers the music, resets speed and counts living
    /// friends, then picks the result screen by fight mode. In the default branch a low-level
    /// player is shielded: with LV 10, EasyNewPassLevelId 5 and all friends dead, CreateWin(0) is
    /// shown.
    /// </summary>
    IEnumerator  uicreate(CampType deadCamp)
    {
        yield return new WaitForSeconds(1f);
        UiInGameObj.SetActive(false);

        GameMusic.volume = 0.1f;
        GameMgr.timeScale = 1.0f;
        int liveNum = 0;
        foreach (Character c in teams[0]) {
            if (!c.IsDead) {
                liveNum++;
            }
        }

        if (GameMgr.s_fightType == FightType.HuoDong) {
            if (TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.WuQiKu) {
                if (deadCamp == CampType.Friend) {
                    UIFightResult.CreateLost();
                } else {
                    ClearFriendDead();
                    UIFightResult.CreateBombWin(liveNum, dropNum);
                }
            } else {
                // For activities other than WuQiKu, a friendly wipe still uses the win-style
                // screen when any drops were earned.
                if (deadCamp == CampType.Friend && dropNum == 0) { // 失败
                    UIFightResult.CreateLost();
                } else {
                    ClearFriendDead();
                    TalsaRiaActivityResultScript.CreateBombWin(m_ConfigFightDataScript.CurrRoundProp, dropNum);
                }
            }
        } else if (GameMgr.s_fightType == FightType.GonghuiZhan) {
            UIFightResult.CreteGongHuiZhan(deadCamp == CampType.Enemy, GetLiveCharacterCount(CampType.Friend), GetLiveCharacterCount(CampType.Enemy));
        } else if (GameMgr.s_fightType == FightType.ZhanChang) {
            UIFightResult.CreateZhanChang(deadCamp == CampType.Enemy);
        }else if (GameMgr.s_fightType == FightType.PlayerPvp) {
            UIFightResult.CreatePlayerPvp(deadCamp == CampType.Enemy);
        }else if(GameMgr.s_fightType == FightType.TianTiPvp){
            UIFightResult.CreateTianTiPlayerPvp(deadCamp == CampType.Enemy);
        }else if (GameMgr.s_fightType == FightType.QianCengTa) {
            UIFightResult.CreateQianChengTaWin(deadCamp == CampType.Enemy, GetLiveCharacterCount(CampType.Friend), GetLiveCharacterCount(CampType.Enemy));
        } else if (GameMgr.s_fightType == FightType.HeiShiPvp) {
            UIFightResult.CreateHeiShiPk(deadCamp == CampType.Enemy);
        } else if (GameMgr.s_fightType == FightType.BossFight) {
            UIFightResult.CreateBossFight(deadCamp == CampType.Enemy, GetLiveCharacterCount(CampType.Friend), GetLiveCharacterCount(CampType.Enemy));
        } else if (GameMgr.s_fightType == FightType.KuangZhan) {
            UIFightResult.CreateKuangZhanFight(deadCamp == CampType.Enemy);
        } else if (GameMgr.GamePlayer.LV < MaxSlotNum || deadCamp != CampType.Friend || GameMgr.GamePlayer.EasyNewPassLevelId >= 11) {
            if (GameMgr.GamePlayer.LV < MaxSlotNum && deadCamp == CampType.Friend && GameMgr.GamePlayer.EasyNewPassLevelId < 11) {
                ClearFriendDead();
                UIFightResult.CreateWin(liveNum);
            } else {
                if (deadCamp == CampType.Friend) // 失败
                {
                    UIFightResult.CreateLost();
                } else {
                    ClearFriendDead();
                    UIFightResult.CreateWin(liveNum);
                }
            }
        } else {
            if (deadCamp == CampType.Friend) // 失败
            {
                UIFightResult.CreateLost();
            } else {
                ClearFriendDead();
                UIFightResult.CreateWin(liveNum);
            }
        }
    }

    /// <summary>
    /// Acts once per round. It saves HP and anger for the persistent modes, then ends the fight on
    /// a friendly wipe. On an enemy wipe in the last round, it starts the slow-motion and a
    /// one-second check whose TryAddOneRoundMonster finds no round and reports the win; otherwise
    /// it loads the next round after 2.2 seconds.
    /// </summary>
    [DoNotToLua]
    public void SetFightResult(CampType deadCamp, Character deadChar) {
        if (!isLockCheckFightRes) {
            isLockCheckFightRes = true;
            startFight = false;
            // Battlefield and tower fights store each character's HP and anger with its max values
            // so the next fight can restore them; the matching mercenary is stored separately.
            if (GameMgr.s_fightType == FightType.ZhanChang) {
                for (int i = 0; i < teams.Length; i++) {
                    var team = teams[i];
                    for (int j = 0; j < team.Count; j++) {
                        Character c = team[j];
                        if (c.isMyHero) {
                            if (c.isMercenary && c.id == GameMgr.zhanChang.mercenaryInfo.id) {
                                GameMgr.zhanChang.SetMercenaryHpPer(c.HP, c.MaxHp, c.Anger, c.MaxAnger);
                            } else {
                                GameMgr.zhanChang.SetMyHeros(c.id, c.HP, c.MaxHp, c.Anger, c.MaxAnger);
                            }
                        } else {
                            GameMgr.zhanChang.SetEnemyHeros(c.id, c.HP, c.MaxHp, c.Anger, c.MaxAnger);
                        }
                    }
                }
            } else if (GameMgr.s_fightType == FightType.QianCengTa) {
                UiInGameObj.SetActive(false);
                for (int i = 0; i < teams.Length; i++) {
                    var team = teams[i];
                    for (int j = 0; j < team.Count; j++) {
                        Character c = team[j];
                        if (c.isMyHero) {
                            if (GuildManager.GetInstance().mercenaryInfo != null && c.id == GuildManager.GetInstance().mercenaryInfo.id) {
                                GuildManager.GetInstance().SetMercenaryHpPer(c.HP, c.MaxHp, c.Anger, c.MaxAnger);
                            } else {
                                GuildManager.GetInstance().SetMyHeros(c.id, c.HP, c.MaxHp, c.Anger, c.MaxAnger);
                            }
                        } else {
                            GuildManager.GetInstance().SetEnemyHeros(c.id, c.HP, c.MaxHp, c.Anger, c.MaxAnger);
                        }
                    }
                }
            }

            if (deadCamp == CampType.Friend) {
                OverCheck(CampType.Friend);
                StartCoroutine(GameOverAnim(deadChar));
            } else {
                geziEffObj.SetActive(false);
                
               if (!m_ConfigFightDataScript.HasNextRound()) {
                    StartCoroutine( GameOverAnim(deadChar));
                    StartCoroutine(checkResTryAddMonster(1f));
                }else
                {
                    StartCoroutine(checkResTryAddMonster(2.2f));
                }
            }
        }
    }

    /// <summary>
    /// Runs GameMgr.timeScale at half speed for 0.7 seconds, then restores it to 1.
    /// </summary>
    IEnumerator GameOverAnim(Character deadChar) {
        GameMgr.timeScale = 0.5f;
        yield return new WaitForSeconds(0.7f);
        GameMgr.timeScale = 1f;
    }

    /// <summary>
    /// A camp counts as wiped only when every character whose source camp it is, in either team
    /// list, is dead and not reviving. Living charmed characters still in that camp's list are then
    /// released before the result is reported.
    /// </summary>
    private void checkFightResult(CampType deadCamp, Character deadChar) {
        for (int i = 0; i < 2; i++) {
            List<Character> c = teams[i];
            for (int j = 0; j < c.Count; j++) {
                Character cc = c[j];
                if (cc.srccamp == deadCamp) {
                    if (!(cc.IsDead && !cc.IsFuHuoing)) {
                        return;
                    }
                }
            }
        }

        var teamList = teams[(int)deadCamp];
        for (int i = teamList.Count - 1; i >= 0; i--) {
            Character c = teamList[i];
            if (!c.IsDead && c.IsCharm) {
                c.EndCharm();
            }
        }

        SetFightResult(deadCamp, deadChar);
    }

    /// <summary>
    /// Order matters: the death is recorded and queued for revival before the wipe check, and the
    /// drop comes last.
    /// </summary>
    [DoNotToLua]
    public void HandleDead(Character chara) {
        AddDeadCharacter(chara);
        AddFuHuoCharacter(chara);
        checkFightResult(chara.srccamp, chara);
        HandleDrop(chara);
    }

    /// <summary>
    /// The per-frame battle step: it waits for running skills, moving characters and the cooldown,
    /// then shows due story dialogs, applies buff events, queues skills and dispatches the next
    /// attack.
    /// </summary>
    private void HandleAttack() {
        if (attackers.Count > 0) {
            // RemoveRange drops the attackers before the first one still casting, and the step
            // waits. When none is casting, the list is cleared and a half-second pause follows.
            for (int i = 0; i < attackers.Count; i++) {
                Character attacker = attackers[i];
                if (attacker.CurrSkill != null) {
                    attackers.RemoveRange(0, i);
                    return;
                }
            }
            attackers.Clear();
            handleAktTime = 0.5f; // 使用大技能的时候，冷却一段时间再处理
        }

        // The cooldown only runs down while nobody is moving.
        if (HasCharacterMoving()) {
            return;
        }
        UpdateGeZi();
        handleAktTime -= Time.deltaTime;
        if (handleAktTime > 0) {
            return;
        }
        // 剧情，必须优先显示
        if (cgui != null && cgui.Length > 0 && cgHuihe.Length > cgIdx && huiHe == cgHuihe[cgIdx]) {
            // When the turn counter reaches the next cgHuihe entry, that dialog is shown, the
            // fight pauses and the 8-second auto-hide restarts.
            currCgUI = cgui[cgIdx];
            currCgUI.SetActive(true);
            startFight = false;
            StopCoroutine("DelayHideCgTalk");
            StartCoroutine("DelayHideCgTalk");
            return;
        }

        // Buff attribute changes queued since the last step are applied before any skill is
        // queued.
        HandleBuffAttriEvent();
        // Skills are queued only while some enemy can still be attacked.
        if (Inst.FindAttackTarget(CampType.Friend) != null) {
            CheckAutoUseBigSkill();
            HandleReqBigSkill();
        }
        // Non-story fights and scripted story fights attack from the topped-up queue. Other story
        // fights recompute the whole queue once it runs empty, and each recompute counts as a
        // turn.
        if (GameMgr.s_fightType != FightType.NULL) {
            ProcessAttackQueue();
            ProcessReqAttack();
        } else if (CgFight.atkQue.Count > 0) {
            ProcessReqAttack();
        } else {
            // 有眩晕、虚理的人从队列中移除
            HandleDizzyAndXuLi();
            if (attackQueue.Count > 0) {
                ProcessReqAttack();
            } else {
                CalcAttackQueue();
                HandleHuiHe();
            }
        }
    }

    /// <summary>
    /// Advances the wave (unless dialogue blocks it), takes the next attack group and counts a
    /// turn. If nobody is attacking, it casts at the leader's target.
    /// </summary>
    private void ProcessReqAttack() {
        if (!HandleWaveAttack()) {
            return;
        }

        // 计算合击，只算一个阵营的
        List<Character> heRoma = CalcHeJi();
        int atkCount = 0;
        HandleHuiHe();
        if (HasCharacterMoving() || !enableFight) {
        return;
        }
        // Prefers the first group member whose maximum damage alone kills the target. Otherwise
        // members cast in order until their summed maximum damage reaches the target's HP. With HP
        // 1000 and members dealing 400, 500 and 300, all three cast, and a fourth would stay
        // queued.
        if (heRoma.Count > 0 && attackers.Count == 0) {
            Character attackTarget = FindAttackTarget(heRoma[0]);
            if (attackTarget != null) {
                Character chLow = null;
                for (int i = 0; i < heRoma.Count; i++) {
                    Character ch = heRoma[i];
                    if (ch.IsDead || ch.IsDizzy) {
                        continue;
                    }
                    if (ch.GetCastSkillMaxDamage(attackTarget) >= attackTarget.HP) {
                        chLow = ch;
                        break;
                    }
                }
                if (chLow != null) {
                    chLow.target = attackTarget;
                    chLow.CastSkill();
                    attackQueue.Remove(chLow);
                } else {
                    int heJiTolDamage = 0;
                    for (int i = 0; i < heRoma.Count; i++) {
                        Character ch = heRoma[i];
                        if (ch.IsDead || ch.IsDizzy) {
                            continue;
                        }
                        ch.target = attackTarget;
                        NfSkill skill = ch.CastSkill();
                        if (skill != null) {
                            heJiTolDamage += skill.GetMaxDamage(ch, attackTarget);
                        }
                        attackQueue.Remove(ch);
                        if (heJiTolDamage >= attackTarget.HP) {
                            break;
                        }
                    }
                }
                atkCount = attackers.Count;
            } else {
                // With no attackable opponent left, the opposing camp is checked for a wipe.
                checkFightResult(heRoma[0].camp == CampType.Friend ? CampType.Enemy : CampType.Friend, null);
                atkCount = 1;
            }
        }
        // One more turn is counted for each attacker beyond the first, so a three-member combined
        // attack advances three turns in total.
        for (int i = 1; i < atkCount; i++) {
            HandleHuiHe();
        }
    }

    /// <summary>
    /// Picks the combined-attack group from the front of attackQueue. The first character able to
    /// attack leads, and same-camp followers join while they can attack and CanHeJi. A leader that
    /// cannot combine attacks alone. Characters before the leader that cannot attack are removed
    /// from the queue.
    /// </summary>
    private List<Character> CalcHeJi() {
        List<Character> eadyCastSkill = new List<Character>();
        List<Character> needRemove = new List<Character>();

        Character currChar = null;

        // In non-story fights, same-camp characters that cannot attack are passed over without
        // ending the group. The group ends at the first opponent able to attack, and once any
        // start skill is seen, a member without one ends it.
        if (GameMgr.s_fightType != FightType.NULL) {
            bool hasStartSkill = false;
            foreach (Character c in attackQueue) {
                if (c.isStartSkill) {
                    hasStartSkill = true;
                }
                if (eadyCastSkill.Contains(c)) { //防止策划配错把角色配置到多个合击位置
                    continue;
                }
                if (currChar != null) {
                    if (c.camp == currChar.camp) {
                        if (c.CanAttack) {
                            if (hasStartSkill && !c.isStartSkill) {
                                break;
                            }
                            if (!c.CanHeJi()) {
                                break;
                            }
                            eadyCastSkill.Add(c);
                        }
                    } else {
                        if (c.CanAttack) {
                            break;
                        }
                    }
                } else if (c.CanAttack) {
                    currChar = c;
                    eadyCastSkill.Add(c);
                    if (!c.CanHeJi()) {
                        break;
                    }
                } else {
                    needRemove.Add(c);
                }
            }
        } else {
            // In story fights, the first character that cannot join ends the group.
            foreach (Character c in attackQueue) {
                if (eadyCastSkill.Contains(c)) { //防止策划配错把角色配置到多个合击位置
                    continue;
                }
                if (currChar != null) {
                    if (c.CanAttack && c.camp == currChar.camp && c.CanHeJi()) {
                        eadyCastSkill.Add(c);
                    } else {
                        break;
                    }
                } else if (c.CanAttack) {
                    currChar = c;
                    eadyCastSkill.Add(c);
                    if (!c.CanHeJi()) {
                        break;
                    }
                } else {
                    needRemove.Add(c);
                }
            }
        }
        foreach (Character c in needRemove) {
            attackQueue.Remove(c);
        }
        return eadyCastSkill;
    }

    /// <summary>
    /// Seconds left before the next dispatch after a skill finishes; reset to 0.5 in HandleAttack.
    /// </summary>
    float handleAktTime = 0;

    /// <summary>
    /// Ticks every character in both teams for one turn, refreshes the combo anger UI and advances
    /// huiHe.
    /// </summary>
    void HandleHuiHe() {
        for (int i = 0; i < teams.Length; i++) {
            for (int j = 0; j < teams[i].Count; j++) {
                teams[i][j].HandleHuiHe();
            }
        }
        
        m_UiInGameScript.UpdateComboAnger();
        huiHe++;
    }

    /// <summary>
    /// When a dialogue blocks the next wave it returns false and the wave is not advanced. The
    /// staged entry has already been removed, so the next call goes ahead.
    /// </summary>
    bool HandleWaveAttack() {
        if (!HandleNpcDuiHua(waveNum + 1)) {
            for (int i = 0; i < teams.Length; i++) {
                for (int j = 0; j < teams[i].Count; j++) {
                    teams[i][j].HandleWaveAttack();
                }
            }
            waveNum++;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Used in unscripted story fights, where characters that cannot attack leave the queue instead
    /// of being skipped.
    /// </summary>
    void HandleDizzyAndXuLi() {
        List<Character> needRemove = new List<Character>();
        foreach (Character c in attackQueue) {
            if (!c.CanAttack) {
                needRemove.Add(c);
            }
        }

        foreach (Character c in needRemove) {
            attackQueue.Remove(c);
        }
    }

    /// <summary>
    /// Requests from dead attackers are dropped first. Story fights handle requests one batch at a
    /// time; other fights move every request whose attacker can act into priority buckets at the
    /// front of the queue.
    /// </summary>
    void HandleReqBigSkill() {
        if (bigSkillList.Count > 0) {
            bigSkillList.RemoveAll(r => r.attacker.IsDead);

            // Trigger requests up to the first big or combo request are taken. That big or combo
            // request is taken only if no trigger came before it. Each is inserted at index 0, so
            // [T1, T2, B] takes T1 and T2 and leaves T2 first in the queue.
            if (GameMgr.s_fightType == FightType.NULL) {
                List<ReqSkill> reqList = new List<ReqSkill>();
                foreach (ReqSkill rs in bigSkillList) {
                    if (rs.type == SkillType.BigSkill || rs.type == SkillType.ComboSkill) {
                        if (reqList.Count == 0) {
                            reqList.Add(rs);
                        }
                        break;
                    } else if (rs.type == SkillType.TiggerSkill) {
                        reqList.Add(rs);
                    }
                }

                foreach (ReqSkill rs in reqList) {
                    switch (rs.type) {
                        case SkillType.BigSkill:
                            rs.attacker.isActiveBigSkill = true; // 在确认可以执行时设置 
                            break;
                        case SkillType.ComboSkill:
                            rs.attacker.isActiveComboSkill = true;
                            break;
                        case SkillType.TiggerSkill:
                            rs.attacker.SetTriggerSkill(rs.skillId, rs.skillLv);
                            break;
                        case SkillType.StartSkill:
                            rs.attacker.isStartSkill = true;
                            rs.attacker.SetTriggerSkill(rs.skillId, rs.skillLv);
                            break;
                    }

                    attackQueue.Insert(0, rs.attacker);
                    bigSkillList.Remove(rs);
                }
            } else {
                // Characters already flagged for a big, combo or start skill are pulled out of the
                // queue into normalAttackQueue, so they stay ahead of plain attacks.
                List<Character> normalAttackQueue = new List<Character>();
                List<Character> comboAttackQueud = new List<Character>();
                List<Character> startAttackQueue = new List<Character>();
                List<Character> triggerSkilQueue = new List<Character>();
                foreach (Character c in attackQueue) {
                    if (c.isActiveBigSkill || c.isActiveComboSkill || c.isStartSkill) {
                        normalAttackQueue.Add(c);
                    } else if (c.isActiveComboSkill) {
                        comboAttackQueud.Add(c);
                    } else if (c.isStartSkill) {
                        startAttackQueue.Add(c);
                    }
                }

                attackQueue.RemoveAll(a => a.isActiveBigSkill || a.isActiveComboSkill || a.isStartSkill);

                List<ReqSkill> reqList = new List<ReqSkill>();
                for (int i = 0; i < bigSkillList.Count; i++) {
                    ReqSkill rs = bigSkillList[i];
                    if (rs == null) {
                        continue;
                    }
                    if (rs.attacker.CanAttack) {
                        switch (rs.type) {
                            case SkillType.BigSkill:
                                rs.attacker.isActiveBigSkill = true;
                                // In lock-auto modes requests keep arrival order. Otherwise a
                                // friendly request goes before the first enemy already in the
                                // bucket.
                                if (m_UiInGameScript.IsLockAutoFight()) {
                                    normalAttackQueue.Add(rs.attacker);
                                } else {
                                    if (rs.attacker.camp == CampType.Friend) {
                                        int j = 0;
                                        for (; j < normalAttackQueue.Count; j++) {
                                            if (normalAttackQueue[j].camp != CampType.Friend) {
                                                break;
                                            }
                                        }
                                        normalAttackQueue.Insert(j, rs.attacker);
                                    } else {
                                        normalAttackQueue.Add(rs.attacker);
                                    }
                                }
                                break;
                            case SkillType.ComboSkill:
                                rs.attacker.isActiveComboSkill = true;
                                if (m_UiInGameScript.IsLockAutoFight()) {
                                    comboAttackQueud.Add(rs.attacker);
                                } else {
                                    if (rs.attacker.camp == CampType.Friend) {
                                        int j = 0;
                                        for (; j < comboAttackQueud.Count; j++) {
                                            if (comboAttackQueud[j].camp != CampType.Friend) {
                                                break;
                                            }
                                        }
                                        comboAttackQueud.Insert(j, rs.attacker);
                                    } else {
                                        comboAttackQueud.Add(rs.attacker);
                                    }
                                }
                                break;
                            case SkillType.TiggerSkill:
                                rs.attacker.SetTriggerSkill(rs.skillId, rs.skillLv);
                                triggerSkilQueue.Add(rs.attacker);
                                break;
                            case SkillType.StartSkill:
                                rs.attacker.isStartSkill = true;
                                rs.attacker.SetTriggerSkill(rs.skillId, rs.skillLv);
                                startAttackQueue.Add(rs.attacker);
                                break;
                        }
                        reqList.Add(rs);
                    }

                }

                foreach (ReqSkill rs in reqList) {
                    bigSkillList.Remove(rs);
                }

                // Final front order: start skills, combo skills, big and previously flagged
                // skills, trigger skills, then the rest of the queue. Requests whose attacker
                // cannot act yet stay in bigSkillList.
                int insertInex = 0;
                attackQueue.InsertRange(0, startAttackQueue);
                insertInex += startAttackQueue.Count;

                attackQueue.InsertRange(insertInex, comboAttackQueud);
                insertInex += comboAttackQueud.Count;

                attackQueue.InsertRange(insertInex, normalAttackQueue);
                insertInex += normalAttackQueue.Count;

                attackQueue.InsertRange(insertInex, triggerSkilQueue);
            }
        }
    }

    /// <summary>
    /// Outside story fights a second request of the same type for the same character is ignored. A
    /// friendly big or combo request interrupts current attacks. In lock-auto modes requests are
    /// appended. Otherwise start skills go after the leading start skills, and friendly requests go
    /// before the first non-start enemy request: [S, F1, E2] plus F3 gives [S, F1, F3, E2].
    /// </summary>
    private void AddBigSkillList(Character c, SkillType type,int skillId, int skillLv) {
        bool has = false;
        if (GameMgr.s_fightType != FightType.NULL) {
            for (int i = 0; i < bigSkillList.Count; i++) {
                ReqSkill r = bigSkillList[i];
                if (r.attacker == c && r.type == type) {
                    has = true;
                    break;
                }
            }
        }
     
        if (!has) {
            ReqSkill rs = new ReqSkill();
            rs.attacker = c;
            rs.type = type;
            rs.skillId = skillId;
            rs.skillLv = skillLv;
            if (c.camp == CampType.Friend && (type == SkillType.BigSkill || type == SkillType.ComboSkill)) {
                BreakAttack();
            }
            if (IsLockAutoFight()) {
                bigSkillList.Add(rs);
            } else {
                if (type == SkillType.StartSkill) {
                    int i = 0;
                    for (i = 0; i < bigSkillList.Count; i++) {
                        if (bigSkillList[i].type != SkillType.StartSkill) {
                            break;
                        }
                    }
                    bigSkillList.Insert(i, rs);
                } else if (c.camp == CampType.Friend) {
                    int i = 0;
                    for (i = 0; i < bigSkillList.Count; i++) {
                        if (bigSkillList[i].type != SkillType.StartSkill && bigSkillList[i].attacker.camp == CampType.Enemy) {
                            break;
                        }
                    }
                    bigSkillList.Insert(i, rs);
                } else {
                    bigSkillList.Add(rs);
                }
            }
        }
    }

    /// <summary>
    /// Deferred variant that runs at the end of the frame. It interrupts for any friendly request
    /// except triggers, ignores lock mode, and puts friendly requests before the first enemy
    /// request.
    /// </summary>
    IEnumerator _AddBigSkillList(Character c, SkillType type, int skillId, int skillLv) {
        yield return new WaitForEndOfFrame();
        bool has = false;
        if (GameMgr.s_fightType != FightType.NULL) {
            for (int i = 0; i < bigSkillList.Count; i++) {
                ReqSkill r = bigSkillList[i];
                if (r.attacker == c && r.type == type) {
                    has = true;
                    break;
                }
            }
        }

        if (!has) {
            ReqSkill rs = new ReqSkill();
            rs.attacker = c;
            rs.type = type;
            rs.skillId = skillId;
            rs.skillLv = skillLv;
            if (c.camp == CampType.Friend && type != SkillType.TiggerSkill) {
                BreakAttack();
            }
            if (c.camp == CampType.Friend) {
                int i = 0;
                for (i = 0; i < bigSkillList.Count; i++) {
                    if (bigSkillList[i].attacker.camp == CampType.Enemy) {
                        break;
                    }
                }
                bigSkillList.Insert(i, rs);
            } else {
                bigSkillList.Add(rs);
            }
        }
    }

    /// <summary>
    /// Anger of non-mercenary friends is cleared through the UI; for mercenaries and enemies it is
    /// set to 0 directly.
    /// </summary>
    [DoNotToLua]
    public void AddBigSkill(Character c) {
        if (c.srccamp == CampType.Friend && !c.isMercenary) { // 佣兵没有怒气
            ClearAnger(c);
        } else {
            c.Anger = 0;
        }
        AddBigSkillList(c, SkillType.BigSkill, -1, 1);
    }

    /// <summary>
    /// Resets ComboAnger at once, clears the UI gauge at the end of the frame and queues the
    /// request; it returns true in every case.
    /// </summary>
    [DoNotToLua]
    public bool AddComboSkill(Character c) {
        c.ComboAnger = 0;
        Fight.Inst.ClearComboAnger(c);
        AddBigSkillList(c, SkillType.ComboSkill, -1, 1);
        return true;
    }

    [DoNotToLua]
    public void AddTiggerSkill(Character c, int id, int lv) {
        AddBigSkillList(c, SkillType.TiggerSkill, id, lv);
    }

    [DoNotToLua]
    public void AddStartSkill(Character c, int id, int lv) {
        AddBigSkillList(c, SkillType.StartSkill, id, lv);
    }

    [DoNotToLua]
    public void UpdateFriendHp() {
        if (m_UiInGameScript != null) {
            m_UiInGameScript.UpdateFriendHp();
        }
    }

    [DoNotToLua]
    public void UpdateFriendAnger(Character c) {
        if (m_UiInGameScript != null) {
            m_UiInGameScript.UpdateFriendAnger(c);
        }
    }

    /// <summary>
    /// False when there is no battle UI.
    /// </summary>
    public bool IsAutoUseBigSkill {
        get {
            if (m_UiInGameScript != null) {
                return m_UiInGameScript.isInAutoFight;
            }
            return false;
        }
    }

    /// <summary>
    /// Modes in which the player cannot control skills; in them, skill requests keep arrival order.
    /// </summary>
    public static bool IsLockAutoFight() {
        if (GameMgr.s_fightType == FightType.ARENA_PVP || GameMgr.s_fightType == FightType.NULL
            || GameMgr.s_fightType == FightType.GonghuiZhan || GameMgr.s_fightType == FightType.PlayerPvp || GameMgr.s_fightType == FightType.TianTiPvp || GameMgr.s_fightType == FightType.PlayBack) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True while any skill request is still pending.
    /// </summary>
    public bool HasReqBigSkill() {
        return bigSkillList.Count > 0;
    }

    /// <summary>
    /// 检测自动发动技能
    /// </summary>
    [DoNotToLua]
    public void CheckAutoUseBigSkill() {
        // In PvP, all characters are walked in AS order. Friendly mercenaries push a big skill
        // only while an enemy target exists, other friends push skills only when the UI allows
        // auto use, and enemies push combo skills (except mercenaries) and big skills.
        if (Helper.IsPvP()) {
            List<Character> charsTemp = new List<Character>();
            charsTemp.AddRange(teams[0]);
            charsTemp.AddRange(teams[1]);
            charsTemp.Sort((v1, v2) =>
            {
                if (v1.AS < v2.AS) {
                    return 1;
                } else if (v1.AS > v2.AS) {
                    return -1;
                } else {
                    return 0;
                }
            });
            foreach (Character c in charsTemp) {
                if (c.srccamp == CampType.Friend) {
                    if (c.isMercenary) {
                        if (Fight.Inst.FindAttackTarget(CampType.Friend) != null) {
                            c.PushBigSkill();
                        }
                    } else {
                        if (m_UiInGameScript.CanAutoUseSkill()) {
                            c.PushComboSkill();
                            c.PushBigSkill();
                        }
                    }
                } else {
                    if (!c.isMercenary) {
                        c.PushComboSkill();
                    }
                    c.PushBigSkill();
                }
            }
        } else {
            // Outside PvP, friendly auto use goes through the UI. Friendly mercenaries push big
            // skills, and every enemy pushes combo and big skills.
            if (m_UiInGameScript != null) {
                m_UiInGameScript.AutoUseComboSkill();
                m_UiInGameScript.AutoUseBigSkill();
            }
            foreach (Character c in teams[0]) {
                if (c.isMercenary) {
                    c.PushBigSkill();
                }
            }
            foreach (Character c in teams[1]) {
                c.PushComboSkill();
                c.PushBigSkill();
            }

        }
    }

    /// <summary>
    /// Forwards to the battle UI when one exists.
    /// </summary>
    [DoNotToLua]
    public void _UseComboSkill() {
        if (m_UiInGameScript != null) {
            m_UiInGameScript._UseComboSkill();
        }
    }

    /// <summary>
    /// Clears the gauge shown in the battle UI; nothing happens without a UI.
    /// </summary>
    [DoNotToLua]
    private void ClearAnger(Character c) {
        if (m_UiInGameScript != null) {
            m_UiInGameScript.ClearAnger(c);
        }
    }

    /// <summary>
    /// Waits for the end of the frame before clearing the combo gauge in the UI.
    /// </summary>
    IEnumerator _ClearComboAnger(Character c) {
        yield return new WaitForEndOfFrame();
        if (m_UiInGameScript != null) {
            m_UiInGameScript.ClearComboAnger(c);
        }
    }

    private void ClearComboAnger(Character c) {
        StartCoroutine(_ClearComboAnger(c));
    }

    /// <summary>
    /// Type 0 applies the buff's attribute change and type 1 restores it; any other type is
    /// ignored.
    /// </summary>
    private class BuffAttriEvent {
        public NfBuff buff;
        public Character target;
        public int type;
        public BuffAttriEvent(NfBuff buff, Character target, int type) {
            this.buff = buff;
            this.target = target;
            this.type = type;
        }
    }
    private List<BuffAttriEvent> buffAttriEvents = new List<BuffAttriEvent>();
    /// <summary>
    /// Events are queued here and applied on the next HandleAttack pass that gets past the waits.
    /// </summary>
    [DoNotToLua]
    public void AddBuffAttriEvent(NfBuff buff, Character target, int type) {
        buffAttriEvents.Add(new BuffAttriEvent(buff, target, type));
    }

    /// <summary>
    /// Events whose target or its gameObject is gone are skipped, and the whole list is cleared
    /// after each pass.
    /// </summary>
    private void HandleBuffAttriEvent() {
        foreach (BuffAttriEvent evt in buffAttriEvents) {
            if (evt.target == null || evt.target.gameObject == null) {
                continue;
            }

            if (evt.type == 0) {
                evt.buff._ChangeAttri(evt.target);
            } else if (evt.type == 1) {
                evt.buff._RestoreChangeAttri(evt.target);
            }
        }

        buffAttriEvents.Clear();
    }
}
