/*
 * One pickable hero or pet icon in the selection window, showing quality, icon and level, with a
 * marker shown only for pets. A click destroys the enclosing selection window, then opens the shop
 * refresh window in Mencenary mode with a localized title and this hero's ID.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaMencenaryIconScript : MonoBehaviour {

    public UISprite quality;
    public UISprite _icon;
    public UILabel _lv;
    public GameObject _baobaoLabel;
    public UIButton _click;
    Hero _hero;

    public static void Create(GameObject parent, Hero hero)
    {
        var com = TalsaRiaMgr.LoadControl<TalsaRiaMencenaryIconScript>(parent, "UIs/gonghui/mercenary/mencenaryIcon");
        // The hero is stored after LoadControl returns and read in Start, so Init always has it.
        com._hero = hero;
    }

    void Start()
    {
        EventDelegate.Add(_click.onClick, ClickEvent);
        Init();
    }


    void Init()
    {
        quality.spriteName = DataMgr.GetQuality(_hero.ID);
        _icon.spriteName = DataMgr.GetIcon(_hero.ID);
        _lv.text = _hero.LV.ToString();

        if (DataMgr.GetItemType(_hero.ID) == ItemType.Pet) _baobaoLabel.SetActive(true);
        else _baobaoLabel.SetActive(false);
    }


    void ClickEvent()
    {
        // GetComponentInParent looks at this object and its ancestors for the selection window.
        var litijs = GetComponentInParent<TalsaRiaMencenarySelectScript>().gameObject;
        if (litijs != null)
        {
            Destroy(litijs);
        }
        TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.Mencenary, DataMgr.GetString(-2220), _hero.ID);
    }
}
