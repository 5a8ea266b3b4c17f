/*
 * One row of the combo-skill list, showing a skill icon and name plus an icon for every hero or
 * pet in the combo. Each of those icons is darkened when the player doesn't own it. Create fills
 * in the data, and Start, OnEnable and Reset all lead to CheckHaveHero. CheckHaveHero reuses
 * existing hero icons by position and adds new ones only for extra entries. OnPress shows a Tip
 * for the skill icon and OnRelease closes it.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class TalsaRiaComboSkillCellScirpt : MonoBehaviour
{

    //英雄技能组合界面的cell
    public UIButton nameTipsBtn;
    public UILabel lblSkillName;
    public UISprite spSkillIcon;
    public UIGrid heroListGrid;

    private string skillName;
    private int icon;
    private List<int> heroList;
    private GameObject parent;

    private bool enableNameTips = true;
    /// <summary>
    /// The prefab cache is shared by every cell. It is loaded on the first Create and cleared
    /// whenever any cell is destroyed, so the next Create loads it again.
    /// </summary>
    private static GameObject LoadRes = null;

    /// <summary>
    /// 传入组合技能信息的构造函数
    /// </summary>
    /// <param name="parent">点击英雄后弹出英雄详情的父物体</param>
    /// <param name="heroList">组合技能英雄id列表</param>
    public static TalsaRiaComboSkillCellScirpt Create(GameObject parent, GameObject tag, string name, int skillIcon, List<int> heroList)
    {
        if (LoadRes == null)
        {
            LoadRes = TalsaRiaMgr.LoadRes("UIs/EquipList/Prefabs/ComboSkillCell");
        }
        // The new cell goes under tag; parent is kept only as the holder for detail panels opened
        // when a hero icon is touched.
        GameObject newBase = NGUITools.AddChild(tag, LoadRes);
        TalsaRiaComboSkillCellScirpt script = newBase.GetComponent<TalsaRiaComboSkillCellScirpt>();
        script.heroList = heroList;
        script.skillName = name;
        script.icon = skillIcon;
        script.parent = parent;
        return script;
    }

    void OnDestroy()
    {
        if (LoadRes != null)
            LoadRes = null;
        Tip.Close();
    }

    void OnEnable()
    {
        CheckHaveHero();
    }

    /// <summary>
    /// 检查展示的列表里的英雄owner状态并刷新
    /// </summary>
    private void CheckHaveHero()
    {
        if (heroList == null)
        {
            return;
        }

        bool haveAllHero = true;
        int heroIdIndex = 0;
        // Child i of the grid is matched to entry i of heroList; e.g. with two existing icons and
        // three ids, the first two are reused and one new icon is created and hooked to the touch
        // handler.
        List<Transform> childList = heroListGrid.GetChildList();
        foreach (int heroId in heroList)
        {
            UiSingleEuip uiSignleHero = null;
            if (heroIdIndex >= childList.Count)
            {
                uiSignleHero = UiSingleEuip.Create(heroListGrid.gameObject, heroId, 1, false, true, false);
                uiSignleHero.OnTouchItemEvent += HandleOnTouchItemEvent;
            }
            else
            {
                uiSignleHero = childList[heroIdIndex].GetComponent<UiSingleEuip>();
            }

            // Hero-type ids are checked in Bag_heroes and every other id in Bag_pets; a single
            // missing entry is enough to blacken the skill icon below.
            if (DataMgr.GetItemType(heroId) == ItemType.Hero)
            {
                if (!GameMgr.GamePlayer.Bag_heroes.ContainsKey(heroId))
                {
                    haveAllHero = false;
                    uiSignleHero.SetSpriteBalckColor();
                }
                else
                {
                    uiSignleHero.SetSpriteWhiteColor();
                }
            }
            else
            {
                if (!GameMgr.GamePlayer.Bag_pets.ContainsKey(heroId))
                {
                    haveAllHero = false;
                    uiSignleHero.SetSpriteBalckColor();
                }
                else
                {
                    uiSignleHero.SetSpriteWhiteColor();
                }
            }
            uiSignleHero.GetComponentInChildren<BoxCollider>().enabled = enableNameTips;
            ++heroIdIndex;
        }

        if (!haveAllHero)
        {
            spSkillIcon.color = Color.black;
        }
        else
        {
            spSkillIcon.color = Color.white;
        }
        heroListGrid.repositionNow = true;
    }

    /// <summary>
    /// 重置界面信息 
    /// </summary>
    public void Reset(string name, int skillIcon, List<int> showheroList, bool NameTips)
    {
        skillName = name;
        icon = skillIcon;
        heroList = showheroList;

        List<Transform> childList = heroListGrid.GetChildList();
        if (childList.Count != 0)
        {
            foreach (Transform child in childList)
            {
                // DestroyImmediate is used rather than Destroy because Refresh runs in this same
                // frame, and a deferred Destroy would leave the old icons in GetChildList to be
                // reused.
                DestroyImmediate(child.gameObject);
            }
        }

        nameTipsBtn.GetComponentInChildren<BoxCollider>().enabled = NameTips;
        enableNameTips = NameTips;
        Refresh();
    }

    /// <summary>
    /// 使用最新的信息刷新界面
    /// </summary>
    private void Refresh()
    {
        lblSkillName.text = skillName;
        // The sprite is named after the skill icon id, which OnPress parses back to an int for the
        // Tip.
        spSkillIcon.spriteName = icon.ToString();
        spSkillIcon.MakePixelPerfect();
        CheckHaveHero();
    }

    void Start()
    {
        Refresh();
        EventDelegate.Add(nameTipsBtn.onClick, () =>
        {
        });
    }


    private void HandleOnTouchItemEvent(UiSingleEuip icon, int itemId)
    {
        TalsaRiaMatrialDetailInfoPanel.CreateAddDeth(parent, itemId + 30000, 0);
    }

    public void OnPress()
    {
        Tip.Create(int.Parse(spSkillIcon.spriteName), Tip.TipType.zuheji, spSkillIcon.gameObject);
    }
    public void OnRelease()
    {

        Tip.Close();
    }

}
