/*
 * Shows one hero's detail window and lets the player page through the gallery list behind it.
 * Create opens the window prefab and stores heroId and the two display flags. Start, which runs
 * later, hides the gallery, wires the buttons and calls Refresh. Refresh rebuilds a level 1 Hero
 * from DataMgr, fills the labels, skill icons and quality sprites, and starts the coroutine that
 * loads the 3D model. Skill icons call back into ShowSkillDesc and HideSkillDesc, Update spins the
 * model while the pointer drags over modelBtn, and OnDestroy restores the gallery and frees the
 * model and effect.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;
using UnityEngine;

public class GalleryHeroView : MonoBehaviour
{
    /// <summary>
    /// Id of the hero shown; Refresh reads it, and the arrow handlers replace it before refreshing.
    /// </summary>
    [HideInInspector]
    public int heroId;
    public UILabel nameLabel;
    public UIButton modelBtn;

    public UILabel hpLabel;
    public UILabel atkLabel;
    public UILabel asLabel;
    public UILabel defLabel;
    public UIGrid skillGrid;


    public UISprite type;
    public UISprite attri;
    /// <summary>
    /// Indicator objects; Refresh activates only the first ShowAttriValue entries.
    /// </summary>
    public GameObject[] attriVals;

    public GameObject skillIconPrefabs;
    public UILabel skillDesc;

    public UIButton rightBtn;
    public UIButton leftBtn;
    public UIButton goBtn;
    public UIButton qiannengBtn;//潜能按钮

    public UISprite qualityStr;
    public UISprite qualityBackSprite;

    /// <summary>
    /// Instantiated model, replaced by each CreateModel call and destroyed in DestroyModel.
    /// </summary>
    private GameObject heroObj;

    /// <summary>
    /// Effect object loaded on the first Refresh and kept until OnDestroy.
    /// </summary>
    private GameObject effectObj;

    /// <summary>
    /// True while the specialidle clip plays; blocks further model clicks until stopSpecialidle or
    /// Refresh resets it.
    /// </summary>
    private bool isClickModel = false;

    private Hero selectHero;

    [HideInInspector]
    public static GalleryHeroView inst;

    [HideInInspector]
    private HeroData heroJsd;

    public UILabel desinfo;

    /// <summary>
    /// Both flags are read in Start and Refresh, so callers assign them right after Create, before
    /// the first frame.
    /// </summary>
    private bool showQianNengOrChanChu = true;
    private bool showQuality = true;

    /// <summary>
    /// Same as Create(id), then sets both flags; Start has not run yet, so they apply on first
    /// display.
    /// </summary>
    public static GalleryHeroView Create(int id,bool showQianNengOrChanChu, bool showQuality)
    {
        GalleryHeroView ghv = GalleryHeroView.Create(id);
        ghv.showQianNengOrChanChu = showQianNengOrChanChu;
        ghv.showQuality = showQuality;
        return ghv;
    }

    public static GalleryHeroView Create(int id,bool showQianNengOrChanChu)
    {
        GalleryHeroView ghv = GalleryHeroView.Create(id);
        ghv.showQianNengOrChanChu = showQianNengOrChanChu;
        return ghv;
    }

    /// <summary>
    /// Opens the window from its prefab path and stores the id; all drawing waits for Start.
    /// </summary>
    public static GalleryHeroView Create(int id)
    {
        GalleryHeroView ghv = TalsaRiaMgr.CreateWindow<GalleryHeroView>("UIs/Gallery/HeroViewWindow");
        ghv.heroId = id;

        return ghv;
    }

    void Awake()
    {
        inst = this;
    }

    Camera m_camera;

    /// <summary>
    /// Pointer position at the previous held frame, not only at press time, because Update
    /// overwrites it every frame the button stays down.
    /// </summary>
    private Vector3 mMouseDownPos;
    
    
    void Start()
    {

        // Hides the gallery grid behind this window; OnDestroy shows it again.
        if (Gallery.inst != null)
        {
            Gallery.inst.gameObject.SetActive(false);
        }
        m_camera = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
        EventDelegate.Add(this.modelBtn.onClick, new EventDelegate.Callback(this.OnClickModel));
        EventDelegate.Add(this.rightBtn.onClick, new EventDelegate.Callback(this.OnClickRight));
        EventDelegate.Add(this.leftBtn.onClick, new EventDelegate.Callback(this.OnClickLeft));

        EventDelegate.Add(this.goBtn.onClick, new EventDelegate.Callback(this.OnGo));
        EventDelegate.Add(this.qiannengBtn.onClick, new EventDelegate.Callback(this.OnTouchQiannengBtn));

        // Button visibility is set after Refresh, from the flags assigned after Create.
        Refresh();

        this.qiannengBtn.gameObject.SetActive(showQianNengOrChanChu);
        goBtn.gameObject.SetActive(showQianNengOrChanChu);
    }

    /// <summary>
    /// Rebuilds everything for the current heroId; called from Start, from OnEnable after a first
    /// Refresh, and from both arrow handlers.
    /// </summary>
    private void Refresh()
    {
        this.isClickModel = false;
        // Cancels a model load or specialidle timer still pending for the previous hero, so its
        // model cannot appear after this one; isClickModel is reset above because the cancelled
        // timer would have done it.
        StopAllCoroutines();
        heroJsd = DataMgr.GetHero(heroId);
        StartCoroutine(CreateModel(heroJsd));

        // Builds a fresh level 1 Hero from table data, so the labels show base values rather than
        // the player's own copy.
        this.selectHero = new Hero();
        selectHero.Data = heroJsd;
        selectHero.ID = heroId;
        selectHero.LV = 1;
        // Fields are assigned before CalcAtti runs, and the labels below read the values it
        // computes.
        selectHero.STRENGTHENID = selectHero.QUALITY;
        this.selectHero.CalcAtti();
        this.nameLabel.text = this.selectHero.NAME;
        this.hpLabel.text = DataMgr.GetString(28) + ": " + this.selectHero.MaxHp;
        this.atkLabel.text = DataMgr.GetString(26) + ": " + this.selectHero.ATKSHOW;
        this.asLabel.text = DataMgr.GetString(27) + ": " + this.selectHero.AS;
        this.defLabel.text = DataMgr.GetString(29) + ": " + this.selectHero.DEF;
        this.type.spriteName = string.Format("mask_{0}", selectHero.PROTYPE);
        this.attri.spriteName = DataMgr.GetHeroRaceIconName(selectHero);
        // For example, with five objects and ShowAttriValue 3, entries 0 to 2 are shown and 3 and
        // 4 hidden.
        for (int i = 0; i < attriVals.Length; i++)
        {
            this.attriVals[i].SetActive(i < this.selectHero.ShowAttriValue);
        }
        List<Transform> child = skillGrid.GetChildList();

        // DestroyImmediate removes the old icons at once; Destroy would leave them in the grid
        // until the end of the frame, where the reposition below could lay them out with the new
        // ones.
        foreach (Transform trans in child)
        {
            DestroyImmediate(trans.gameObject);
        }

        int bigSkillid = this.selectHero.Data.BigSkill;
        foreach (SkillInfo si in selectHero.skills.Values)
        {
            GameObject skillIconObj = NGUITools.AddChild(skillGrid.gameObject, skillIconPrefabs);
            GallerySkill ges = skillIconObj.GetComponent<GallerySkill>();
            ges.id = si.id;
            // Marks the icon whose id matches the hero data's BigSkill.
            ges.isBigSkill = (bigSkillid == si.id);
            ges.skillLv = si.lv;
            ges.ghv = this;
        }

        skillGrid.repositionNow = true;


        // Quality sprites come from the gallery entry's q, not from the Hero built above; the
        // Helper calls turn the coloured quality string into a Color.
        GalleryData gd = DataMgr.GetGalleryDatasByHeroId(this.selectHero.ID);
        this.qualityStr.spriteName = string.Format("xunz{0}", gd.q);
        this.qualityStr.MakePixelPerfect();
        string hexColor = DataMgr.AddStringColor(gd.q, DataMgr.GetQualitystrByQLv(gd.q));
        string sColorParse = Helper.ParseColorString2ColorStr(hexColor);
        Color c = Helper.ParseString2Color(sColorParse);
        this.qualityBackSprite.color = c;
        // Only hides the background; nothing here shows it again.
        if (!showQuality)
        {
            this.qualityBackSprite.gameObject.SetActive(false);
        }

        // desinfo is optional; an empty description hides the label.
        if (this.desinfo != null)
        {
            string desc = this.selectHero.GetHeroDesc();
            if (string.IsNullOrEmpty(desc))
            {
                this.desinfo.gameObject.SetActive(false);
            }
            else
            {
                this.desinfo.gameObject.SetActive(true);
                this.desinfo.text = desc;
            }
        }

        // Loaded on the first call only and reused on later refreshes.
        if (effectObj == null)
        {
            effectObj = EffectMgr.Load("Effects/eff_guangzhu_tujian/eff_guangzhu_tujian");
        }
    }


    /// <summary>
    /// While the button is held over modelBtn, turns the model about the world up axis by the
    /// horizontal movement since the last frame; 10 pixels right in a 0.02 second frame gives 10 ×
    /// 0.02 × -20 = -4 degrees.
    /// </summary>
    void Update()
    {
        if (heroObj != null)
        {
            if (Input.GetMouseButtonDown(0))
            {
                mMouseDownPos = Input.mousePosition;
            }
            else if (Input.GetMouseButton(0))
            {

                Ray pos = m_camera.ScreenPointToRay(Input.mousePosition);
                RaycastHit[] hits = Physics.RaycastAll(pos);

                for (int i = 0; i < hits.Length; i++)
                {
                    // Matches modelBtn by name on the UI layer; break keeps it to one rotation per
                    // frame.
                    if (hits[i].collider.gameObject.layer == LayerMask.NameToLayer("UI") && hits[i].collider.gameObject.name.Equals(this.modelBtn.name))
                    {

                        float x = Input.mousePosition.x - mMouseDownPos.x;
                        heroObj.transform.Rotate(Vector3.up * Time.deltaTime * -20 * x, Space.World);
                        break;
                    }
                }

                // Updated every held frame, which makes x a per-frame delta rather than the
                // distance from the press.
                mMouseDownPos = Input.mousePosition;
            }
        }
    }

    /// <summary>
    /// The model is instantiated without a parent, so it is destroyed here explicitly along with
    /// the effect.
    /// </summary>
    void OnDestroy()
    {
        if (Gallery.inst != null)
        {
            Gallery.inst.gameObject.SetActive(true);
        }

        if (effectObj != null)
        {
            GameObject.Destroy(effectObj);
            effectObj = null;
        }

        DestroyModel();

        inst = null;
    }
    private void DestroyModel()
    {
        if (heroObj != null)
        {
            GameObject.Destroy(heroObj);
            heroObj = null;
        }
    }

    /// <summary>
    /// Reshows the hidden objects, then Refresh reloads the model and labels; heroJsd is still null
    /// on the first enable, so that first draw is left to Start.
    /// </summary>
    void OnEnable()
    {
        if (effectObj != null)
        {
            effectObj.SetActive(true);
        }
        if (heroObj != null)
        {
            heroObj.SetActive(true);
        }
        if (heroJsd != null)
        {
            Refresh();
        }
    }


    /// <summary>
    /// Hides the effect and model and marks them DontDestroyOnLoad, so a scene load while the
    /// window is inactive does not destroy them.
    /// </summary>
    private void OnDisable()
    {
        if (effectObj != null)
        {
            effectObj.SetActive(false);
            GameObject.DontDestroyOnLoad(effectObj);
        }
        if (heroObj != null)
        {
            heroObj.SetActive(false);
            GameObject.DontDestroyOnLoad(heroObj);
        }
    }

    /// <summary>
    /// Destroys the current model and waits for the asset bundle request, then instantiates it,
    /// plays idle, applies BagScale on all axes, puts it at the world origin on the ViewPort layer
    /// and swaps its texture to heroJsd.Tex.
    /// </summary>
    IEnumerator CreateModel(HeroData heroJsd)
    {
        this.DestroyModel();

        AssetBundleRequest resq = DataMgr.LoadCharacterResAsync(heroJsd.Model);
        yield return resq;
        heroObj = Instantiate(resq.asset) as GameObject;
        heroObj.animation.Play("idle");
        float scale = heroJsd.BagScale;
        this.heroObj.transform.localScale = new Vector3(scale, scale, scale);
        this.heroObj.transform.position = Vector3.zero;
        Helper.SetLayer(heroObj, "ViewPort");
        Helper.ChangeTexture(heroObj, heroJsd.Tex);
    }

    /// <summary>
    /// Plays specialidle and a hero sound only when a model exists, no special animation is running
    /// and the model has that clip.
    /// </summary>
    void OnClickModel()
    {
        if (this.heroObj != null && !isClickModel)
        {
            AnimationClip shl = heroObj.animation.GetClip("specialidle");
            if (shl != null)
            {
                isClickModel = true;
                heroObj.animation.Play("specialidle");
                StartCoroutine(this.stopSpecialidle(shl.length));

                PlayHeroSound();
            }
        }
    }

    void PlayHeroSound()
    {
        AudioMgr.Inst.PlayHeroSound(heroObj, heroId);
    }

    /// <summary>
    /// Waits one clip length, then returns to idle and allows the next click.
    /// </summary>
    IEnumerator stopSpecialidle(float time)
    {
        yield return new WaitForSeconds(time);
        this.heroObj.animation.Play("idle");
        this.isClickModel = false;
    }

    /// <summary>
    /// Activates the parent of skillDesc, so the whole description panel appears; GallerySkill
    /// calls this on press.
    /// </summary>
    public void ShowSkillDesc(string desc)
    {
        this.skillDesc.transform.parent.gameObject.SetActive(true);
        this.skillDesc.text = desc;
    }

    public void HideSkillDesc()
    {
        this.skillDesc.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Steps to the next entry of Gallery's list, or DropGallery's when Gallery is absent, wrapping
    /// to the start: with five entries index 4 becomes 5 and wraps to 0. FindIndex gives -1 for an
    /// id not in the list, so the first entry is shown. With neither list the current hero is
    /// redrawn.
    /// </summary>
    void OnClickRight()
    {
        if (Gallery.inst != null)
        {
            int index = Gallery.inst.allGDs.FindIndex(delegate(GalleryData v)
            {
                return v.ID == this.heroId;
            });
            index++;
            if (index >= Gallery.inst.allGDs.Count)
            {
                index = 0;
            }
            this.heroId = Gallery.inst.allGDs[index].ID;
        }
        else if (DropGallery.inst != null)
        {
            int index = DropGallery.inst.allGDs.FindIndex(delegate(HeroPreviewData v)
            {
                return v.HeroID == this.heroId;
            });
            index++;
            if (index >= DropGallery.inst.allGDs.Count)
            {
                index = 0;
            }
            this.heroId = DropGallery.inst.allGDs[index].HeroID;
        }

        this.Refresh();
    }

    /// <summary>
    /// Steps backwards: index 0 wraps to Count - 1, and a missing id (-1 becoming -2) also lands on
    /// the last entry.
    /// </summary>
    void OnClickLeft()
    {
        if (Gallery.inst != null)
        {
            int index = Gallery.inst.allGDs.FindIndex(delegate(GalleryData v)
            {
                return v.ID == this.heroId;
            });
            --index;
            if (index < 0)
            {
                index = Gallery.inst.allGDs.Count - 1;
            }
            this.heroId = Gallery.inst.allGDs[index].ID;
        }
        else if (DropGallery.inst != null)
        {
            int index = DropGallery.inst.allGDs.FindIndex(delegate(HeroPreviewData v)
            {
                return v.HeroID == this.heroId;
            });
            --index;
            if (index < 0)
            {
                index = DropGallery.inst.allGDs.Count - 1;
            }
            this.heroId = DropGallery.inst.allGDs[index].HeroID;
        }

        this.Refresh();
    }

    /// <summary>
    /// Opens the detail panel under this window, passing heroId plus 30000 as its id.
    /// </summary>
    void OnGo()
    {
        TalsaRiaMatrialDetailInfoPanel.Create(base.gameObject, this.heroId + 30000, 0);
    }

    /// <summary>
    /// Passes the Hero built in Refresh to the qianneng panel.
    /// </summary>
    void OnTouchQiannengBtn()
    {
        QianNengShuoMingScript.Create(base.gameObject, this.selectHero);
    }
}
