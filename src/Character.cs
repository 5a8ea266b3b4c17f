/*
 * Represents one combatant in a fight as a Unity component. It holds the combatant's stats, anger,
 * skills, buffs, effects, HP bar and animation state. Create or Clone builds the GameObject,
 * copies stats from a Hero or another Character, reads the HeroData template and calls Init; Unity
 * then calls Start and, every frame, Update. Fight.Inst drives combat: it queues skills that
 * CastSkill starts and EndSkill closes, and it delivers damage through BeHit and BeRevHit. Both
 * route the amount through buff hooks before the HP setter, which can trigger death. Timed
 * behaviour such as movement, fading and delayed calls runs as coroutines on this component, so
 * StopAllCoroutines cancels all of it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 角色
/// </summary>
[SLua.CustomLuaClass]
public class Character:MonoBehaviour
{
    /// <summary>
    /// 战斗中血条停留的时间
    /// </summary>
    const float HpShowDuration = 3.5f;

    /// <summary>
    /// Template record for this hero. InitOtherData, InitComboSkill, Dead, DieSkillId and Clone all
    /// read it.
    /// </summary>
    protected HeroData data;

    protected int _id;
    public string _name;          //角色名字
    protected ObscuredInt hp;//当前生命
    protected ObscuredInt maxhp;//总血量
    protected ObscuredInt attribute;//职业属性
    protected ObscuredInt attriVal;//职业属性加成
    protected ObscuredInt atk;//攻击力
    protected ObscuredInt atks;//攻速
    protected ObscuredInt def;//防御力
    protected ObscuredInt wis;//神力
    protected ObscuredInt hitr;//命中率
    protected ObscuredInt avd;//闪避
    protected ObscuredInt cri;

    /// <summary>
    /// Level. It is the fallback skill level in GetSkillLV, the input to the AddATK and AddDEF
    /// caps, and the per-level multiplier for tdam growth in GetCastSkillMaxDamage.
    /// </summary>
    public ObscuredInt lv = 1; // 玩家英雄等级
    public int strengthenid; //强化ID
    public bool isPet;
    public bool isMonster;
    public bool isMercenary;
    public bool isMyHero;
    /// <summary>
    /// Holds a private copy of the hero's cast queue; InitOtherData adopts it as castSkillQue when
    /// it is present, instead of parsing data.ReqSkill.
    /// </summary>
    private int[] reqSkillQueue;
    protected ObscuredFloat attriValuePlus = 0.0f; // 属性加成

    /// <summary>
    /// Maps skill id to its level and use flag. GetSkillLV reads it, and ReqPassiveSkill extends
    /// it. Dictionary.Add throws if an id is already present, so every id added here must be new.
    /// </summary>
    private Dictionary<int, Skill> skills;

    public CampType camp;

    protected ObscuredFloat criRate = 0.0f;// 暴击机率
    protected ObscuredInt anger = 0;//怒气
    protected ObscuredInt angerGrow = 0; // 怒气增长
    /// <summary>
    /// Upper bound that the Anger setter clamps to; AddAnger stops adding once anger has reached
    /// it, and PushBigSkill needs Anger to be at least this value.
    /// </summary>
    protected ObscuredInt maxAnger = 1000;//最大怒气
    /// <summary>
    /// Counts up by one in each HandleHuiHe call and is clamped to comboMaxAnger; PushComboSkill
    /// and CanUseComboSkill need it to reach ComboMaxAnger.
    /// </summary>
    protected ObscuredInt comboAnger = 0; // 登场怒气
    protected ObscuredInt comboMaxAnger = 10; // 登场最大怒气
    protected ObscuredInt extraAnger = 0;// 额外增加怒气
    protected ObscuredInt extraDamage = 0;//  add some damages
    protected ObscuredInt decreaseDamage = 0; //  减少伤害 减少的固定伤害值
    protected ObscuredFloat armorPenetration = 0.0f; //  装甲穿透
    private List<int> extraBuffList = new List<int>(); // 额外的buff
    /// <summary>
    /// Talent skill ids mapped to levels; ReqPassiveSkill turns each pair into a Skill entry.
    /// </summary>
    private Dictionary<int, int> talnetSkill = new Dictionary<int, int>();
    public Monster.MonsterType monsterType = Monster.MonsterType.Normal;
    public ObscuredBool initComboSkill = false; // 是否初始化登场技能
    public float moveSpeed = 20.0f;
    public float moveAnimSpeed = 3f;
    public string initAnim = "idle";
    public string idleAnim = "idle";
    public float radius = 1.8f;
    /// <summary>
    /// Target fraction for the HP slider; UpdateHpUI moves the shown value toward it a little each
    /// frame.
    /// </summary>
    private float hpSliderToValue = 1f;

    protected ObscuredBool _isDizzy = false;   //眩晕
    protected ObscuredBool _isWuDi = false;    //无敌
    protected ObscuredBool _isAntiDizzy = false;//眩晕免疫
    protected ObscuredBool _isAntiFanJi = false;//反击免疫 

    [HideInInspector]
    public int bigSkillId = -1;// 大招
    [HideInInspector]
    public int saveBigSkillId = -1;// 保存的大招

    [HideInInspector]
    public int comboSkillId = -1;// 登场技能

    /// <summary>
    /// -1 means no trigger skill is pending. SetTriggerSkill sets it; EndSkill for a TriggerSkill
    /// and ClearPushSkill reset it to -1 and the level to 1.
    /// </summary>
    protected ObscuredInt reqSkillId = -1;//触发技能
    protected ObscuredInt reqSkillLv = 1; // 技能等级

    public CampType srccamp;

    /// <summary>
    /// Any camp other than MyTeam maps to MyTeam, so both Enemy and other values give the opposite
    /// side of the player's team.
    /// </summary>
    public CampType invCamp { get { return camp == CampType.MyTeam ? CampType.Enemy : CampType.MyTeam; } }

    /// <summary>
    /// camp and srccamp can differ later (camp alone may be changed elsewhere). _FuHuo switches
    /// camp back to srccamp, and CanUseComboSkill refuses while they differ.
    /// </summary>
    public void SetCamp(CampType c) { camp = c; srccamp = c; }

    private bool _isMove;
    public bool isMove { get { return _isMove; } set { _isMove = value; } }

    [HideInInspector]
    public bool isActiveBigSkill
    {
        get { return _isActiveBigSkill; }
        set { _isActiveBigSkill = value; }
    }

    [HideInInspector]
    public bool isActiveComboSkill
    {
        get { return _isActiveComboSkill; }
        set { _isActiveComboSkill = value; }
    }
    protected ObscuredInt addAtk = 0;
    protected ObscuredInt addAS = 0;
    protected ObscuredInt addDEF = 0;
    protected ObscuredInt addHP = 0;

    /// <summary>
    /// PushBigSkill clears this once the big skill is queued, so anger cannot grow while it waits.
    /// UseBigSkill sets it again. BreakSkill clears it when a big skill is broken without hitting.
    /// </summary>
    protected bool canAddAnger = true;

    /// <summary>
    /// Every EffectObject made by LoadEffect is tracked here, including the shadow. UpdateEffect
    /// repositions them, visible toggles them, and DestroyAllEff destroys them all.
    /// </summary>
    private List<EffectObject> effects = new List<EffectObject>();

    /// <summary>
    /// Kept sorted by descending priority by SortBuffs, so every loop that calls buff hooks reaches
    /// higher-priority buffs first.
    /// </summary>
    private List<NfBuff> buffs = new List<NfBuff>();
    /// <summary>
    /// Every skill started by UseSkill stays here until it disables itself; UpdateSkill ticks them
    /// and drops disabled ones.
    /// </summary>
    private List<NfSkill> currSkills = new List<NfSkill>();
    private bool _visible = true;
    private bool _isActiveBigSkill;
    private bool _isActiveComboSkill;
    /// <summary>
    /// When set together with a pending reqSkillId, CastSkill casts the trigger skill before any
    /// combo or big skill, and CanHeJi does not block on the pending trigger.
    /// </summary>
    private bool _isStartSkill;
    [HideInInspector]
    public ObscuredBool isStartSkill
    {
        get { return _isStartSkill; }
        set { _isStartSkill = value; }
    }

    public int ReqSkillId { get { return reqSkillId; } }

    public Vector3 direction;
    private Quaternion srcRotation;
    private Vector3 srcPos;
    private Vector3 srcScale;
    public bool isXuLi;
    public bool isFenLie;
    public bool isFenShen;
    public bool isFear;
    public EffectObject shadow;
    private Camera uiCam;
    private GameObject hpObj;
    private UISlider hpSlider;
    private GameObject mModel;
    private GameObject mBianShenModel;
    public Animation mAnim;
    protected AnimEvent mAnimEvent;
    protected List<int> comboHeroIds;
    protected bool isUseCombo;
    public Character target;
    private float hpShowTime;
    private HpLabelContainer hpLabelCon;
    /// <summary>
    /// Normal attack rotation: castSkillQue holds skill ids and skillIdx points at the next one;
    /// NextCastSkill advances and wraps it.
    /// </summary>
    private int[] castSkillQue;
    private int skillIdx;
    /// <summary>
    /// Skill being cast right now. CanAttack requires it to be null; EndSkill, BreakSkill and Dead
    /// clear it.
    /// </summary>
    private NfSkill currSkill;
    private BossHp bossHp;
    public GameObject head;
    /// <summary>
    /// Set only by _SetHp when hp reaches 0 and cleared only in _FuHuo. HP, Idle and the hit
    /// methods check it.
    /// </summary>
    private bool isDead;
    public DeadType deadType;
    public bool hitTarget;
    public GameObject duihuaObj;

    /// <summary>
    /// Returns the transformed model while one exists (see ChangeModel), otherwise the base model.
    /// </summary>
    public GameObject Model
    {
        get { if (mBianShenModel) return mBianShenModel; return mModel; }
    }

    public HeroData Data { get { return data; } }

    public int MaxHp
    {
        // The getter adds the AddMaxHp bonus; the setter writes only the base value. For example,
        // maxhp 1000 with AddMaxHp 200 reads as 1200.
        get { return (int)maxhp + AddMaxHp; }
        set { maxhp = value; }
    }

    public int HP
    {
        get { return (int)hp; }
        set
        {
            // Writes are ignored once dead, so a revive must clear isDead before setting HP. After
            // clamping, the setter notifies opposing buffs, then friendly buffs, then the boss
            // bar, and they all see the new value.
            if (IsDead) return;
            _SetHp(value);

            HandleEnemyHpChange();
            HandleFriendHpChange();

            if (bossHp != null)
                bossHp.SetHp(this);
        }
    }

    /// <summary>
    /// Clamps value to [0, MaxHp] and marks death at 0. The slider jumps at once when healing or
    /// dying; on damage only the target changes, so UpdateHpUI slides the bar down. Unlike the HP
    /// setter, it ignores isDead and fires no buff hooks.
    /// </summary>
    public void _SetHp(int value)
    {
        bool addHp = (int)hp < value;
        if (value > MaxHp)
        {
            hp = MaxHp;
        }
        else if (value < 0)
        {
            hp = 0;
        }
        else
        {
            hp = value;
        }

        if (hp == 0)
            isDead = true;
        
        if (hpSlider != null)
        {
            // Example: 500 of 1000 gives 0.5. If the slider showed 0.8, UpdateHpUI needs 0.3 / 1.5
            // = 0.2 seconds to reach it.
            hpSliderToValue = (float)hp / MaxHp;
            if (hp == 0)
                hpSlider.value = 0;
            else if(addHp)
                hpSlider.value = hpSliderToValue;
        }

        if (camp == CampType.MyTeam)
        {
            UpdateFriendHp();
        }
    }


    /// <summary>
    /// 设置角色血量。不会调用改变血量的相关事件。恢复生命时调用
    /// </summary>
    /// <param name="value"></param>
    public void SetHp(int value)
    {
        // Same clamp as _SetHp, but it never sets isDead and always snaps the slider to the new
        // fraction, in either direction.
        if (value > MaxHp)
        {
            hp = MaxHp;
        }
        else if (value < 0)
        {
            hp = 0;
        }
        else
        {
            hp = value;
        }
        if (hpSlider != null)
        {
            hpSliderToValue = (float)hp / MaxHp;
            hpSlider.value = hpSliderToValue;
        }
        if (camp == CampType.MyTeam)
        {
            UpdateFriendHp();
        }
    }

    private int ClampValue(int v)
    {
        return v;
    }

    public int AddATK
    {
        get { return addAtk; }
        set
        {
            addAtk = value;
            // The bonus is capped by level. At lv 10 the cap is 10 * 30 * 4 + 200 = 1400, so
            // setting 2000 stores 1400. There is no lower bound.
            int maxATK = lv * (lv + 20) * 4 + 200;
            if (addAtk > maxATK)
            {
                addAtk = maxATK;
            }
        }
    }

    public int AddAS
    {
        get { return addAS; }
        set { addAS = ClampValue(value); }
    }


    public int AddDEF
    {
        get { return addDEF; }
        set
        {
            addDEF = value;
            // The cap is 20 per level, so at lv 10 any bonus above 200 is stored as 200.
            int maxDEF = lv * 20;
            if (addDEF > maxDEF)
            {
                addDEF = maxDEF;
            }
        }
    }

    /// <summary>
    /// Rate at which the hit flash fades: hitColorTime grows by deltaTime * 6, so the flash ends
    /// after about 1/6 second.
    /// </summary>
    private float hitrate = 6f;
    /// <summary>
    /// Original shader and colour per material, recorded the first time SetAlpha touches a
    /// material; RestoreAlpha puts them back.
    /// </summary>
    private Dictionary<Material, Shader> shaderBackups = new Dictionary<Material, Shader>();
    private Dictionary<Material, Color> colorBackups = new Dictionary<Material, Color>();
    /// <summary>
    /// Current transparency; SetAlpha writes it and FadeOut lowers it from this value.
    /// </summary>
    private float currAlpha = 1f;
    public int AddMaxHp { get { return addHP; } set { addHP = ClampValue(value); } }


    public int InitATK { get { return atk; } }
    public int InitMaxHp { get { return maxhp; } }
    public int InitDEF { get { return def; } }
    public int InitAS { get { return atks; } }

    /// <summary>
    /// Effective stats add the capped bonus to the base copied at creation; the setters write only
    /// the base.
    /// </summary>
    public int ATK { get { return atk + AddATK; } set { atk = ClampValue(value); } }
    public int AS { get { return atks + AddAS; } set { atks = ClampValue(value); } }
    public int DEF { get { return def + AddDEF; } set { def = ClampValue(value); } }
    public int WIS { get { return wis; } set { wis = ClampValue(value); } }
    public int HITR { get { return hitr; } set { hitr = ClampValue(value); } }
    public int AVD { get { return avd; } set { avd = ClampValue(value); } }
    public int CRI { get { return cri; } set { cri = ClampValue(value); } }
    public float CRIRate { get { return criRate; } set { criRate = value; } }

    public int ATTRIBUTE
    {
        get { return attribute; }
        set { attribute = ClampValue(value); }
    }

    public int AttriValue { get { return attriVal; } }

    /// <summary>
    /// True if any enabled buff implements IDizzyBuff or the flag was set by EnableDizzy; each
    /// query walks the whole buff list.
    /// </summary>
    public bool IsDizzy
    {
        get
        {
            foreach (NfBuff buff in buffs)
            {
                if (buff.enabled && buff is IDizzyBuff)
                    return true;
            }
            return _isDizzy;
        }
    }

    public bool IsBianYang
    {
        get
        {
            foreach (NfBuff buff in buffs)
            {
                if (buff.enabled && buff is NfBianYangBuff)
                    return true;
            }
            return false;
        }
    }

    public bool IsCharm
    {
        get
        {
            foreach (NfBuff buff in buffs)
            {
                if (buff.enabled && buff is NfCharmBuff)
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Immunity comes from an enabled NfAntiBuff that reports it, or from the flag set by
    /// EnableAntiDizzy.
    /// </summary>
    public bool IsAntiDizzy
    {
        get
        {
            foreach (NfBuff buff in buffs)
            {
                if (buff.enabled && buff is NfAntiBuff)
                {
                    NfAntiBuff a = (NfAntiBuff)buff;
                    if (a.IsAntiDizzy)
                        return true;
                }
            }
            return _isAntiDizzy;
        }
    }

    public bool IsAntiFanJi
    {
        get
        {
            foreach (NfBuff buff in buffs)
            {
                if (buff.enabled && buff is NfAntiBuff)
                {
                    NfAntiBuff a = (NfAntiBuff)buff;
                    if (a.IsAntiFanJi)
                        return true;
                }
            }
            return _isAntiFanJi;
        }
    }

    public bool IsAntiCrit
    {
        get
        {
            foreach (NfBuff buff in buffs)
            {
                if (buff.enabled && buff is NfAntiBuff)
                {
                    NfAntiBuff a = (NfAntiBuff)buff;
                    if (a.IsAntiCrit)
                        return true;
                }
            }
            return false;
        }
    }

    public bool IsAntiCharm
    {
        get
        {
            foreach (NfBuff buff in buffs)
            {
                if (buff.enabled && buff is NfAntiBuff)
                {
                    NfAntiBuff a = (NfAntiBuff)buff;
                    if (a.IsAntiCharm)
                        return true;
                }
            }
            return false;
        }
    }

    public bool IsWuDi
    {
        get
        {
            foreach (NfBuff buff in buffs)
            {
                if (buff.enabled && buff is IWuDiBuff)
                    return true;
            }
            return _isWuDi;
        }
    }

    public bool IsFuHuoing
    {
        get
        {
            foreach (NfBuff buff in buffs)
            {
                if (buff.enabled && buff is NfFuHuoBuff)
                    return true;
            }
            return false;
        }
    }

    public void EnableDizzy()
    {
        // Dizziness cannot be switched on while any immunity to it is active; a dizzy buff still
        // counts through IsDizzy.
        if (IsAntiDizzy)
            return;
        _isDizzy = true;
    }

    public void DisableDizzy()
    {
        _isDizzy = false;
    }

    public void EnableWuDi()
    {
        _isWuDi = true;
    }

    public void DisableWuDi()
    {
        _isWuDi = false;
    }

    public void EnableAntiDizzy()
    {
        _isAntiDizzy = true;
    }

    public void DisableAntiDizzy()
    {
        _isAntiDizzy = false;
    }

    public void EnableAntiFanJi()
    {
        _isAntiFanJi = true;
    }

    public void DisableAntiFanJi()
    {
        _isAntiFanJi = false;
    }

    /// <summary>
    /// Clamps to [0, MaxAnger]; for example, 1200 with the default max of 1000 stores 1000. Only
    /// MyTeam members push the change to the fight UI.
    /// </summary>
    public int Anger { get { return (int)anger; }
        set
        {
            anger = value;

            if (anger > MaxAnger)
            {
                anger = MaxAnger;
            }
            else if (anger < 0)
            {
                anger = 0;
            }

            if (camp == CampType.MyTeam)
                Fight.Inst.UpdateFriendAnger(this);
        }
    }

    /// <summary>
    /// Writes anger with no clamp and no UI update.
    /// </summary>
    public void _SetAnger(int v)
    {
        anger = v;
    }

    public int AngerGrow { get { return (int)angerGrow; } set { angerGrow = value; } }

    public int MaxAnger { get { return (int)maxAnger; } set { maxAnger = value; } }

    /// <summary>
    /// Clamped to [0, comboMaxAnger]; with the default max of 10, setting 12 stores 10 and setting
    /// -1 stores 0.
    /// </summary>
    public int ComboAnger { get { return (int)comboAnger; } set { comboAnger = Mathf.Clamp(value, 0, comboMaxAnger); } }
    public int ComboMaxAnger { get { return (int)comboMaxAnger; } set { comboMaxAnger = value; } }

    public float AttriValuePlus {
        get { return (float)attriValuePlus; }
        set { attriValuePlus = value; }
    }

    public int ExtraAnger
    {
        get { return (int)extraAnger; }
        set { extraAnger = value; }
    }
    

    public int ExtraDamage
    {
        get { return (int)extraDamage; }
        set { extraDamage = value; }
    }

    public int DecreaseDamage
    {
        get { return (int)decreaseDamage; }
        set { decreaseDamage = value; }
    }

    public float ArmorPenetration
    {
        get { return (float)armorPenetration; }
        // Clamped to [0, 1], then passed to NfSkill.DamageFunc together with the target's DEF.
        set { armorPenetration = Mathf.Clamp(value, 0f, 1f);}
    }

    private int _slot;
    public int slot
    {
        get { return _slot; }
        // Values of 16 or more are reduced by 16 once: 17 becomes 1, 16 becomes 0, and 33 becomes
        // 17.
        set
        {
            _slot = value;
            if (_slot >= 16)
            {
                _slot -= 16;
            }
        }
    }

    public bool CanAttack
    {
        // Ready only when no skill is running, not moving, alive, not dizzy and not isXuLi.
        get { return currSkill == null && !isMove && !this.IsDead && !IsDizzy && !isXuLi; }
    }

    

    /// <summary>
    /// Builds a character from a Hero: instantiates the model under a new empty root, adds this
    /// component, copies stats, reads template data, attaches the shadow and runs Init. Returns
    /// null for a null hero.
    /// </summary>
    public static Character Create(Hero hero)
    {
        if (hero == null)
            return null;

        HeroData heroData = hero.Data;
        GameObject model = DataMgr.InstantiateCharacter(heroData.Model);


        GameObject charaObj = new GameObject();
        model.transform.parent = charaObj.transform;
        model.transform.localPosition = Vector3.zero;
        model.transform.localRotation = Quaternion.identity;
        // The new GameObject is empty, so this lookup finds nothing and the component is added on
        // the next line.
        Character chara = charaObj.GetComponent<Character>();
        if (chara == null)
            chara = charaObj.AddComponent<Character>();
        chara.mModel = model;
        
        chara.mAnim = model.animation;

        // The hero's attributes are recalculated before InitAttri copies them, so the character
        // starts from fresh values.
        hero.CalcAtti();
        chara.InitAttri(hero);
        chara.InitOtherData(heroData);

        // The shadow is created with force = true, so it appears even when the effect setting
        // suppresses other effects, and it never times out (destroyTime -1).
        chara.shadow = chara.PlayEffect("Effects/eff_touying/eff_touying", -1, true);

        chara.Init();

        // A template named "CG" starts hidden.
        if (heroData.Name == "CG")
        {
            chara.visible = false;
        }

        return chara;
    }

    /// <summary>
    /// Builds a new character with this one's model and stats; InitAttri(Character) also copies the
    /// current hp and camp.
    /// </summary>
    public Character Clone()
    {
        GameObject model = DataMgr.InstantiateCharacter(data.Model);
        
        GameObject charaObj = new GameObject();
        model.transform.parent = charaObj.transform;
        model.transform.localPosition = Vector3.zero;
        model.transform.localRotation = Quaternion.identity;
        Character chara = charaObj.GetComponent<Character>();
        if (chara == null)
            chara = charaObj.AddComponent<Character>();
        chara.mModel = model;

        chara.mAnim = model.animation;

        chara.InitAttri(this);
        chara.InitOtherData(this.data);

        chara.shadow = chara.PlayEffect("Effects/eff_touying/eff_touying", -1, true);

        chara.Init();

        return chara;
    }

    /// <summary>
    /// Copies every base stat from the hero and starts hp at full maxhp. It also records whether
    /// the hero is a pet, monster or mercenary, and the monster type.
    /// </summary>
    private void InitAttri(Hero hero)
    {
        _id = hero.ID;
        _name = hero.NAME;
        lv = hero.LV;
        maxhp = hero.MaxHp;
        hp = maxhp;
        attribute = hero.ATTRIBUTE;
        attriVal = hero.AttriValue;
        atk = hero.ATK;
        atks = hero.AS;
        def = hero.DEF;
        wis = hero.WIS;
        hitr = hero.HITR;
        avd = hero.AVD;
        cri = hero.CRI;
        strengthenid = hero.STRENGTHENID;

        // The queue is copied into a new array, so later changes to the hero's array do not reach
        // this character.
        reqSkillQueue = new int[hero.reqSkillQueue.Length];
        hero.reqSkillQueue.CopyTo(reqSkillQueue, 0);

        skills = new Dictionary<int, Skill>();
        foreach (SkillInfo s in hero.skills.Values)
        {
            Skill skill = new Skill();
            skill.id = s.id;
            skill.lv = s.lv;
            skills.Add(skill.id, skill);
        }

        // data must be set here, because InitOtherData and Init read it right after.
        data = hero.Data;

        isPet = hero is Pet;
        isMonster = hero is Monster;
        isMercenary = hero.isMercenary;
        if (isMonster)
        {
            isMonster = true;
            Monster m = (Monster)hero;
            monsterType = m.Type;
        }

        extraAnger = hero.extraAnger;
        extraDamage = hero.extraDamage;
        decreaseDamage = hero.decreaseDamage;
        armorPenetration = hero.armorPenetration;

        extraBuffList = hero.extraBuffList;
        talnetSkill = hero.GetTalentList();
    }

    /// <summary>
    /// Copies stats, queue, skills, camp and flags from another character. hp is copied at its
    /// current value rather than reset to max.
    /// </summary>
    private void InitAttri(Character c)
    {
        _id = c._id;
        _name = c._name;
        lv = c.lv;
        maxhp = c.maxhp;
        // maxhp must already be assigned, because _SetHp clamps against MaxHp.
        _SetHp((int)c.hp);
        attribute = c.attribute;
        attriVal = c.attriVal;
        atk = c.atk;
        atks = c.atks;
        def = c.def;
        wis = c.wis;
        hitr = c.hitr;
        avd = c.avd;
        cri = c.cri;
        strengthenid = c.strengthenid;

        reqSkillQueue = new int[c.reqSkillQueue.Length];
        c.reqSkillQueue.CopyTo(reqSkillQueue, 0);
        // The new dictionary holds the same Skill objects as the source's, since Skill is a class.
        skills = new Dictionary<int, Skill>(c.skills);

        data = c.data;
        camp = c.camp;
        srccamp = c.camp;

        isPet = c.isPet;
        isMonster = c.isMonster;
        monsterType = c.monsterType;
        isMercenary = c.isMercenary;

        extraAnger = c.extraAnger;
        extraDamage = c.extraDamage;
        decreaseDamage = c.decreaseDamage;
        armorPenetration = c.armorPenetration;

        extraBuffList = c.extraBuffList;
    }

    public int id
    {
        get { return _id; }
    }

    /// <summary>
    /// Finishes setup from the template. It takes the cast queue and skill list from the template
    /// only when InitAttri left them null. It then applies big skill, scale, radius, texture, name
    /// and starting anger.
    /// </summary>
    private void InitOtherData(HeroData data)
    {
        if (reqSkillQueue != null)
        {
            castSkillQue = reqSkillQueue;
        }
        else
        {
            // data.ReqSkill is a JSON array of skill ids, e.g. "[101,102]", giving a two-step
            // rotation.
            JsonData[] jds = JsonMapper.ToObject<JsonData[]>(data.ReqSkill);
            castSkillQue = new int[jds.Length];
            for (int i = 0; i < castSkillQue.Length; i++)
            {
                castSkillQue[i] = (int)jds[i];
            }
        }

        if (skills == null)
        {
            skills = new Dictionary<int, Skill>();
            // Skills built from the template take the character's own level.
            JsonData[] jds = JsonMapper.ToObject<JsonData[]>(data.Skills);
            for (int i = 0; i < jds.Length; i++)
            {
                Skill skill = new Skill();
                skill.id = (int)jds[i];
                skill.lv = this.lv;
                skills.Add(skill.id, skill);
            }
        }

        // -1 in the template means no big skill, so bigSkillId stays -1 and AddAnger and
        // PushBigSkill do nothing.
        if (data.BigSkill != -1)
        {
            bigSkillId = data.BigSkill;
            saveBigSkillId = bigSkillId;
        }
        SrcScale = new Vector3(1f, 1f, 1f);
        // Scale 0 in the template means keep unit scale; any other value scales all three axes
        // uniformly.
        if (data.Scale != 0)
        {
            SrcScale = new Vector3(data.Scale, data.Scale, data.Scale);
            this.gameObject.transform.localScale = new Vector3(data.Scale,data.Scale,data.Scale);
        }

        if (data.Radius != 0)
        {
            radius = data.Radius;
        }

        // The template uses the text "null" for no value; only other strings are parsed as texture
        // lists.
        if (data.Tex != "null")
        {
        	ChangeModelTexture2(data.Tex);
  		}

        this.gameObject.name = data.Name;

        // Anger is assigned before MaxAnger, so it is clamped against the MaxAnger in place at
        // that moment, not the template's.
        Anger = data.Anger + extraAnger; // 英雄模板上的怒气
        MaxAnger = data.MaxAnger;
    }

    /// <summary>
    /// Expects a JSON array of [materialName, textureName] pairs and applies each texture to
    /// matching materials anywhere under this object; a non-array value changes nothing.
    /// </summary>
    public void ChangeModelTexture2(string tex)
    {
        JsonData texData = JsonMapper.ToObject(tex);

        if (texData.IsArray)
        {
            for (int i = 0; i < texData.Count; i++)
            {
                string matName = (string)texData[i][0];
                string texName = (string)texData[i][1];
                Texture t = DataMgr.LoadCharacterTex(texName);
                ChangeTexture(gameObject.transform, matName, t);
            }
        }
    }

    public void ChangeTexture(string tex)
    {
        Helper.ChangeTexture(Model, tex);
    }

    /// <summary>
    /// Walks the children of objT recursively (not objT itself). It matches a material by its plain
    /// name or by the name Unity gives an instanced material, which ends in " (Instance)".
    /// </summary>
    private void ChangeTexture(Transform objT, string materialName, Texture text)
    {
        foreach (Transform t in objT)
        {
            Renderer renderer = t.gameObject.renderer;

            if (renderer != null)
            {
                Material[] mats = t.gameObject.renderer.materials;
                if (mats != null)
                {
                    for (int i = 0; i < mats.Length; i++)
                    {
                        Material mat = mats[i];
                        if (mat.name == materialName || mat.name == string.Format("{0} (Instance)", materialName))
                        {
                            mat.mainTexture = text;
                        }
                    }
                }
            }


            if (t.childCount > 0)
            {
                ChangeTexture(t, materialName, text);
            }
        }
    }

    public Vector3 SrcPos
    {
        get { return srcPos; }
        // Setting SrcPos also moves the character; SetSrcPos below records the position without
        // moving.
        set { srcPos = value; transform.position = value; }
    }

    public void SetSrcPos(Vector3 pos)
    {
        this.srcPos = pos;
    }

    public Quaternion SrcRotation
    {
        get { return srcRotation; }
        set { srcRotation = value; transform.rotation = value; }
    }

    public Vector3 SrcScale
    {
        get { return srcScale; }
        set { srcScale = value; transform.localScale = value; }
    }

    void Start()
    {
        // Runs after Create or Clone has finished. It wires the animation event receiver to this
        // character and adds the AudioSource that PlaySound, BreakSkill and OnDestroy use through
        // audio.
        mAnim = mModel.animation;
        mAnimEvent = mModel.AddComponent<AnimEvent>();
        mAnimEvent.chara = this;
        // Plays initAnim if the model has that clip, otherwise idleAnim.
        if (mAnim.GetClip(initAnim) != null)
        {
            mAnim.Play(initAnim);
        }
        else
        {
            mAnim.Play(idleAnim);
        }

        gameObject.AddComponent<AudioSource>();

        InitHead();
    }

    /// <summary>
    /// Finds the head bone of whichever model is shown; UpdateUI anchors the HP bar above it. It
    /// falls back to "Bip01 HeadNub", and head stays null when neither bone exists.
    /// </summary>
    private void InitHead()
    {
        if (mBianShenModel)
        {
            head = Helper.FindObject(mBianShenModel, "Bip01 Head");
            if (head == null)
                head = Helper.FindObject(mBianShenModel, "Bip01 HeadNub");
        }
        else
        {
            head = Helper.FindObject(mModel, "Bip01 Head");
            if (head == null)
                head = Helper.FindObject(mModel, "Bip01 HeadNub");
        }
    }

    void Update()
    {
        // Each frame, in this order: skills tick, effects follow their bones, buffs tick, the hit
        // flash fades, then the HP bar and label are placed and the rotation is eased.
        UpdateSkill();
        UpdateEffect();
        UpdateBuff();
        UpdateHitColor();
        UpdateUI();
        UpdateRotate();
    }

    void OnDestroy()
    {
        // Tears down anything tied to this character: sound, coroutines, the running skill's
        // effects, tracked effects, and the boss bar, HP bar and dialogue objects it owns.
        if (audio != null)
            audio.Stop();
        StopAllCoroutines();
        if (CurrSkill != null)
        {
            CurrSkill.DestroyAllEff();
            CurrSkill.enabled = false;
        }
        DestroyAllEff();
        if (bossHp != null)
            Destroy(bossHp.gameObject);
        if (hpObj)
            Destroy(hpObj);
        if (duihuaObj)
            Destroy(duihuaObj);
    }

    public bool IsDead
    {
        get { return isDead; }
    }

    /// <summary>
    /// A target must be alive, not WuDi and not isFenShen.
    /// </summary>
    public bool CanBeAtk { get { return !IsDead && !IsWuDi && !isFenShen; } }

    void OnAnimTranslate()
    {
        Idle();
    }

    public void AddAnimEvent(string anim, float time, string key, AnimEvent.AnimEventCallback evt)
    {
        mAnimEvent.AddAnimEvent(anim, time, key, evt);
    }

    public void Idle()
    {
        if (!isDead)
        {
            mAnim.Play(idleAnim);
        }
    }

    /// <summary>
    /// Plays "specialidle" only if the model has that clip and the character is not isXuLi.
    /// </summary>
    public void Specialidle()
    {

        AnimationClip anim = mAnim.GetClip("specialidle");
        if (anim == null)
            return;

        if (isXuLi)
            return;
        mAnim.Play("specialidle");
    }

    /// <summary>
    /// Stops "specialidle" and returns to "idle" only when the clip exists.
    /// </summary>
    public void stopSpecialidle()
    {
        AnimationClip anim = mAnim.GetClip("specialidle");
        if (anim == null)
            return;
        mAnim.Stop("specialidle");
        mAnim.Play("idle");
    }

    public NfSkill CurrSkill { get { return currSkill; } }

    /// <summary>
    /// Picks and starts the next skill. An enabled buff may first substitute a skill: an
    /// NfNullSkill result cancels the cast and returns null, and any other result becomes current.
    /// Otherwise the priority is: trigger skill in start mode, combo skill, big skill, pending
    /// trigger skill, then the next normal skill in the rotation. A started skill is registered
    /// with Fight as the current attack.
    /// </summary>
    public NfSkill CastSkill()
    {
        this.hitTarget = false;

        foreach (NfBuff buff in buffs)
        {
            if (buff.enabled)
            {
                NfSkill preUseSkill = buff.HandleSkillBegin();
                if (preUseSkill != null)
                {
                    if (preUseSkill is NfNullSkill)
                    {
                        return null;
                    }
                    else
                    {
                        this.currSkill = preUseSkill;

                        if (preUseSkill != null)
                        {
                            Fight.Inst.AddCurrAttack(this);
                        }
                        return preUseSkill;
                    }
                }
            }
        }

        // If a combo partner has died, the pending combo flag is dropped so the cast falls through
        // to the next choice.
        if (IsComboHeroDead())
        {
            isActiveComboSkill = false;
        }

        NfSkill skill = null;
        if (isStartSkill && reqSkillId != -1)
        {
            skill = UseSkill(reqSkillId, reqSkillLv, NfSkill.SkillType.TriggerSkill);
        }
        else if (isActiveComboSkill)
        {
            skill = UseComboSkill();
        }
        else if (isActiveBigSkill)
        {
            skill = UseBigSkill();
        }
        else if (reqSkillId != -1)
        {
            skill = UseSkill(reqSkillId, reqSkillLv, NfSkill.SkillType.TriggerSkill);
        }
        else
        {
            // 普通技循环释放
            int index = castSkillQue[skillIdx];
            skill = UseSkill(index, NfSkill.SkillType.NormalSkill);
        }

        if (skill != null)
        {
            Fight.Inst.AddCurrAttack(this);
        }
        return skill;
    }

    private SkillData GetSkillData(int skillId)
    {
        // Skill data at the level this character owns it, or at the character level when unknown.
        return DataMgr.GetSkill(skillId, GetSkillLV(skillId));
    }
    /// <summary>
    /// 获取将要释放技能的对目标最大伤害
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public int GetCastSkillMaxDamage(Character target)
    {
        // Estimates the damage of the skill CastSkill would choose against target, without
        // casting. It skips buff substitution and the start-skill case, and returns 0 when the
        // combo cannot be used, the data is missing, the skill is NfFenLie or NfAddHp, or the
        // damage JSON cannot be parsed.
        int sIndex = -1;
        if (isActiveComboSkill)
        {
            if(!CanUseComboSkill())
                return 0;
            sIndex = ComboSkill;
        }
        else if (isActiveBigSkill)
        {
            sIndex = bigSkillId;
        }
        else if (reqSkillId != -1)
        {
            sIndex = reqSkillId;
        }
        else
        {
            // 普通技循环释放
            sIndex = castSkillQue[skillIdx];
        }

        SkillData skill = GetSkillData(sIndex);
        if (skill == null)
            return 0;

        if (skill.Func == "NfFenLie" || skill.Func == "NfAddHp")
            return 0;

        int slv = GetSkillLV(sIndex);
        JsonData[] readValues = null;

        try
        {
            // skill.Damage is read as [damageType, damage, baseRate].
            readValues = JsonMapper.ToObject<JsonData[]>(skill.Damage);
        }
        catch (Exception)
        {
            return 0;
        }
        int damageType = (int)readValues[0];
        NfSkill.SkillDamageType type = (NfSkill.SkillDamageType)damageType;

        float damage = (float)(double)readValues[1];
        float base_per = (float)(double)readValues[2];//基础伤害率

        // Damage grows with skill level: base 100 with GrowDamage 10 at level 5 becomes 150.
        damage += slv * skill.GrowDamage;
        List<NfSkill.TDamage> tdamList = new List<NfSkill.TDamage>();
        try
        {
            string tsDam = skill.Tdam;
            // Tdam takes one of two shapes. A list of [type, base, perLevel, rate?] entries uses
            // each entry's own growth. A single [type, base, rate?] uses skill.Tgdam as growth.
            // Entries with fewer than three values are skipped.
            if (tsDam.StartsWith("[["))
            {
                JsonData data = JsonMapper.ToObject(tsDam);
                for (int i = 0; i < data.Count; ++i)
                {
                    var tData = data[i];
                    if (tData.Count >= 3)
                    {
                        NfSkill.TDamage damChk = new NfSkill.TDamage();
                        damChk.tdamType = (NfSkill.TDamageType)(int)tData[0];
                        float dmb = (float)(double)tData[1];
                        // Example: [t, 20, 2] at lv 10 gives a base of 20 + 10 * 2 = 40 and a rate
                        // of 0.
                        damChk.tdamBaseValue = dmb + lv * (float)(double)tData[2];
                        damChk.tdamPerValue = 0;
                        if (tData.Count > 3)
                        {
                            damChk.tdamPerValue = (float)(double)tData[3];
                        }
                        tdamList.Add(damChk);
                    }
                }
            }
            else if (tsDam[0] == '[')
            {
                JsonData[] data = JsonMapper.ToObject<JsonData[]>(tsDam);
                NfSkill.TDamage damChk = new NfSkill.TDamage();
                damChk.tdamType = (NfSkill.TDamageType)(int)data[0];
                float dmb = (float)(double)data[1];
                damChk.tdamBaseValue = dmb + lv * skill.Tgdam;
                damChk.tdamPerValue = 0;
                if (data.Length > 2)
                {
                    damChk.tdamPerValue = (float)(double)data[2];
                }
                tdamList.Add(damChk);
            }
        }
        catch (Exception)
        {
            return 0;
        }

        float attriFactor = 0;
        // The attribute difference decides the bonus. -1 or 3 raises damage by the attacker's
        // AttriValue times ATT_ADD_FACTOR; 1 or -3 lowers it by the target's AttriValue times
        // ATT_DEC_FACTOR. Any other difference leaves the factor at 0, which is then treated as 1.
        int relation = this.ATTRIBUTE - target.ATTRIBUTE;
        if (relation == -1 || relation == 3)
        {
            attriFactor = 1 + this.AttriValue * NfSkill.ATT_ADD_FACTOR;
        }
        else if (relation == 1 || relation == -3)
        {
            attriFactor = 1 - target.AttriValue * NfSkill.ATT_DEC_FACTOR;
        }

        // A neutral matchup, or a penalty that would reach zero or below, uses a factor of 1, so
        // the relation never wipes out damage.
        if (attriFactor <= 0)
        {
            attriFactor = 1;
        }

        float attackMax = NfSkill.CalcDamage(type, this, base_per, damage);

        // DamageTran is either a flat list of multipliers or a list of pairs whose second value is
        // the multiplier. The smallest one scales the attack, e.g. [1.0, 0.6, 0.8] gives 0.6. Any
        // other JSON value leaves the attack unscaled.
        JsonData trans = JsonMapper.ToObject(skill.DamageTran);
        if (trans.IsArray)
        {
            float maxTran = 99999f;
            if (trans[0].IsArray)
            {
                for (int i = 0; i < trans.Count; i++)
                {
                    float tran = (float)(double)trans[i][1];
                    if (maxTran > tran)
                        maxTran = tran;
                }
            }
            else
            {
                for (int i = 0; i < trans.Count; i++)
                {
                    float t = (float)(double)trans[i];
                    if (maxTran > t)
                        maxTran = t;
                }
            }

            attackMax *= maxTran;
        }

        float f1 = NfSkill.DamageFunc(attackMax, target.DEF, ArmorPenetration);
        float factor = f1 * attriFactor;
        // The main hit counts at least 1 before the tdam extras are added.
        int r = Mathf.Max(1, (int)factor);

        int extraTdam = 0;
        foreach(var tdr in tdamList)
        {
            extraTdam += NfSkill.AddTdam(this, target, r, true, tdr.tdamBaseValue, tdr.tdamPerValue, tdr.tdamType);
        }

        return r + extraTdam;
    }

    /// <summary>
    /// Queues a trigger skill with Fight; id -1 is ignored.
    /// </summary>
    public void PushSkill(int id, int lv)
    {
        if (id == -1)
            return;

        Fight.Inst.AddTiggerSkill(this, id, lv);
    }

    public void PushStartSkill(int id, int lv)
    {
        if (id == -1)
            return;

        Fight.Inst.AddStartSkill(this, id, lv);
    }

    /// <summary>
    /// Sets the pending trigger skill directly, without going through Fight's queue.
    /// </summary>
    public void SetTriggerSkill(int id,int lv)
    {
        reqSkillId = id;
        reqSkillLv = lv;
        
    }

    public void ClearPushSkill()
    {
        reqSkillId = -1;
        reqSkillLv = 1;
    }

    /// <summary>
    /// Queues the big skill only when one exists, anger is full, the character is able to act and
    /// Fight finds a target. Anger gain then stops until UseBigSkill runs.
    /// </summary>
    public void PushBigSkill()
    {
        if (bigSkillId == -1)
            return;
        if (this.Anger < this.MaxAnger)
            return;
        if (isXuLi || IsDizzy || IsBianYang || IsDead)
            return;
        Character t = Fight.Inst.FindAttackTarget(this);
        if (t == null)
            return;
        this.canAddAnger = false;
        Fight.Inst.AddBigSkill(this);
    }

    /// <summary>
    /// Queues the combo skill when every combo condition holds, the combo counter is full and a
    /// target exists. Returns whether Fight accepted it; isUseCombo is set even if Fight refuses.
    /// </summary>
    public bool PushComboSkill()
    {
        if (!CanUseComboSkill())
            return false;

        if (this.ComboAnger < this.ComboMaxAnger)
            return false;
        Character t = Fight.Inst.FindAttackTarget(this);
        if (t == null)
            return false;
        isUseCombo = true;
        return Fight.Inst.AddComboSkill(this);
    }

    /// <summary>
    /// Starts a skill at once as a NormalSkill, skipping queue and buffs, and registers it as the
    /// current attack.
    /// </summary>
    public NfSkill DoSkill(int skillid, int skilllv)
    {
        NfSkill skill = UseSkill(skillid, skilllv, NfSkill.SkillType.NormalSkill, null);
        if (skill != null)
        {
            Fight.Inst.AddCurrAttack(this);
        }

        return skill;
    }

    public NfSkill DoSkill(int skillid, int skilllv, NfSkill preSkill)
    {
        NfSkill skill = UseSkill(skillid, skilllv, NfSkill.SkillType.NormalSkill, preSkill);
        if (skill != null)
        {
            Fight.Inst.AddCurrAttack(this);
        }

        return skill;
    }

    /// <summary>
    /// Called when a skill finishes or is broken. It clears the state that selected the skill, or
    /// advances the rotation for normal skills. It runs the death sequence if the die skill has
    /// ended, then lets enabled buffs react.
    /// </summary>
    public void EndSkill(NfSkill skill, bool breakSkill)
    {
        int curskillid = -1;
        if (currSkill != null)
            curskillid = currSkill.id;
        
        switch (skill.skillType)
        {
            case NfSkill.SkillType.NormalSkill:
                NextCastSkill(skill);
                break;
            case NfSkill.SkillType.TriggerSkill:
                reqSkillId = -1;
                reqSkillLv = 1;
                isStartSkill = false;
                break;
            case NfSkill.SkillType.BigSkill:
                isActiveBigSkill = false;
                break;
            case NfSkill.SkillType.ComboSkill:
                isActiveComboSkill = false;
                break;
        }

        // Dead starts the die skill instead of dying at once; its end is where OnDead and the fade
        // actually run.
        if (DieSkillId == skill.id)
        {
            OnDead();
            StartCoroutine(_DelayDead());
        }

        // currSkill is cleared only if it is still the skill current on entry; a different skill
        // made current meanwhile is kept.
        if(currSkill != null && currSkill.id == curskillid)
            currSkill = null;

        foreach (NfBuff buff in buffs)
        {
            if (buff.enabled)
            {
                buff.HandleSkillEnd(skill, breakSkill);
            }
        }
    }

    private void NextCastSkill(NfSkill skill)
    {
        // The rotation advances only when the ended skill is the queue's current entry, and not
        // while a big or combo skill is pending. Example: queue [101,102,103] at index 2, ending
        // 103 wraps to 0.
        if(!isActiveBigSkill && !isActiveComboSkill)
        {
            int index = castSkillQue[skillIdx];
            if (index == skill.id)
            {
                skillIdx = skillIdx + 1;
                if (skillIdx >= castSkillQue.Length)
                {
                    skillIdx = 0;
                }
            }
        }
    }

    /// <summary>
    /// 获得技能等级
    /// </summary>
    /// <param name="skillid"></param>
    /// <returns></returns>
    private int GetSkillLV(int skillid)
    {
        // Skills not in the dictionary use the character level.
        if (!skills.ContainsKey(skillid))
            return lv;

        Skill s = skills[skillid];
        return s.lv;
    }

    private NfSkill UseSkill(int skillid, NfSkill.SkillType skillType)
    {
        return UseSkill(skillid, GetSkillLV(skillid), skillType);
    }


    private NfSkill UseSkill(int skillid, int skilllv, NfSkill.SkillType skillType)
    {
        return UseSkill(skillid, skilllv, skillType, null);
    }

    /// <summary>
    /// Creates the skill object through reflection from data.Func, falling back to plain NfSkill.
    /// It registers the object in currSkills, makes it current and starts it. Missing data shows an
    /// error box and returns null.
    /// </summary>
    private NfSkill UseSkill(int skillId, int skillLv, NfSkill.SkillType skillType, NfSkill preSkill)
    {
        SkillData data = DataMgr.GetSkill(skillId, skillLv);
        if (data == null)
        {
            MessageBox.Show("技能错误", id + "英雄没有(" + skillId + "," + skillLv + ")技能");
            Debug.LogError(id + "英雄没有(" + skillId + "," + skillLv + ")技能");
            return null;
        }

        string function = data.Func;
        Type t = Type.GetType(function);
        NfSkill skill = null;
        if (t != null)
        {
            skill = System.Activator.CreateInstance(t) as NfSkill;
        }

        if (skill == null)
            skill = new NfSkill();
        skill.Init(this, data, skillId, skillLv);
        currSkills.Add(skill);
        skill.skillType = skillType;

        // The skill is made current before Start, so anything Start triggers sees it as this
        // character's current skill.
        currSkill = skill;

        skill.Start(preSkill);

        return skill;
    }

    public NfSkill UseBigSkill()
    {
        // The level is looked up under saveBigSkillId, while the id cast is bigSkillId.
        return UseBigSkill(GetSkillLV(saveBigSkillId));
    }

    private NfSkill UseBigSkill(int skillLv)
    {
        // Friends' buffs react to the big skill before it starts.
        List<Character> fs = Fight.Inst.FindAllFriend(this);
        foreach (Character c in fs)
        {
            c.HandleFriendCastBigSkill(this);
        }
        canAddAnger = true;
        return UseSkill(bigSkillId, skillLv, NfSkill.SkillType.BigSkill);
    }

    public int ComboSkill
    {
        get { return comboSkillId; }
    }

    public NfSkill UseComboSkill()
    {
        if(IsComboHeroDead())
        {
            return null;
        }
        return UseSkill(ComboSkill, NfSkill.SkillType.ComboSkill);
    }

    /// <summary>
    /// Says whether this character can join a joint attack right now. It cannot while a combo or
    /// big skill is pending, or while a non-start trigger skill waits in a real fight. Its next
    /// normal skill must also exist and not be NfExplode or NfNoHeJiAddBuff.
    /// </summary>
    public bool CanHeJi()
    {
        if (this.isActiveComboSkill)
            return false;

        if (this.isActiveBigSkill)
            return false;

        if(this.reqSkillId != -1 && GameMgr.s_fightType != FightType.NULL && !isStartSkill)
            return false;

        int index = castSkillQue[skillIdx];
        SkillData skill = GetSkillData(index);

        if (skill == null)
            return false;


        string function = skill.Func;
        if (
            function == typeof(NfExplode).ToString() ||
            function == typeof(NfNoHeJiAddBuff).ToString()
            )
        {
            return false;
        }

        return true;
    }

    private void UpdateSkill()
    {
        if (currSkills.Count == 0)
            return;

        // Iterates over a copy because a skill's Update can start or end skills, which changes
        // currSkills.
        List<NfSkill> sl = new List<NfSkill>(currSkills);

        foreach (NfSkill skill in sl)
        {
            if (skill.enabled)
                skill.Update();
        }
        currSkills.RemoveAll(r => !r.enabled);
    }

    /// <summary>
    /// Anger only grows for characters with a big skill, while alive, below max and not blocked by
    /// canAddAnger. AngerGrow is added to every gain.
    /// </summary>
    public void AddAnger(int num)
    {
        if (bigSkillId == -1)
            return;
        if (IsDead)
            return;
        if (anger >= maxAnger)
            return;
        if (!canAddAnger)
            return;
        Anger += (num + AngerGrow);
    }

    private void BeHitAddAnger(int damage, int addAnger)
    {
        if (damage > 0f)
        {
            // Anger grows with the share of max HP lost. For example, 200 damage on 1000 max HP
            // with MaxAnger 1000 and addAnger 50 gives 50 + 0.2 * 0.875 * 1000 = 225.
            float a = addAnger + (float)damage / (float)MaxHp * 0.875f * MaxAnger;
            AddAnger((int)a);
        }
    }

    private void UpdateFriendHp()
    {
        // Only MyTeam members refresh the team HP display; a dead member also refreshes its anger
        // display.
        if (camp == CampType.MyTeam)
        {
            if (IsDead)
                Fight.Inst.UpdateFriendAnger(this);
            Fight.Inst.UpdateFriendHp();
        }
    }

    private IEnumerator OnDestroyEff(EffectObject e, float time)
    {
        yield return new WaitForSeconds(time);
        DestroyEff(e);
    }

    public EffectObject PlayEffect(string eff, float destroyTime)
    {
        return PlayEffect(eff, destroyTime, false);
    }

    /// <summary>
    /// Unless forced, nothing is created while the effect setting is Normal, and the method returns
    /// null. Empty or "null" names also return null. The effect follows the current visibility.
    /// </summary>
    public EffectObject PlayEffect(string eff, float destroyTime, bool force)
    {
        if (!force && SystemSetting.effect == SystemSetting.Set.Normal)
            return null;

        GameObject target = gameObject;
        EffectObject effObj = null;
        if (!string.IsNullOrEmpty(eff) && eff != "null")
        {
            try
            {
                GameObject obj;
                if (!force && SystemSetting.effect == SystemSetting.Set.Normal)
                {
                    ////屏蔽特效
                    obj = new GameObject("tempeff");
                    effObj = LoadEffect(eff, destroyTime, target, effObj, obj);
                }
                else
                {
                    obj = EffectMgr.LoadAsyn(eff, this);
                    effObj = LoadEffect(eff, destroyTime, target, effObj, obj);
                }
                effObj.gameObject.SetActive(visible);
            }
            catch (UnityException ex)
            {
                Debug.LogException(ex);
            }
        }
        return effObj;
    }

    /// <summary>
    /// Variant that always loads, whatever the effect setting, and passes callback to the
    /// asynchronous loader.
    /// </summary>
    public EffectObject PlayEffect(string eff, float destroyTime, EffectMgr.AsynCallback callback)
    {
        GameObject target = gameObject;
        EffectObject effObj = null;
        if (!string.IsNullOrEmpty(eff) && eff != "null")
        {
            try
            {
                GameObject obj = EffectMgr.LoadAsyn(eff, this, callback);
                effObj = LoadEffect(eff, destroyTime, target, effObj, obj);
            }
            catch (UnityException ex)
            {
                Debug.LogException(ex);
            }
        }
        return effObj;
    }

    /// <summary>
    /// Wraps the loaded object, tracks it in effects and places it. If Effect data exists, its
    /// parent mode decides the placement: 5 places and rotates without parenting; 4 parents and
    /// places; 1 parents, places and rotates. Any other mode rotates and uses the named bone: mode
    /// 2 parents to the root and follows the bone through bind, and other modes parent to the bone
    /// itself.
    /// </summary>
    private EffectObject LoadEffect(string eff, float destroyTime, GameObject target, EffectObject effObj, GameObject obj)
    {
        effObj = new EffectObject(obj);
        effects.Add(effObj);

        Effect effData = DataMgr.GetEffect(eff);
        if (effData != null)
        {
            obj.transform.position = target.transform.position;
            if (effData.parent ==5)
            {
                
                obj.transform.position = target.transform.position;
                obj.transform.rotation = target.transform.rotation;
            }
            else if(effData.parent ==4)
            {
                obj.transform.parent = target.transform;
                obj.transform.position = target.transform.position;
            }
            else if (effData.parent == 1)
            {
                obj.transform.parent = target.transform;
                obj.transform.position = target.transform.position;
                obj.transform.rotation = target.transform.rotation;
            }
            else
            {
                obj.transform.rotation = target.transform.rotation;
                if (effData.bone != "null")
                {
                    GameObject bone = Helper.FindObject(target, effData.bone, false);
                    if (bone != null)
                    {
                        if (effData.parent == 2)
                        {
                            obj.transform.parent = target.transform;
                            obj.transform.position = bone.transform.position;
                            effObj.bind = bone.transform;
                        }
                        else
                        {
                            obj.transform.parent = bone.transform;
                            obj.transform.position = bone.transform.position;
                        }
                    }
                }
            }

            // A positive time in the effect data schedules destruction after that many seconds.
            if (effData.time > 0f)
            {
                DestroyEff(effObj, effData.time);
            }
        }
        else
        {
            // Without effect data the object is parented to the character at its position and
            // rotation.
            obj.transform.position = target.transform.position;
            obj.transform.parent = target.transform;
            obj.transform.rotation = target.transform.rotation;
            if (destroyTime > 0f)
            {
                DestroyEff(effObj, 3f);
            }
        }

        return effObj;
    }

    private void DestroyEff(EffectObject effObj, float time)
    {
        // The timer runs on Fight.Inst, so StopAllCoroutines on this character does not cancel the
        // delayed destruction.
        Fight.Inst.StartCoroutine(OnDestroyEff(effObj, time));
    }

    public void DestroyEff(EffectObject eff)
    {
        // Only effects still tracked here are destroyed, so a second call for the same effect does
        // nothing.
        if (eff != null && effects.Contains(eff))
        {
            EffectMgr.RemoveEff(eff.gameObject);
            Destroy(eff.gameObject);
            effects.Remove(eff);
        }
    }

    public void DestroyAllEff()
    {
        foreach (EffectObject eff in effects)
        {
            EffectMgr.RemoveEff(eff.gameObject);
            Destroy(eff.gameObject);
        }
        effects.Clear();
    }

    private void UpdateEffect()
    {
        foreach (EffectObject eff in effects)
        {
            eff.UpdatePos();
        }
    }

    public void ShowHp()
    {
        if (!IsDead)
        {
            // Keeps the HP bar visible for HpShowDuration seconds from now; dead characters do not
            // show it.
            hpShowTime = Time.time + HpShowDuration;
        }
    }

    /// <summary>
    /// Heals after letting enabled buffs change the amount. It plays the effect, adds through the
    /// HP setter (clamped to MaxHp), shows the number and keeps the bar visible.
    /// </summary>
    public void AddHp(Character attacker, int hp, string eff)
    {
        if (attacker != null)
            attacker.SkillHit();

        foreach (NfBuff buff in buffs)
        {
            if (buff.enabled)
            {
                hp = buff.HandleAddHp(attacker, hp);
            }
        }
        PlayEffect(eff, 5f);
        HP += hp;
        if (hpLabelCon != null)
            hpLabelCon.Add(hp, HpLabelContainer.HitType.None);
        hpShowTime = Time.time + HpShowDuration;
    }

    public void ShowAnti()
    {
        if (hpLabelCon != null)
            hpLabelCon.AddAnti();
    }

    public void ShowXiShou()
    {
        if (hpLabelCon != null)
            hpLabelCon.AddXiShou();
    }

    public void ShowDodge()
    {
        if (hpLabelCon != null)
            hpLabelCon.AddDodge();
    }

    /// <summary>
    /// Tells every friend's enabled buffs that this character's HP changed.
    /// </summary>
    private void HandleFriendHpChange()
    {
        List<Character> cs = Fight.Inst.FindAllFriend(this);
        foreach (Character c in cs)
        {
            List<NfBuff> bs = c.buffs;
            foreach (NfBuff b in bs)
            {
                if (b.enabled)
                {
                    b.HandleFriendHpChange(this);
                }
            }
        }
    }

    /// <summary>
    /// Tells every opponent's enabled buffs that this character's HP changed.
    /// </summary>
    private void HandleEnemyHpChange()
    {
        List<Character> cs = Fight.Inst.FindAllAttackTarget(this);
        foreach (Character c in cs)
        {
            List<NfBuff> bs = c.buffs;
            foreach (NfBuff b in bs)
            {
                if (b.enabled)
                {
                    b.HandleEnemyHpChange(this);
                }
            }
        }
    }

    /// <summary>
    /// Rules for counter damage. With no attacker it always applies. It is refused when the target
    /// is dead, the damage is 0, the target is immune to FanJi or WuDi, or the attacker is casting
    /// a combo skill.
    /// </summary>
    private bool CanBeRevHit(Character attacker, int damage)
    {
        if (attacker == null)
            return true;

        if(IsDead)
        {
            return false;
        }

        if (damage == 0)
            return false;
        if (IsAntiFanJi)
            return false;
        if (IsWuDi)
            return false;

        if (attacker.isActiveComboSkill)
            return false;

        return true;
    }

    public void BeRevHit(Character attacker, int damage, string eff)
    {
        BeRevHit(attacker, damage, eff, null, HpLabelContainer.HitType.None);
    }

    /// <summary>
    /// Only enabled shield buffs may change counter damage, and only when there is an attacker.
    /// </summary>
    private int BeRevHitHandleBuff(Character attacker, int damage)
    {
        int newdmg = damage;
        if (attacker == null)
        {
            return newdmg;
        }

        foreach (NfBuff buff in buffs)
        {
            if (buff.enabled)
            {
                if (buff is NfShieldBuff)
                {
                    if (buff is NfShieldBuff)
                    {
                        newdmg = buff.HandleBeHit(attacker, newdmg, 0);
                    }
                }
            }
        }
        return newdmg;
    }

    public void BeRevHit(Character attacker, int damage, string eff,
        string hitAnim, HpLabelContainer.HitType hitType)
    {
        BeRevHit(attacker, damage, eff, hitAnim, hitType, false);
    }

    /// <summary>
    /// Applies counter damage. A HuanXue hit bypasses the CanBeRevHit rules. At 0 HP it runs death
    /// handling. Otherwise a positive hit plays hitAnim, or "hit" if the character is idle or
    /// already in "hit", and the effect lasts as long as that clip.
    /// </summary>
    public void BeRevHit(Character attacker, int damage, string eff,
        string hitAnim, HpLabelContainer.HitType hitType, bool showHp)
    {
        if (hitType != HpLabelContainer.HitType.HuanXue)
        {
            if (!CanBeRevHit(attacker, damage))
                return;
        }

        damage = BeRevHitHandleBuff(attacker, damage);

        HP -= damage;
        // Opponents' buffs learn of the death before Dead starts the die skill or death sequence.
        if (HP == 0)
        {
            HandleEnemyDead(attacker);
            Dead();

            AnimationClip clip = mAnim.GetClip("die");
            PlayEffect(eff, clip.length);
        }
        else if (damage > 0)
        {
            if (hitAnim != null)
            {
                AnimationClip clip = mAnim.GetClip(hitAnim);
                mAnim.Stop();
                mAnim.Play(hitAnim);

                PlayEffect(eff, clip.length);
            }
            else
            {
                AnimationClip clip = mAnim.GetClip("hit");
                string anim = CurrAnim;
                if (anim == "idle" || anim == "hit")
                {
                    mAnim.Stop();
                    mAnim.Play("hit");
                }

                PlayEffect(eff, clip.length);

            }
        }

        // showHp forces the number and bar even for zero damage.
        if (damage > 0 || showHp)
        {
            if (hpLabelCon != null)
                hpLabelCon.Add(-damage, hitType);
            hpShowTime = Time.time + HpShowDuration;
        }

        UpdateFriendHp();
    }

    /// <summary>
    /// Tells every opponent's enabled buffs that this character died and who killed it.
    /// </summary>
    private void HandleEnemyDead(Character attacker)
    {

        List<Character> cs = Fight.Inst.FindAllAttackTarget(this);
        foreach (Character c in cs)
        {
            List<NfBuff> bs = c.buffs;
            foreach (NfBuff b in bs)
            {
                if (b.enabled)
                {
                    b.HandleEnemyDead(this, attacker);
                }
            }
        }
    }

    /// <summary>
    /// 被攻击(造成HP伤害) 1
    /// </summary>
    /// <param name="attacker">攻击者</param>
    /// <param name="damage">伤害值</param>
    /// <param name="eff">命中特效</param>
    /// <param name="criticalStrikes">是否致命一击</param>
    /// <param name="hitAnim">命中动作。null 为不播放命中动作。</param>
    /// <param name="addAnger">增加怒气值</param>
    /// <param name="hitSound">击中声音</param>
    public void BeHit(Character attacker, int damage, string eff, bool criticalStrikes,
         string hitAnim, int addAnger, string hitSound)
    {
        // Hit visuals and sound play first, even if this character is already dead or the damage
        // later becomes 0.
        SetSkillHit(attacker, eff, hitSound, Mathf.Abs(damage)>0, damage);

        if (IsDead)
            return;

        // The attacker's buffs adjust the damage first, then this character's own buffs, each in
        // priority order. A result of 0 stops the method without a number, hit hooks or anger.
        if (attacker != null)
        {
            List<NfBuff> others = attacker.buffs;
            foreach (NfBuff buff in others)
            {
                if (buff.enabled)
                {
                    damage = buff.HandleHitHp(this, damage, addAnger);
                }
            }
        }

        List<NfBuff> selfs = buffs;
        foreach (NfBuff buff in selfs)
        {
            if (buff.enabled)
            {
                if (attacker != null)
                {
                    damage = buff.HandleBeHit(attacker, damage, addAnger);
                }
            }
        }

        if (damage == 0)
            return;

        // Negative damage here raises HP through the same setter.
        HP -= damage;
        if (HP == 0)
        {
            HandleEnemyDead(attacker);
            Dead();
        }
        else if (damage > 0f && hitAnim != "null")
        {
            // The hit animation only interrupts idle or a repeat of the same hit, so skill
            // animations are not cut off.
            string anim = CurrAnim;
            if (anim == "idle" || anim == hitAnim)
            {
                mAnim.Stop();
                mAnim.Play(hitAnim);
            }
        }

        // The attacker's buffs are told the hit has landed, after HP has changed.
        if(attacker != null)
        foreach (NfBuff buff in attacker.Buffs)
        {
            if (buff.enabled)
            {
                buff.HandleHitEnd(this);
            }
        }

        if (criticalStrikes)
        {
            if (hpLabelCon != null)
                hpLabelCon.Add(-damage, HpLabelContainer.HitType.CriticalStrikes);
        }
        else
        {
            if (hpLabelCon != null)
                hpLabelCon.Add(-damage, HpLabelContainer.HitType.None);
        }

        // Both branches call BeHitAddAnger, which only grants anger when damage is positive.
        if(addAnger>0)
            BeHitAddAnger(damage, addAnger);
        else if(addAnger<0)
            BeHitAddAnger(damage, addAnger);
    }

    /// <summary>
    /// 只设置命中时的效果 2
    /// </summary>
    /// <param name="attacker"></param>
    /// <param name="eff"></param>
    /// <param name="hitSound"></param>
    /// <param name="isHit"></param>
    public void SetSkillHit(Character attacker, string eff, string hitSound, bool isHit, int damage)
    {
        // Plays the visual and audio side of a hit. Positive damage starts the flash, sound and
        // effect always play, and the attacker is marked as having hit when isHit is true.
        if (damage > 0)
        {
            HitColor();
        }

        PlaySound(hitSound);
        PlayEffect(eff, 3f);
        if (attacker != null && isHit)
        {
            attacker.SkillHit();
        }
    }

    /// <summary>
    /// Keeps the HP bar up briefly, waits for the length of the "die" clip, then fades out.
    /// </summary>
    private IEnumerator _DelayDead()
    {
        hpShowTime = Time.time + 0.6f;

        AnimationClip clip = mAnim.GetClip("die");
        yield return new WaitForSeconds(clip.length);
        FadeOut(null);
    }

    private IEnumerator _DelayDead(GameEvent.Func callback)
    {
        AnimationClip clip = mAnim.GetClip("die");
        yield return new WaitForSeconds(clip.length);
        FadeOut(callback);
    }


    /// <summary>
    /// Does nothing outside a fight (FightType.NULL). Otherwise it stops the hit flash and lowers
    /// alpha by 0.5 per second after each fixed update, so a fade from 1 takes about 2 seconds. At
    /// zero it runs callback, then has Fight destroy an isFenLie character or hides any other.
    /// </summary>
    public void FadeOut(GameEvent.Func callback)
    {
        if (GameMgr.s_fightType == FightType.NULL)
            return;

        enableHitColor = false;
        SetAlpha(currAlpha);
        AddEvent(delegate()
        {
            currAlpha -= Time.deltaTime * 0.5f;
            if (currAlpha <= 0f)
            {
                if (callback != null)
                    callback();
                if (isFenLie)
                {
                    Fight.Inst.DelayDestroyChar(this);
                }
                else
                {
                    visible = false;
                }

                return true;
            }
            else
            {
                SetAlpha(currAlpha);
            }
            return false;
        });
    }

    /// <summary>
    /// 延迟设置为死亡状态
    /// </summary>
    public void DelayDead()
    {
        // Starts the die-clip wait and fade without OnDead.
        StartCoroutine(_DelayDead());
    }

    public int DieSkillId { get { return Data.DieSkill; } }

    /// <summary>
    /// 立即死亡
    /// </summary>
    public void Dead()
    {
        // The running skill is broken, but currSkill is cleared only 0.5 seconds later.
        if (CurrSkill != null)
        {
            CurrSkill.Break();

            AddEvent(0.5f, delegate()
            {
                this.currSkill = null;
            });
        }
        _isMove = false;

        int deadSkillid = DieSkillId;
        SkillData skillData = DataMgr.GetSkill(deadSkillid, this.lv);
        // When the die skill has real data, it is cast at the nearest target, and death completes
        // when EndSkill sees it end.
        if (skillData != null && skillData.Func != "NfNullSkill")
        {
            this.target = Fight.Inst.FindAttackTarget(this);
            DoSkill(deadSkillid, lv);
        }
        else
        {
            // The first enabled NfFuHuoBuff takes over death handling, and OnDead and the fade are
            // skipped.
            bool isFenShen = false;
            foreach (NfBuff buff in buffs)
            {
                if (buff.enabled && buff is NfFuHuoBuff)
                {
                    buff.HandleDead();
                    isFenShen = true;
                    break;
                }
            }

            mAnim.Play("die");
            PlayEffect(Data.DieEff, 3f);

            if (!isFenShen)
            {
                OnDead();
                StartCoroutine(_DelayDead());
            }
        }

    }

    /// <summary>
    /// 内部用方法
    /// </summary>
    public void _Dead()
    {
        // Forces HP to 0 and runs the death sequence directly, without a die skill or revive buff.
        HP = 0;
        OnDead();
        StartCoroutine(_DelayDead());
    }


    /// <summary>
    /// Tells Fight about the death, then ends every enabled buff except NfBianShenBuff after
    /// letting it react. It also empties anger, hides the boss bar and restores the recorded scale.
    /// </summary>
    public void OnDead()
    {
        Fight.Inst.HandleDead(this);
        foreach (NfBuff buff in buffs)
        {
            if (buff.enabled)
            {
                if (buff is NfBianYangBuff)
                {
                    buff.HandleDead();
                    buff.End();
                }
                else if (!(buff is NfBianShenBuff))
                {
                    buff.HandleDead();
                    buff.End();
                }
            }
        }

        Anger = 0;
        if (bossHp != null)
            bossHp.gameObject.SetActive(false);
        gameObject.transform.localScale = SrcScale;
    }

    public void Dead(GameEvent.Func callback)
    {
        OnDead();
        StartCoroutine(_DelayDead(callback));
    }

    #region 自定义实现的协程(和Unity自带协程使用大同小异)

    /// <summary>
    /// Waits time seconds once, then runs f.
    /// </summary>
    private IEnumerator DelayInvoke(float time, GameEvent.Func f)
    {
        yield return new WaitForSeconds(time);
        f();
    }

    private IEnumerator DelayInvokeRepeating(float time, GameEvent.Func f,int count)
    {
        // Runs f count times, time seconds apart; a count of 0 or less runs nothing.
        while (count>0)
        {
            yield return new WaitForSeconds(time);
            f();
            count--;
        }
    }

    /// <summary>
    /// 事件，等待字段time的时间，再执行
    /// </summary>
    /// <param name="time"></param>
    /// <param name="f"></param>
    public void AddEvent(float time, GameEvent.Func f)
    {
        StartCoroutine(DelayInvoke(time, f));
    }

    public void AddEvent(float time, GameEvent.Func f,int count)
    {
        StartCoroutine(DelayInvokeRepeating(time, f, count));
    }

    /// <summary>
    /// Calls f after each fixed update until it returns true. MoveTo, Dodge, FadeOut and MoveBullet
    /// build their per-step logic on this.
    /// </summary>
    private IEnumerator InvokeRepeating(GameEvent.FuncNoTime f)
    {
        while (true)
        {
            yield return new WaitForFixedUpdate();
            if (f())
            {
                break;
            }
        }
    }

    /// <summary>
    /// 事件，该事件会在WaitForFixedUpdate之间被调用
    /// </summary>
    /// <param name="f"></param>
    public void AddEvent(GameEvent.FuncNoTime f)
    {
        StartCoroutine(InvokeRepeating(f));
    }
    #endregion

    private bool enableRotate = false;
    private static float rotateSpeed = 5f;
    private float rotateTime = 0f;
    private Quaternion fromRotation;
    private Quaternion toRotation;
    private void UpdateRotate()
    {
        // Eases from fromRotation to toRotation; with rotateSpeed 5 the turn takes 0.2 seconds.
        if (!enableRotate)
            return;

        rotateTime += Time.deltaTime * rotateSpeed;

        transform.rotation = Quaternion.Lerp(fromRotation, toRotation, rotateTime);

        if (rotateTime >= 1f)
            enableRotate = false;
    }

    /// <summary>
    /// Starts an eased turn from the current rotation; Update finishes it through UpdateRotate.
    /// </summary>
    public void rotateTo(Quaternion _toRotation)
    {
        enableRotate = true;
        rotateTime = 0f;
        fromRotation = Quaternion.Euler(rotation.eulerAngles);
        toRotation = _toRotation;
    }

    public void rotateBack()
    {
        rotateTo(SrcRotation);

    }

    public void RestoreDir()
    {
        rotation = SrcRotation;
    }

    /// <summary>
    /// Setting rotation directly cancels any eased turn in progress.
    /// </summary>
    public Quaternion rotation
    {
        get { return transform.rotation; }
        set
        {
            enableRotate = false;
            transform.rotation = value;
        }
    }

    public Vector3 position
    {
        get { return transform.position; }
        set
        {
            transform.position = value;
        }
    }

    public Vector2 pos2v
    {
        get { return new Vector2(transform.position.x, transform.position.z); }
    }

    public List<NfBuff> Buffs { get { return buffs; } }

    public void AddBuff(Character caster, int buffId, int buffLv)
    {
        AddBuff(caster, buffId, buffLv, false);
    }

    /// <summary>
    /// Non-permanent buffs from a caster count as a hit for that caster. The buff itself is added
    /// at the end of the frame by DelayAddBuff.
    /// </summary>
    public void AddBuff(Character caster, int buffId, int buffLv, bool forever)
    {
        if (caster != null && !forever)
            caster.SkillHit();

        StartCoroutine(DelayAddBuff(caster, buffId, buffLv, forever));
    }

    /// <summary>
    /// Buffs already marked isDestroy do not count.
    /// </summary>
    public bool HasBuff(int buffId)
    {
        foreach (var buff in Buffs)
        {
            if (!buff.isDestroy && buff.id == buffId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Adds a buff at the end of the frame if the data exists and the owner is alive. A same-id
    /// NfSnipeBuff, NfBianShenBuff or NfAttriKeepBuff is extended with Append instead of
    /// duplicated. Other same-id buffs are left for Replace below.
    /// </summary>
    private IEnumerator DelayAddBuff(Character caster, int buffId, int buffLv, bool forever)
    {
        yield return new WaitForEndOfFrame();

        // Weight and mode come from the level 1 data, while the new buff gets buffLv as its level.
        BuffData buffdata = DataMgr.GetBuff(buffId, 1);
        if (buffdata != null && !IsDead)
        {
            bool canAdd = true;

            int weight = buffdata.Weight;
            foreach (NfBuff buff in buffs)
            {
                if (buff.isDestroy)
                    continue;
                if (buff.id == buffId)
                {
                    if (buff is NfSnipeBuff || buff is NfBianShenBuff || buff is NfAttriKeepBuff)
                    {
                        canAdd = false;
                        buff.Append();
                        break;
                    }
                    continue;
                }
                if (buff.weight == 0)
                    continue;
                // The new buff breaks every other buff with nonzero weight at or below its own.
                // New weight 3 breaks weight 2 and 3, keeps weight 5, and never breaks weight 0.
                if (weight >= buff.weight)
                {
                    buff.Break();
                }
            }

            if (canAdd)
            {
                string mode = buffdata.Mode;
                Type t = Type.GetType(mode);
                NfBuff buff = null;
                if (t != null)
                {
                    buff = System.Activator.CreateInstance(t) as NfBuff;
                }
                if (buff == null)
                    buff = new NfBuff();
                if (buff != null)
                {
                    buff.lv = buffLv;
                    buff.owner = this;
                    // A buff whose Start returns false is dropped. Otherwise earlier buffs with
                    // the same id are replaced before it joins the list and the list is re-sorted.
                    if (buff.Start(buffdata, caster, forever))
                    {
                        foreach (NfBuff b in buffs)
                        {
                            if (b.isDestroy)
                                continue;
                            if (b.id == buff.id)
                                b.Replace();
                        }

                        buffs.Add(buff);

                        SortBuffs();
                    }
                }
            }
        }
    }

    private void SortBuffs()
    {
        // Orders buffs by descending priority; equal priorities keep no guaranteed order, since
        // List.Sort is not stable.
        buffs.Sort(delegate(NfBuff v1, NfBuff v2)
        {
            if (v1.priority < v2.priority)
                return 1;
            else if (v1.priority > v2.priority)
                return -1;
            else
                return 0;
        });
    }

    /// <summary>
    /// Adds a ready buff object at once, with no weight check or same-id handling.
    /// </summary>
    public void AddBuff(NfBuff buff)
    {
        buff.owner = this;
        if(!buff.Start())
            return;
        buffs.Add(buff);

        SortBuffs();
    }

    public void EndBuff(int buffid)
    {
        foreach (NfBuff buff in buffs)
        {
            if (buff.enabled && buff.id == buffid)
            {
                buff.End();
            }
        }
    }

    public void EndAllBuff()
    {
        foreach (NfBuff buff in buffs)
        {
            if (buff.enabled)
            {
                buff.End();
            }
        }
    }

    /// <summary>
    /// Removal waits until the end of the frame, so a buff removed from inside one of the loops
    /// over buffs does not change the list during that loop.
    /// </summary>
    private IEnumerator _removeBuff(NfBuff b)
    {
        yield return new WaitForEndOfFrame();
        buffs.Remove(b);
    }

    public void RemoveBuff(NfBuff b)
    {
        StartCoroutine(_removeBuff(b));
    }



    /// <summary>
    /// 设置为原始位置和方向
    /// </summary>
    public void SetSrcPos()
    {
        position = SrcPos;
    }

    /// <summary>
    /// 移动回原始位置
    /// </summary>
    public void MoveBack()
    {
        MoveTo(SrcPos, moveSpeed, moveAnimSpeed);
    }

    /// <summary>
    /// 角色移动
    /// </summary>
    /// <param name="destPos">目标点</param>
    /// <param name="anim">动作</param>
    /// <param name="speed">速度</param>
    /// <param name="callback">回调</param>
    public void MoveTo(Vector3 destPos, string anim, float speed, float animSpeed, bool rotate, Action callback)
    {
        // Plays anim at animSpeed, then moves in a straight line at speed, optionally facing the
        // destination. On arrival it snaps to destPos, returns to idle, turns back to SrcRotation
        // and runs callback.
        if (mAnim.GetClip(anim) != null)
        {
            mAnim.Play(anim);
            mAnim[anim].speed = animSpeed;
        }
        else
        {
            initAnim = "idle";
        }
        _isMove = true;

        // Example: 10 units at speed 20 takes 0.5 seconds. A distance too small to need movement
        // finishes immediately.
        float mttime = Vector3.Distance(position, destPos) / speed;
        if (mttime <= 0.001f)
        {
            position = destPos;
            Idle();

            rotateBack();
            _isMove = false;

            if (callback != null)
                callback();
        }
        else
        {
            Vector3 dir = (destPos - position);
            dir.Normalize();

            //转向目标
            if (rotate)
                LookAt(destPos);

            float mtime = 0f;
            AddEvent(delegate()
            {
                mtime += Time.deltaTime;
                if (mtime >= mttime)
                {
                    position = destPos;
                    Idle();
                    rotateBack();
                    _isMove = false;
                    if (callback != null)
                        callback();
                    return true;

                }
                else
                {
                    float s = Time.deltaTime * speed;
                    position += dir * s;
                }
                return false;
            });
        }
    }

    public void MoveTo(Vector3 destPos, string anim, float speed, float animSpeed, Action callback)
    {
        MoveTo(destPos, anim, speed, animSpeed, true, callback);
    }

    public void MoveTo(Vector3 destPos, float speed, float animSpeed)
    {
        MoveTo(destPos, "run", speed, animSpeed, null);
    }

    /// <summary>
    /// Steps back 0.5 units against direction at speed 5, about 0.1 seconds, then walks to SrcPos.
    /// It does nothing while moving or casting.
    /// </summary>
    public void Dodge()
    {
        if (isMove || CurrSkill != null)
            return;

        Vector3 destPos = position - direction.normalized * 0.5f;
        _isMove = true;

        bool goback = false;
        Vector3 dir = (destPos - position);
        dir.Normalize();

        float mttime = Vector3.Distance(position, destPos) / 5f;
        float mtime = 0f;
        AddEvent(delegate()
        {
            float s = Time.deltaTime * 5f;
            mtime += Time.deltaTime;
            if (mttime <= mtime)
            {
                position = new Vector3(destPos.x, destPos.y, destPos.z);
                if (goback)
                {
                    _isMove = false;
                    return true;
                }
                destPos = SrcPos;
                goback = true;
                mttime = Vector3.Distance(position, destPos) / 5f;
                mtime = 0f;

            }
            else
            {
                position += dir * s;
            }
            return false;
        });
    }

    /// <summary>
    /// 打断技能 返回释放技能是否未命中目标
    /// </summary>
    public bool BreakSkill()
    {
        // Breaks the current skill and resets pose and place. It returns true if the skill had not
        // hit. The die skill cannot be broken and returns false. A missed big skill also blocks
        // further anger gain.
        bool toCG = !hitTarget;

        if (CurrSkill != null)
        {
            if(CurrSkill.id == DieSkillId)
            {
                return false;
            }

            NfSkill skill = CurrSkill;
            currSkill = null;
            skill.Break();
        }
        Idle();
        position = srcPos;
        rotation = srcRotation;

        if(toCG && isActiveBigSkill)
        {
            canAddAnger = false;
        }

        audio.Stop();
        return toCG;
    }

    #region 被动技能

    /// <summary>
    /// Lets enabled buffs react, then adds one to the combo counter.
    /// </summary>
    public void HandleHuiHe()
    {
        foreach (NfBuff buff in buffs)
        {
            if (buff.enabled)
            {
                buff.HandleHuiHe();
            }
        }

        ComboAnger = ComboAnger + 1;
    }

    public void HandleWaveAttack()
    {
        foreach (NfBuff buff in buffs)
        {
            if (buff.enabled)
            {
                buff.HandleWaveAttack();
            }
        }
    }

    public void HandleFriendCastBigSkill(Character caster)
    {
        foreach (NfBuff buff in buffs)
        {
            if (buff.enabled)
            {
                buff.HandleFriendCastBigSkill(caster);
            }
        }
    }

    public void HandleDizzy()
    {
        foreach (NfBuff buff in buffs)
        {
            if (buff.enabled)
            {
                buff.HandleDizzy();
            }
        }
    }
    #endregion

    #region 技能
    /// <summary>
    /// 申请技能
    /// </summary>
    bool callReqPassiveSkill = false;

    public
    void ReqPassiveSkill()
    {
        // Runs only once per character, so passive skills are not started twice.
        if (callReqPassiveSkill)
            return;
        callReqPassiveSkill = true;
        // Fight-type extras are added as skills: selected buffs for the player's team or the
        // enemy, depending on the mode, and the mine-battle skill only when more than one defence
        // tag is selected.
        if (GameMgr.s_fightType == FightType.QianCengTa && camp == CampType.MyTeam)//爬千层塔
        {
            foreach (var buffid in GameMgr.QianChengSelectBuff)
            {
                Skill skill = new Skill();
                skill.id = buffid;
                skill.lv = 1;
                skills.Add(skill.id, skill);
            }
        }
        else if (GameMgr.s_fightType == FightType.ZhanChang && camp == CampType.MyTeam)
        {
            foreach (var buffid in GameMgr.zhanChang.buffs)
            {
                Skill skill = new Skill();
                skill.id = buffid;
                skill.lv = GameMgr.GamePlayer.LV;
                skills.Add(skill.id, skill);
            }
        }
        else if (GameMgr.s_fightType == FightType.GonghuiZhan)
        {
            if (camp == CampType.MyTeam)
            {
                foreach (var buff in GameMgr.zhanChang.myBuffs)
                {
                    Skill skill = new Skill();
                    skill.id = buff.Key;
                    skill.lv = (int)buff.Value;
                    skills.Add(skill.id, skill);
                }
            }
            else
            {
                foreach (var buff in GameMgr.zhanChang.enmyBuffs)
                {
                    Skill skill = new Skill();
                    skill.id = buff.Key;
                    skill.lv = (int)buff.Value;
                    skills.Add(skill.id, skill);
                }
            }
        }
        else if (GameMgr.s_fightType == FightType.HeiShiPvp && camp == CampType.Enemy)
        {
            foreach (var buffid in GameMgr.BlackShopBuffList)
            {
                Skill skill = new Skill();
                skill.id = buffid;
                skill.lv = 1;
                skills.Add(skill.id, skill);
            }
        }
        else if (GameMgr.s_fightType == FightType.KuangZhan && camp == CampType.Enemy && MineBattleFightPanelScript.ins != null && MineBattleFightPanelScript.ins.selectTagDefCount > 1)
        {
            Skill skill = new Skill();
            skill.id = MineBattleFightPanelScript.ins.skillId;
            skill.lv = (int)MineBattleFightPanelScript.ins.selectTagDefCount;
            skills.Add(skill.id, skill);
        }

        foreach (KeyValuePair<int, int> skillPair in talnetSkill)
        {
            Skill skill = new Skill();
            skill.id = skillPair.Key;
            skill.lv = skillPair.Value;
            skills.Add(skill.id, skill);
        }

        foreach (int skillid in extraBuffList)
        {
            Skill skill = new Skill();
            skill.id = skillid;
            skill.lv = lv;
            skills.Add(skill.id, skill);
        }

        // Starts every NfPassive skill not yet marked as used, at its stored level.
        foreach (Skill skillInfo in skills.Values)
        {
            if (skillInfo.use)
            {
                continue;
            }
            ReqPassiveSkill(skillInfo);
        }

        // In these fight types max HP is multiplied by Fight.PvpHpFactor and HP keeps its ratio.
        // Example with no HP bonus: 500 of 1000 with factor 2 becomes 1000 of 2000.
        if (GameMgr.s_fightType == FightType.ARENA_PVP || GameMgr.s_fightType == FightType.NULL || GameMgr.s_fightType == FightType.PlayerPvp
            || GameMgr.s_fightType == FightType.HeiShiPvp || GameMgr.s_fightType == FightType.GonghuiZhan || GameMgr.s_fightType == FightType.PlayBack)
        {
            // 按当前血量比例缩放最大血量
            float per = (float)HP / MaxHp;
            MaxHp = Mathf.FloorToInt(MaxHp * Fight.PvpHpFactor);
            _SetHp((int)(MaxHp * per));
        }
    }

    private void ReqPassiveSkill(Skill skillInfo)
    {
        SkillData data = DataMgr.GetSkill(skillInfo.id, (int)skillInfo.lv);
        if (data != null)
        {
            string func = data.Func;
            // Only skills whose function is NfPassive start here; others wait to be cast.
            if (func.Equals(typeof(NfPassive).ToString()))
            {
                skillInfo.use = true;
                UseSkill(skillInfo.id, NfSkill.SkillType.NormalSkill);
            }
        }
    }

    /// <summary>
    /// Clears every use flag so ReqPassiveSkill will start passives again, then reads combo data.
    /// </summary>
    private void InitSkill()
    {
        foreach (Skill skillInfo in skills.Values)
        {
            skillInfo.use = false;
        }
        InitComboSkill();
    }

    /// <summary>
    /// Data.Combo lists the partner hero ids, and this hero's own id is added first.
    /// Data.ComboSkill is [skillId, requiredComboAnger].
    /// </summary>
    private void InitComboSkill()
    {
        if (Data.Combo != "null")
        {
            comboHeroIds = new List<int>();
            JsonData[] jds = JsonMapper.ToObject<JsonData[]>(Data.Combo);
            comboHeroIds.Add(id); // 包括自己
            for (int i = 0; i < jds.Length; i++)
            {
                int hid = (int)jds[i];
                comboHeroIds.Add(hid);
            }

            JsonData[] js = JsonMapper.ToObject<JsonData[]>(Data.ComboSkill);
            comboSkillId = (int)js[0];
            ComboMaxAnger = (int)js[1];

        }
    }

    



    /// <summary>
    /// 是否具备合技条件
    /// </summary>
    /// <returns></returns>
    public bool HasComboSkill()
    {
        // True when every listed combo member, this hero included, is on the original team, dead
        // or alive.
        if (comboHeroIds == null)
            return false;
        List<Character> cList = Fight.Inst.teams[(int)(this.srccamp)];
        foreach (int heroId in comboHeroIds)
        {
            Character c = cList.Find(r => r._id == heroId);
            if (c == null)
                return false;
        }
        return true;
    }

    /// <summary>
    /// 是否可以释放合技
    /// </summary>
    /// <returns></returns>
    public bool CanUseComboSkill()
    {
        // Besides presence, every member must be alive, not dizzy and not IsBianYang. The
        // character must still be on its original camp, must not have used the combo, and must
        // have a full counter.
        if (comboHeroIds == null || camp != srccamp)
            return false;

        if (isUseCombo)
            return false;

        if (ComboAnger < ComboMaxAnger)
            return false;

        List<Character> cList = Fight.Inst.teams[(int)srccamp];
        foreach (int heroId in comboHeroIds)
        {
            Character c = cList.Find(r => r._id == heroId);
            if (c == null || c.IsDead || c.IsDizzy || c.IsBianYang)
                return false;
        }
        return true;
    }

    public bool IsComboHeroDead()
    {
        // Characters without combo data count as having a dead partner, so combo skills are never
        // chosen for them.
        if (comboHeroIds == null)
            return true;
        List<Character> cList = Fight.Inst.teams[(int)srccamp];
        foreach (int heroId in comboHeroIds)
        {
            Character c = cList.Find(r => r._id == heroId);
            if (c == null || c.IsDead)
                return true;
        }
        return false;
    }
    #endregion

    private void PreLoadSkillEffect()
    {
        foreach (Skill skill in skills.Values)
        {
            PreLoadSkillEffect(skill.id);
        }
    }

    private void PreLoadSkillEffect(int skillId)
    {
        // Follows the Tskill chain, so a skill whose Tskill points back into the chain would
        // recurse without end.
        SkillData data = GetSkillData(skillId);
        if (data != null)
        {
            if (data.SingEffect != "null")
            {
                LoadAsync(data.SingEffect);
            }
            if (data.FireEffect != "null")
            {
                LoadAsync(data.FireEffect);
            }
            if (data.HitEffect != "null")
            {
                LoadAsync(data.HitEffect);
            }

            int tskill = data.Tskill;
            if (tskill != -1)
            {
                PreLoadSkillEffect(tskill);
            }
        }
    }

    private IEnumerator LoadAsync(string eff)
    {
        ResourceRequest op = Resources.LoadAsync(eff);
        yield return op;

    }


    /// <summary>
    /// Resets passive flags, loads combo data and, for boss monsters only, creates the named boss
    /// HP bar.
    /// </summary>
    private void Init()
    {
        InitSkill();

        bossHp = null;
        if (isMonster && monsterType == Monster.MonsterType.Boss)
        {
            bossHp = BossHp.Create();
            bossHp.SetName(_name);
        }
    }

    #region director
    public bool visible
    {
        get
        {
            // Reports false if the GameObject itself is inactive, whatever was last set.
            return _visible && gameObject.activeSelf;
        }
        set
        {
            // Shows or hides the model's children, every tracked effect and the shadow; the shadow
            // must exist.
            _visible = value;
            if (mBianShenModel)
            {
                foreach (Transform t in mBianShenModel.transform)
                {
                    t.gameObject.SetActive(_visible);
                }
            }
            else
            {
                foreach (Transform t in mModel.transform)
                {
                    t.gameObject.SetActive(_visible);
                }
            }
            foreach (Transform t in mModel.transform)
            {
                t.gameObject.SetActive(_visible);
            }
            foreach (EffectObject eff in effects)
            {
                eff.gameObject.SetActive(_visible);
            }


            shadow.gameObject.SetActive(_visible);
        }
    }

    /// <summary>
    /// Plays a clip at normal speed and returns its length, or 0 if missing. A dead character
    /// without a die skill does not animate. The current skill gets a chance to play a sound for
    /// the clip.
    /// </summary>
    public float PlayAnim(string name)
    {
        if (IsDead && DieSkillId == -1)
            return 0f;
        AnimationClip clip = mAnim.GetClip(name);
        if (clip != null)
        {
            if (currSkill != null)
            {
                currSkill.PlaySound(name);
            }
            mAnim[name].speed = 1f;
            mAnim.Play(name);
            return clip.length;
        }
        return 0f;
    }

    public float PlayAnim(string name, float speed)
    {
        if (IsDead && DieSkillId == -1)
            return 0f;
        AnimationClip clip = mAnim.GetClip(name);
        if (clip != null)
        {
            // Speed is clamped to [0.1, 10].
            mAnim[name].speed = Mathf.Clamp(speed, 0.1f, 10f);
            mAnim.Play(name);
            return clip.length;
        }
        return 0f;
    }

    public void ForcePlayAnim(string name)
    {
        mAnim.Stop();
        mAnim.Play(name);
    }

    public void StopAnim()
    {
        mAnim.Stop();
    }

    public float GetAnimLength(string name)
    {
        AnimationClip clip = mAnim.GetClip(name);
        if (clip != null)
        {
            return clip.length;
        }
        return 0f;
    }

    public string CurrAnim
    {
        // Name of the first playing state, or an empty string when nothing plays.
        get
        {
            foreach (AnimationState state in mAnim)
            {
                if (mAnim.IsPlaying(state.name))
                {
                    return state.name;
                }
            }
            return string.Empty;
        }
    }
    #endregion

    public void SkillHit()
    {
        // Marks that the current attack has landed; BreakSkill reads hitTarget to decide whether
        // the skill missed.
        hitTarget = true;
        if (currSkill != null)
        {
            currSkill.hit = true;
        }
    }

    private void UpdateBuff()
    {
        foreach (NfBuff buff in buffs)
        {
            if (buff.enabled)
            {
                buff.Update();
            }
        }
    }

    #region 透明显示与还原
    public void EnableAlpha(bool enable)
    {
        // Enabling shows the character at 0.6 alpha; disabling restores the saved shaders and
        // colours.
        if (enable)
        {
            SetAlpha(0.6f);
        }
        else
        {
            RestoreAlpha();
        }
    }

    public void EnableAlpha(bool enable, Color color)
    {
        if (enable)
        {
            SetAlpha(0.6f, color);
        }
        else
        {
            RestoreAlpha();
        }
    }

    private void RestoreAlpha()
    {
        // Restores only materials that SetAlpha recorded, and puts colour back through _Color or
        // _TintColor, whichever the material has.
        Renderer[] rs = GetComponentsInChildren<Renderer>();
        foreach (Renderer r in rs)
        {
            foreach (Material m in r.materials)
            {
                if (shaderBackups.ContainsKey(m))
                {
                    m.shader = shaderBackups[m];
                }
                if (colorBackups.ContainsKey(m))
                {
                    if (m.HasProperty("_Color"))
                    {
                        m.color = colorBackups[m];
                    }
                    else if (m.HasProperty("_TintColor"))
                    {
                        m.SetColor("_TintColor", colorBackups[m]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Records each material's original shader and colour on first touch. It then switches _Color
    /// materials to the Custom/Transparent shader at the given alpha, and scales a _TintColor alpha
    /// by the original alpha.
    /// </summary>
    public void SetAlpha(float alpha)
    {
        currAlpha = alpha;
        Renderer[] rs = GetComponentsInChildren<Renderer>();
        foreach (Renderer r in rs)
        {
            foreach (Material m in r.materials)
            {
                if (!shaderBackups.ContainsKey(m))
                {
                    shaderBackups.Add(m, m.shader);
                    if (m.HasProperty("_Color"))
                    {
                        colorBackups.Add(m, m.color);
                    }
                    else if (m.HasProperty("_TintColor"))
                    {
                        colorBackups.Add(m, m.GetColor("_TintColor"));
                    }
                }

                if (m.HasProperty("_Color"))
                {

                    m.shader = Shader.Find("Custom/Transparent");
                    m.color = new Color(m.color.r, m.color.g, m.color.b, currAlpha);
                }
                else if (m.HasProperty("_TintColor"))
                {
                    Color color = m.GetColor("_TintColor");
                    if (colorBackups.ContainsKey(m))
                    {
                        // Example: an original tint alpha of 0.5 at alpha 0.6 gives 0.3.
                        color.a = currAlpha * colorBackups[m].a;
                    }
                    else
                    {
                        color.a = currAlpha;
                    }
                    m.SetColor("_TintColor", color);
                }
            }
        }
    }

    /// <summary>
    /// Same as SetAlpha, but it replaces the RGB of the colour with the given colour.
    /// </summary>
    public void SetAlpha(float alpha, Color color)
    {
        currAlpha = alpha;
        Renderer[] rs = GetComponentsInChildren<Renderer>();
        foreach (Renderer r in rs)
        {
            foreach (Material m in r.materials)
            {
                if (!shaderBackups.ContainsKey(m))
                {
                    shaderBackups.Add(m, m.shader);
                    if (m.HasProperty("_Color"))
                    {
                        colorBackups.Add(m, m.color);
                    }
                    else if (m.HasProperty("_TintColor"))
                    {
                        colorBackups.Add(m, m.GetColor("_TintColor"));
                    }
                }

                if (m.HasProperty("_Color"))
                {

                    m.shader = Shader.Find("Custom/Transparent");
                    m.color = new Color(color.r, color.g, color.b, currAlpha);
                }
                else if (m.HasProperty("_TintColor"))
                {
                    if (colorBackups.ContainsKey(m))
                    {
                        color.a = currAlpha * colorBackups[m].a;
                    }
                    else
                    {
                        color.a = currAlpha;
                    }
                    m.SetColor("_TintColor", color);
                }
            }
        }
    }
    #endregion

    #region 受击变色
    private bool enableHitColor = false;
    private float hitColorTime = 0f;

    /// <summary>
    /// Flashes every active skinned mesh to brightness 10; UpdateHitColor brings it back to 1.
    /// </summary>
    public void HitColor()
    {
        SkinnedMeshRenderer[] rs = GetComponentsInChildren<SkinnedMeshRenderer>(false);
        foreach (SkinnedMeshRenderer r in rs)
        {
            foreach (Material m in r.materials)
            {
                if (m.HasProperty("_Color"))
                {
                    m.color = new Color(10f, 10f, 10f, m.color.a);
                }

            }
        }

        enableHitColor = true;
        hitColorTime = 0f;
    }

    private void UpdateHitColor()
    {
        if (enableHitColor && visible)
        {
            // hitColorTime goes from 0 to 1 at hitrate per second; once the lerp reaches 1 the
            // flash stops and the colour is left at exactly 1. Nothing changes while the character
            // is hidden.
            hitColorTime += Time.deltaTime * hitrate;
            float v = Mathf.Lerp(10f, 1f, hitColorTime);
            if (v <= 1f)
            {
                enableHitColor = false;
                v = 1f;
            }
            {
                SkinnedMeshRenderer[] rs = GetComponentsInChildren<SkinnedMeshRenderer>(false);
                foreach (SkinnedMeshRenderer r in rs)
                {
                    foreach (Material m in r.materials)
                    {
                        if (m.HasProperty("_Color"))
                        {
                            m.color = new Color(v, v, v, m.color.a);
                        }
                    }
                }
            }
        }
    }
    #endregion

    public void LookAt(Character chara)
    {
        // Height is ignored, so the character only turns around the vertical axis.
        Vector3 target = chara.position - position;
        target.y = 0;
        rotation = Quaternion.LookRotation(target);
    }

    public void LookAt(Vector3 pos)
    {
        Vector3 target = pos - position;
        target.y = 0;
        rotation = Quaternion.LookRotation(target);
    }

    public void PlaySound(string filename)
    {
        AudioMgr.Inst.PlaySound(this.audio, filename);
    }

    #region 信息栏和dui话
    static float yHeight = 20f;
    /// <summary>
    /// Creates the green (own team) or red HP bar under Fight's HUD panel, hidden and full. It adds
    /// the floating-number container and finds the UI camera that UpdateUI projects into.
    /// </summary>
    public void InitUI()
    {
        GameObject hpres;

        if (camp == CampType.MyTeam)
            hpres = Resources.Load<GameObject>("HUD/HUDHpGreen");
        else
            hpres = Resources.Load<GameObject>("HUD/HUDHpRed");
        hpObj = NGUITools.AddChild(Fight.Inst.hudPanel, hpres);

        hpObj.SetActive(false);
        hpSlider = hpObj.GetComponent<UISlider>();
        hpSlider.value = 1;
        hpLabelCon = gameObject.AddComponent<HpLabelContainer>();

        uiCam = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
    }

    /// <summary>
    /// Each frame it projects a point above the head, or 20 units above the root when no head bone
    /// exists, to the screen. The bar shows only when the character is visible, on screen and in
    /// front of the camera.
    /// </summary>
    private void UpdateUI()
    {
        if (hpObj == null)
            return;

        if (Camera.main == null)
        {
            if (hpObj != null)
                hpObj.SetActive(false);
            if (hpLabelCon != null)
                hpLabelCon.Show(false);
            HideDuiHua();

        }
        else
        {
            Vector3 pos = transform.position;
            if (head != null)
            {
                pos = head.transform.position;
                pos.y += 0.6f;
            }
            else
            {
                pos.y += yHeight;
            }

            Vector3 uiPos = Camera.main.WorldToScreenPoint(pos);
            Vector3 viewPos = Camera.main.transform.InverseTransformPoint(pos);

            if (visible && uiPos.x >= 0 && uiPos.x <= Screen.width
                && uiPos.y >= 0 && uiPos.y <= Screen.height
                && viewPos.z > 0f
                )
            {
                uiPos.z = 0f;
                pos = uiCam.ScreenToWorldPoint(uiPos);
                UpdateDuiHua(pos);
                hpLabelCon.Show(true);
                // The small bar is hidden for bosses and appears only within the window set by
                // ShowHp or a hit.
                bool showUI = bossHp == null && hpShowTime >= Time.time;
                hpObj.SetActive(showUI);
                if (showUI)
                {
                    // Farther characters get lower widget depth, so nearer bars draw on top.
                    hpSlider.backgroundWidget.depth = -Mathf.Abs((int)(pos.z * 10));
                    hpSlider.foregroundWidget.depth = hpSlider.backgroundWidget.depth + 1;

                    pos.z = 0;
                    hpObj.transform.position = pos;
                    UpdateHpUI();
                }
            }
            else
            {
                // Off-screen, the slider jumps to its target, so it does not animate when the
                // character reappears.
                if (hpObj.activeSelf)
                    hpObj.SetActive(false);
                hpLabelCon.Show(false);
                hpSlider.value = hpSliderToValue;
                HideDuiHua();
            }

        }


    }

    private void UpdateHpUI()
    {
        // Moves 1.5 of the bar per second toward the target; going from 1.0 to 0.4 takes 0.4
        // seconds.
        if (hpSlider.value != hpSliderToValue)
        {
            if(hpSlider.value < hpSliderToValue)
            {
                hpSlider.value += Time.deltaTime * 1.5f;
                if(hpSlider.value > hpSliderToValue)
                {
                    hpSlider.value = hpSliderToValue;
                }
            }
            else
            {
                hpSlider.value -= Time.deltaTime * 1.5f;
                if(hpSlider.value < hpSliderToValue)
                {
                    hpSlider.value = hpSliderToValue;
                }
            }
            
        }
    }
    #endregion

    /// <summary>
    /// 变身改变角色模型
    /// </summary>
    /// <param name="filename"></param>
    public void ChangeModel(string filename)
    {
        // Replaces any earlier transformed model with a new one under the root. Animation and
        // events are switched to it, the base model is hidden, and the head bone is looked up
        // again.
        if (string.IsNullOrEmpty(filename) || filename == "null")
            return;

        if (mBianShenModel != null)
        {
            GameObject.DestroyImmediate(mBianShenModel);
            mBianShenModel = null;
        }

        mBianShenModel = DataMgr.InstantiateCharacter(filename);
        mBianShenModel.transform.parent = transform;
        mBianShenModel.transform.localPosition = Vector3.zero;
        mBianShenModel.transform.localRotation = Quaternion.identity;
        mBianShenModel.transform.localScale = Vector3.one;

        mAnim = mBianShenModel.animation;
        mAnimEvent = mBianShenModel.AddComponent<AnimEvent>();
        mAnimEvent.chara = this;

        mModel.SetActive(false);
        Idle();
        InitHead();
    }

    /// <summary>
    /// 恢复变身的角色模型
    /// </summary>
    public void RestoreModel()
    {
        // Drops the transformed model and reactivates the base model. It clears any hit flash,
        // plays "die" or idle depending on state, and restores the visibility it had before.
        bool show = visible;

        if (mBianShenModel != null)
        {
            GameObject.DestroyImmediate(mBianShenModel);
            mBianShenModel = null;
        }

        mModel.SetActive(true);
        mAnim = mModel.animation;
        mAnimEvent = mModel.GetComponent<AnimEvent>();

        #region 恢复受击变色
        enableHitColor = false;
        SkinnedMeshRenderer[] rs = GetComponentsInChildren<SkinnedMeshRenderer>(false);
        foreach (SkinnedMeshRenderer r in rs)
        {
            foreach (Material m in r.materials)
            {
                if (m.HasProperty("_Color"))
                {
                    m.color = new Color(1f, 1f, 1f, m.color.a);
                }

            }
        }
        #endregion


        if (IsDead)
            mAnim.Play("die");
        else
            Idle();
        InitHead();
        visible = show;
    }

    /// <summary>
    /// 复活
    /// </summary>
    public void FuHuo(float hpPer, int anger)
    {
        FuHuo(hpPer, anger, "idle", true);
    }

    /// <summary>
    /// 复活
    /// </summary>
    /// <param name="hpPer"></param>
    /// <param name="anger"></param>
    /// <param name="anim">复活后的动作 null为不改变动作</param>
    /// <param name="transparent">复活后是否透明显示 true为透明 false为显示</param>
    public void FuHuo(float hpPer, int anger, string anim, bool transparent)
    {
        // Reactivates the object and cancels every pending coroutine, such as a fade or a delayed
        // death, before the revive runs at the end of the frame.
        gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(_FuHuo(hpPer, anger, anim, transparent));
    }

    IEnumerator _FuHuo(float hpPer, int anger, string anim, bool transparent)
    {
        yield return new WaitForEndOfFrame();

        // A character whose camp was switched goes back to its original camp and moves to that
        // team's list in Fight.
        _isMove = false;
        if (camp != srccamp)
        {
            if (camp == CampType.MyTeam)
            {
                camp = srccamp;

                Fight.Inst.teams[(int)CampType.MyTeam].Remove(this);
                Fight.Inst.teams[(int)CampType.Enemy].Add(this);
            }
            else
            {
                camp = srccamp;

                Fight.Inst.teams[(int)CampType.Enemy].Remove(this);
                Fight.Inst.teams[(int)CampType.MyTeam].Add(this);
            }
        }

        // If the old slot has been taken, it gets the first empty one, and SrcPos moves the
        // character to that slot's position.
        if(!Fight.Inst.IsEmptySlot(srccamp,slot))
        {
            slot = Fight.Inst.GetEmptySlot(srccamp);
        }
        Fight.Inst.SortAllChar();

        SrcPos = Fight.Inst.GetSlotPos(srccamp,slot);
        gameObject.SetActive(true);
        // isDead is cleared before HP is set, because the HP setter ignores writes while dead.
        isDead = false;
        // HP returns at no less than 10 percent: hpPer 0.05 on 1000 max HP gives 100.
        if (hpPer < 0.1f)
        {
            hpPer = 0.1f;
        }
        HP = (int)(MaxHp * hpPer);
        if (hpSlider != null)
        {
            hpSliderToValue = (float)hp / MaxHp;
            hpSlider.value = hpSliderToValue;
        }
        Anger = (int)anger;

        visible = true;
        EnableAlpha(transparent);

        // An anim of "null" means play idle instead.
        if (anim != "null")
        {
            PlayAnim(anim);
        }
        else
        {
            Idle();
        }

        rotateBack();

        deadType = DeadType.beKill;

    }

    public GameObject FindBone(string boneName)
    {
        if (mBianShenModel != null)
        {
            return Helper.FindObject(mBianShenModel, boneName);
        }

        return Helper.FindObject(mModel, boneName);
    }

    /// <summary>
    /// Per-character skill entry; use marks a passive skill that has already been started.
    /// </summary>
    public class Skill
    {
        public int id;
        public ObscuredInt lv;
        public bool use = false;
    }
    public enum DeadType
    {
        beKill = 0,
        FenLie = 1
    }

    public SkinnedMeshRenderer[] GetSkinnedMeshRenderer()
    {
        return Model.GetComponentsInChildren<SkinnedMeshRenderer>();
    }

    #region dui话
    /// <summary>
    /// Places the dialogue object at the HP bar's UI position, 50 units higher, and shows it.
    /// </summary>
    private void UpdateDuiHua(Vector3 pos)
    {
        if (duihuaObj != null)
        {
            duihuaObj.transform.position = pos;
            duihuaObj.transform.localPosition += new Vector3(0f, 50f, 0);
            if (!duihuaObj.gameObject.activeSelf)
                duihuaObj.gameObject.SetActive(true);
        }
    }
    private void HideDuiHua()
    {
        if (duihuaObj != null)
        {
            if (duihuaObj.gameObject.activeSelf)
                duihuaObj.gameObject.SetActive(false);
        }
    }
    #endregion

    #region 子弹轨迹
    public delegate bool BulletCollide(Transform bullet, SLua.LuaTable t);

    /// <summary>
    /// 移动子弹
    /// </summary>
    /// <param name="bullet"></param>
    /// <param name="destPos"></param>
    /// <param name="speed"></param>
    /// <param name="gravity"></param>
    /// <param name="endFn"> 子弹结束回调</param>
    public void MoveBullet(Transform bullet, Vector3 destPos, float speed, float gravity, GameEvent.Func endFn, BulletCollide collideFn,SLua.LuaTable param)
    {
        // Flies a bullet at constant horizontal speed toward destPos under gravity, pitching it
        // along its velocity. It ends early when collideFn returns true, otherwise at arrival, and
        // calls endFn either way.
        Vector2 destPos2 = new Vector2(destPos.x,destPos.z);
        Vector2 bulletPos2 = new Vector2(bullet.position.x,bullet.position.z);
        Vector2 dir = new Vector2(destPos2.x-bulletPos2.x,destPos2.y-bulletPos2.y);
        dir.Normalize();
        float d = Vector2.Distance(destPos2, bulletPos2);

        float total = d / speed;

        float srcH = destPos.y - bullet.position.y;
        // The initial vertical speed makes the arc land at destPos height at time total. Example:
        // 10 units at speed 10 gives total 1; with a height difference of 0 and gravity 10, v is
        // 5, and at t = 1 the height change is 5 - 5 = 0.
        float v = (srcH - 0.5f * -gravity * total * total) / total;
        Vector3 vo = new Vector3(dir.x * speed, v, dir.y * speed);
        Vector3 a = new Vector3(0f, -gravity, 0f);

        Vector3 srcPos = new Vector3(bullet.position.x, bullet.position.y, bullet.position.z);
        float pictch = (Mathf.Atan2(v, speed)) * Mathf.Rad2Deg;
        bullet.rotation = Quaternion.FromToRotation(new Vector3(0f, 0f, 1f), new Vector3(dir.x, 0, dir.y))
								* Quaternion.Euler(-pictch, 0, 0);


        float time = 0f;
        AddEvent(delegate()
        {
            time += Time.deltaTime;

            Vector3 vt = vo * time + 0.5f * a * time * time;

            bullet.position = srcPos + vt;
            float vh = v + -gravity * time;
            pictch = (Mathf.Atan2(vh, speed)) * Mathf.Rad2Deg;
            bullet.rotation = Quaternion.FromToRotation(new Vector3(0f, 0f, 1f), new Vector3(dir.x, 0, dir.y))
								* Quaternion.Euler(-pictch, 0, 0);

            if (collideFn != null && collideFn(bullet, param))
            {
                endFn();
                return true;
            }

            if (time >= total)
            {
                endFn();
                return true;
            }
            return false;
        });
    }

    

    #endregion

    #region public method

    /// <summary>
    /// 生成随机数 [min, max] 为公共方法
    /// </summary>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public int Rand(int min, int max)
    {
        return Fight.Rand(min, max);
    }

    public void EndCharm()
    {
        // Asks every enabled NfCharmBuff to end its charm.
        foreach (NfBuff buff in buffs)
        {
            if (buff.enabled && buff is NfCharmBuff)
            {
                ((NfCharmBuff)buff).EndCharm();
            }
        }
    }
    
    #endregion
}
