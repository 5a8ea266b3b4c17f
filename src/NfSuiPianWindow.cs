/*
 * Shows one hero or pet shard: how many the player holds against the number needed, a 3D model the
 * player can spin by dragging, the sources that drop the shard, and a button that combines the
 * shards into the unit. SetSuiPian fills the view from the shard's table entry and starts a
 * coroutine that loads the model asynchronously. The model object is kept across scene loads,
 * hidden when the window is disabled and destroyed with the window. Clicking combine opens a
 * confirmation that shows the coin cost. Confirming sends the request, and on success the count
 * drops, the new unit joins the bag and the special animation plays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using SLua;

public class NfSuiPianWindow : MonoBehaviour
{
    public UIButton zhaohuanBtn;

    public UISprite quality;
    public UISprite Attribute;
    public UISlider suipianSlider;
    public UILabel numLabel;

    public UILabel nameLabel;
    public UILabel descLabel;

    public UISprite type;

    public UIGrid goGrid;
    public UISprite goForm;

    public GameObject zhaoHuan3dObj;
    public Camera modelCam;

    public GameObject weizhaohua;

    public NewUiRoleWindow newuirolewindow;
    public ButtonClick modelBtn;

    public UIButton attributeBtn;

    //武将碎片评级
    public UISprite pingjiSprite;

    //武将属性
    private int attribute = 0;

    //武将英雄ID
    public int zhaoHuanHeroId = 0;

    /// <summary>
    /// Shard currently shown; its NUM is lowered locally after a successful combine so the display
    /// matches without a reload.
    /// </summary>
    private Props prop;
    /// <summary>
    /// Model instance made by CreateModel; it sits outside the UI hierarchy and survives scene
    /// loads, so this window must destroy it itself.
    /// </summary>
    private GameObject heroObj;
    /// <summary>
    /// Shard count needed to combine, from the table's "num"; it is also the slider's denominator.
    /// </summary>
    private int maxnum;
	/// <summary>
	/// Hero id read from the shard's table entry; it drives the model, the ownership check, the
	/// sound and the rating sprite.
	/// </summary>
	private int heroId = 0;
    private Camera m_camera;
    /// <summary>
    /// Pointer position from the previous frame of a drag, so each frame rotates only by that
    /// frame's movement.
    /// </summary>
    Vector3 mMouseDownPos;


    // Use this for initialization
    void Start()
    {
		// This camera is used only to cast rays from the pointer when the model is dragged.
		m_camera = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
        EventDelegate.Add(zhaohuanBtn.onClick, ZhaoHuan);

        //属性点击事件
        EventDelegate.Add(attributeBtn.onClick, () => {
            TalsaRiaHeroAttributeInforScript.Create(attribute);
        });

        modelBtn.onClick += OnClickModel;
    }

    void OnEnable()
    {
        // Re-shows the model that OnDisable hid and refreshes the counts, which may have changed
        // while hidden; resetting zhaoHuanHeroId stops a previous combine's id from carrying over.
        if (heroObj != null)
        {
            heroObj.SetActive(true);
            RefreshNum();
        }
        zhaoHuanHeroId = 0;
    }

    void OnDisable()
    {
        DontDestroy();
    }

    /// <summary>
    /// Marks the model persistent and hides it, so it stays out of view while the window is not
    /// shown.
    /// </summary>
    public void DontDestroy()
    {
        if (heroObj != null)
        {
            Object.DontDestroyOnLoad(heroObj);
            heroObj.SetActive(false);
        }
    }

    void OnDestroy()
    {
        DestroyModel();
    }

    void Update()
    {
        // Drag rotation works only while a model exists and the ray under the pointer hits the
        // UI-layer collider named like the quality sprite.
        if (heroObj != null)
        {
            if (Input.GetMouseButtonDown(0))
            {
                mMouseDownPos = Input.mousePosition;
            }
            else if (Input.GetMouseButton(0))
            {
                Ray ray = m_camera.ScreenPointToRay(Input.mousePosition);
                RaycastHit[] cols = Physics.RaycastAll(ray);
                for (int i = 0; i < cols.Length; i++)
                {
                    if (cols[i].collider.gameObject.layer == LayerMask.NameToLayer("UI"))
                    {
                        if (cols[i].collider.gameObject.name.Equals(quality.name))
                        {
                            float diffPos = Input.mousePosition.x - mMouseDownPos.x;
                            // Rotation is proportional to horizontal movement: 10 pixels in a
                            // frame with deltaTime 0.02 turns the model 0.02 * -20 * 10 = -4
                            // degrees about world up.
                            heroObj.transform.Rotate(Vector3.up * Time.deltaTime * -20 * diffPos, Space.World);
                            break;
                        }
                    }
                }
                // Resetting every held frame keeps diffPos per frame; without it the model would
                // spin faster the farther the drag went.
                mMouseDownPos = Input.mousePosition;
            }
        }
    }


    /// <summary>
    /// Sends the combine request with player uid and shard id; the reply's error field decides
    /// whether the local state changes.
    /// </summary>
    void ReqHeChengMessage()
    {
        JsonData reqJsd = new JsonData();
        reqJsd["uid"] = GameMgr.GamePlayer.UID;
        reqJsd["chipid"] = prop.ID;
        Message.Send("chipschange", reqJsd, jsd =>
        {
            int err = (int)jsd["error"];
            if (err == 0)
            {
                // Subtracts the combine cost locally, e.g. 35 shards with maxnum 30 leaves 5.
                prop.NUM = prop.NUM - maxnum;

                if (jsd.ContainsKey("hero"))
                {
                    JsonData heroArray = jsd["hero"];
                    GameMgr.GamePlayer.addHero(heroArray);
                    GameMgr.GamePlayer.SetAllBagIsMyHero(true, true);
                    GameMgr.GamePlayer.SetAllBagIsMyHero(false, true);
                    // With several entries, only the last entry's id is kept.
                    for (int k = 0; k < heroArray.Count; k++)
                    {
                        zhaoHuanHeroId = int.Parse(heroArray[k]["id"].ToString());
                    }
                }
                else if (jsd.ContainsKey("pet"))
                {
                    JsonData petArray = jsd["pet"];
                    GameMgr.GamePlayer.addPet(petArray);
                    for (int k = 0; k < petArray.Count; k++)
                    {
                        zhaoHuanHeroId = int.Parse(petArray[k]["id"].ToString());
                    }
                }

                NewUiRoleWindow.Inst.TiShiIcon1.SetActive(true);

                ShowZhaoHuanAnim();
                // RefreshNum now finds the unit owned, so it hides both the combine button and the
                // not-summoned marker.
                RefreshNum();

                NewUiRoleWindow.Inst.clickTab_2();

                //显示动画
                NewUiRoleWindow.Inst.SetZhaoHuanId(zhaoHuanHeroId);
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);

            }
            else
            {
                // A nonzero error is shown as the localized string keyed by that error code.
                Dialog.ShowBox(DataMgr.GetString(err));
            }
        });
    }

    void ZhaoHuan()
    {
        // Nothing is sent here; the request goes out only when the confirmation fires
        // OnClickScaleCountDelegateEvent.
        int scaleCount = DataMgr.GetSoulNeedCoin(prop.ID);

        TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.HeChengSureInfo, scaleCount.ToString()).
            OnClickSureDelegateEvent += OnClickScaleCountDelegateEvent;

    }

    //合成需要确认的方法
    private void OnClickScaleCountDelegateEvent(TalsaRiaShopRefeshScript obj)
    {
        ReqHeChengMessage();
    }

    void ShowZhaoHuanAnim()
    {
        // Plays the special animation only if the model has that clip, shows the effect object for
        // the clip's length, then HideZhaoHuanAnim restores idle.
        if (heroObj != null)
        {
            Animation anim = heroObj.animation;
            AnimationClip clip = anim.GetClip("specialidle");
            if (clip != null)
            {
                anim.Play("specialidle");
                zhaoHuan3dObj.SetActive(true);
                StartCoroutine(HideZhaoHuanAnim(clip.length));

                Hero hero = null;
                // Looks up the unit just combined, first among heroes and then among pets, by the
                // id set in the combine reply.
                if (GameMgr.GamePlayer.Bag_heroes.ContainsKey(zhaoHuanHeroId))
                {
                    hero = GameMgr.GamePlayer.Bag_heroes[zhaoHuanHeroId];
                }
                else if (GameMgr.GamePlayer.Bag_pets.ContainsKey(zhaoHuanHeroId))
                {
                    hero = GameMgr.GamePlayer.Bag_pets[zhaoHuanHeroId];
                }

                //查看是否有激活的羁绊，激活就显示羁绊特效
                foreach (var j in hero.jiBanExtraAttrList)
                {
                    // At most one bond tip is loaded, because the loop stops at the first active
                    // bond.
                    if (j.active)
                    {
                        TalsaRiaMgr.LoadControl(zhaoHuan3dObj, "UIs/ShowRoles/Prefabs/jibantip");
                        break;
                    }
                }

                //播放音频特效
                PlayHeroSound();
            }



        }
    }

    IEnumerator HideZhaoHuanAnim(float time)
    {
        yield return new WaitForSeconds(time);
        heroObj.animation.Play("idle");
        zhaoHuan3dObj.SetActive(false);
    }

    /// <summary>
    /// Skips the rebuild when the same shard comes in with the same count, though the reference is
    /// still replaced; a missing table or hero entry returns early and leaves the previous display.
    /// </summary>
    public void SetSuiPian(Props p, NfSuiPianGrid g)
    {
        if ((prop != null) && (prop.ID == p.ID) && (prop.NUM == p.NUM))
        {
            prop = p;
            return;
        }
        prop = p;
        JsonData jsd = DataMgr.GetSoul(p.ID);
        if (jsd == null)
        {
            return;
        }
        heroId = (int)jsd["hero"];
        HeroData heroJsd = DataMgr.GetHero(heroId);
        if (heroJsd == null)
        {
            return;
        }
        type.spriteName = string.Format("mask_{0}", heroJsd.ProType);
        quality.spriteName = string.Format("r_q_{0}", heroJsd.quality);
        Attribute.spriteName = DataMgr.GetHeroRaceIconName(heroJsd.race);
        // Cancels a model load still in flight, so only the latest selection's model gets
        // instantiated.
        StopAllCoroutines();
        StartCoroutine(CreateModel(heroJsd));
        nameLabel.text = (string)jsd["name"];
        maxnum = (int)jsd["num"];
        RefreshNum();
        descLabel.text = (string)jsd["info"];
        // "go" and "go2" hold JSON arrays as strings; each int element becomes one source cell.
        JsonData jsd1 = JsonMapper.ToObject((string)jsd["go"]);
        JsonData jsd2 = JsonMapper.ToObject((string)jsd["go2"]);

        // Children are collected first and then destroyed, so the transform is not changed while
        // being enumerated.
        List<GameObject> list = new List<GameObject>();
        foreach (Transform tran in goGrid.transform)
        {
            list.Add(tran.gameObject);
        }
        for (int k = 0; k < list.Count; k++)
        {
            // Immediate destruction keeps old cells out of the Reposition at the end of this
            // method.
            Object.DestroyImmediate(list[k]);
        }

        int posY = 0;
        for (int i = 0; i < jsd1.Count; i++)
        {
            GameMgr.GoType gotype = (GameMgr.GoType)(int)jsd["gotype"];
            // A negative source type skips every entry of that list, since the type is read from
            // the shard entry, not from the element.
            if (gotype < 0)
            {
                continue;
            }
            GameObject cell = TalsaRiaSuiPianGoGridScript.CreateLogCell(goGrid.gameObject,
                "UIs/ShowRoles/Prefabs/SuiPianGoGrid", (int)jsd1[i], heroId, gotype);
            if (cell != null)
            {
                posY += cell.GetComponent<UISprite>().height;
            }
        }

        for (int i = 0; i < jsd2.Count; i++)
        {
            GameMgr.GoType gotype = (GameMgr.GoType)(int)jsd["gotype2"];
            if (gotype < 0)
            {
                continue;
            }
            GameObject cell = TalsaRiaSuiPianGoGridScript.CreateLogCell(goGrid.gameObject,
                "UIs/ShowRoles/Prefabs/SuiPianGoGrid", (int)jsd2[i], heroId, gotype);
            if (cell != null)
            {
                posY += cell.GetComponent<UISprite>().height;
            }
        }
        // A shop cell is always appended after both lists.
        GameObject storecell = TalsaRiaSuiPianGoGridScript.CreateLogCell(goGrid.gameObject,
                "UIs/ShowRoles/Prefabs/SuiPianGoGrid", 8, heroId, GameMgr.GoType.Shop);
        if (storecell != null)
        {
            posY += storecell.GetComponent<UISprite>().height;
        }
        // The background height is 200 plus the cell heights; three cells 60 high give 380.
        goForm.SetDimensions(goForm.width, 200 + posY);
        goGrid.Reposition();


        //评级
        GalleryData galeeryData = DataMgr.GetGalleryDatasByHeroId(heroId);
        if (galeeryData != null)
        {
            // The rating sprite is chosen by the gallery entry's q value and resized to its native
            // size.
            pingjiSprite.spriteName = string.Format("xunz{0}", galeeryData.q);
            pingjiSprite.MakePixelPerfect();
        }

    }

    /// <summary>
    /// Destroys the old model, waits for the asynchronous load, then instantiates, scales uniformly
    /// by BagScale, places at the origin on the ViewPort layer and applies the hero texture.
    /// </summary>
    IEnumerator CreateModel(HeroData heroJsd)
    {
        DestroyModel();
        AssetBundleRequest resq = DataMgr.LoadCharacterResAsync(heroJsd.Model);
        yield return resq;

        heroObj = Object.Instantiate(resq.asset) as GameObject;
        Object.DontDestroyOnLoad(heroObj);
        heroObj.animation.Play("idle");
        float scale = heroJsd.BagScale;
        heroObj.transform.localScale = new Vector3(scale, scale, scale);
        heroObj.transform.position = Vector3.zero;
        Helper.SetLayer(heroObj, "ViewPort");
        Helper.ChangeTexture(heroObj, heroJsd.Tex);
    }

    void DestroyModel()
    {
        if (heroObj != null)
        {
            Destroy(heroObj);
            heroObj = null;
        }
    }

    /// <summary>
    /// Example: 12 shards of 30 show "12/30" and a slider of 0.4; heroes are matched by dictionary
    /// key, pets by scanning their ID field.
    /// </summary>
    void RefreshNum()
    {
        numLabel.text = prop.NUM + "/" + maxnum;
        suipianSlider.value = (float)prop.NUM / (float)maxnum;
        bool isHaveHero = false;
        if (GameMgr.GamePlayer.Bag_heroes.ContainsKey(heroId))
        {
            isHaveHero = true;
        }
        else
        {
            foreach (Pet p in GameMgr.GamePlayer.Bag_pets.Values)
            {
                if (p.ID == heroId)
                {
                    isHaveHero = true;
                    break;
                }
            }
        }

        // When the unit is not owned, the marker shows below maxnum and the button at or above it,
        // e.g. 30 of 30 shows the button.
        if (!isHaveHero)
        {
            weizhaohua.SetActive(prop.NUM < maxnum);
            zhaohuanBtn.gameObject.SetActive(prop.NUM >= maxnum);
        }
        else
        {
            weizhaohua.SetActive(false);
            zhaohuanBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Tapping the model plays the special animation and sound without the effect object, returning
    /// to idle after the clip's length.
    /// </summary>
    void OnClickModel()
    {
        if (heroObj != null)
        {
            Animation anim = heroObj.animation;
            AnimationClip clip = anim.GetClip("specialidle");
            if (clip != null)
            {
                anim.Play("specialidle");
                StartCoroutine(stopSpecialidle(clip.length));
                PlayHeroSound();
            }
        }
    }

    private void PlayHeroSound()
    {
        // The sound is tied to the model object and the hero id.
        AudioMgr.Inst.PlayHeroSound(heroObj, heroId);        
    }
    IEnumerator stopSpecialidle(float time)
    {
        yield return new WaitForSeconds(time);
        heroObj.animation.Play("idle");

    }
}
