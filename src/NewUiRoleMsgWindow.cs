/*
 * Drives a window that shows one hero or pet: its 3D model, level, experience, fight capacity,
 * equipment slots, hint markers and three tabs (SHUXING, JINJIE, JINENG). The owner calls
 * StartHandle once to find the UI camera and wire the buttons, UpdateHandle every frame to rotate
 * the model, and fillAttributeById whenever a grid entry is selected. fillAttributeById looks up
 * the Hero in the player's hero or pet bag, starts the model load and fills every widget, then
 * builds the panel for the current tab through createChildPanel. Shengji applies a level-up
 * locally at once and only sets needSendShengji; SendShengji later sends the resulting level to
 * the server on hero switch, tab change, focus loss, disable or destroy. A static inst points to
 * the live window so RefresgFightValueTips can be called from outside.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using LitJson;
using System.Collections.Generic;
using Priveza;
using Object = UnityEngine.Object;
using SLua;

/// <summary>
/// SLua's CustomLuaClass attribute exposes this component to Lua; members marked DoNotToLua are
/// left out of that binding.
/// </summary>
[CustomLuaClass]
public class NewUiRoleMsgWindow : MonoBehaviour
{
    /// <summary>
    /// Indicator objects; RefreshPows turns on the first ShowAttriValue entries of the current hero
    /// and turns off the rest.
    /// </summary>
    public UnityEngine.GameObject[] m_powers;
    public UISprite m_attribute;
    
    public UISprite m_msgIconQuality;
    public UILabel m_roleName;
	public UISprite pingjiSprite;
    /// <summary>
    /// Slot objects that each carry a NewUiSingleBag. initBags fills them from index 0 in the order
    /// of the hero's equipment list, and slots 4 and 5 are filled separately from the ornament and
    /// medal lookups, so the array needs at least six entries.
    /// </summary>
    public GameObject[] m_equipBags;
    public UILabel m_lv;
    public UILabel m_fightingCapacity;
    public UISlider m_expProgress;
    public UILabel m_expRatio;
    public UIButton attributeBtn;

    public GameObject m_background;
    public Transform m_buttonParentT;

    public UIButton sxBtn;
    public UIButton jinengBtn;
    public UIButton jinjieBtn;
    public UIButton qianNengBtn;
    public UIButton tianfuBtn;
    /// <summary>
    /// This button and the black one below are both wired to Shengji. ShengJiTip decides which of
    /// the two is active, so exactly one is visible after each refresh.
    /// </summary>
    public UIButton m_shengjiButtonClick;
    public UIButton m_shengjiBlackButtonClick;
    public UIButton m_msgIconButtonClick;

    public HeroAttriPanel heroAttriPanel;
    public GameObject m_jinjieShow;
    public Transform m_scrollViewT;
    public Transform m_skillViewCameraT;
    /// <summary>
    /// Found by path in StartHandle; moveModel uses it to cast rays from the mouse position.
    /// </summary>
    Camera m_camera;
    /// <summary>
    /// Hidden while JinjieShow plays its animation and shown again by stopSpecialidle when a
    /// callback is supplied.
    /// </summary>
    GameObject m_3dViewBack;
    public UISprite totalExpSprite;
    public UILabel totalExpLabel;
	public	GameObject	talnetRedPoint;

    public delegate void Callback();
    public delegate void attributeChangedDelegate(Hero hero);
    /// <summary>
    /// Raised through attributeChanged after a local level-up and from JinjieShow, with the hero
    /// whose attributes were recalculated.
    /// </summary>
    public event attributeChangedDelegate attributeChangedDelegateEvent;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so a null value means no live window.
    /// </summary>
    public static NewUiRoleMsgWindow inst = null;
    public enum ButtnTab
    {
        SHUXING = 0,
        JINJIE = 1,
        JINENG =2
    }
    /// <summary>
    /// Starts as SHUXING (0) and keeps its value across disable and enable, so the window reopens
    /// on the last tab unless OnEnable overrides it.
    /// </summary>
    private ButtnTab m_currTab;
    /// <summary>
    /// Created for the JINENG tab and kept while that tab stays selected, so later refreshes reuse
    /// it through RefreshPanel. It is destroyed when another tab is built and in EndClear.
    /// </summary>
    private GameObject m_skillPanel;
    private GameObject m_jinjiePanel;
    /// <summary>
    /// The last selected grid entry. Its roleId is compared in fillAttributeById to skip refills,
    /// and its isPet flag picks the pet or hero table and the experience category.
    /// </summary>
    private UiFormation.gridMgr m_currgm;
    private GameObject m_model;
    [HideInInspector]
    public Hero m_currHero;
    private Hero m_shengjiHero;
    /// <summary>
    /// Unlike the direct writes to m_currTab elsewhere, setting the tab through this property also
    /// updates the tab buttons. It does not rebuild the child panel.
    /// </summary>
    public ButtnTab CurrButtonTab
    {
        get { return m_currTab; }
        set
        {
            m_currTab = value;
            changeButtonSprite();
        }
    }
    static Message.CallbackFail failCallback = null;
    static Message.CallbackNew newCallback = null;
    [DoNotToLua]
    public void RefreshOrnament()
    {
        if (m_currHero != null)
        {
            Player.medals medals = GameMgr.GamePlayer.GetOrnament(m_currHero.ID);
            if (medals != null)
            {
                m_equipBags[4].GetComponent<NewUiSingleBag>().Init(medals.id, m_currHero);
            }
            else
            {
                m_equipBags[4].GetComponent<NewUiSingleBag>().Init(69996, null);
            }
            medals = GameMgr.GamePlayer.GetMedalsItemByHeroId(m_currHero.ID);
            if (medals != null)
            {
                m_equipBags[5].GetComponent<NewUiSingleBag>().Init(medals.id, m_currHero);
            }
            else
            {
                m_equipBags[5].GetComponent<NewUiSingleBag>().Init(69995, null);
            }

            // CalcAtti has to run first so that ShowAttriValue and GetFightCapacity read below
            // already include the item just bound.
            m_currHero.CalcAtti();
            RefreshPows();
            heroAttriPanel.UpdateAttri(m_currHero);
            SetFightCapacityValue(m_currHero.ID, m_currHero.GetFightCapacity());
        }
    }

    void Awake()
    {
        inst = this;
    }

    /// <summary>
    /// Shows the model again, since OnDisable hides it. EveryDayOpenUi can preselect the JINJIE or
    /// JINENG tab. Because m_currTab is written directly here, the tab buttons only update when
    /// createChildPanel later runs from fillAttributeById.
    /// </summary>
    void OnEnable()
    {

        if (m_model != null)
        {
            m_model.SetActive(true);
        }
        switch (GameMgr.EveryDayOpenUi)
        {
            case OpenUI.RoleStrength:
                m_currTab = ButtnTab.JINJIE;
                break;
            case OpenUI.SkillUpGrade:
                m_currTab = ButtnTab.JINENG;
                break;
            default:
                break;
        }
        if (m_currTab == ButtnTab.SHUXING)
        {
            // When the tab is already SHUXING, Shuxing builds no panel and only resets the two tab
            // sprite depths to -1.
            Shuxing();
        }
        else
        {
            // OnDisable hid the skill panel; it is shown again only when JINENG is the tab being
            // restored.
            if (m_skillPanel != null&&m_currTab== ButtnTab.JINENG)
            {
                m_skillPanel.gameObject.SetActive(true);
            }
        }

        switch (GameMgr.FightOpenUi)
        {
            // FightOpenUi is cleared as soon as it is read, so its JINENG preselection applies to
            // one opening only.
            case OpenUI.SkillUpGrade:
                m_currTab = ButtnTab.JINENG;
                GameMgr.FightOpenUi = OpenUI.None;
                break;
            default:
                break;
        }

        RefreshName(m_currHero);
    }

    /// <summary>
    /// The pending level is flushed first, while m_currgm and m_currHero are still set. The model
    /// is marked DontDestroyOnLoad and hidden so it can outlive a scene change and be shown again
    /// by OnEnable. The child panels and background are hidden only when a model exists.
    /// </summary>
    void OnDisable()
    {
        SendShengji();        
        if (m_model != null)
        {
            DontDestroyOnLoad(m_model);
            m_model.SetActive(false);
            if (m_jinjiePanel != null)
            {
                m_jinjiePanel.SetActive(false);
            }
            if (m_skillPanel != null)
            {
                m_skillPanel.SetActive(false);
            }
            if (m_background != null)
            {
                m_background.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Does the model part of OnDisable on its own: it keeps the model across scene loads and hides
    /// it.
    /// </summary>
    public void DontDestroy()
    {
        if (m_model != null)
        {
            DontDestroyOnLoad(m_model);
            m_model.SetActive(false);
        }
    }


    /// <summary>
    /// inst is cleared before the final flush, so RefresgFightValueTips becomes a no-op from this
    /// point. The model is destroyed here, unlike in OnDisable.
    /// </summary>
    void OnDestroy()
    {
        inst = null;
        SendShengji();
        DestroyModel();
    }

    void Start()
    {
        
		// When the window was opened for equipment strengthening, the equipment info panel for
		// slot 0 opens straight away.
		if (GameMgr.EveryDayOpenUi == OpenUI.EquipJinJie || GameMgr.EveryDayOpenUi == OpenUI.EquipUpGrade || GameMgr.FightOpenUi == OpenUI.EquipUpGrade)
		{
			ClickBagGridId(0);
		}
        // With no daily entry point, both tab sprites drop to depth -1, the same state Shuxing
        // sets.
        if (GameMgr.EveryDayOpenUi == OpenUI.None)
        {
            jinengBtn.tweenTarget.GetComponent<UISprite>().depth = -1;
            jinjieBtn.tweenTarget.GetComponent<UISprite>().depth = -1;
        }
    }

    [DoNotToLua]
    public void StartHandle()
    {
        m_camera = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
        m_3dViewBack = GameObject.Find("3dViewBack");
        EventDelegate.Add(m_shengjiButtonClick.onClick, new EventDelegate.Callback(Shengji));
        EventDelegate.Add(m_shengjiBlackButtonClick.onClick, new EventDelegate.Callback(Shengji));
        EventDelegate.Add(jinengBtn.onClick, new EventDelegate.Callback(Jineng));
        EventDelegate.Add(jinjieBtn.onClick, new EventDelegate.Callback(Jinjie));
        EventDelegate.Add(sxBtn.onClick, new EventDelegate.Callback(Shuxing));
        EventDelegate.Add(qianNengBtn.onClick, new EventDelegate.Callback(OnTouchqiangNengBtn));
        // The talent button is optional; without it no talent entry is wired.
        if (tianfuBtn != null)
        {
            EventDelegate.Add(tianfuBtn.onClick, new EventDelegate.Callback(OnTouchTianfuBtn));
        }
        EventDelegate.Add(m_msgIconButtonClick.onClick, new EventDelegate.Callback(runSpecialidleAnim));
        EventDelegate.Add(attributeBtn.onClick, () => { TalsaRiaHeroAttributeInforScript.Create(m_currHero.ATTRIBUTE + 1); });
    }

    /// <summary>
    /// Parents the explanation window to the NewUiShowRoles singleton rather than to this window.
    /// </summary>
    void OnTouchqiangNengBtn()
    {
        QianNengShuoMingScript.Create(NewUiShowRoles.inst.gameObject, m_currHero);
    }
    [DoNotToLua]
    public void UpdateHandle()
    {
        moveModel();
    }
    [DoNotToLua]
    public void EndClear()
    {
        DestroyModel();
        if (m_skillPanel != null)
        {
            GameObject.Destroy(m_skillPanel);
            m_skillPanel = null;
        }
        if (m_jinjiePanel != null)
        {
            GameObject.Destroy(m_jinjiePanel);
            m_jinjiePanel = null;
        }
    }

    void DestroyModel()
    {
        if (m_model != null)
        {
            GameObject.Destroy(m_model);
            m_model = null;
        }
    }
    [DoNotToLua]
    public void fillAttributeAgain()
    {
        forceFillHello = true;
        fillAttributeById(m_currgm);
        forceFillHello = false;
    }
    [DoNotToLua]
    //显示界面
    public void fillAttributeById(UiFormation.gridMgr gm)
    {
		// An inactive window ignores selections, so m_currgm keeps pointing at the previous entry.
		if(!this.gameObject.activeSelf)
		{
			return;
		}
		//第一次进入模型创建标签设置为ture
        bool NewCreateModel = true;
        if (m_currgm != null)
        {
            // Reselecting the same roleId without forceFillHello only stores the new grid object
            // and leaves every widget unchanged.
            if (m_currgm.roleId == gm.roleId && !forceFillHello)
            {
				m_currgm = gm;
                return;
            }
            else
            {
                NewCreateModel = !(m_currgm.roleId == gm.roleId);
            }
        }
        // Flushes before m_currgm is replaced, so a pending level-up goes out for the previous
        // hero and not for the newly selected one.
        SendShengji();
        m_currgm = gm;
        if (GameMgr.GamePlayer.LV >= DataMgr.tipsHeroStrengthLimitLV)
        {
            gobjtips_child.SetActive(IsTipShow(gm));
        }
        else gobjtips_child.SetActive(false);
        skilltips_child.SetActive(IsShowSkillTips(gm));
       
        // Cancels any running CreateModel, ShengjiAnimation, stopSpecialidle or
        // destoryShengjiEffect. stopShengjiAnim then removes the effect and stops the tweens those
        // coroutines would otherwise have reset.
        StopAllCoroutines();
        stopShengjiAnim();
        int key = gm.roleId;

        // Pets are keyed by uidOrFlag and heroes by roleId, so the same roleId can map to
        // different pet instances.
        if (gm.isPet)
        {
			key = gm.uidOrFlag;
            m_currHero = GameMgr.GamePlayer.Bag_pets[key];
        }
        else
        {
            m_currHero = GameMgr.GamePlayer.Bag_heroes[key];
        }
		m_currHero.CalcAtti();

		// InitFightingCapacity writes "0" into the label. SetFightCapacityValue below then sees an
		// old value of 0 and shows no popup when a different hero is selected.
		if(NewCreateModel || m_model == null)
		{
			InitFightingCapacity();
			StartCoroutine(CreateModel());
        }
        else
        {
            m_model.SetActive(true);
        }

        RefreshName(m_currHero);
		GalleryData galleryData = DataMgr.GetGalleryDatasByHeroId(m_currHero.ID);
		if(galleryData !=null )
		{
			// The sprite name comes from the gallery value q; for example, q 3 gives "xunz3".
			pingjiSprite.spriteName = string.Format("xunz{0}", galleryData.q);
			pingjiSprite.MakePixelPerfect();
		}
        m_lv.text = string.Format(DataMgr.GetString(-2029), m_currHero.LV);
        if (ShengJiTip() == false)
        {
            m_shengjiButtonClick.gameObject.SetActive(false);
            m_shengjiBlackButtonClick.gameObject.SetActive(true);
        }
        else
        {
            m_shengjiButtonClick.gameObject.SetActive(true);
            m_shengjiBlackButtonClick.gameObject.SetActive(false);
        }
        m_attribute.spriteName=DataMgr.GetHeroRaceIconName(m_currHero);
        m_msgIconQuality.spriteName = string.Format("r_q_{0}", DataMgr.GetIdQuality(m_currgm.roleId));
        SetFightCapacityValue(m_currHero.ID, m_currHero.GetFightCapacity());
        RefreshPows();
        // Float division; for example, EXP 30 and MAXEXP 120 give a bar value of 0.25 and the
        // label "30/120".
        m_expProgress.value = (float)m_currHero.EXP / (float)m_currHero.MAXEXP;
        m_expRatio.text = m_currHero.EXP + "/" + m_currHero.MAXEXP;
		heroAttriPanel.SetHero(m_currHero);
        totalExpLabel.text = GameMgr.GamePlayer.ADDEXP.ToString();
        // RefreshOrnament runs after initBags and initialises slots 4 and 5 again with its own
        // Init overload.
        initBags();
		RefreshOrnament();
 
        // Rebuilds or refreshes the panel for the current tab with the newly selected hero, and
        // flushes any pending level-up.
        createChildPanel(m_currTab);
		if (talnetRedPoint != null) 
		{
			talnetRedPoint.SetActive(m_currHero.CanAddFirstTalent());
		}
    }

    [DoNotToLua]
    public void RefreshPows()
    {
        for (int i = 0; i < m_powers.Length && i < m_currHero.ShowAttriValue; i++)
        {
            m_powers[i].SetActive(true);
        }

        for (int i = m_currHero.ShowAttriValue; i < m_powers.Length; i++)
        {
            m_powers[i].SetActive(false);
        }
    }

    /// <summary>
    /// Refreshes the name, since STRENGTHENID may have changed, and updates the fight capacity
    /// label.
    /// </summary>
    private void UpDateStrength(Hero hero)
    {
        RefreshName(hero);
        SetFightCapacityValue(hero.ID, hero.GetFightCapacity());
    }

    /// <summary>
    /// Read by fillAttributeById; fillAttributeAgain turns it on only for the duration of its call.
    /// </summary>
    public bool forceFillHello;

    /// <summary>
    /// Any previous model is destroyed before the asynchronous load. Because fillAttributeById
    /// calls StopAllCoroutines first, an earlier load that is still waiting never instantiates. The
    /// model is placed at the origin on the ViewPort layer and gets the hero's texture.
    /// </summary>
    IEnumerator CreateModel()
    {
        DestroyModel();

        AssetBundleRequest resq = DataMgr.LoadCharacterResAsync(m_currHero.Data.Model);
        yield return resq;
        m_model = Instantiate(resq.asset) as GameObject;
        float scale = m_currHero.Data.BagScale;
        m_model.transform.localScale = new Vector3(scale, scale, scale);

        m_model.transform.position = Vector3.zero;

        Helper.SetLayer(m_model, "ViewPort");
        Helper.ChangeTexture(m_model, m_currHero.Data.Tex);
    }

    /// <summary>
    /// Does nothing unless the static flag is set. It removes the level-up effect and stops the
    /// total-experience tweens.
    /// </summary>
    void stopShengjiAnim()
    {
        if (startShengjiAnim)
        {
            if (effShengji != null)
            {
                Destroy(effShengji);
                effShengji = null;
            }
            startShengjiAnim = false;                   

            totalExpSprite.GetComponent<TweenRotation>().enabled = false;
            totalExpSprite.GetComponent<TweenScale>().enabled = false;
        }
    }

    /// <summary>
    /// Static, so it is shared by every instance. ShengjiAnimation sets it, and stopShengjiAnim and
    /// destoryShengjiEffect clear it.
    /// </summary>
    public static bool startShengjiAnim = false;

	/// <summary>
	/// Makes the same checks as Shengji but shows no dialog. Example: needExp 100, EXP 40 and
	/// ADDEXP 50 give exp 60, which is more than 50, so the result is false; with ADDEXP 60 it is
	/// true. Heroes at the level cap, which depends on the player level, always return false.
	/// </summary>
	private bool ShengJiTip()
	{
        if (m_currHero.LV >= DataMgr.GetMaxLevel(GameMgr.GamePlayer.LV))
		{
			return false;
		}
		int needExp = 0;

		if (m_currgm.isPet)
		{
			needExp = DataMgr.GetHeroGrade(2, m_currHero.LV);
		}
		else
		{
			needExp = DataMgr.GetHeroGrade(1, m_currHero.LV);
		}
		
		int exp = needExp - m_currHero.EXP;	
		if(exp < 0)
		{
			return false;

		}
        else if (exp > GameMgr.GamePlayer.ADDEXP)
        {
			return false;
		}
		else
		{
			return true;
		}
	}
    IEnumerator shengjiCoroutine;
    /// <summary>
    /// Set by each local level-up. Several level-ups before a flush collapse into one message that
    /// carries the final level.
    /// </summary>
    bool needSendShengji = false;

    /// <summary>
    /// Sends type 2 with the pet GUID for pets, or type 1 with the hero ID for heroes, plus the
    /// current level. The response writes the server's lv, heroexp and addexp back into the bag
    /// entry found by the returned id, using GetItemType to choose between the hero and pet tables.
    /// The flag is cleared as soon as the message is handed to Message.Send.
    /// </summary>
    void SendShengji()
    {
        if (!needSendShengji || m_currgm == null || m_currHero == null)
        {
            return;
        }
        JsonData sendData = new JsonData();
        sendData["uid"] = GameMgr.GamePlayer.UID;
        sendData["type"] = m_currgm.isPet ? 2 : 1;
        sendData["id"] = m_currgm.isPet ? ((Pet)m_currHero).GUID : m_currHero.ID;
        sendData["lvup"] = m_currHero.LV;
        Message.Send("herolvup", sendData,
                    new Message.CallbackNew(jsd =>
                    {
                        var heroid = (int)jsd["id"];
                        Hero hero = null;
                        if(DataMgr.GetItemType(heroid) == ItemType.Hero)
                        {
                            hero = GameMgr.GamePlayer.Bag_heroes[heroid];
                        }
                        else
                        {
                            hero = GameMgr.GamePlayer.Bag_pets[heroid];
                        }
                        hero.LV = (int)jsd["lv"];
                        hero.EXP = (int)jsd["heroexp"];
                        GameMgr.GamePlayer.ADDEXP = (int)jsd["addexp"];
                        if (heroid != m_currHero.ID) { return; }
                    }),
                    new Message.CallbackFail(error =>
                    {
                        Dialog.ShowBox(error);
                    }), true);
        needSendShengji = false;
    }

    /// <summary>
    /// Flushes the pending level when the application loses focus, for example when it goes to the
    /// background.
    /// </summary>
    void OnApplicationFocus(bool active)
    {
        if(!active)
        {
            SendShengji();
        }
    }

    /// <summary>
    /// Applies one level-up locally. Example: needExp 100, EXP 40 and ADDEXP 200 give exp 60, so
    /// EXP becomes 0, LV rises by one and ADDEXP becomes 140. The bar then animates from 40 to 100.
    /// The server only learns of the change through SendShengji.
    /// </summary>
    void Shengji()
    {
        if (m_currHero.LV >= DataMgr.GetMaxLevel(GameMgr.GamePlayer.LV))
        {
            Dialog.ShowBox(DataMgr.GetString(76));
            return;
        }
        int needExp = 0;
		
        if (m_currgm.isPet)
        {
            needExp = DataMgr.GetHeroGrade(2, m_currHero.LV);
        }
        else
        {
            needExp = DataMgr.GetHeroGrade(1, m_currHero.LV);
        }
        int exp = needExp - m_currHero.EXP;
		if(exp < 0)
		{
			Dialog.ShowBox(DataMgr.GetString(61));	
			return;
		}
		else if(exp > GameMgr.GamePlayer.ADDEXP)
        {
			Dialog.ShowBox(DataMgr.GetString(20));
            return;
		}

        // The old EXP is kept before it is zeroed, so the animation can start from it.
        var srcexp = m_currHero.EXP;

        m_currHero.EXP = 0;
        m_currHero.LV++;
        GameMgr.GamePlayer.ADDEXP -= exp;
        TalsaRiaMainIconscripts.UpdateMainIconsDatas();
        m_currHero.CalcAtti();
        attributeChanged(m_currHero);
        shengjiCoroutine = ShengjiAnimation(exp, srcexp, needExp);
        StartCoroutine(shengjiCoroutine);
        if (GameMgr.EveryDayOpenUi != OpenUI.None)
        {
            GameMgr.IsHaveEveryDayActivity = true;
        }
        CheckAllBagsRedPoint();
        // The flag is set last; the actual request waits for the next SendShengji trigger.
        needSendShengji = true;
    }

    void Jinjie()
    {
        // Clicking the already active tab does nothing. Switching raises both tab sprites to depth
        // 24.
        if (m_currTab != ButtnTab.JINJIE)
        {
            m_currTab = ButtnTab.JINJIE;
            createChildPanel(ButtnTab.JINJIE);
            m_skillViewCameraT.gameObject.SetActive(true);
            jinengBtn.tweenTarget.GetComponent<UISprite>().depth = 24;
            jinjieBtn.tweenTarget.GetComponent<UISprite>().depth = 24;
        }
    }

    void Jineng()
    {
        if (m_currTab != ButtnTab.JINENG)
        {
            m_currTab = ButtnTab.JINENG;
            createChildPanel(ButtnTab.JINENG);
            m_skillViewCameraT.gameObject.SetActive(true);
            jinengBtn.tweenTarget.GetComponent<UISprite>().depth = 24;
            jinjieBtn.tweenTarget.GetComponent<UISprite>().depth = 24;
        }
    }

    /// <summary>
    /// Unlike the other two tabs, the depth reset to -1 runs even when SHUXING is already active.
    /// </summary>
    void Shuxing()
    {
        if (m_currTab != ButtnTab.SHUXING)
        {
            m_currTab = ButtnTab.SHUXING;
           createChildPanel(ButtnTab.SHUXING);
           m_skillViewCameraT.gameObject.SetActive(true);
        }

        jinengBtn.tweenTarget.GetComponent<UISprite>().depth = -1;
        jinjieBtn.tweenTarget.GetComponent<UISprite>().depth = -1;
    }
    /// <summary>
    /// Fills the bar linearly over 0.5 s. Example: upExp 60, srcexp 40, maxexp 100. At dt 0.25 the
    /// value is 0.5, giving 40 + 30 = 70/100. At dt 0.5 or later it reaches 100/100 and the loop
    /// ends. The loop ends when the bar reaches 1, which happens because Shengji passes srcexp +
    /// upExp equal to maxexp.
    /// </summary>
    IEnumerator ShengjiAnimation(int upExp, int srcexp, int maxexp)
    {

        startShengjiAnim = true;
        float starttime = Time.time;

        totalExpSprite.GetComponent<TweenRotation>().enabled = true;
        totalExpSprite.GetComponent<TweenScale>().enabled = true;

        while (true)
        {
            yield return new WaitForFixedUpdate();
            var dt = Time.time - starttime;
            var value = dt / 0.5f;
            value = Mathf.Clamp(value, 0.0f, 1.0f);
            var addexp = (int)(value * upExp);
            var curexp = srcexp + addexp;
            m_expProgress.value = (float)curexp / (float)maxexp;
            m_expRatio.text = curexp + "/" + maxexp;

            if (m_expProgress.value >= 1.0f)
            {
                break;
            }
        }
        yield return new WaitForFixedUpdate();
        // After the fill, the widgets switch to the hero's real post-level values and the flash
        // effect plays.
        RefreshShengjiUI();
        shengjiFlashEffect();      
    }

    /// <summary>
    /// Replaces the animated numbers with the real EXP/MAXEXP, which is 0 of the new maximum right
    /// after a level-up. It also stops the tweens and refreshes the level label, the level-up
    /// buttons, the fight capacity and the attribute panel.
    /// </summary>
    void RefreshShengjiUI()
    {
        if (this.gameObject == null)
        {
            return;
        }
        m_expProgress.value = (float)m_currHero.EXP / (float)m_currHero.MAXEXP;
        m_expRatio.text = m_currHero.EXP + "/" + m_currHero.MAXEXP;
        totalExpLabel.text = GameMgr.GamePlayer.ADDEXP.ToString();
        totalExpSprite.GetComponent<TweenRotation>().enabled = false;
        totalExpSprite.GetComponent<TweenScale>().enabled = false;
        m_lv.text = string.Format(DataMgr.GetString(-2029), m_currHero.LV);
        if (ShengJiTip() == false)
        {
            m_shengjiButtonClick.gameObject.SetActive(false);
            m_shengjiBlackButtonClick.gameObject.SetActive(true);
        }
        else
        {
            m_shengjiButtonClick.gameObject.SetActive(true);
            m_shengjiBlackButtonClick.gameObject.SetActive(false);
        }
        SetFightCapacityValue(m_currHero.ID, m_currHero.GetFightCapacity());
        heroAttriPanel.UpdateAttri(m_currHero);
    }
    public UnityEngine.GameObject gobjtips_child;//羽毛提示节点
    public UnityEngine.GameObject skilltips_child;//术石提示节点
    /// <summary>
    /// Updates the hint markers and tab buttons first; the feather hint is only updated from player
    /// level 7. The skill panel survives only while JINENG stays selected, and the JINJIE panel is
    /// always rebuilt. DestroyImmediate removes an old panel before its replacement is created.
    /// </summary>
    void createChildPanel(ButtnTab tab)
    {
        if (GameMgr.GamePlayer.LV >= 7)
        {
        gobjtips_child.SetActive(IsTipShow(m_currgm));
        }
        skilltips_child.SetActive(IsShowSkillTips(m_currgm));

        changeButtonSprite();
        if (m_skillPanel != null && tab != ButtnTab.JINENG)
        {
            DestroyImmediate(m_skillPanel);
            m_skillPanel = null;
        }
        if (m_jinjiePanel != null)
        {
            DestroyImmediate(m_jinjiePanel);
            m_jinjiePanel = null;
        }

        // The new panel is parented to this window's parent, so it sits beside the window. The
        // hint of the open tab is hidden.
        if (tab == ButtnTab.JINJIE)
        {
            gobjtips_child.SetActive(false);
            m_jinjiePanel = UiRolesJinjiePanel.Create();
            Transform t = m_jinjiePanel.transform;
            t.parent = base.gameObject.transform.parent;
            t.localScale = Vector3.one;
            UiRolesJinjiePanel jj = m_jinjiePanel.GetComponent<UiRolesJinjiePanel>();
            jj.PreStartHandle(m_currHero, m_currgm);
        }
        else if (tab == ButtnTab.JINENG)
        {
            skilltips_child.SetActive(false);
            if (m_skillPanel == null)
            {
                m_skillPanel = UiRolesSkillPanel.Create(m_currHero);
            }
            else m_skillPanel.GetComponent<UiRolesSkillPanel>().RefreshPanel(m_currHero);

            Transform t = m_skillPanel.transform;
            t.parent = base.gameObject.transform.parent;
            t.localScale = Vector3.one;
        }
        // Resets the scroll view to a fixed position and clip offset on every tab change.
        m_scrollViewT.GetComponent<UIScrollView>().ResetPosition();
        m_scrollViewT.localPosition = new Vector3(m_scrollViewT.localPosition.x, -728f, m_scrollViewT.localPosition.z);
        m_scrollViewT.GetComponent<UIPanel>().clipOffset = new Vector2(0, 420);
        // A tab change also flushes the pending level-up.
        SendShengji();
    }

    /// <summary>
    /// Disables the button of the active tab and enables the other two; for example, JINJIE leaves
    /// jinengBtn and sxBtn enabled. Dragging through the buttons scrolls the view only on SHUXING,
    /// and the background is shown only on the other tabs.
    /// </summary>
    void changeButtonSprite()
    {
        jinengBtn.isEnabled = false;
        jinjieBtn.isEnabled = false;
        sxBtn.isEnabled = false;

        if (m_currTab == ButtnTab.JINJIE)
        {
            jinengBtn.isEnabled = true;
            sxBtn.isEnabled = true;
        }
        else if (m_currTab == ButtnTab.JINENG)
        {
            jinjieBtn.isEnabled = true;
            sxBtn.isEnabled = true;
        }
        else if (m_currTab == ButtnTab.SHUXING)
        {
            jinengBtn.isEnabled = true;
            jinjieBtn.isEnabled = true;
        }

        UIDragScrollView dragScrollView = jinengBtn.GetComponent<UIDragScrollView>();
        dragScrollView.enabled = m_currTab == ButtnTab.SHUXING;
        dragScrollView = jinjieBtn.GetComponent<UIDragScrollView>();
        dragScrollView.enabled = m_currTab == ButtnTab.SHUXING;
        dragScrollView = sxBtn.GetComponent<UIDragScrollView>();
        dragScrollView.enabled = m_currTab == ButtnTab.SHUXING;
        if (m_currTab == ButtnTab.SHUXING)
        {
            m_background.SetActive(false);
        }
        else
        {
            m_background.SetActive(true);
        }
    }

    private void levelUp(JsonData jsd)
    {
        int error = (int)jsd["error"];
        if (error == 0)
        {
            Debug.Log("successful");
            int needExp;
            if (m_shengjiHero is Pet)
            {
                needExp = DataMgr.GetHeroGrade(2, m_shengjiHero.LV);
            }
            else
            {
                needExp = DataMgr.GetHeroGrade(1, m_shengjiHero.LV);
            }
            int exp = needExp - m_shengjiHero.EXP;
            var srcexp = m_shengjiHero.EXP;

            m_shengjiHero.EXP = 0;
            m_shengjiHero.LV++;
            m_shengjiHero.LV = (int)jsd["lv"];
            GameMgr.GamePlayer.ADDEXP = (int)jsd["addexp"];
            TalsaRiaMainIconscripts.UpdateMainIconsDatas();
            m_shengjiHero.CalcAtti();
            attributeChanged(m_shengjiHero);
            StartCoroutine(ShengjiAnimation(exp, srcexp, needExp));
            if (GameMgr.EveryDayOpenUi != OpenUI.None)
            {
                GameMgr.IsHaveEveryDayActivity = true;
            }
            CheckAllBagsRedPoint();
        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(error));
        }
    }

    /// <summary>
    /// Updated on every held frame, so each rotation step uses only the mouse movement since the
    /// previous frame.
    /// </summary>
    Vector3 mMouseDownPos;
    GameObject effShengji;

    /// <summary>
    /// Rotates the model only while the held pointer is over the UI collider named "MsgIcon".
    /// Example: deltaX 10 at deltaTime 0.02 rotates it by -4 degrees around world up. The stored
    /// position updates even when the pointer is off the icon, so moving back onto it causes no
    /// jump.
    /// </summary>
    void moveModel()
    {
        if (m_model != null)
        {
            if (Input.GetMouseButtonDown(0))
            {
                mMouseDownPos = Input.mousePosition;
            }
            else if (Input.GetMouseButton(0))
            {
                var ray = m_camera.ScreenPointToRay(Input.mousePosition);
                var hitArray = Physics.RaycastAll(ray);

                for (int i = 0; i < hitArray.Length; ++i)
                {
                    if (hitArray[i].collider.gameObject.layer == LayerMask.NameToLayer("UI")
                        && hitArray[i].collider.gameObject.name.Equals("MsgIcon"))
                    {
                        var deltaX = Input.mousePosition.x - mMouseDownPos.x;
                        m_model.transform.Rotate(Vector3.up * Time.deltaTime * (-20) * deltaX, Space.World);
                        break;
                    }
                }
                mMouseDownPos = Input.mousePosition;
            }
        }
    }

    /// <summary>
    /// Plays the model's specialidle clip when the model has one, together with the hero voice. The
    /// coroutine returns the model to idle after the clip length; no callbacks are passed.
    /// </summary>
    void runSpecialidleAnim()
    {
        if (m_model != null)
        {
            AnimationClip animationClip = m_model.animation.GetClip("specialidle");
            if (animationClip != null)
            {
                m_model.animation.Play("specialidle");
                StartCoroutine(stopSpecialidle(animationClip.length, null, null));
                PlayHeroSound();
            }
        }
    }
    /// <summary>
    /// 显示英雄语音
    /// </summary>
    private void PlayHeroSound()
    {
        AudioMgr.Inst.PlayHeroSound(m_model,m_currHero.ID);
    }

    /// <summary>
    /// Waits for the clip length and returns the model to idle. Only when a callback is given does
    /// it restore the 3D backdrop, hide m_jinjieShow and run the callbacks.
    /// </summary>
    IEnumerator stopSpecialidle(float time, Callback callback, Callback callbackFlash)
    {
        yield return new WaitForSeconds(time);
        m_model.animation.Play("idle");
        if (callback != null)
        {
            if (m_3dViewBack != null)
            {
                m_3dViewBack.SetActive(true);
            }
            m_jinjieShow.SetActive(false);
            callback();
            callbackFlash();
        }
    }

    [DoNotToLua]
    public void JinjieShow(Callback callback, Callback _callbackFlash, Hero hero)
    {
		hero.CalcAtti();
        heroAttriPanel.UpdateAttri(hero);
        UpDateStrength(hero);
        attributeChanged(hero);

        if (m_model != null)
        {
            AnimationClip animationClip = m_model.animation.GetClip("specialidle");
            if (animationClip != null)
            {
                m_model.animation.Play("specialidle");
                PlayHeroSound();
                if (m_3dViewBack != null)
                {
                    m_3dViewBack.SetActive(false);
                }
                m_jinjieShow.SetActive(true);
                StartCoroutine(stopSpecialidle(animationClip.length, callback, _callbackFlash));
            }
            else
            {
                callback();
            }
        }
        else
        {
            callback();
        }
    }

    [DoNotToLua]
    public void UpdateAttriPanel(Hero hero)
    {
        heroAttriPanel.UpdateAttri(hero);
    }
    [DoNotToLua]
    public void UpdateAttriPanel()
    {
        if (m_currHero != null)
        {
            heroAttriPanel.UpdateAttri(m_currHero);
        }
    }

    /// <summary>
    /// Notifies subscribers only when at least one handler is attached.
    /// </summary>
    private void attributeChanged(Hero hero)
    {
        if (null != attributeChangedDelegateEvent)
        {
            attributeChangedDelegateEvent(hero);
        }
    }
    [DoNotToLua]
    public void CheckAllBagsRedPoint()
    {
        for (int i = 0; i < m_equipBags.Length; ++i)
        {
            NewUiSingleBag script = m_equipBags[i].GetComponent<NewUiSingleBag>();
            script.checkLvlUpHongDian();
        }
    }
    [DoNotToLua]
    public void initBags()
    {
        int i = 0;
        foreach (Equip equip in m_currHero.listEquips)
        {
            NewUiSingleBag nsb = m_equipBags[i].GetComponent<NewUiSingleBag>();
            nsb.clickSelectDelegateEvent -= ClickBagGridId;
            nsb.clickSelectDelegateEvent += ClickBagGridId;

            int id = DataMgr.GetEquip(m_currHero.ID, equip.TYPE, equip.QUA);
            AttributeType attribute = DataMgr.GetHeroAttrubute(m_currHero.ID);
            nsb.Init(DataMgr.GetQuality(id), id, attribute, equip.LV, m_currHero);
            nsb.checkLvlUpHongDian();            
            i++;
        }

        NewUiSingleBag nsb5 = m_equipBags[4].GetComponent<NewUiSingleBag>();
        nsb5.clickSelectDelegateEvent -= ClickBagGridId;
        nsb5.clickSelectDelegateEvent += ClickBagGridId;
        var data5 = GameMgr.GamePlayer.GetOrnament(m_currHero.ID);
        if (data5 != null)
        {
            nsb5.Init(DataMgr.GetQuality(data5.quality), data5.id, AttributeType.None, data5.quality, m_currHero);
        }
        else
        {
            nsb5.Init(DataMgr.GetQuality(0), 0, AttributeType.None, 0, m_currHero);
        }

        NewUiSingleBag nsb6 = m_equipBags[5].GetComponent<NewUiSingleBag>();
        nsb6.clickSelectDelegateEvent -= ClickBagGridId;
        nsb6.clickSelectDelegateEvent += ClickBagGridId;
        var data6 = GameMgr.GamePlayer.GetMedalsItemByHeroId(m_currHero.ID);
        if (data6 != null)
        {
            nsb6.Init(DataMgr.GetQuality(data6.quality), data6.id, AttributeType.None, data6.quality, m_currHero);
        }
        else
        {
            nsb6.Init(DataMgr.GetQuality(0), 0, AttributeType.None, 0, m_currHero);
        }
    }
    [DoNotToLua]
    public void ClickBagGridId(int gridId)
    {
        switch (gridId)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                TalsaRiaEquipInfoPanelScript.Create(this.gameObject.GetComponentInParent<NewUiShowRoles>(), gridId);
                break;
            case 4:
                TalsaRiaDecorationPanelScript.Create( m_currHero.ID,TalsaRiaDecorationPanelScript.type.jiezhi);
                break;
            case 5:
                TalsaRiaDecorationPanelScript.Create(m_currHero.ID, TalsaRiaDecorationPanelScript.type.huizhang);
                break;
        }
    }

    /// <summary>
    /// Posts equiplayout for the current hero. The reply is only checked for a non-zero error code,
    /// which is shown as text.
    /// </summary>
    void interfaceEquip()
    {
        JsonData sendData = new JsonData();
        sendData["uid"] = GameMgr.GamePlayer.UID;
        sendData["heroid"] = m_currHero.ID;
        JsonData equipIds = new JsonData();
        sendData["equips"] = equipIds.ToJson();
        Message.Send("equiplayout", sendData,
                    new Message.CallbackNew(delegate(JsonData jsd)
                    {
                        int error = (int)jsd["error"];
                        if (error != 0)
                        {
                            Dialog.ShowBox(DataMgr.GetString(error));
                        }
                    }));
    }

    [DoNotToLua]
    public void AddPetToBag(Pet p)
    {
        p.PARBDID = m_currgm.roleId;
        interfaceEquip();
        initBags();
    }

    /// <summary>
    /// Replaces any existing effect. The new one is placed at the model's position and rotation on
    /// the model's layer, so the same camera renders it. destoryShengjiEffect removes it after one
    /// second.
    /// </summary>
    private void shengjiFlashEffect()
    {
        if (m_model != null)
        {
            if (effShengji != null)
            {
                Destroy(effShengji);
                effShengji = null;
            }
            effShengji = EffectMgr.Load("Effects/eff_shengji/eff_shengji");
            effShengji.transform.position = m_model.transform.position;
            effShengji.transform.rotation = m_model.transform.rotation;
            Helper.SetLayer(effShengji, m_model.layer);
            StartCoroutine(destoryShengjiEffect());
        }
    }

    /// <summary>
    /// Also clears startShengjiAnim, which ends the level-up animation state.
    /// </summary>
    IEnumerator destoryShengjiEffect()
    {
        yield return new WaitForSeconds(1.0f);
        if (effShengji != null)
        {
            Destroy(effShengji);
            effShengji = null;
        }
        startShengjiAnim = false;
    }


    public TalsaRiaFlashStrengthScript _flashStrengthScript = null;

    [DoNotToLua]
    public bool IsShowSkillTips(UiFormation.gridMgr m_gr)
    {
        if (GameMgr.GamePlayer.LV < DataMgr.tipsSkillLimitLV)
        {
            return false;
        }
        Hero hero = null;
        if (m_gr.isPet)
        {
            if (GameMgr.GamePlayer.Bag_pets.ContainsKey(m_gr.uidOrFlag))
            hero = GameMgr.GamePlayer.Bag_pets[m_gr.uidOrFlag];
        }
        else
        {
            if (GameMgr.GamePlayer.Bag_heroes.ContainsKey(m_gr.roleId))
            hero = GameMgr.GamePlayer.Bag_heroes[m_gr.roleId];
        }
        if (SkillPointPool.GetInstance().Empty())
        {
            return false;
        }
        bool isShow = false;
        if (hero != null)
        {
            JsonData skilljd = JsonMapper.ToObject(hero.Data.Skills);
            for (int i = 0; i < skilljd.Count; i++)
            {
                SkillInfo skill = hero.skills[(int)skilljd[i]];
                int upgradeCoin = (int)DataMgr.upgradeSkillList[skill.lv - 1][string.Format("skill{0}", i + 1)];
                if (skill.id == hero.Data.BigSkill )
                {
                    if (GameMgr.GamePlayer.COIN >= upgradeCoin
                        && skill.lv < hero.LV)
                    {
                        isShow = true;
                        break;
                    }
                }
                else
                {
                    if (hero.CanAddSkill(i + 1)
                    && GameMgr.GamePlayer.COIN >= upgradeCoin
                    && skill.lv < hero.LV)
                    {
                        isShow = true;
                        break;
                    }
                }

            }
        }
            return isShow;
    }


    [DoNotToLua]
    public bool IsTipShow(UiFormation.gridMgr m_gr)
    {
        if (GameMgr.GamePlayer.LV < DataMgr.tipsHeroStrengthLimitLV)
        {
            return false;
        }
        Hero hero = null;
        if (m_gr.isPet)
        {
            if (GameMgr.GamePlayer.Bag_pets.ContainsKey(m_gr.uidOrFlag))
            hero = GameMgr.GamePlayer.Bag_pets[m_gr.uidOrFlag];
        }
        else
        {
            if (GameMgr.GamePlayer.Bag_heroes.ContainsKey(m_gr.roleId))
            hero = GameMgr.GamePlayer.Bag_heroes[m_gr.roleId];
        }
        bool isShow = true;
        if (hero != null)
        {
            int isPet = m_gr.isPet ? 2 : 1;
            int curLv = hero.STRENGTHENID + 1;

            JsonData jdata = DataMgr.getQualityUpgradeJDByTQ(isPet, curLv);
            if (jdata != null)
            {
                int souldID = m_gr.roleId + 30000;
                JsonData itemjd = JsonMapper.ToObject(jdata["item"].ToString());

                if (hero.LV < (int)jdata["lv"])
                {
                    isShow = false;
                }
                else if (GameMgr.GamePlayer.COIN < (int)jdata["gamecoin"])
                {
                    isShow = false;
                }
                else if (GameMgr.GamePlayer.GetNumByBags(souldID) < (int)jdata["souls"])
                {
                    isShow = false;
                }
                else if (itemjd.IsArray)
                {
                    for (int i = 0; i < itemjd.Count; i++)
                    {
                        if ((int)itemjd[i][1] > GameMgr.GamePlayer.GetNumByBags((int)itemjd[i][0]))
                        {
                            isShow = false;
                        }
                    }
                }
                string iii = jdata["item"].ToString();
                if (iii.Equals("0"))
                {
                    isShow = false;
                }
            }
            else
            {
                isShow = false;
            }
        }
        return isShow;
    }
    /// <summary>
    /// Shows or hides slots 4 and 5 together.
    /// </summary>
    private void SetPetBagUI(bool show)
    {
        m_equipBags[4].SetActive(show);
        m_equipBags[5].SetActive(show);
    }

	/// <summary>
	/// The previous value is read back from the label. Example: the label shows "1200" and the new
	/// value is 1350, so a tip for 1200 to 1350 appears and the label becomes "1350". When the old
	/// value is 0 or unchanged, no tip appears.
	/// </summary>
	public void SetFightCapacityValue(int heroid,int value)
	{
		int oldValue = GetFightCapacityValue ();
		if (oldValue != 0 && oldValue != value) 
		{
			BattleValueTipScript.Create(heroid, oldValue, value);
		}
		m_fightingCapacity.text = value.ToString ();
	}
	private void InitFightingCapacity()
	{
		m_fightingCapacity.text = "0";
	}
	/// <summary>
	/// Parses the label, which this class only ever sets from integers.
	/// </summary>
	public int GetFightCapacityValue()
	{
		return int.Parse (m_fightingCapacity.text);
	}
	/// <summary>
	/// Static entry point; does nothing when no window is alive.
	/// </summary>
	public static void RefresgFightValueTips()
	{
		if (inst != null) 
		{
			inst.SetFightCapacityValue (inst.m_currHero.ID, inst.m_currHero.GetFightCapacity ());
		}
	}

    /// <summary>
    /// A hero with a STRENGTHENID above 0 gets a formatted name from string 1000 + STRENGTHENID;
    /// for example, 2 uses string 1002 with the hero name. A hero at 0 shows the plain name.
    /// </summary>
    private void RefreshName(Hero hero)
    {
        if (hero == null)
        {
            return;
        }
        if (hero.STRENGTHENID > 0)
        {
            m_roleName.text = string.Format(DataMgr.GetString(1000 + hero.STRENGTHENID), hero.NAME);
        }
        else
        {
            m_roleName.text = hero.NAME;
        }
    }

    /// <summary>
    /// Flushes the pending level before opening the talent panel. Heroes not in the talent list get
    /// a message instead.
    /// </summary>
    private void OnTouchTianfuBtn()
    {
        SendShengji();
        if (DataMgr.IsInTalentListByHeroId(m_currHero.ID))
        {
            TalentPanelScript.Create(m_currHero);
        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(5758));
        }
    }
}
