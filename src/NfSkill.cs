using System.Collections.Generic;
using System.Globalization;
using LitJson;
using UnityEngine;

/// <summary>
/// One cast of a skill-table row. Func names a subclass; an unknown Func plays this plain form:
/// run in (AtkC 1), sing for SingTime, fire, hit the targets at each HitTime (or when the bullet
/// lands), add Buff to the hit targets and Tbuff to the caster, chain Tskill, run back, end.
/// </summary>
public class NfSkill
{
    public const float ATT_ADD_FACTOR = 0.01f;
    public const float ATT_DEC_FACTOR = 0.01f;
    const float CRIT_FACTOR = 1.5f;

    public delegate void MoveCallback();

    public enum SkillType
    {
        NormalSkill,
        TriggerSkill,
        BigSkill,
        ComboSkill,
    }

    /// <summary>
    /// First element of Damage: the caster's stat that basePercent scales.
    /// </summary>
    public enum SkillDamageType
    {
        ATK = 0,
        WIS = 1,
        MaxHp = 2,
    }

    /// <summary>
    /// First element of each Tdam entry: extra damage (base + perValue x hit), a share of the
    /// target's max HP, or life drained back to the caster.
    /// </summary>
    public enum TDamageType
    {
        Damage = 0,
        HpPer = 1,
        XiXue = 2,
    }

    public class TDamage
    {
        public TDamageType tdamType;
        public float tdamBaseValue;
        public float tdamPerValue;
    }

    enum Step
    {
        Move,
        Sing,
        Fire,
        Back,
    }

    public int id;
    public int lv;
    public bool enabled;
    public bool hit;
    public SkillType skillType;
    public Character attacker;
    public SkillData data;

    protected SkillDamageType damageType;
    protected float damage;
    protected float basePer;

    List<Character> targets = new List<Character>();
    bool moved;
    float[] hitTimes;
    List<EffectObject> effs = new List<EffectObject>();
    List<TDamage> tdams = new List<TDamage>();
    float[] trans = new float[0];
    Step step;
    float time;
    float fireLength;
    int hitIdx;
    int flying;

    public void Init(Character attacker, SkillData data, int id, int lv)
    {
        this.attacker = attacker;
        this.data = data;
        this.id = id;
        this.lv = lv;

        // Damage is [damageType, base, basePercent]; base grows by GrowDamage per skill level.
        float[] d = ParseFloats(data.Damage);
        if (d.Length >= 3)
        {
            damageType = (SkillDamageType)(int)d[0];
            damage = d[1] + lv * data.GrowDamage;
            basePer = d[2];
        }

        // Tdam is [[type, base, perLv, pct?], ...] or [type, base, pct?] growing by Tgdam, both
        // with the hero level, as Character.GetCastSkillMaxDamage reads it.
        if (data.Tdam.StartsWith("[["))
        {
            foreach (float[] t in JsonMapper.ToObject<float[][]>(data.Tdam))
            {
                if (t.Length >= 3)
                    AddTdamData(t[0], t[1] + attacker.lv * t[2], t.Length > 3 ? t[3] : 0f);
            }
        }
        else if (data.Tdam.StartsWith("["))
        {
            float[] t = ParseFloats(data.Tdam);
            AddTdamData(t[0], t[1] + attacker.lv * data.Tgdam, t.Length > 2 ? t[2] : 0f);
        }

        // DamageTran holds a factor per hit, flat or as [x, factor] pairs.
        if (data.DamageTran.StartsWith("[["))
            trans = System.Array.ConvertAll(JsonMapper.ToObject<float[][]>(data.DamageTran), r => r[1]);
        else
            trans = ParseFloats(data.DamageTran);

        hitTimes = ParseFloats(data.HitTime);
        if (hitTimes.Length == 0)
            hitTimes = new float[] { 0f };
    }

    void AddTdamData(float type, float baseValue, float perValue)
    {
        TDamage t = new TDamage();
        t.tdamType = (TDamageType)(int)type;
        t.tdamBaseValue = baseValue;
        t.tdamPerValue = perValue;
        tdams.Add(t);
    }

    public void Start(NfSkill preSkill)
    {
        // A chained skill starts where the skill before it left the caster.
        if (preSkill != null)
            moved = preSkill.moved;
        enabled = true;
        OnSkillBegin();
    }

    protected virtual void OnSkillBegin()
    {
        targets = FindTargets();
        if (targets.Count == 0)
        {
            End();
            return;
        }

        if (skillType == SkillType.BigSkill)
        {
            Fight.Inst.SetBigSkillLight(attacker);
            if (attacker.camp == CampType.Friend)
                BigSkillAnim.Create(attacker.id);
        }

        Character t = targets[0];
        if (t != attacker)
            attacker.LookAt(t);

        // Melee skills run up to the front of the first target, once per chain.
        if (data.AtkC == 1 && !moved && t.camp != attacker.camp)
        {
            moved = true;
            step = Step.Move;
            attacker.MoveTo(t.position + t.direction * (t.radius + attacker.radius), "run",
                attacker.moveSpeed, attacker.moveAnimSpeed, Sing);
        }
        else
        {
            Sing();
        }
    }

    /// <summary>
    /// Range: 0 the attack target, 1 every enemy, 2 the cross around the target, 3 the target's row,
    /// 4 its column, 5 the caster, 6 every living friend. MaxNum caps the count when above 0.
    /// </summary>
    protected virtual List<Character> FindTargets()
    {
        Fight f = Fight.Inst;
        List<Character> list = new List<Character>();
        if (data.Range == 5)
        {
            list.Add(attacker);
            return list;
        }
        if (data.Range == 6)
            return f.FindAllFriend(attacker);

        Character t = attacker.target;
        if (t == null || !t.CanBeAtk || t.camp == attacker.camp)
            t = attacker.target = f.FindAttackTarget(attacker);
        if (t == null)
            return list;

        switch (data.Range)
        {
            case 1: list = f.FindAllAttackTarget(attacker); break;
            case 2: list = f.FindAOE_5Targets(t.camp, t.slot); break;
            case 3: list = f.FindRowTargets(t, data.MaxNum); break;
            case 4: list = f.FindColumnTargets(t, data.MaxNum); break;
            default: list.Add(t); break;
        }
        // The attack target leads, so the run-in goes to it.
        if (list.Remove(t))
            list.Insert(0, t);
        if (data.MaxNum > 0 && list.Count > data.MaxNum)
            list.RemoveRange(data.MaxNum, list.Count - data.MaxNum);
        return list;
    }

    void Sing()
    {
        step = Step.Sing;
        time = 0f;
        if (data.SingTime > 0f)
        {
            attacker.PlayAnim(data.SingAnim);
            PlaySelf(data.SingEffect);
        }
    }

    void Fire()
    {
        step = Step.Fire;
        time = 0f;
        fireLength = Mathf.Max(attacker.PlayAnim(data.FireAnim), data.Time);
        PlaySelf(data.FireEffect);
        foreach (int b in ParseIds(data.Tbuff))
            attacker.AddBuff(attacker, b, lv);
    }

    public void Update()
    {
        time += Time.deltaTime;
        if (step == Step.Sing && time >= data.SingTime)
        {
            Fire();
        }
        else if (step == Step.Fire)
        {
            while (enabled && hitIdx < hitTimes.Length && time >= hitTimes[hitIdx])
            {
                foreach (Character t in targets)
                    Launch(t, hitIdx);
                hitIdx++;
            }
            if (enabled && hitIdx >= hitTimes.Length && flying == 0 && time >= fireLength)
                Finish();
        }
        else if (step == Step.Back && !attacker.isMove)
        {
            End();
        }
    }

    /// <summary>
    /// BulletSpeed is a speed or [speed, gravity]; the bullet flies from FireBone and hits on
    /// arrival.
    /// </summary>
    void Launch(Character t, int k)
    {
        if (data.BulletModel == "null")
        {
            HitOne(t, k);
            return;
        }

        float[] speed = ParseFloats(data.BulletSpeed);
        GameObject bullet = EffectMgr.Load(data.BulletModel);
        GameObject bone = attacker.FindBone(data.FireBone);
        bullet.transform.position = bone != null ? bone.transform.position : attacker.position;
        flying++;
        attacker.MoveBullet(bullet.transform, t.position, speed[0], speed.Length > 1 ? speed[1] : 0f, delegate()
        {
            flying--;
            Object.Destroy(bullet);
            if (enabled)
                HitOne(t, k);
        }, null, null);
    }

    void HitOne(Character t, int k)
    {
        if (HitTarget(t, k) && k == hitTimes.Length - 1)
        {
            foreach (int b in ParseIds(data.Buff))
                t.AddBuff(attacker, b, lv);
        }
    }

    /// <summary>
    /// One hit on one target. The target's buffs may refuse it (HandleBeHitPre), then it may be
    /// dodged (AVD - HITR percent) and may crit (CRI + skill CRI + CRIRate percent). Returns whether
    /// it landed.
    /// </summary>
    protected virtual bool HitTarget(Character t, int k)
    {
        if (!t.CanBeAtk)
            return false;
        foreach (NfBuff buff in t.Buffs)
        {
            if (buff.enabled && !buff.HandleBeHitPre(attacker))
                return false;
        }
        if (attacker.Rand(0, 101) < t.AVD - attacker.HITR)
        {
            t.ShowDodge();
            t.Dodge();
            return false;
        }
        bool crit = attacker.Rand(0, 101) < attacker.CRI + data.CRI + attacker.CRIRate && !t.IsAntiCrit;
        int r = CalcHit(attacker, t, k, false);
        if (crit)
            r = (int)(r * CRIT_FACTOR);
        PlaySelf(data.HitSelfEffect);
        t.BeHit(attacker, r, data.HitEffect, crit, data.HitAnim, data.HitAnger, data.HitSound);
        return true;
    }

    /// <summary>
    /// The caster's stat through basePercent, this hit's DamageTran factor, defence, the attribute
    /// relation, flat bonuses and the extra typed damage. calcOnly only estimates.
    /// </summary>
    int CalcHit(Character from, Character t, int k, bool calcOnly)
    {
        float attack = CalcDamage(damageType, from, basePer, damage) * Tran(k);
        int r = Mathf.Max(1, (int)(DamageFunc(attack, t.DEF, from.ArmorPenetration) * AttriFactor(from, t)));
        r = Mathf.Max(1, r + from.ExtraDamage - t.DecreaseDamage);
        int extra = 0;
        foreach (TDamage d in tdams)
            extra += AddTdam(from, t, r, calcOnly, d.tdamBaseValue, d.tdamPerValue, d.tdamType);
        return r + extra;
    }

    protected float Tran(int k)
    {
        // Hits past the last factor keep the last one.
        return trans.Length == 0 ? 1f : trans[Mathf.Min(k, trans.Length - 1)];
    }

    void Finish()
    {
        if (hit)
            attacker.AddAnger(data.SelfAnger);
        // A chained Tskill takes over where this one stands; otherwise a melee caster runs back.
        if (DoTskill() == null && moved)
        {
            step = Step.Back;
            attacker.MoveBack();
        }
        else
        {
            End();
        }
    }

    /// <summary>
    /// Casts Tskill now (-1: none) as a skill following this one.
    /// </summary>
    public NfSkill DoTskill()
    {
        if (data.Tskill == -1)
            return null;
        return attacker.DoSkill(data.Tskill, lv, this);
    }

    public virtual int GetMaxDamage(Character ch, Character target)
    {
        int sum = 0;
        for (int k = 0; k < hitTimes.Length; k++)
            sum += CalcHit(ch, target, k, true);
        return sum;
    }

    public void End()
    {
        Stop(false);
    }

    public void Break()
    {
        Stop(true);
    }

    /// <summary>
    /// A broken skill only clears up; an ended one runs OnSkillEnd. The caster then learns of it.
    /// </summary>
    void Stop(bool breakSkill)
    {
        if (!enabled)
            return;
        enabled = false;
        if (breakSkill)
            DestroyAll();
        else
            OnSkillEnd();
        attacker.EndSkill(this, breakSkill);
    }

    protected virtual void OnSkillEnd()
    {
        DestroyAll();
    }

    /// <summary>
    /// Clears what the cast left behind: its effects and, for a big skill, the dimmed lights.
    /// </summary>
    protected void DestroyAll()
    {
        DestroyAllEff();
        if (skillType == SkillType.BigSkill)
            Fight.Inst.RestoreCameraParam();
    }

    public void DestroyAllEff()
    {
        foreach (EffectObject e in effs)
            attacker.DestroyEff(e);
        effs.Clear();
    }

    void PlaySelf(string eff)
    {
        EffectObject e = attacker.PlayEffect(eff, -1f);
        if (e != null)
            effs.Add(e);
    }

    /// <summary>
    /// Character.PlayAnim hands over the clip it starts: the sing clip sounds SingSound and the fire
    /// clip FireSound.
    /// </summary>
    public void PlaySound(string anim)
    {
        if (anim == data.SingAnim)
            attacker.PlaySound(data.SingSound);
        else if (anim == data.FireAnim)
            attacker.PlaySound(data.FireSound);
    }

    public static float CalcDamage(SkillDamageType type, Character attacker, float base_per, float damage)
    {
        switch (type)
        {
            case SkillDamageType.WIS: return attacker.WIS * base_per + damage;
            case SkillDamageType.MaxHp: return attacker.MaxHp * base_per + damage;
            default: return attacker.ATK * base_per + damage;
        }
    }

    /// <summary>
    /// Defence (less the penetrated share) weighs against the attack: attack^2 / (attack + def).
    /// </summary>
    public static float DamageFunc(float attack, int def, float armorPenetration)
    {
        if (attack <= 0f)
            return 0f;
        return attack * attack / (attack + def * (1f - armorPenetration));
    }

    /// <summary>
    /// The extra typed damage of one hit of damage. XiXue heals the attacker (unless calcOnly) and
    /// adds no damage.
    /// </summary>
    public static int AddTdam(Character attacker, Character target, int damage, bool calcOnly,
        float baseValue, float perValue, TDamageType type)
    {
        switch (type)
        {
            case TDamageType.HpPer:
                return (int)(baseValue + target.MaxHp * perValue);
            case TDamageType.XiXue:
                if (!calcOnly)
                    attacker.AddHp(attacker, (int)(baseValue + damage * perValue), null);
                return 0;
            default:
                return (int)(baseValue + damage * perValue);
        }
    }

    /// <summary>
    /// Attribute relation as Character.GetCastSkillMaxDamage weighs it.
    /// </summary>
    static float AttriFactor(Character from, Character t)
    {
        int relation = from.ATTRIBUTE - t.ATTRIBUTE;
        float f = 0f;
        if (relation == -1 || relation == 3)
            f = 1 + from.AttriValue * ATT_ADD_FACTOR;
        else if (relation == 1 || relation == -3)
            f = 1 - t.AttriValue * ATT_DEC_FACTOR;
        return f <= 0f ? 1f : f;
    }

    /// <summary>
    /// A table number or number array; "null" gives none.
    /// </summary>
    internal static float[] ParseFloats(string s)
    {
        if (string.IsNullOrEmpty(s) || s == "null")
            return new float[0];
        if (s[0] == '[')
            return JsonMapper.ToObject<float[]>(s);
        return new float[] { float.Parse(s, CultureInfo.InvariantCulture) };
    }

    /// <summary>
    /// A table id or id array; "null" and -1 give none.
    /// </summary>
    internal static int[] ParseIds(string s)
    {
        if (string.IsNullOrEmpty(s) || s == "null" || s == "-1")
            return new int[0];
        if (s[0] == '[')
            return JsonMapper.ToObject<int[]>(s);
        return new int[] { int.Parse(s) };
    }
}
