/*
 * Builds a pop-up about one hero: its combo skill, its bond list and its strengthening-level
 * bonuses. Create instantiates the prefab under a parent, assigns the hero and fills the skill
 * section. Start then sets titles, fills all three sections and lays out the grids 0.1 seconds
 * later. Awake clears the placeholder children of both grids during instantiation, before the hero
 * is set. All text comes from localized format templates that wrap names and descriptions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

using SLua;

public class QianNengShuoMingScript : MonoBehaviour
{
    public UILabel title;

    public UILabel combinationTitleStr;
    public UiHeroIcon heroSp;

    public UISprite skillIcon;
    public UILabel skillName;
    public UILabel heroDes;

    public UILabel jiQingTitleStr;
    public UIGrid jiQingInfoList;

    public UILabel tianFuTitleStr;
    public UIGrid tianfuInfoList;

    public UIButton closeBtn;

    public UIButton showComboBtn;
    public UILabel jiqingDes;
    public UILabel tianfuDes;

    /// <summary>
    /// Must be set before Start runs; Create sets it right after instantiation.
    /// </summary>
    Hero hero;
    public static QianNengShuoMingScript Create(GameObject tag,Hero hero)
    {
        QianNengShuoMingScript win = TalsaRiaMgr.LoadControl<QianNengShuoMingScript>(tag, "UIs/Qianneng/prefabs/QianNengWindow");
        win.hero = hero;
        win.RefreshHeroInfo();
        return win;
        
    }

    void Awake()
    {
        // Clears template children so only generated content remains in both grids.
        List<Transform> childs = tianfuInfoList.GetChildList();
        foreach (Transform child in childs)
        {
            Destroy(child.gameObject);
        }

        List<Transform> childs1 = jiQingInfoList.GetChildList();
        foreach (Transform child in childs1)
        {
            Destroy(child.gameObject);
        }
    }
    /// <summary>
    /// Reads the combo skill from the hero data; an empty value or the literal text "null" hides
    /// the icon and name and shows fallback text.
    /// </summary>
    void RefreshHeroInfo()
    {
        
        if (hero == null)
        {
            return;
        }
        heroSp.heroId = hero.ID;
        heroSp.Refresh();
        HeroData hd = DataMgr.GetHero(hero.ID);

        if (string.IsNullOrEmpty(hd.ComboSkill) || hd.ComboSkill == "null")
        {
            skillIcon.gameObject.SetActive(false);
            skillName.gameObject.SetActive(false);
            heroDes.text = DataMgr.GetString(5203);
        }
        else
        {
            // ComboSkill is a JSON array whose first element is the skill id, e.g. "[501]" gives
            // skill 501, whose id also names the icon sprite.
            JsonData[] combo = JsonMapper.ToObject<JsonData[]>(hd.ComboSkill);
            int skillId = (int)combo[0];
            // The description is taken from level 1 of the skill.
            SkillData sd = DataMgr.GetSkill((int)skillId, 1);
            if (string.IsNullOrEmpty(sd.Content) || sd.Content == "null")
            {
                heroDes.text = DataMgr.GetString(5203);
            }
            else
            {
                heroDes.text = sd.Content;
            }
            skillIcon.spriteName = skillId.ToString();
            skillIcon.MakePixelPerfect();
            // The anchor is enabled after MakePixelPerfect so it aligns to the icon's new size.
            skillIcon.GetComponentInChildren<UIAnchor>().enabled = true;
            skillName.text = sd.Name;
        }



    }
    /// <summary>
    /// Builds one line per bond id: the description is split on '~', the halves are rejoined into a
    /// format template, and hero names fill its {0}..{n} slots, each wrapped by a localized
    /// template.
    /// </summary>
    void RefreshJiQingInfo()
    {
        int[] arr = Helper.GetJiBanArr(hero);
        if (arr == null)
        {
            return;
        }


        string str = string.Empty;

        Func<string, string> changeName = delegate(string name)
            {
                return string.Format(DataMgr.GetString(5204), name);
            };
        Func<string,string> changeActiveDes = delegate(string des)
        {
            return string.Format(DataMgr.GetString(5206), des);
        };

        Func<string, string> changeName2 = delegate(string name)
        {
            return string.Format(DataMgr.GetString(5201), name);
        };
        Func<string, string> changeNameUnactive = delegate(string name)
        {
            return string.Format(DataMgr.GetString(5207), name);
        };

        Func<string, string> changeUnactiveDes = delegate(string des)
        {
            return string.Format(DataMgr.GetString(5209), des);
        };

        foreach (int i in arr)
        {
            string info = string.Empty;
            Hero.JiBanExtraAttr jiBanInfo = hero.GetJiBanByID(i);
            if (jiBanInfo.active)
            {
                // The description needs at least one '~'; the second half is wrapped before being
                // rejoined.
                string[] arrary = jiBanInfo.desc.Split('~');
                arrary[1] = changeActiveDes(arrary[1]);
                // E.g. "With {0} and {1}~attack +10%" yields a template with two name slots
                // followed by the wrapped bonus text.
                string specificStr = arrary[0] + arrary[1];
                // Names are passed one by one for 1 to 6 heroes; any other count logs and yields
                // an empty line.
                switch (jiBanInfo.heroIds.Length)
                {
                    case 1:
                        info = string.Format(specificStr, changeName2(DataMgr.GetHero(jiBanInfo.heroIds[0]).Name));
                        break;
                    case 2:
                        info = string.Format(specificStr, changeName2(DataMgr.GetHero(jiBanInfo.heroIds[0]).Name), changeName2(DataMgr.GetHero(jiBanInfo.heroIds[1]).Name));
                        break;
                    case 3:
                        info = string.Format(specificStr, changeName2(DataMgr.GetHero(jiBanInfo.heroIds[0]).Name), changeName2(DataMgr.GetHero(jiBanInfo.heroIds[1]).Name),
                            changeName2(DataMgr.GetHero(jiBanInfo.heroIds[2]).Name));
                        break;
                    case 4:
                        info = string.Format(specificStr,changeName2(DataMgr.GetHero(jiBanInfo.heroIds[0]).Name), changeName2(DataMgr.GetHero(jiBanInfo.heroIds[1]).Name),
                            changeName2(DataMgr.GetHero(jiBanInfo.heroIds[2]).Name), changeName2(DataMgr.GetHero(jiBanInfo.heroIds[3]).Name));
                        break;
                    case 5:
                        info = string.Format(specificStr, changeName2(DataMgr.GetHero(jiBanInfo.heroIds[0]).Name), changeName2(DataMgr.GetHero(jiBanInfo.heroIds[1]).Name),
                            changeName2(DataMgr.GetHero(jiBanInfo.heroIds[2]).Name), changeName2(DataMgr.GetHero(jiBanInfo.heroIds[3]).Name), changeName2(DataMgr.GetHero(jiBanInfo.heroIds[4]).Name));
                        break;
                    case 6:
                        info = string.Format(specificStr, changeName2(DataMgr.GetHero(jiBanInfo.heroIds[0]).Name), changeName2(DataMgr.GetHero(jiBanInfo.heroIds[1]).Name),
                            changeName2(DataMgr.GetHero(jiBanInfo.heroIds[2]).Name), changeName2(DataMgr.GetHero(jiBanInfo.heroIds[3]).Name), changeName2(DataMgr.GetHero(jiBanInfo.heroIds[4]).Name),
                            changeName2(DataMgr.GetHero(jiBanInfo.heroIds[5]).Name));
                        break;
                    default:
                        Debug.Log("out of jiban Hero");
                        info = string.Empty;
                        break;
                }
                // The whole formatted line of an active bond is wrapped once more by another
                // template.
                info = changeUnactiveDes(info);
            }
            else
            {
                string[] arrary = jiBanInfo.desc.Split('~');
                string specificStr = arrary[0] + arrary[1];
                // Returns one wrapped name per hero id, in the bond's order.
                Func<int[], string[]> getDiffArr = delegate(int[] ids)
                {
                    string[] retArr = new string[ids.Length];
                    for(int id = 0;id < ids.Length;id++)
                    {
                        if (GameMgr.GamePlayer.Bag_heroes.ContainsKey(jiBanInfo.heroIds[id]))
                        {
                            retArr[id] = changeName(DataMgr.GetHero(jiBanInfo.heroIds[id]).Name);
                        }
                        else
                        {
                            retArr[id] = changeName(DataMgr.GetHero(jiBanInfo.heroIds[id]).Name);
                        }
                    }
                    return retArr;
                };
                
                switch (jiBanInfo.heroIds.Length)
                {
                    case 1:
                        string[] arr1 = getDiffArr(jiBanInfo.heroIds);
                        info = string.Format(specificStr, arr1[0]);
                        break;
                    case 2:
                        string[] arr2 = getDiffArr(jiBanInfo.heroIds);
                        info = string.Format(specificStr, arr2[0], arr2[1]);
                        break;
                    case 3:
                        string[] arr3 = getDiffArr(jiBanInfo.heroIds);
                        info = string.Format(specificStr, arr3[0], arr3[1], arr3[2]);
                        break;
                    case 4:
                        string[] arr4 = getDiffArr(jiBanInfo.heroIds);
                        info = string.Format(specificStr, arr4[0], arr4[1], arr4[2], arr4[3]);
                        break;
                    case 5:
                        string[] arr5 = getDiffArr(jiBanInfo.heroIds);
                        info = string.Format(specificStr, arr5[0], arr5[1], arr5[2], arr5[3], arr5[4]);
                        break;
                    case 6:
                        string[] arr6 = getDiffArr(jiBanInfo.heroIds);
                        info = string.Format(specificStr, arr6[0], arr6[1], arr6[2], arr6[3], arr6[4], arr6[5]);
                        break;
                    default:
                        Debug.Log("out of jiban Hero");
                        info = string.Empty;
                        break;
                }
                // An inactive line keeps its description unwrapped, while the whole line gets the
                // 5207 template.
                info = changeNameUnactive(info);
            }
            info += "\n";
            str += info;
        }

        // Drops the trailing newline of the last line.
        str = str.Substring(0, str.Length - 1);
        jiqingDes.text = str;
    }
    /// <summary>
    /// Descriptions and levels are parallel arrays; each line shows a level and its description
    /// with line breaks turned into spaces.
    /// </summary>
    void RefreshTianFuInfo()
    {

        Func<string, string> changeNameUnactive= delegate(string name)
        {
            return string.Format(DataMgr.GetString(5207), name);
        };
        Func<string, string> changeName = delegate(string name)
        {
            return string.Format(DataMgr.GetString(5206), name);
        };

        string[] descs = Helper.GetJieArrayString(hero);
        int[] levels = Helper.GetJieLvArrayString(hero);
        int index = 0; string info = string.Empty;
        foreach (string des in descs)
        {
            string str = string.Format(DataMgr.GetString(5202), levels[index], Helper.ChangeEnter2Space(des));
            // A level counts as reached when it is at or below STRENGTHENID, e.g. with 3, level 2
            // is reached and level 5 is not.
            if (levels[index] <= hero.STRENGTHENID)
            {
                str = changeName(str);
            }
            else
            {
                str = changeNameUnactive(str);
            }
            index++;
            str += "\n";
            info += str;
        }
        // Drops the trailing newline of the last line.
        info = info.Substring(0, info.Length - 1);
        tianfuDes.text = info;
    }


    void Start()
    {
        EventDelegate.Add(showComboBtn.onClick, () =>
        {
            TalsaRiaComboSkillPanelScript.Create(this.gameObject);

        });
        EventDelegate.Add(closeBtn.onClick, () =>
        {
            Destroy(this.gameObject);
        });

        title.text =DataMgr.GetString(5200);
        combinationTitleStr.text = DataMgr.GetString(5168);
        jiQingTitleStr.text = DataMgr.GetString(5169);
        tianFuTitleStr.text = DataMgr.GetString(5170);
        RefreshHeroInfo();
        RefreshJiQingInfo();
        RefreshTianFuInfo();
        // Layout waits 0.1 seconds so the grids are positioned after the new content; the string
        // must match the method name.
        Invoke("refreshGrid", 0.1f);
    }

    void refreshGrid()
    {
        tianfuInfoList.repositionNow = true;
        tianfuInfoList.Reposition();
        jiQingInfoList.repositionNow = true;
        jiQingInfoList.Reposition();
    }

}
