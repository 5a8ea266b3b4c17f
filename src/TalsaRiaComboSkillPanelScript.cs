/*
 * Lists every hero combo skill. Start scans hero data for entries that have a combo and builds one
 * row per entry with the skill name, the skill id as icon and the heroes involved. It then sorts
 * the rows by how many heroes they hold and creates a cell for each in the grid. The panel opens
 * either embedded under a given object or as a window, and the static inst points at the live
 * instance from Start until it is destroyed.
 */
using UnityEngine;
using LitJson;
using System;
using System.Collections.Generic;

public class TalsaRiaComboSkillPanelScript : MonoBehaviour
{

    public enum ShowState
    {
        control,
        windows
    }

    //主界面的按钮
    public UIButton closeBtn;
    public UIGrid gridlist;
    public UIScrollView scrollViewlist;

    private GameObject parentObj;

    public ShowState showState;

    public static TalsaRiaComboSkillPanelScript inst = null;

    private class heroViewInfo
    {
        public string skillName;
        public int skillIconId;
        public List<int> heroIdList = new List<int>();
    }
    private List<heroViewInfo> showList = new List<heroViewInfo>();

    public static TalsaRiaComboSkillPanelScript CreateWithCloseLastCall(GameObject tag)
    {
        TalsaRiaComboSkillPanelScript scirpt = Create(null);
        // The given object is hidden while this window is open and shown again in OnDestroy.
        tag.SetActive(false);
        scirpt.parentObj = tag;
        // The scroll view's own panel is set one above the window's panel, 11 over 10, so the list
        // draws above the rest of the window.
        scirpt.GetComponent<UIPanel>().depth = 10;
        scirpt.GetComponentInChildren<UIScrollView>().GetComponent<UIPanel>().depth = scirpt.GetComponent<UIPanel>().depth + 1;

        return scirpt;
    }

    public static TalsaRiaComboSkillPanelScript Create(GameObject tag)
    {
        TalsaRiaComboSkillPanelScript scirpt = null;
        string url = "UIs/EquipList/Prefabs/CombSkill";
        if (tag != null)
        {
            scirpt = TalsaRiaMgr.LoadControl<TalsaRiaComboSkillPanelScript>(tag, url);
            scirpt.showState = ShowState.control;
        }
        else
        {
            scirpt = TalsaRiaMgr.CreateWindow<TalsaRiaComboSkillPanelScript>(url);
            scirpt.showState = ShowState.windows;
        }
        return scirpt;
    }

    public void SetShow(bool show)
    {
        // Only a window toggles itself; an embedded control ignores the call.
        if (showState == ShowState.windows)
        {
            gameObject.SetActive(show);
        }
    }

    void OnDestroy()
    {
        inst = null;
        if (parentObj != null)
        {
            parentObj.SetActive(true);
        }
    }

    void Start()
    {
        inst = this;
        EventDelegate.Add(closeBtn.onClick, () =>
        {
            Destroy(gameObject);
        });

        foreach (HeroData hd in DataMgr.heroDatas.Values)
        {
            //超过3000的是测试用的英雄数量，不再遍历下去了
            if (hd.ID > 3000)
            {
                // This ends the whole scan, not just this entry, so nothing enumerated after the
                // first ID over 3000 is looked at.
                break;
            }

            // IDs 1900 to 1998 are skipped.
            if ((hd.ID >= 1900 && hd.ID < 1999))
                continue;

            if (!string.IsNullOrEmpty(hd.Combo) && hd.Combo != "null")//找英雄有组合的条目
            {
                heroViewInfo viewInfo = new heroViewInfo();
                // The first element of ComboSkill is taken as the skill id, and its level-1 data
                // supplies the name.
                JsonData[] jsTemp = JsonMapper.ToObject<JsonData[]>(hd.ComboSkill);
                int skillId = (int)jsTemp[0];
                SkillData skillInfo = DataMgr.GetSkill(skillId, 1);
                viewInfo.skillName = skillInfo.Name;
                viewInfo.skillIconId = (int)skillId;
                // The row's hero list is this hero followed by the ids in Combo, e.g. hero 1001
                // with Combo "[1002,1003]" gives [1001,1002,1003].
                viewInfo.heroIdList.Add(hd.ID);//添加组合技能的主英雄

                JsonData[] js = JsonMapper.ToObject<JsonData[]>(hd.Combo);
                for (int i = 0; i < js.Length; ++i)
                {
                    viewInfo.heroIdList.Add((int)js[i]);//将英雄id列表添加到显示里
                }
                showList.Add(viewInfo);
            }
        }

        //列表排序
        showList.Sort((heroViewInfo befor, heroViewInfo after) =>
        {
            // Rows are sorted ascending by hero count, so two-hero combos come before three-hero
            // ones; rows with equal counts have no guaranteed order.
            if (befor.heroIdList.Count < after.heroIdList.Count)
            {
                return -1;
            }
            else if (befor.heroIdList.Count == after.heroIdList.Count)
            {
                return 0;
            }

            return 1;
        });

        //生成显示
        foreach (heroViewInfo info in showList)
        {
            //添加英雄组合技能cell
            TalsaRiaComboSkillCellScirpt.Create(this.gameObject, gridlist.gameObject, info.skillName, info.skillIconId, info.heroIdList);
        }

        gridlist.repositionNow = true;
        scrollViewlist.ResetPosition();
    }
}
