/*
 * Shows one item slot with an icon, quality frame, attribute icon, level label with a max marker,
 * and, for materials, an owned/required count. A click reports m_gridId through
 * clickSelectDelegateEvent. A red dot shows when NewUiShowRoles.showEquitHongDian is set, the slot
 * has a grid ID and a hero, and that hero's equipment in this slot can level up.
 */
using UnityEngine;

public class NewUiSingleBag : MonoBehaviour
{
    public UISprite m_quality;
    public UISprite m_icon;

    public UISprite heroType;
    public UILabel uiLabelLv;
    public UILabel uiLabelMax;
    public UILabel uiCountStr;//装备合成显示碎片数量用的。
    public GameObject hongDian;
    /// <summary>
    /// -1 means the slot is not an equipment slot; any other value is cast to EquipType for the
    /// level-up check.
    /// </summary>
    public int m_gridId = -1;
    public bool enableRefsh = true;
    public delegate  void clickSelectDelegate(int gridId);
    public event clickSelectDelegate clickSelectDelegateEvent;

    public int _iconId;
    public int ItemId { get { return _iconId; } }
    public Hero hero =null;

    void OnEnable()
    {
        // Refreshed on each enable, for Material items only, as owned/required. Example: 3 owned
        // and 10 required shows "3/10".
        if(this.uiCountStr != null && this.enableRefsh)
        {
            int itemId = this.ItemId;
            ItemType type = DataMgr.GetItemType(itemId);
            if (type == ItemType.Material)
            {
                int count = DataMgr.GetFirstMixMaterialItemCount (itemId);
                this.uiCountStr.text = string.Format("{0}/{1}", GameMgr.GamePlayer.GetItemNum(itemId), count);
            }
        }
        this.checkLvlUpHongDian();
    }

    public void checkLvlUpHongDian(){
        // When any condition fails, the dot keeps whatever state it had.
        if(this.hongDian !=null && NewUiShowRoles.showEquitHongDian && this.m_gridId!=-1 && hero !=null)
        {

            if(this.hero.CheckEquitItemCanLvUp((EquipType)m_gridId))
            {
                hongDian.SetActive(true);
            }
            else
            {
                hongDian.SetActive(false);
            }
        }
    }

    void Start()
    {
        this.checkLvlUpHongDian();
    }


    public void Init(int _iconId, Hero hero)
    {
        // For these two IDs the quality sprite is looked up with ID 0; everything else uses the ID
        // itself.
        this.Init(DataMgr.GetQuality((_iconId == 69996 || _iconId == 69995)?0:_iconId), _iconId, AttributeType.None, DataMgr.GetIdQuality(_iconId), hero);
    }

    public void Init(AttributeType heroType, Equip equip, Hero hero)
    {
        this.Init(DataMgr.GetQuality(equip.ItemId), equip.ItemId, heroType, DataMgr.GetIdQuality(equip.ItemId), hero);
    }

    /// <summary>
    /// _iconId is stored before SetIcon(heroType) and SetQuaLv, because both read it.
    /// </summary>
    public void Init(string qua, int iconId, AttributeType heroType,int quaLv, Hero hero)
    {
        this.hero = hero;
        this._iconId = iconId;
        this.SetIcon(iconId);
        this.SetQuality(qua);
        this.SetIcon(heroType);
        this.SetQuaLv(quaLv);
    }
    public void SetQuaLv(int lv)
    {
        if (uiLabelLv == null)
            return;
        uiLabelLv.text = lv.ToString();
        int maxLv = DataMgr.GetEquipCurrentDengjieMaxLv(this._iconId);
        // The max label shows once the level reaches the current tier's cap, unless that cap is
        // the overall equipment cap. Example: tier cap 40, level 40, overall cap 80, so it shows;
        // with a tier cap of 80 it stays hidden.
        if (maxLv <= lv && maxLv!=DataMgr.GetEquipMaxLv())
        {
            this.uiLabelMax.gameObject.SetActive(true);
        }
        else
        {
            this.uiLabelMax.gameObject.SetActive(false);
        }
    }

    public void SetIcon(AttributeType type)
    {
        if (heroType != null)
            heroType.spriteName = Helper.GetHeroAttributeIconImageName(type);
        // For HuiZhang items the medal's main attribute icon replaces the one set from type.
        if (DataMgr.GetItemType(this._iconId) == ItemType.HuiZhang && heroType!=null)
        {
            heroType.spriteName = GameMgr.GamePlayer.GetMedalsItemById(this._iconId).GetMainAttributeTypeIconName();
        }
    }

    public void SetIcon(int iconId)
    {
        IconData iconData = Helper.GetIconSprite(DataMgr.GetIcon(iconId));
        m_icon.atlas = iconData.atlas;
        m_icon.spriteName = iconData.name;
        Helper.SetNullShiPinIcon(m_icon, iconId);
    }

    public void SetQuality(string qua)
    {
        m_quality.spriteName = qua;
    }

    void OnClick()
    {
        if (clickSelectDelegateEvent != null)
        {
            clickSelectDelegateEvent(m_gridId);
        }
    }
}
