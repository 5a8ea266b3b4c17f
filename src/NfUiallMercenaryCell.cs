/*
 * Shows one mercenary row with its icon, name, level and quality frame, and opens a hero detail
 * window when the row is clicked. Create loads the row prefab under the parent and stores the
 * Mercenary record and the temp flag; Start then wires the button and fills the widgets from them.
 * Temp rows take every value from the record. Other rows use the local player's name and resolve a
 * Hero or Pet, kept in _hero. A click shows _hero directly when it is set; otherwise it asks the
 * server for the hero and builds it from the reply.
 */
using UnityEngine;
using LitJson;

public class NfUiallMercenaryCell : MonoBehaviour {

    public UILabel _name;
    public UISprite _icon;
    public UILabel _lv;
    public UISprite _quality;

    Mercenary _json;
    bool _temp;

    public UIButton clickBtn;
    Hero _hero;


    /// <summary>
    /// The fields are set right after LoadControl returns and are only read in Start, which Unity
    /// runs later, so Init always sees them.
    /// </summary>
    public static void Create(GameObject parent, Mercenary json, bool temp)
    {
        var com = TalsaRiaMgr.LoadControl<NfUiallMercenaryCell>(parent, "UIs/gonghui/mercenary/allMercenaryCell");
        com._json = json;
        com._temp = temp;
    }

    void Start () {
        EventDelegate.Add(clickBtn.onClick , ClickEvent);
        Init();
    }

    void Init()
    {

        _icon.spriteName = DataMgr.GetIcon(_json.heroId);


        // Temp rows leave _hero null, so clicking them always goes through the server request
        // below.
        if (_temp )
        {
            _lv.text = _json.lv.ToString();
            _name.text = _json.name;
            // The quality sprite name comes from the strengthen level, e.g. strengthenLv 3 gives
            // "quality_3".
            _quality.spriteName = string.Format("quality_{0}" , _json.strengthenLv );
        }
        else
        {
            //--进入出征 不是临时
            _name.text = GameMgr.GamePlayer.NAME;
            _quality.spriteName = DataMgr.GetQuality(_json.heroId);
            if (DataMgr.GetItemType(_json.heroId) == ItemType.Hero )
            {
                // A hero the player owns shows its current bag level; otherwise a Hero is built
                // from the record alone.
                if(GameMgr.GamePlayer.Bag_heroes.ContainsKey(_json.heroId))
                {
                    _hero = GameMgr.GamePlayer.Bag_heroes[_json.heroId];
                    _lv.text = _hero.LV.ToString();
                }
                else
                {
                    _hero = new Hero();
                    _hero.InitFromMercenary(_json);
                    _lv.text = _hero.LV.ToString();
                }

            }
            else if(DataMgr.GetItemType(_json.heroId) == ItemType.Pet )
            {
                if(GameMgr.GamePlayer.Bag_pets.ContainsKey(_json.heroId ))
                {
                    _hero = GameMgr.GamePlayer.Bag_pets[_json.heroId];
                    _lv.text = _hero.LV.ToString();
                }
                else
                {
                    _hero = new Pet();
                    _hero.InitFromMercenary(_json);
                    _lv.text = _hero.LV.ToString();
                }
            }

        }
    }

    void ClickEvent()
    {
        //--点击事件 展示英雄信息
        if(_hero != null )
        {
            // The cached hero or pet opens at once without a server round trip.
            var win = LookHeroViewWindow.Create();
            win.hero = _hero;
            return;
        }
        else
        {
            // The request names the record's owner uid and hero id; the reply's "hero" or "pet"
            // node is read by the item type of heroId, and any other type opens no window.
            JsonData param = Helper.GetNewJsonWithPlayerId();
            param["otheruid"] = _json.uid;
            param["id"] = _json.heroId;
            Message.Send("showheroinfo", param, (json) =>
            {
                Player player = new Player();
                if (DataMgr.GetItemType(_json.heroId) == ItemType.Hero)
                {
                    var hero = player.initSingleHero(json["hero"]);
                    var win = LookHeroViewWindow.Create();
                    win.hero = hero;
                }
                else if (DataMgr.GetItemType(_json.heroId) == ItemType.Pet)
                {
                    var pet = player.initSinglePet(json["pet"]);
                    var win = LookHeroViewWindow.Create();
                    win.hero = pet;
                }
            }, (error) =>
             {
                 Dialog.ShowBox(DataMgr.GetString(error));
             });
        }
    }
}
