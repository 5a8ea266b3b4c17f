using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle HUD. One head per visible friend shows its HP and anger; clicking a head casts that
/// hero's big skill when its anger is full. The combo button casts a ready combo skill, the auto
/// button lets the heroes cast by themselves (always on where Fight.IsLockAutoFight), and the HUD
/// shows the round, the chests dropped, the aura icons of both sides and their tips.
/// </summary>
public class UiInGame : MonoBehaviour
{
    public GameObject skillTip;
    public GameObject skillTip2;
    public UILabel skillTipLabel;
    public UILabel skillTipLabel2;
    public UILabel roundLabel;
    public UILabel dropLabel;
    public UIButton autoBtn;
    public GameObject autoOn;
    public UIButton comboBtn;
    public UISlider comboSlider;
    public UIButton resetCameraBtn;
    public UIGrid headGrid;
    public GameObject headPrefab;
    public GameObject hpPrefab;
    public GameObject angerPrefab;
    public UIGrid myBuffGrid;
    public UIGrid enemyBuffGrid;
    public GameObject buffPrefab;

    [HideInInspector]
    public bool isCanClickSkill;
    [HideInInspector]
    public bool isInAutoFight;

    class Head
    {
        public Character chara;
        public UiHeroIcon icon;
        public UISlider hp;
        public UISlider anger;
    }

    List<Head> heads = new List<Head>();
    List<GameObject> buffIcons = new List<GameObject>();
    Fight fight;

    public void initAndAwake(Fight f)
    {
        fight = f;
        skillTip.SetActive(false);
        skillTip2.SetActive(false);
        resetCameraBtn.gameObject.SetActive(false);
        isInAutoFight = IsLockAutoFight();
        autoOn.SetActive(isInAutoFight);
        HandleDrop(0);
        EventDelegate.Add(autoBtn.onClick, OnClickAuto);
        EventDelegate.Add(comboBtn.onClick, _UseComboSkill);
        EventDelegate.Add(resetCameraBtn.onClick, OnClickResetCamera);
    }

    /// <summary>
    /// The friend team is in place.
    /// </summary>
    public void StartHandle()
    {
        RefreshHeaders();
        UpdateComboAnger();
    }

    /// <summary>
    /// Builds the heads again from the visible friends, e.g. after a hidden NPC joins.
    /// </summary>
    public void RefreshHeaders()
    {
        foreach (Head h in heads)
            Destroy(h.icon.gameObject);
        heads.Clear();

        foreach (Character c in fight.teams[(int)CampType.Friend])
        {
            if (!c.visible)
                continue;
            Head h = new Head();
            h.chara = c;
            h.icon = Helper.AddChild<UiHeroIcon>(headGrid.gameObject, headPrefab);
            h.icon.heroId = c.id;
            h.icon.gameObject.name = c.id.ToString();
            h.hp = Helper.AddChild<UISlider>(h.icon.gameObject, hpPrefab);
            h.anger = Helper.AddChild<UISlider>(h.icon.gameObject, angerPrefab);
            EventDelegate.Add(h.icon.GetComponent<UIButton>().onClick, () => OnClickHead(h));
            heads.Add(h);
            UpdateFriendAnger(c);
        }
        headGrid.Reposition();
        UpdateFriendHp();
    }

    void OnClickHead(Head h)
    {
        if (isCanClickSkill && !IsLockAutoFight())
            h.chara.PushBigSkill();
    }

    void OnClickAuto()
    {
        if (IsLockAutoFight())
            return;
        isInAutoFight = !isInAutoFight;
        autoOn.SetActive(isInAutoFight);
    }

    void OnClickResetCamera()
    {
        fight.ResetCamera();
        resetCameraBtn.gameObject.SetActive(false);
    }

    public void ShowResetCamera()
    {
        resetCameraBtn.gameObject.SetActive(true);
    }

    public void UpdateFriendHp()
    {
        foreach (Head h in heads)
            h.hp.value = (float)h.chara.HP / h.chara.MaxHp;
    }

    public void UpdateFriendAnger(Character c)
    {
        Head h = heads.Find(r => r.chara == c);
        if (h != null)
            h.anger.value = (float)c.Anger / c.MaxAnger;
    }

    /// <summary>
    /// Fight.AddBigSkill empties a hero's anger through the HUD.
    /// </summary>
    public void ClearAnger(Character c)
    {
        c.Anger = 0;
    }

    public void ClearComboAnger(Character c)
    {
        UpdateComboAnger();
    }

    /// <summary>
    /// The combo bar shows the fullest combo charge among friends with a combo; the button shows
    /// only when one has a combo and works when one can cast it.
    /// </summary>
    public void UpdateComboAnger()
    {
        float best = 0f;
        bool hasCombo = false;
        bool ready = false;
        foreach (Character c in fight.teams[(int)CampType.Friend])
        {
            if (!c.HasComboSkill())
                continue;
            hasCombo = true;
            best = Mathf.Max(best, (float)c.ComboAnger / c.ComboMaxAnger);
            ready |= c.CanUseComboSkill();
        }
        comboBtn.gameObject.SetActive(hasCombo);
        comboSlider.value = best;
        comboBtn.isEnabled = ready;
    }

    public void _UseComboSkill()
    {
        if (!isCanClickSkill)
            return;
        foreach (Character c in fight.teams[(int)CampType.Friend])
        {
            if (!c.isMercenary && c.PushComboSkill())
                return;
        }
    }

    public bool IsLockAutoFight()
    {
        return Fight.IsLockAutoFight();
    }

    public bool CanAutoUseSkill()
    {
        return isInAutoFight || IsLockAutoFight();
    }

    public void AutoUseComboSkill()
    {
        AutoUse(true);
    }

    public void AutoUseBigSkill()
    {
        AutoUse(false);
    }

    void AutoUse(bool combo)
    {
        if (!CanAutoUseSkill())
            return;
        foreach (Character c in fight.teams[(int)CampType.Friend])
        {
            if (c.isMercenary)
                continue;
            if (combo)
                c.PushComboSkill();
            else
                c.PushBigSkill();
        }
    }

    public void SetRounds(int curr, int total)
    {
        roundLabel.text = curr + "/" + total;
    }

    public void HandleDrop(int num)
    {
        dropLabel.text = num.ToString();
    }

    /// <summary>
    /// Builds the aura icons of both sides again from NfBuff's shown lists.
    /// </summary>
    public void InitBuff()
    {
        foreach (GameObject o in buffIcons)
            Destroy(o);
        buffIcons.Clear();
        ShowBuffs(myBuffGrid, NfBuff.myShowBuffs, true);
        ShowBuffs(enemyBuffGrid, NfBuff.enemyShowBuffs, false);
    }

    void ShowBuffs(UIGrid grid, List<NfBuff.ShowInfo> infos, bool isMyBuff)
    {
        foreach (NfBuff.ShowInfo info in infos)
        {
            ZhanChangBuff b = Helper.AddChild<ZhanChangBuff>(grid.gameObject, buffPrefab);
            b.ingame = this;
            b.buffId = info.id;
            b.buffLv = info.lv;
            b.isMyBuff = isMyBuff;
            buffIcons.Add(b.gameObject);
        }
        grid.Reposition();
    }
}
