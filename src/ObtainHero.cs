/*
 * Shows a popup for a newly obtained hero or hero fragment. The static Create methods open the
 * window and store the id, count, callback and optional display quality. Start, which Unity runs
 * only after Create has returned, then looks up the hero data, fills the name and rating widgets
 * and spawns a 3D model on the ViewPort layer. For a fragment, Close hides the model view on the
 * first press and destroys the window on the second. OnDestroy removes the model and the window
 * registration, then runs the callback.
 */
using UnityEngine;
using System.Collections;

public class ObtainHero : MonoBehaviour
{
    public UILabel nameLabel;

    public UIButton closeBtn;
    public GameObject titleObj;
    public GameObject viewObj;
    public GameObject suiPianObj;
    public UILabel suiPianDesc;
    public UISprite iconQua;
    public UISprite icon;
    public UILabel iconNum;
    public UISprite back1;
    public UISprite back2;
    public Color[] colors;
    public UISprite pingjiSprite;
    public UISprite sp_pingjia;
    public delegate void Callback();

    private Callback call;
    private bool isSuiPian = false;
    private int heroId;
    private int createQuality = DataMgr.invalidValue;
    private int num;
    private GameObject heroObj;

    /// <summary>
	/// createQuality 为正数 是带玩家强化等级的  -1 为不带强化等级的，例如查看别人
	/// </summary>
    public static ObtainHero Create(int id, Callback call, int num, int createQuality)
    {
        ObtainHero o = Create(id, call, num);
        // Overrides fields that the three-argument overload already set. This takes effect because
        // Start has not run yet, so the name label will use createQuality.
        o.createQuality = createQuality;
        if (DataMgr.GetItemType(id) == ItemType.HeroSuiPian)
        {
            // For fragments, the quality frame is rebuilt as quality_N from
            // GetIdQualityNoCheckSelfBag. This replaces the sprite that GetQuality set in the
            // other overload.
            o.iconQua.spriteName = string.Format("quality_{0}", DataMgr.GetIdQualityNoCheckSelfBag(id));
        }
        return o;
    }

    public static ObtainHero Create(int id, Callback call, int num)
    {
        ObtainHero o = TalsaRiaMgr.CreateWindow<ObtainHero>("UIs/ShowRoles/Prefabs/ObtainHero");

        ItemType ty = DataMgr.GetItemType(id);
        if (ty == ItemType.HeroSuiPian)
        {
            // Fragment ids sit 30000 above their hero id, the same offset the advancement panel
            // uses for soul counts. For example, fragment 30012 maps to hero 12.
            o.heroId = id - 30000;
            o.isSuiPian = true;
        }
        else
        {
            o.heroId = id;
        }
        o.call = call;
        o.iconNum.text = num.ToString();
        o.num = num;
        o.iconQua.spriteName = DataMgr.GetQuality(id);

        return o;
    }

    void Start()
    {
        HeroData da = DataMgr.GetHero(heroId);
        // An id with no hero data destroys the window before any widget or model is set up.
        if (da == null)
        {
            Destroy(gameObject);
            return;
        }
        suiPianObj.SetActive(false);
        if (isSuiPian)
        {
            icon.spriteName = DataMgr.GetIcon(heroId);
            ItemType ty = DataMgr.GetItemType(heroId);
            if (ty == ItemType.Hero)
            {
                suiPianDesc.text = DataMgr.GetString(2006, num);
            }
            else
            {
                suiPianDesc.text = DataMgr.GetString(2007, num);
            }
        }
        else
        {
            // For a whole hero, the jibantip control is loaded once if the owned hero or pet has
            // at least one active bond attribute. Heroes the player does not own get no tip.
            Hero h = null;
            if (GameMgr.GamePlayer.Bag_heroes.ContainsKey(heroId))
                h = GameMgr.GamePlayer.Bag_heroes[heroId];
            else if (GameMgr.GamePlayer.Bag_pets.ContainsKey(heroId))
                h = GameMgr.GamePlayer.Bag_pets[heroId];
            if (h != null)
            {
                foreach (Hero.JiBanExtraAttr jb in h.jiBanExtraAttrList)
                {
                    if (jb.active)
                    {
                        TalsaRiaMgr.LoadControl(this.gameObject, "UIs/ShowRoles/Prefabs/jibantip");
                        break;
                    }
                }
            }

        }
        // Quality comes from the hero data unless Create supplied createQuality. Quality 0 shows
        // the bare name; otherwise, for example, 3 gives the name plus " +3", colored by that
        // quality.
        if (createQuality == DataMgr.invalidValue)
        {
            if (da.quality == 0)
            {
                nameLabel.text = DataMgr.AddStringColor(da.quality, da.Name);

            }
            else
            {
                nameLabel.text = DataMgr.AddStringColor(da.quality, da.Name + " +" + da.quality);
            }
        }
        else
        {
            if (createQuality == 0)
            {
                nameLabel.text = DataMgr.AddStringColor(createQuality, da.Name);
            }
            else
            {
                nameLabel.text = DataMgr.AddStringColor(createQuality, da.Name + " +" + createQuality);
            }
        }




        EventDelegate.Add(closeBtn.onClick, Close);
        CreateModel(da);

        // titleObj shows only when the gallery quality is above 0. Its color is found by building
        // a quality-colored string and parsing the color back out of it.
        GalleryData gd = DataMgr.GetGalleryDatasByHeroId(heroId);
        if (gd != null)
        {
            titleObj.SetActive(gd.q > 0);
            pingjiSprite.spriteName = "xunz" + gd.q;
            pingjiSprite.MakePixelPerfect();
            string str = DataMgr.AddStringColor(gd.q, DataMgr.GetQualitystrByQLv(gd.q));
            string s1 =  Helper.ParseColorString2ColorStr(str);
            Color cl = Helper.ParseString2Color(s1);
            sp_pingjia.color = cl;
        }
    }

    void CreateModel(HeroData heroJsd)
    {
        heroObj = DataMgr.InstantiateCharacter(heroJsd.Model);
        heroObj.animation.Play("idle");

        float scale = heroJsd.BagScale;
        heroObj.transform.localScale = new Vector3(scale, scale, scale);

        heroObj.transform.position = Vector3.zero;

        Helper.SetLayer(heroObj, "ViewPort");
        Helper.ChangeTexture(heroObj, heroJsd.Tex);

        // The idle started above is replaced when the model has specialidle. That clip plays once,
        // and the Idle coroutine returns to idle after the clip's length.
        AnimationClip c = heroObj.animation.GetClip("specialidle");
        if (c != null)
        {
            heroObj.animation.Play("specialidle");
            StartCoroutine(Idle(c));
        }
        else
        {
            c = heroObj.animation.GetClip("idle");
            heroObj.animation.Play("idle");
        }

        PlayHeroSound();
    }

    void Close()
    {

        if (viewObj.activeSelf)
        {
            // The fragment close takes two steps. The first press swaps the model view for the
            // fragment panel; a second press, with viewObj now inactive, falls through to Destroy.
            if (isSuiPian)
            {
                viewObj.SetActive(false);
                titleObj.SetActive(false);
                suiPianObj.SetActive(true);
                pingjiSprite.transform.gameObject.SetActive(false);
                return;
            }
        }
        Destroy(gameObject);
    }

    IEnumerator Idle(AnimationClip c)
    {
        yield return new WaitForSeconds(c.length);

        heroObj.animation.Play("idle");
    }

    void PlayHeroSound()
    {
        AudioMgr.Inst.PlayHeroSound(heroObj, heroId);
    }
    void OnDestroy()
    {
        // The model is destroyed explicitly before the window is unregistered, and the callback
        // runs last.
        DestroyImmediate(heroObj);
        TalsaRiaMgr.RemoveWindow(gameObject);

        if (call != null)
            call();
    }
}
