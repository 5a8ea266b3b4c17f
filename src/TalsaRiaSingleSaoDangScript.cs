/*
 * Builds one row of the sweep results list from one reward JSON object: title, exp for normal
 * runs, bonus exp and coin labels, then the dropped chips, pet eggs and items. Create or
 * CreateBossFight set the row index, reward data, parent grid and type before Start runs. Start
 * places the row by the grid's cell height and calls init, which fills the labels, collects drops
 * and calls PlayAni. PlayAni sets the exp bar and hands off to ShowSingleIcons, which reveals drop
 * slots one after another through their tweens.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// One row per sweep run: exp, bonus exp and coins, then drop icons revealed one at a time. When
/// both the exp and icon steps are done, it notifies the TalsaRiaFightSweepScript above it.
/// </summary>
public class TalsaRiaSingleSaoDangScript : MonoBehaviour
{
    public UILabel[] m_rewards;
    public UISlider m_uislider;
    public GameObject[] _dropIcons;
    public UISprite[] _qualitys;
    public UILabel[] _labelnum;
    public GameObject[] _suipians;
    public GameObject[] _eggks;
    public UISprite[] _headid;
    public UILabel title_uilabel;
    /// <summary>
    /// Zero-based run index; it sets the row's y offset and the displayed run number m_i + 1.
    /// </summary>
    private int m_i;
    private JsonData m_jsdrewards;
    private GameObject _parent;
    public float speed = 5;
    private List<UiFormation.gridMgr> droprewardlist = new List<UiFormation.gridMgr>();
    public UILabel _text;
    /// <summary>
    /// Index of the next drop slot to reveal; it indexes all the parallel slot arrays (_dropIcons,
    /// _headid, _labelnum, _qualitys, _eggks, _suipians).
    /// </summary>
    private int currentShowIconIndex = 0;
    /// <summary>
    /// The parent is notified only when this flag and addItemAniOver are both true.
    /// </summary>
    private bool addExpValueProcessOver = false;
    private bool addItemAniOver = false;
    private int lv_exp;
    /// <summary>
    /// Stays invalidValue for boss-fight rows, which makes init hide the exp label.
    /// </summary>
    private int exp = DataMgr.invalidValue;
    public enum ShowType
    {
        normal,
        bossFight,
    }
    private ShowType type;

    public static TalsaRiaSingleSaoDangScript Create(GameObject scrollviewP, int i, JsonData jsd_rewards)
    {
        TalsaRiaSingleSaoDangScript gs =
            TalsaRiaMgr.LoadControl<TalsaRiaSingleSaoDangScript>(scrollviewP, "UIs/Level/prefabs/SingleSaoDangPanel");
        gs.m_i = i;
        gs.m_jsdrewards = jsd_rewards;
        gs._parent = scrollviewP;
        gs.type = ShowType.normal;
        return gs;
    }

    public static TalsaRiaSingleSaoDangScript CreateBossFight(GameObject scrollviewP, int i, JsonData jsd_rewards)
    {
        TalsaRiaSingleSaoDangScript gs =
            TalsaRiaMgr.LoadControl<TalsaRiaSingleSaoDangScript>(scrollviewP, "UIs/Level/prefabs/SingleSaoDangPanel");
        gs.m_i = i;
        gs.m_jsdrewards = jsd_rewards;
        gs._parent = scrollviewP;
        gs.type = ShowType.bossFight;
        return gs;
    }
    // Use this for initialization
    void Start()
    {
        foreach (var icon in _dropIcons)
        {
            icon.gameObject.SetActive(false);
        }
        // Rows stack downward: m_i 2 with a cellHeight of 100 gives y -200. _parent must carry a
        // UIGrid.
        transform.localPosition = new Vector3(0, -(m_i * _parent.GetComponent<UIGrid>().cellHeight), 0);
        // With both components off, the row neither takes clicks nor drags the scroll view.
        GetComponent<BoxCollider>().enabled = false;
        GetComponent<UIDragScrollView>().enabled = false;
        init();
    }

    private void init()
    {
        if (type == ShowType.normal)
        {
            title_uilabel.text = string.Format(DataMgr.GetString(5712), m_i + 1);
            exp = (int)m_jsdrewards["dropplayerexp"];
            // Falls back to 1 when the grade lookup is not positive, so the bar fraction in
            // PlayAni never divides by zero for normal rows.
            lv_exp = DataMgr.GetPlayGrade(GameMgr.GamePlayer.LV) > 0 ? DataMgr.GetPlayGrade(GameMgr.GamePlayer.LV) : 1;
        }
        else
        {
            title_uilabel.text = DataMgr.GetString(5789);
            // Boss rows hide the container two levels above the exp label.
            m_rewards[0].transform.parent.transform.parent.gameObject.SetActive(false);
        }

        if (exp != DataMgr.invalidValue)
        {
            m_rewards[0].gameObject.SetActive(true);
            m_rewards[0].text = exp.ToString();
        }
        else
        {
            m_rewards[0].gameObject.SetActive(false);
        }
        // Bonus exp and coins are optional; each label shows only when its key is present.
        if (m_jsdrewards.ContainsKey("dropaddexp"))
        {
            m_rewards[1].gameObject.SetActive(true);
            m_rewards[1].text = m_jsdrewards["dropaddexp"].ToString();
        }
        else
        {
            m_rewards[1].gameObject.SetActive(false);
        }
        if (m_jsdrewards.ContainsKey("dropgamecoin"))
        {
            m_rewards[2].gameObject.SetActive(true);
            m_rewards[2].text = m_jsdrewards["dropgamecoin"].ToString();
        }
        else
        {
            m_rewards[2].gameObject.SetActive(false);
        }
        // Drops enter the list, and so are revealed, in the order chips, pet eggs, items.
        if (m_jsdrewards.ContainsKey("chip"))
        {
            JsonData itemarray1 = m_jsdrewards["chip"];
            addDrops(itemarray1);
        }
        if (m_jsdrewards.ContainsKey("petegg"))
        {
            JsonData itemarray2 = m_jsdrewards["petegg"];
            addDrops(itemarray2);
        }
        if (m_jsdrewards.ContainsKey("item"))
        {
            JsonData itemarray3 = m_jsdrewards["item"];
            addDrops(itemarray3);
        }
        PlayAni();
    }

    void SetChildState(bool active)
    {
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            Transform child = gameObject.transform.GetChild(i);
            child.gameObject.SetActive(active);
        }
    }
    void PlayAni()
    {
        // The bar shows current exp as a fraction of the level's requirement, e.g. 300 of 1200
        // gives 0.25. The exp step counts as done at once.
        m_uislider.value = (float)GameMgr.GamePlayer.EXP / (float)lv_exp;
        addExpValueProcessOver = true;
        ShowSingleIcons();
    }

    void addDrops(JsonData jsd_drop)
    {
        // Each entry needs id and num. Values go through ToString and int.Parse, so a non-integer
        // value throws FormatException.
        for (int i = 0; i < jsd_drop.Count; i++)
        {
            UiFormation.gridMgr grid = new UiFormation.gridMgr();
            grid.roleId = int.Parse(jsd_drop[i]["id"].ToString());
            grid.countOrSLv = int.Parse(jsd_drop[i]["num"].ToString());
            droprewardlist.Add(grid);
        }
    }

    void ShowSingleIcons()
    {
        // The _text label shows only for a row with no drops.
        if (droprewardlist.Count == 0)
        {
            _text.gameObject.SetActive(true);
        }
        else
        {
            _text.gameObject.SetActive(false);
        }

        // Each drop uses the slot with the same index in every parallel array.
        if (currentShowIconIndex < droprewardlist.Count)
        {
            var icon = _dropIcons[currentShowIconIndex];
            icon.transform.localPosition = new Vector3(icon.transform.localPosition.x, icon.transform.localPosition.y, -2000);
            icon.SetActive(true);
            UiFormation.gridMgr grid = droprewardlist[currentShowIconIndex];
            IconData id = Helper.GetIconSprite(DataMgr.GetIcon(grid.roleId));
            _headid[currentShowIconIndex].atlas = id.atlas;
            _headid[currentShowIconIndex].spriteName = id.name;
            _labelnum[currentShowIconIndex].text = grid.countOrSLv.ToString();
            _qualitys[currentShowIconIndex].spriteName = DataMgr.GetQuality(grid.roleId);
            // The count label shows only for quantities above 1.
            _labelnum[currentShowIconIndex].gameObject.SetActive((grid.countOrSLv > 1));
            // Egg and chip badges are turned on for those types; materials and other types get no
            // badge.
            switch (DataMgr.GetItemType(grid.roleId))
            {
                case ItemType.Egg:
                    _eggks[currentShowIconIndex].SetActive(true);
                    break;
                case ItemType.SuiPian:
                    _suipians[currentShowIconIndex].SetActive(true);
                    break;
                case ItemType.Material:
                    break;
            }

            var tween = icon.GetComponent<TweenPosition>();
            // The sequence advances when the tween finishes. An Invoke 0.1 s after the tween
            // duration acts as a fallback in case onFinished does not fire.
            EventDelegate.Add(tween.onFinished, ShowSingleIconsOver);
            Invoke("DelayCallOver", tween.duration + 0.1f);
            tween.PlayForward();
            var tweens= icon.GetComponent<TweenScale>();
            tweens.PlayForward();
        }
        else
        {
            // Reached once the index passes the last drop, or at once when there are none;
            // CheckedAniIsOver then notifies the parent.
            addItemAniOver = true;
            CheckedAniIsOver();
        }
    }

    void DelayCallOver()
    {
        ShowSingleIconsOver();
    }

    void ShowSingleIconsOver()
    {
        // Cancelling the pending fallback and removing the handler keep a second call from
        // advancing the index twice for one icon.
        CancelInvoke("DelayCallOver");
        var tween = _dropIcons[currentShowIconIndex].GetComponent<TweenPosition>();
        EventDelegate.Remove(tween.onFinished, ShowSingleIconsOver);
        // With 2 drops, slot 0 is shown and finishes (index 1), then slot 1 is shown and finishes
        // (index 2), which ends the sequence.
        currentShowIconIndex++;
        ShowSingleIcons();
    }


    void showIcons()
    {
        for (int i = 0; i < droprewardlist.Count && i < _dropIcons.Length; i++)
        {
            _dropIcons[i].SetActive(true);
            _headid[i].spriteName = DataMgr.GetIcon(droprewardlist[i].roleId);
            _labelnum[i].text = droprewardlist[i].countOrSLv.ToString();
            if (droprewardlist[i].countOrSLv > 1)
            {
                _labelnum[i].enabled = true;
            }
            _qualitys[i].spriteName = DataMgr.GetQuality(droprewardlist[i].roleId);
            switch (DataMgr.GetItemType(droprewardlist[i].roleId))
            {
                case ItemType.Egg:
                    _eggks[i].SetActive(true);
                    break;
                case ItemType.SuiPian:
                    _suipians[i].SetActive(true);
                    break;
                case ItemType.Material:
                    break;
            }
        }
    }

    public void refesh()
    {
        // Resets the UIScrollView found two levels above the grid.
        _parent.transform.parent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }
    void CheckedAniIsOver()
    {
        if (addExpValueProcessOver == true && addItemAniOver == true)
        {
            // The sweep script must be an ancestor of _parent.
            _parent.GetComponentInParent<TalsaRiaFightSweepScript>().OnAddCellOver();
        }
    }

    IEnumerator PlayExpAction(int _exp)
    {
        float count = 10.0f;
        float addValue = (_exp / 100.0f) * count < 1 ? 1.0f : (_exp / 100.0f) * count;
        if (addValue <= 1.0f)
        {
            addValue = 1.0f;
        }
        int nAddValue = 0;
        int showCount = 0;
        yield return new WaitForSeconds(0.1f);
        while (true)
        {
            yield return new WaitForFixedUpdate();
            nAddValue += (int)addValue;
            GameMgr.GamePlayer.EXP += (int)addValue;
            int total = DataMgr.GetPlayGrade(GameMgr.GamePlayer.LV);
            if (GameMgr.GamePlayer.EXP >= total)
            {
                GameMgr.GamePlayer.LV++;
                GameMgr.GamePlayer.EXP -= total;
                m_uislider.value = 1;
            }
            else
            {
                m_uislider.value = (float)GameMgr.GamePlayer.EXP / (float)DataMgr.GetPlayGrade(GameMgr.GamePlayer.LV);
            }
            showCount++;
            if (nAddValue >= _exp || showCount == 10)
            {
                break;
            }
        }
        yield return new WaitForSeconds(0.2f);
        addExpValueProcessOver = true;
        //显示獲得道具圖標
        ShowSingleIcons();
    }


}
