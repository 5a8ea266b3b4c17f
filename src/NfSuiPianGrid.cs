/*
 * Shows one soul fragment in the second tab of NewUiRoleWindow. A click opens it in
 * NfSuiPianWindow, moves the shared selectMask under it, and records its prop ID as the window's
 * remembered fragment. SetSuiPianId must run before any click, since it stores the prop and window
 * that OnClick uses.
 */
using System;
using UnityEngine;

public class NfSuiPianGrid : MonoBehaviour
{
    private NfSuiPianWindow suiPianWin;
    public UISprite icon ;
    public UISprite quality;
    public UISprite attribute;
    public UILabel numLabel;
    public GameObject flashSprite;
    public GameObject SelectPrefabs;

    public Props prop;

    public void OnClick()
    {
        this.suiPianWin.SetSuiPian(this.prop, this);
        NewUiRoleWindow Script = NewUiRoleWindow.Inst;
        if (Script.selectMask == null)
        {
            Script.selectMask = NGUITools.AddChild(this.gameObject, SelectPrefabs);
        }
        else
        {
            Script.selectMask.transform.parent = this.transform;
        }
        Script.selectMask.transform.localPosition = new Vector3(0, 16, 0);
        Script.selectMask.SetActive(true);
        // Remembered so the same fragment is selected the next time the second tab opens.
        suiPianWin.newuirolewindow.SeclectHeroSuiPian = this.prop.ID;
    }

    public void SetSuiPianId(Props p, NfSuiPianWindow win)
    {
        this.prop = p;
        this.suiPianWin = win;
        


        int suiPianId = p.ID;
        LitJson.JsonData suiPianConfig = DataMgr.GetSoul(suiPianId);
        // Without a fragment config the prop and window are still stored but nothing is drawn.
        if (suiPianConfig == null)
            return;

        int heroId = (int)suiPianConfig["hero"];
        this.icon.spriteName = heroId.ToString();
        this.numLabel.text = p.NUM.ToString();
        HeroData cfg = DataMgr.GetHero(heroId);
        // Without hero data the icon and count are drawn, but quality, attribute and state are
        // not.
        if (cfg == null)
            return;

        this.quality.spriteName = string.Format("quality_{0}", suiPianConfig["quality"]);
        LitJson.JsonData[] attrs = LitJson.JsonMapper.ToObject<LitJson.JsonData[]>(cfg.Attribute);
        this.attribute.spriteName = DataMgr.GetHeroRaceIconName(cfg.race);
        int composenNmu = (int)suiPianConfig["num"];
        bool canCompose = p.NUM >= composenNmu;
        bool composed = false;
        // Hero IDs below 2000 are looked up among owned heroes, others among owned pets, matching
        // the tab split in NewUiRoleWindow.
        if (heroId < 2000)
        {
            composed = GameMgr.GamePlayer.Bag_heroes.ContainsKey(heroId);
        }
        else
        {
            composed = GameMgr.GamePlayer.Bag_pets.ContainsKey(heroId);
        }
        // Owned fragments have no flash and a normal icon. Unowned ones get a dark icon and flash
        // only when the count meets the required number. Example: 30 held, 30 required, so it
        // flashes.
        if (composed)
        {
            this.flashSprite.SetActive(false);
            this.icon.color = Color.white;
        }
        else
        {
            this.icon.color = Color.white;
            this.flashSprite.SetActive(canCompose);
            this.icon.color = Color.black;
        }
    }

}
