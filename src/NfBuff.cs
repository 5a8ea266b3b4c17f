using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// A buff-table row on one character. Mode names a subclass; an unknown Mode keeps this plain
/// form: its effect and action for Num rounds (for ever when given by a passive). The Handle* hooks
/// are the battle's events, called on every enabled buff of the character in priority order; the
/// ones returning a value pass it on unchanged here.
/// </summary>
public class NfBuff
{
    /// <summary>
    /// Buff-table Range: the owner alone, the owner's opponents, or the owner's side.
    /// </summary>
    public enum RangeType
    {
        Self = 0,
        Target = 1,
        Area = 2,
    }

    /// <summary>
    /// An aura shown as a buff icon in the battle HUD (ZhanChangBuff).
    /// </summary>
    public class ShowInfo
    {
        public int id;
        public int lv;
        public int attri;
    }

    public static List<ShowInfo> myShowBuffs = new List<ShowInfo>();
    public static List<ShowInfo> enemyShowBuffs = new List<ShowInfo>();

    public int lv = 1;
    public Character owner;
    public Character caster;
    public BuffData buffdata;
    public bool enabled;
    public bool isDestroy;
    public bool forever;

    protected EffectObject effobj;
    protected int num;
    Dictionary<Character, int> attriChanges = new Dictionary<Character, int>();

    public int id { get { return buffdata.ID; } }
    public int priority { get { return buffdata.Priority; } }
    public int weight { get { return buffdata.Weight; } }

    public int Num { get { return buffdata.Num; } }
    public float BaseValue { get { return First(buffdata.Value); } }
    public float Grow { get { return First(buffdata.Grow); } }
    public float TotalValue { get { return BaseValue + Grow * lv; } }
    public float Percent { get { return buffdata.Percent + buffdata.PerGrow * lv; } }
    public string Anim { get { return buffdata.Anim; } }
    public string[] Anims
    {
        get { return Anim.StartsWith("[") ? JsonMapper.ToObject<string[]>(Anim) : new string[] { Anim }; }
    }
    public string Effect { get { return buffdata.Eff; } }
    public string HitEffect { get { return buffdata.HitEff; } }
    public string Sound { get { return buffdata.Sound; } }
    public int Attri { get { return buffdata.AttriType; } }
    public int Tskill
    {
        get
        {
            int[] ids = NfSkill.ParseIds(buffdata.Tskill);
            return ids.Length > 0 ? ids[0] : -1;
        }
    }
    public RangeType Range { get { return (RangeType)buffdata.Range; } }

    static float First(string s)
    {
        float[] v = NfSkill.ParseFloats(s);
        return v.Length > 0 ? v[0] : 0f;
    }

    public bool Start(BuffData data, Character caster, bool forever)
    {
        buffdata = data;
        this.caster = caster;
        this.forever = forever;
        return Start();
    }

    /// <summary>
    /// Starts a buff whose owner and buffdata are set. False: it refused to start and is not kept.
    /// </summary>
    public bool Start()
    {
        enabled = true;
        if (Init())
            return true;
        enabled = false;
        isDestroy = true;
        return false;
    }

    protected virtual bool Init()
    {
        num = Num;
        PlaySelfEffect();
        return true;
    }

    /// <summary>
    /// The same buff is added again: its rounds start over.
    /// </summary>
    public virtual void Append()
    {
        num = Num;
    }

    public virtual void HandleHuiHe()
    {
        if (!forever && --num < 0)
            End();
    }

    public void End()
    {
        if (isDestroy)
            return;
        enabled = false;
        isDestroy = true;
        OnEnd();
        owner.RemoveBuff(this);
    }

    /// <summary>
    /// A heavier buff arrived (weight).
    /// </summary>
    public virtual void Break()
    {
        End();
    }

    /// <summary>
    /// A newer copy of this buff started.
    /// </summary>
    public void Replace()
    {
        End();
    }

    protected virtual void OnEnd()
    {
        StopSelfEffect();
        if (Anim != "null")
            owner.Idle();
    }

    /// <summary>
    /// Keeps the buff's action (Anim) playing whenever the owner stands idle.
    /// </summary>
    public virtual void Update()
    {
        if (Anim != "null" && owner.CurrAnim == owner.idleAnim)
            owner.PlayAnim(Anim);
    }

    #region events
    public virtual NfSkill HandleSkillBegin() { return null; }
    public virtual void HandleSkillEnd(NfSkill skill, bool breakSkill) { }
    public virtual bool HandleBeHitPre(Character attacker) { return true; }
    public virtual int HandleBeHit(Character attacker, int damage, int addAnger) { return damage; }
    public virtual int HandleHitHp(Character target, int damage, int addAnger) { return damage; }
    public virtual void HandleHitEnd(Character target) { }
    public virtual int HandleAddHp(Character attacker, int hp) { return hp; }
    public virtual void HandleFriendHpChange(Character c) { }
    public virtual void HandleEnemyHpChange(Character c) { }
    public virtual void HandleEnemyDead(Character dead, Character attacker) { }
    public virtual void HandleDead() { }
    public virtual void HandleWaveAttack() { }
    public virtual void HandleFriendCastBigSkill(Character caster) { }
    public virtual void HandleDizzy() { }
    #endregion

    public void AddEvent(GameEvent.FuncNoTime f)
    {
        owner.AddEvent(f);
    }

    public void AddEvent(float time, GameEvent.Func f)
    {
        owner.AddEvent(time, f);
    }

    public void AddEvent(float time, GameEvent.Func f, int count)
    {
        owner.AddEvent(time, f, count);
    }

    /// <summary>
    /// A hit the buff deals itself, with its Sound.
    /// </summary>
    public void Hit(Character attacker, Character target, int damage, string eff)
    {
        target.BeHit(attacker, damage, eff, false, "hit", 0, Sound);
    }

    public void PlaySelfEffect()
    {
        if (effobj == null)
            effobj = owner.PlayEffect(Effect, -1f);
    }

    public void StopSelfEffect()
    {
        owner.DestroyEff(effobj);
        effobj = null;
    }

    public EffectObject PlayEffect(string eff, float time)
    {
        return owner.PlayEffect(eff, time);
    }

    /// <summary>
    /// Loads the effect at once (not in the background) at the owner; removed after time when above
    /// 0.
    /// </summary>
    public GameObject PlayEffectSync(string eff, float time)
    {
        GameObject obj = EffectMgr.Load(eff);
        obj.transform.position = owner.position;
        if (time > 0f)
            Object.Destroy(obj, time);
        return obj;
    }

    public List<Character> FindTargets()
    {
        switch (Range)
        {
            case RangeType.Target: return FindAllAttackTarget(owner);
            case RangeType.Area: return Fight.Inst.FindAllFriend(owner);
            default: return new List<Character> { owner };
        }
    }

    public List<Character> FindAllAttackTarget(Character c)
    {
        return Fight.Inst.FindAllAttackTarget(c);
    }

    /// <summary>
    /// Queues the attribute change; the battle applies it (_ChangeAttri) before the next turn.
    /// </summary>
    public void ChangeAttri(Character target)
    {
        Fight.Inst.AddBuffAttriEvent(this, target, 0);
    }

    public void RestoreChangeAttri(Character target)
    {
        Fight.Inst.AddBuffAttriEvent(this, target, 1);
    }

    /// <summary>
    /// Attri 1 ATK, 2 DEF, 3 AS, 4 max HP: TotalValue plus Percent of the base value. Each call
    /// adds once more; the restore takes back all that was added to the target.
    /// </summary>
    public void _ChangeAttri(Character target)
    {
        int[] bases = { 0, target.InitATK, target.InitDEF, target.InitAS, target.InitMaxHp };
        if (Attri < 1 || Attri >= bases.Length)
            return;
        int change;
        attriChanges.TryGetValue(target, out change);
        attriChanges[target] = change + ApplyAttri(target, (int)(TotalValue + bases[Attri] * Percent / 100f));
    }

    public void _RestoreChangeAttri(Character target)
    {
        int change;
        if (attriChanges.TryGetValue(target, out change))
        {
            ApplyAttri(target, -change);
            attriChanges.Remove(target);
        }
    }

    /// <summary>
    /// Returns what the target really gained (ATK and DEF bonuses are capped by level).
    /// </summary>
    int ApplyAttri(Character target, int v)
    {
        switch (Attri)
        {
            case 1: int atk = target.AddATK; target.AddATK = atk + v; return target.AddATK - atk;
            case 2: int def = target.AddDEF; target.AddDEF = def + v; return target.AddDEF - def;
            case 3: target.AddAS += v; return v;
            default: target.AddMaxHp += v; return v;
        }
    }

    /// <summary>
    /// The hit raised by TotalValue and Percent of itself.
    /// </summary>
    public int AddDamage(Character attacker, Character target, int damage)
    {
        return damage + (int)TotalValue + (int)(damage * Percent / 100f);
    }

    public void AddTbuff(Character target)
    {
        foreach (int b in NfSkill.ParseIds(buffdata.Tbuff))
            target.AddBuff(owner, b, lv);
    }

    public void RemoveTbuff(Character target)
    {
        foreach (int b in NfSkill.ParseIds(buffdata.Tbuff))
            target.EndBuff(b);
    }

    /// <summary>
    /// The owner casts Tskill now at its attack target.
    /// </summary>
    public NfSkill DoTskill()
    {
        return DoTskill(owner, Fight.Inst.FindAttackTarget(owner));
    }

    public NfSkill DoTskill(Character attacker, Character target)
    {
        if (Tskill == -1)
            return null;
        attacker.target = target;
        return attacker.DoSkill(Tskill, lv);
    }

    /// <summary>
    /// Queues Tskill as the owner's trigger skill.
    /// </summary>
    public void PushTskill()
    {
        owner.PushSkill(Tskill, lv);
    }

    /// <summary>
    /// Moves obj to the target at speed units a second, then calls callback.
    /// </summary>
    public void Move(Transform obj, Character target, float speed, NfSkill.MoveCallback callback)
    {
        owner.AddEvent(delegate()
        {
            Vector3 d = target.position - obj.position;
            float step = speed * Time.deltaTime;
            if (d.magnitude > step)
            {
                obj.position += d.normalized * step;
                return false;
            }
            obj.position = target.position;
            if (callback != null)
                callback();
            return true;
        });
    }

    /// <summary>
    /// Shows an aura in the HUD for the camp: one icon per buff id, and per attribute when given.
    /// </summary>
    public static void ShowBuff(CampType camp, int id, int lv, int attri)
    {
        List<ShowInfo> list = camp == CampType.Friend ? myShowBuffs : enemyShowBuffs;
        list.RemoveAll(r => r.id == id || (attri != 0 && r.attri == attri));
        ShowInfo info = new ShowInfo();
        info.id = id;
        info.lv = lv;
        info.attri = attri;
        list.Add(info);
        if (Fight.Inst != null && Fight.Inst.m_UiInGameScript != null)
            Fight.Inst.m_UiInGameScript.InitBuff();
    }

    public static void ClearAllShowBuff()
    {
        myShowBuffs.Clear();
        enemyShowBuffs.Clear();
    }
}
