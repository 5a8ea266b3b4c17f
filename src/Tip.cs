/*
 * Shows a single tooltip window for an id. Create first closes any previous tip, then creates the
 * window, records the id, the tip type and the pressed object, and stores the window in thisObj.
 * The content is built later in Start, so values set right after Create, such as assignQuality,
 * still take effect. Start sends combo-skill, zhiyin and TianFu tips down their own paths. Other
 * tips are filled from DataMgr by item type (name coloured by quality, description, count held,
 * icon). Each path then resizes the background and positions the tip relative to pressObj
 * according to the tip type.
 */
using System;
using UnityEngine;

using static Player;
using LitJson;
[SLua.CustomLuaClass]
public class Tip : MonoBehaviour
{
    public enum TipType
    {
        TuiTu,
        FuBen,
        JinJie,
        sevenday,
        zuheji,
        ShowOtherHeroEquit,
        shopzuheji,
        shopHero,
        huodongTips,
        zhiyinTips,
        mailShow,
        sortzuheji,
        TianFu,
        BossFight,
    }

    /// <summary>
    /// Holds the single live tip. Close destroys it and Create replaces it.
    /// </summary>
    static GameObject thisObj = null;

    private int id;
    /// <summary>
    /// invalidValue means the data's own quality is used. Any other value overrides the name colour
    /// and the quality sprite, and sets the skill level looked up for TianFu.
    /// </summary>
    private int assignQuality = DataMgr.invalidValue;
    /// <summary>
    /// The base background height. Text-measured extra height is added to it, and TuiTu positioning
    /// subtracts it again.
    /// </summary>
    public int minHeight = 220;
    private TipType tipType;
    private GameObject pressObj;

    public UILabel comboSkillInfo;

    public GameObject randEgg;
    public UISprite back;
    public UISprite icon;
    public UISprite quality;
    public GameObject eggkua;
    public GameObject suipian;
    public UILabel nameLabel;
    public UILabel havdNum;
    public UILabel desc;

    public static Tip Create(int id, TipType type, UnityEngine.GameObject pressObj, int q)
    {
        // The override is set after the window exists but before its Start runs, so Start reads
        // it.
        Tip tip = Create(id, type, pressObj);
        tip.assignQuality = q;
        return tip;
    }

    public static Tip Create(int id, TipType type, UnityEngine.GameObject pressObj)
    {
        // Closing first keeps at most one tip alive.
        Close();
         Tip tip= TalsaRiaMgr.CreateWindow<Tip>("UIs/Tip/Tip");
         
        tip.id = id;
        tip.tipType = type;
        tip.pressObj = pressObj;
        thisObj = tip.gameObject;

        return tip;
    }

    public static void Close()
    {
        if (thisObj != null)
        {
            // The immediate destroy removes the old tip within this call, before the new window is
            // created.
            DestroyImmediate(thisObj);
            thisObj = null;
        }
    }

    void ProcessSkillId()
    {
        comboSkillInfo.gameObject.SetActive(true);
       // Hides the count row's grandparent and the description, so only comboSkillInfo shows.
       havdNum.transform.parent.transform.parent.gameObject.SetActive(false);
       desc.gameObject.SetActive(false);

       SkillData t = DataMgr.GetSkill(id, 1);

       // Empty content or the literal text "null" falls back to string 5203.
       if (string.IsNullOrEmpty(t.Content) || t.Content == "null")
       {
           comboSkillInfo.text = DataMgr.GetString(5203);
       }
       else
       {
           comboSkillInfo.text = t.Content;
       }
       CalcSkillBackDimensions();
       CalcPos();
    }
    void ProcessTianFuSkillId() {
        // Lookup falls back in order. First the skill at level assignQuality; if that is missing
        // and assignQuality is 0, level 1; if still missing, level assignQuality-1. Example: with
        // 3 missing, level 2 is used.
        SkillData t = DataMgr.GetSkill(id, assignQuality);        
        if (t==null && assignQuality==0)
        {
            t = DataMgr.GetSkill(id, 1);         
        }
        if (t == null)
        {
            t = DataMgr.GetSkill(id, assignQuality - 1);
        }
        desc.text = Helper.GetSkillDescMultiParam(t, assignQuality);
        havdNum.transform.parent.gameObject.SetActive(false);
        icon.atlas = TalsaRiaMgr.SkillIconAltas;
        icon.spriteName = t.icon.ToString();
        quality.spriteName = DataMgr.GetSkillQuality(t.quality);
        quality.atlas = TalsaRiaMgr.SkillIconAltas;
        // Placing the quality frame one depth above the icon draws it on top, at a fixed 115x115.
        quality.depth = icon.depth + 1;
        quality.SetDimensions(115, 115);
        nameLabel.text = t.Name;
        CalcShiPinBackDimensions();
        CalcPos();
    }

	void Start()
    {
        // Resets the optional parts before choosing a path, so only the branch taken re-enables
        // what it needs.
        eggkua.SetActive(false);
        suipian.SetActive(false);
        randEgg.SetActive(false);
       comboSkillInfo.gameObject.SetActive(false);
       // The count shows 0 unless the bag holds the id.
       havdNum.text = "0";
        if (tipType == TipType.zuheji || tipType == TipType.shopzuheji || tipType == TipType.sortzuheji)
        {
            // These early paths call CalcPos themselves and skip SetIcon.
            ProcessSkillId();
            return;
        }
        else if (tipType == TipType.zhiyinTips)
        {
            ProcessZhiYin();
            return;
        }
        else if (tipType == TipType.TianFu) {
            ProcessTianFuSkillId();
            return;
        }

        ItemType type = DataMgr.GetItemType(id);
		
		switch (type) 
		{
			case ItemType.Egg:
                eggkua.SetActive(true);
				if(GameMgr.GamePlayer.Bag_props.ContainsKey(id))
				{
					havdNum.text = GameMgr.GamePlayer.Bag_props[id].NUM.ToString();
				}
				Egg egg = DataMgr.GetEgg(id);
				desc.text = egg.des;				
                if (assignQuality != DataMgr.invalidValue)
                {
                    nameLabel.text = DataMgr.AddStringColor(assignQuality, egg.name);
                }
                else
                {
                    nameLabel.text = DataMgr.AddStringColor(egg.quality, egg.name);
                }

                // For id 22000 the egg frame and the count are replaced by the randEgg object.
                if (id == 22000)
                {
                    eggkua.SetActive(false);
                    randEgg.SetActive(true);
                    havdNum.gameObject.SetActive(false);
                }
                CalcBackDimensions();
				break;
			case ItemType.SuiPian:
				suipian.SetActive(true);
				if(GameMgr.GamePlayer.Bag_souls.ContainsKey(id))
				{
					havdNum.text = GameMgr.GamePlayer.Bag_souls[id].NUM.ToString();
				}
				JsonData json = DataMgr.GetSoul(id);
				if (json != null)
				{
					desc.text = (string)json["info"];
                    if (assignQuality != DataMgr.invalidValue)
                    {
                        nameLabel.text = DataMgr.AddStringColor(assignQuality, (string)json["name"]);
                    }
                    else
                    {
                        nameLabel.text = DataMgr.AddStringColor((int)json["quality"], (string)json["name"]);
                    }
				}

				// Soul-fragment tips use a fixed height of 270 instead of a text-measured one.
				back.SetDimensions(back.width, 270);
				break;
			case ItemType.Equip:
			case ItemType.Material:
			case ItemType.Item:
			case ItemType.Coin:
			case ItemType.Crystal:
			case ItemType.HeroExp:
			case ItemType.Dkp:
                // The count row shows only when the bag holds the id and the type is not
                // ShowOtherHeroEquit. Coin and Crystal hide it afterwards in every case.
                if (tipType == TipType.ShowOtherHeroEquit)
                {
                       havdNum.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    if (GameMgr.GamePlayer.Bag_props.ContainsKey(id))
                    {
                        havdNum.transform.parent.gameObject.SetActive(true);
                        havdNum.text = GameMgr.GamePlayer.Bag_props[id].NUM.ToString();
                    }
                    else
                    {
                      havdNum.transform.parent.gameObject.SetActive(false);
                    }
                }
                if (type == ItemType.Coin || type == ItemType.Crystal)
                {
                   havdNum.transform.parent.gameObject.SetActive(false);
                }
                ItemsData item = DataMgr.GetItem(id);
                if (item != null)
                {
                    if (tipType == TipType.ShowOtherHeroEquit)
                    {
                        // When viewing another hero's equipment, the text comes from the equip on
                        // pressObj's LookHeroEquip and uses line-based height. Otherwise the plain
                        // item info and width-based height are used.
                        LookHeroEquip lhe = pressObj.GetComponent<LookHeroEquip>();
                        if (lhe != null && lhe.equip != null)
                        {
                            desc.text = lhe.equip.GetTipsString();
                            CalcShiPinBackDimensions();
                        }
                        else
                        {
                            desc.text = item.info;
                            CalcBackDimensions();
                        }
                    }
                    else
                    {
                        desc.text = item.info;
                        CalcBackDimensions();
                    }
                    if (assignQuality != DataMgr.invalidValue)
                    {
                        nameLabel.text = DataMgr.AddStringColor(assignQuality, item.name);
                    }
                    else
                    {
                        nameLabel.text = DataMgr.AddStringColor(item.quality, item.name);
                    }
                }
                else
                {
                    // An unknown id closes the tip and returns before SetIcon and CalcPos.
                    Log.w("Tip NoFind ItemId" + id);
                    Close();
                    return;
                }
                break;
			case ItemType.Hero:
			case ItemType.Pet:
                havdNum.transform.parent.gameObject.SetActive(false);
				HeroData hero = DataMgr.GetHero(id);
				if (hero != null)
				{
					desc.text = hero.info;
                    if (assignQuality != DataMgr.invalidValue)
                    {
                        nameLabel.text = DataMgr.AddStringColor(assignQuality, hero.Name);
                    }
                    else
                    {
                        nameLabel.text = DataMgr.AddStringColor(hero.quality, hero.Name);
                    }
				}
				// The height is computed from whatever desc holds, even when no hero data is
				// found.
				CalcHeroBackDimensions();
				break;
			case ItemType.JieZhi:
                havdNum.transform.parent.gameObject.SetActive(false);
                ItemsData jiezhi = DataMgr.GetItem(id);
                if (jiezhi != null)
                {
                    if (tipType == TipType.ShowOtherHeroEquit)
                    {
                        LookHeroEquip lhe = pressObj.GetComponent<LookHeroEquip>();
                        if (lhe != null && lhe.shiPin != null)
                        {
                            // The accessory's own tip text is used only when it is a medals
                            // instance. Otherwise the item info is used.
                            if ((lhe.shiPin) is medals)
                            {
                                desc.text = lhe.shiPin.GetTipsString();
                                CalcShiPinBackDimensions();
                            }
                            else
                            {
                                desc.text = jiezhi.info;
                                CalcBackDimensions();
                            }
                        }
                        else
                        {
                            desc.text = jiezhi.info;
                            CalcBackDimensions();
                        }
                    }
                    else
                    {
                        desc.text = jiezhi.info;
                        CalcBackDimensions();
                    }
                    if (assignQuality != DataMgr.invalidValue)
                    {
                        nameLabel.text = DataMgr.AddStringColor(assignQuality, jiezhi.name);
                    }
                    else
                    {
                        nameLabel.text = DataMgr.AddStringColor(jiezhi.quality, jiezhi.name);
                    }
                }
                break;
			case ItemType.HuiZhang:
                havdNum.transform.parent.gameObject.SetActive(false);
                ItemsData huiZhang = DataMgr.GetItem(id);

                if (huiZhang != null)
                {
                    if (tipType == TipType.ShowOtherHeroEquit)
                    {
                        LookHeroEquip lhe = pressObj.GetComponent<LookHeroEquip>();
                        if (lhe != null && lhe.shiPin != null)
                        {
                            // Same rule as the JieZhi case: only a medals accessory supplies its
                            // own tip text.
                            if ((lhe.shiPin) is medals)
                            {
                                desc.text = lhe.shiPin.GetTipsString();
                                CalcShiPinBackDimensions();
                            }
                            else
                            {
                                desc.text = huiZhang.info;
                                CalcBackDimensions();
                            }
                        }
                        else
                        {
                            desc.text = huiZhang.info;
                            CalcBackDimensions();
                        }
                    }
                    else
                    {
                        desc.text = huiZhang.info;
                        CalcBackDimensions();
                    }
                    if (assignQuality != DataMgr.invalidValue)
                    {
                        nameLabel.text = DataMgr.AddStringColor(assignQuality, huiZhang.name);
                    }
                    else
                    {
                        nameLabel.text = DataMgr.AddStringColor(huiZhang.quality, huiZhang.name);
                    }
                }
				break;
            default:
                break;
		}
		
		// This runs for every item type that reaches here, including the default case.
		SetIcon();
		
		CalcPos();
	}
	
    void SetIcon()
	{
        ItemType type = DataMgr.GetItemType(id);
        // Item and Dkp first try a main-atlas sprite named by Helper. If the name is empty or
        // missing from the atlas, they fall back to the icon data that other types use directly.
        if (type == ItemType.Item || type == ItemType.Dkp)
        {
            icon.atlas = TalsaRiaMgr.MainAltas;
            icon.spriteName = Helper.GetConstTypeToIconName(id);

            if (string.IsNullOrEmpty(icon.spriteName) || TalsaRiaMgr.MainAltas.GetSprite(icon.spriteName) == null)
            {
                IconData icondata = Helper.GetIconSprite(DataMgr.GetIcon(id));
                icon.atlas = icondata.atlas;
                icon.spriteName = icondata.name;
            }
        }
        else
        {
            IconData icondata = Helper.GetIconSprite(DataMgr.GetIcon(id));
            icon.atlas = icondata.atlas;
            icon.spriteName = icondata.name;
        }


        if (assignQuality != DataMgr.invalidValue)
        {
            // Example: assignQuality 4 selects sprite "quality_4".
            quality.spriteName =string.Format("quality_{0}", assignQuality);
        }
        else
        {
            quality.spriteName = DataMgr.GetQuality(id);
        }
	}

    void CalcShiPinBackDimensions()
    {
        Vector2 size = Helper.CalculateTextSize(desc);
        // Height grows 20 per newline-separated line. Example: 5 lines give 220 + 100 = 320.
        string[] strList = desc.text.Split(new char[] { '\n' });
        int cc = strList.Length;
        int cc1 = (int)(cc * 20);
        back.SetDimensions(back.width, minHeight + cc1);
    }

    void CalcSkillBackDimensions()
    {
        back.SetDimensions(790, 250);
    }

    void CalcBackDimensions()
    {
         Vector2 size = Helper.CalculateTextSize(desc);
         // Estimates wrapped lines as text width divided by label width, truncated, times line
         // height. Example: a size of 900x24 in a 400-wide label gives 2 lines, 48 extra and 268
         // total. Text narrower than the label adds nothing.
         int hang = (int)(size.x / desc.width);
         int middle = (int)(hang*size.y);
         back.SetDimensions(back.width, minHeight + middle);
    }

    //计算英雄介绍框的高度
    void CalcHeroBackDimensions()
    {
        // The count starts at 3 lines and adds one for each "\r\n"-terminated segment. It adds one
        // more when a segment longer than 8 characters measures wider than desc in desc's font and
        // has no dash rule. Text after the last "\r\n" is not counted. Example: two short
        // terminated lines give 5 lines, so 5*40 + 200 = 400.
        string orgStr = desc.text;
        GUIStyle gs = new GUIStyle();
        gs.font = desc.trueTypeFont;
        gs.fontSize = desc.fontSize;
        int orgLineCout = 3;

        string spliteChar = "\r\n";
        int newIndex = 0;
        while (newIndex < orgStr.Length)
        {
            int preInde = orgStr.IndexOf(spliteChar, newIndex);
            if (preInde == -1)
            {
                break;
            }
            string eveStr = orgStr.Substring(newIndex, preInde - newIndex);
            if (eveStr.Length > 8)
            {
                Vector2 size = gs.CalcSize(new GUIContent(eveStr));
                if (size.x > desc.width && eveStr.IndexOf("---------------") == -1)
                {
                    orgLineCout += 1;
                }
            }
            newIndex = preInde + spliteChar.Length;
            orgLineCout += 1;
        }
        int greatherHeight = (int)(orgLineCout * 40);
        back.SetDimensions(back.width, greatherHeight + 200);

    }

    /// <summary>
    /// Positions the tip from pressObj by tip type. Some cases set a local offset, then take the
    /// world y from pressObj while keeping the resulting world x. Types with no case keep the
    /// prefab position.
    /// </summary>
    void CalcPos()
	{
        switch (tipType)
        {
            case TipType.BossFight:
                {
                    transform.position = new Vector3(pressObj.transform.position.x + 0.03f, pressObj.transform.position.y + 0.5f, 0f);
                }
                break;
            case TipType.shopHero:
                {
                    transform.localPosition = new Vector3(pressObj.transform.localPosition.x,pressObj.transform.localPosition.y + 210,0f);
                }
                break;
            case TipType.TuiTu:
                {
                    // The background's extra height above minHeight raises the tip. Example:
                    // height 280 with minHeight 220 puts y at 0.
                    transform.localPosition = new Vector3(pressObj.transform.localPosition.x - 80, -60 + back.height - minHeight, 0f);
                }
                break;

            case TipType.FuBen:
                {
                    transform.localPosition = new Vector3(pressObj.transform.localPosition.x - 50, 42, 0f);
                }
                break;
            case TipType.JinJie:
                {
                    transform.localPosition = new Vector3(354, pressObj.transform.localPosition.y + 250, 0f);
                }
                break;
            case TipType.huodongTips:
                {
                    transform.localPosition = new Vector3(pressObj.transform.localPosition.x - 240, pressObj.transform.localPosition.y , 0f);
                    transform.position = new Vector3(transform.position.x + 0.1f, pressObj.transform.position.y + 0.1f, 0f);
                }
                break;
            case TipType.sevenday:
            case TipType.zhiyinTips:
                {
              transform.localPosition = new Vector3(pressObj.transform.localPosition.x - 240, pressObj.transform.localPosition.y , 0f);
                     transform.position = new Vector3(transform.position.x + 0f, pressObj.transform.position.y, 0f);

                }
                break;
            case TipType.zuheji:
                {
                    transform.localPosition = new Vector3(pressObj.transform.localPosition.x + 100f, pressObj.transform.localPosition.y, 0f);
                    transform.position = new Vector3(transform.position.x, pressObj.transform.position.y, 0f);
                }
                break;
            case TipType.sortzuheji:
                {
                        transform.localPosition = new Vector3(pressObj.transform.localPosition.x + 250f, pressObj.transform.localPosition.y, 0f);
                        transform.position = new Vector3(transform.position.x, pressObj.transform.position.y, 0f);
                }
                break;
            case TipType.ShowOtherHeroEquit:
                {
                    transform.localPosition = new Vector3(pressObj.transform.localPosition.x , pressObj.transform.localPosition.y+80, 0f);
                }
                break;
            case TipType.shopzuheji:
                {                   
                    transform.localPosition = new Vector3(pressObj.transform.localPosition.x , pressObj.transform.localPosition.y-215, 0f);
                }
                break;
            case TipType.mailShow:
                {
                    transform.position= new Vector3(pressObj.transform.position.x - 0.68f, pressObj.transform.position.y, 0f);
                }
                break;
            case TipType.TianFu:
                transform.position = new Vector3(pressObj.transform.position.x - 0.65f, pressObj.transform.position.y+0.5f, 0f);
                break;

            default:
                {
                    break;
                }
        }
	}

    void ProcessZhiYin()
    {
        comboSkillInfo.gameObject.SetActive(true);
        havdNum.transform.parent.transform.parent.gameObject.SetActive(false);
        desc.gameObject.SetActive(false);

        ForecastData t = DataMgr.GetForecastDataInfoById(id);

        // Empty or "null" info returns before resizing and positioning, leaving an empty label at
        // the prefab's size and place.
        if (string.IsNullOrEmpty(t.info) || t.info == "null")
        {
            return;
        }
        else
        {
            comboSkillInfo.text = t.info;
        }
        CalcSkillBackDimensions();
        CalcPos();
    }
}
