/*
 * A level icon for a tower-style map that draws itself from a towerInfo record instead of SetId.
 * Create loads the prefab, stores the info and remembers the count label's starting color. Start,
 * or any later Refresh call, redraws the icon from that info. Refresh places the icon from the
 * level's pos JSON and scales every seventh level up. It shows either a marker when stars were
 * earned today, or the level's first reward with its count. Stars are colored by history versus
 * today, and a countdown label replaces them while the icon is highlighted and info.time is
 * non-zero.
 */
using UnityEngine;
using LitJson;

public class NfQianChengLevelIcon : NfLevelIcon
{
    public UILabel timeLbl;
    public UILabel numLbl;
    public UISprite suipian;
    [HideInInspector]
    public TalsaRiaGongChengBaoTaScript.towerInfo info;
    private Color beginColor;
    public static NfQianChengLevelIcon Create(GameObject parent, TalsaRiaGongChengBaoTaScript.towerInfo info)
    {
        NfQianChengLevelIcon pro= TalsaRiaMgr.LoadControl<NfQianChengLevelIcon>(parent, "UIs/Level/prefabs/QianChengLevelIcon");
        pro.info = info;
        // Saved so that SetAllImageColor(true) can restore the label's prefab color after it was
        // greyed.
        pro.beginColor = pro.numLbl.color;
        return pro;
    }

    public bool IsHightLight()
    {
        // Highlight state is the active flag of the selection sprite's object, not the sprite's
        // enabled flag that the base class toggles.
        return this.selSprite.gameObject.activeSelf;
    }

    public void SetHightLight(bool hight)
    {
        this.selSprite.gameObject.SetActive(hight);
        if (hight)
        {
            // The base class's Awake and Diselect disable the sprite component, so it is
            // re-enabled whenever the object is shown.
            this.selSprite.enabled = true;
        }
        
    }






    void ShowIcon(int m_id, int num)
    {
        IconData iconData = Helper.GetIconSprite(DataMgr.GetIcon(m_id));
        iconSprite.atlas = iconData.atlas;
        iconSprite.spriteName = iconData.name;
        numLbl.text = num.ToString();
    }
    void SetImage(int id,int num)
    {
        iconSprite.SetDimensions(116,116);
        suipian.gameObject.SetActive(false);
        switch (DataMgr.GetItemType(id))
        {
            case ItemType.Egg:
                ShowIcon(id, num);
                break;
            case ItemType.SuiPian:
                suipian.gameObject.SetActive(true);
                ShowIcon(id, num);
                break;
            case ItemType.Equip:
            case ItemType.Material:
            case ItemType.Coin:
            case ItemType.Crystal:
            case ItemType.HeroExp:
                ShowIcon(id, num);
                break;
            case ItemType.Dkp:
                iconSprite.atlas = TalsaRiaMgr.MainAltas;
                iconSprite.spriteName = "dkp";
                iconSprite.SetDimensions(116, 103);
                break;
            default:
                break;
        }
    }
    void GetRewardSprite()
    {
        GhlevelData ghData = DataMgr.GetGHLevel(info.levelId);
        if (ghData == null)
            return;
        // Only the first reward found is shown, checked in the order item 1, 2, 3, DKP, then game
        // coin; DKP and coin pass fixed item ids to SetImage. If none is set, the icon keeps its
        // previous sprite.
        if (ghData.itemID1 > 0)
        {
            SetImage(ghData.itemID1, ghData.dropnum1);
            return;
        }
        if (ghData.itemID2 > 0)
        {
            SetImage(ghData.itemID2, ghData.dropnum2);
            return;
        } 

        if (ghData.itemID3 > 0)
        {
            SetImage(ghData.itemID3, ghData.dropnum3);
            return;
        }
        if (ghData.DKP > 0)
        {
            SetImage(-1009, ghData.DKP);
            return;
        }
        if (ghData.gamecoin > 0)
        {
            SetImage(69998, ghData.gamecoin);
            return;
        }
        
    }
    public void Refresh(TalsaRiaGongChengBaoTaScript.towerInfo refreshinfo)
    {
        info = refreshinfo;

        // All stars are hidden first; the branches below re-enable only the first historyStar
        // children, so starParent needs at least that many children.
        NGUITools.SetActiveChildren(starParent.gameObject, false);

        timeLbl.gameObject.SetActive(false);
        if (info.time != 0)
        {
            // RefreshTime only shows the timer if the icon is highlighted when it is called, since
            // SetHightLight(false) runs at the end of this method; the stars stay hidden whenever
            // the timer label became visible.
            RefreshTime(info.time);
            for (int i = 0; i < info.historyStar; i++)
            {
                Transform  star = starParent.GetChild(i);
                star.gameObject.SetActive(timeLbl.gameObject.activeSelf?false:true);
                if (timeLbl.gameObject.activeSelf)
                {
                    star.GetComponent<UISprite>().color = Color.black;
                }
            }
        }
        else
        {
            // historyStar stars are shown black, then the first todayStar of them turn white;
            // history 3 and today 1 gives one white and two black stars.
            for (int i = 0; i < info.historyStar; i++)
            {
                Transform star = starParent.GetChild(i);
                star.gameObject.SetActive(true);
                star.GetComponent<UISprite>().color = Color.black;
            }
            for (int i = 0; i < info.todayStar; i++)
            {
                Transform star = starParent.GetChild(i);
                star.GetComponent<UISprite>().color =Color.white;
            }
        }




        int offset=80000;
        int num = ((int)info.levelId - offset);
      // The label number is the level id minus 80000, and every seventh one is drawn larger: level
      // 80014 gives 14, 14 % 7 is 0, so the scale is 1.2.
      int index =num % 7;
        if (index == 0)
        {
            transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        else
        {
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
        if (info.todayStar != 0)
        {
            // Stars earned today replace the reward with a fixed marker sprite and hide both the
            // count and the background sprite.
            iconSprite.atlas = TalsaRiaMgr.MainAltas;
            iconSprite.spriteName = "yl";
            iconSprite.SetDimensions(76, 85);

            SetAllImageColor(true);

            numLbl.gameObject.SetActive(false);
            this.GetComponent<UISprite>().enabled=false;
            iconSprite.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        else
        {
            this.GetComponent<UISprite>().enabled=true;
            iconSprite.transform.localScale = Vector3.one;
            GetRewardSprite();
            if (refreshinfo.isTag)
            {
                SetAllImageColor(true);
            }
            else
            {
                SetAllImageColor(false);
            }

            numLbl.gameObject.SetActive(true);
            numLbl.text = num.ToString();
        }
        GhlevelData ghData = DataMgr.GetGHLevel(info.levelId);
        if (ghData != null)
        {
            JsonData jd = JsonMapper.ToObject(ghData.pos);
            Vector3 pos = new Vector3((int)jd[0], (int)jd[1], 0);
            transform.localPosition = pos;
        }
        else
        {
            // Without table data for the level, the icon's object is deactivated.
            this.gameObject.SetActive(false);
        }
        
        SetHightLight(false);
    }
    public void SetAllImageColor(bool open)
    {
        if (open)
        {
            iconSprite.color = Color.white;
            this.GetComponent<UISprite>().color = Color.white;

            numLbl.color = beginColor;
            UISprite sp = numLbl.GetComponentInChildren<UISprite>();
            if (sp != null)
            {
                sp.color = Color.white;
            }
        }
        else
        {
            iconSprite.color = Color.black;
            this.GetComponent<UISprite>().color = Color.black;

            numLbl.color = Color.grey;
            UISprite sp = numLbl.GetComponentInChildren<UISprite>();
            if (sp != null)
            {
                sp.color = Color.black;
            }
        }
    }



    void Start()
    {
        timeLbl.gameObject.SetActive(false);
        Refresh(info);
    }

    public void RefreshTime(int second)
    {
        // Nothing changes for an icon that is not highlighted; otherwise the timer shows and the
        // history stars are hidden. Zero seconds prints a fixed 00:00:00.
        if (!selSprite.gameObject.activeSelf)
            return;
        timeLbl.gameObject.SetActive(true);
        for (int i = 0; i < info.historyStar; i++)
        {
            Transform star = starParent.GetChild(i);
            star.gameObject.SetActive(false);
        }
        if (second == 0)
        {
            timeLbl.text= "00:00:00";
        }
        else
        {
            timeLbl.text = Helper.FormatSecondTimeToString(second);
        }

    }




}
