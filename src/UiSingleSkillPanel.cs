/*
 * A single skill row showing quality, icon, level, name, description and upgrade cost. Pressing
 * the add button raises the skill one level. Init stores the hero, slot index and skill before
 * Start, which wires the button and triggers and draws the row through RefreshUi. Drawing reruns
 * CheckAll, which sets the cost label and greys the button when coin or level rules block an
 * upgrade. An upgrade spends coin and a point from the shared SkillPointPool, raises
 * UseSkillPointSuccessEvent, and refreshes the row. On shortfalls, and when the app loses focus,
 * the parent UiRolesSkillPanel is asked to post data to the server.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class UiSingleSkillPanel : MonoBehaviour
{
	public UISprite m_addButtonIcon;
	public UIButton m_addButtonClick;
	public UILabel m_coinNum;
	public UILabel m_TypeString;
	public UISprite m_quality;
	public UISprite m_icon;
	public UILabel m_name;
    public UILabel m_lv;
    public UILabel m_describe;
    public UIButton guideBtn;
    public UIButton lookBtn;
	public UIEventTrigger eventTrigger;
	public UIEventTrigger iconEventTrigger;
    private SkillInfo m_skillInfo;
	private Hero m_hero;
    private SkillData m_skillJd;
    [HideInInspector]
    public int m_index;
	/// <summary>
	/// Receives the skill id, the new level and the coin spent after each successful upgrade.
	/// </summary>
	public event System.Action<int, int, int> UseSkillPointSuccessEvent;
	/// <summary>
	/// Raised with this panel, skill id and level when the row or icon is pressed;
	/// onReleaseInfoEvent gets the skill id on release.
	/// </summary>
	public event System.Action<UiSingleSkillPanel, int, int> onTouchInfoEvent;
	public event System.Action<int> onReleaseInfoEvent;
	public void Init(Hero hero, SkillInfo skillInfo,int index)
    {
		m_hero = hero;
		m_index = index;
        m_skillInfo = skillInfo;
    }
    public void RefreshUi(SkillInfo skillInfo)
    {
        m_skillJd = DataMgr.GetSkill(skillInfo.id, (int)skillInfo.lv);
        m_skillInfo = skillInfo;
        m_quality.spriteName = DataMgr.GetSkillQuality(m_skillJd.quality);
        m_icon.spriteName = m_skillJd.icon.ToString();
        m_lv.text = string.Format(DataMgr.GetString(-2029), m_skillInfo.lv);
        // The guide button appears only when the skill data has a non-zero Guide, and OnClickGuide
        // opens a window whose path ends in the skill ID.
        guideBtn.gameObject.SetActive(m_skillJd.Guide != 0);
        
		m_name .text= m_skillJd.Name;
		// Both calls ignore lv: setDescribe shows Content, and setNeedCoinNum runs CheckAll to
		// update the cost label and button state.
		setDescribe((int)m_skillInfo.lv);
		setNeedCoinNum((int)m_skillInfo.lv);
        
		// An empty Type string hides the type label instead of showing a blank one.
		if (m_skillJd.Type.Length == 0) {
			m_TypeString.gameObject.SetActive(false);
		} else {
			m_TypeString.gameObject.SetActive(true);
			m_TypeString.text = m_skillJd.Type;
		}
		string spritename =DataMgr.GetSkillChangeByLv((int)m_skillInfo.lv);
		m_addButtonIcon.spriteName = spritename;

    }
    
    void Start()
    {
        EventDelegate.Add(guideBtn.onClick, OnClickGuide);

		EventDelegate.Add(m_addButtonClick.onClick, this.HandleAddButtonClick);
        EventDelegate.Add(eventTrigger.onPress, OnPressTrigger);
		EventDelegate.Add(eventTrigger.onRelease, OnReleaseTrigger);
		EventDelegate.Add(iconEventTrigger.onPress, OnPressTrigger);
		EventDelegate.Add(iconEventTrigger.onRelease, OnReleaseTrigger);
        GameObject obj = GameObject.Find("NewShowRoles(Clone)/RoleMessageWindow");
        if (obj == null)
        {
            obj = GameObject.Find("RoleMessageWindow");
        }
		// Uses the SkillInfo stored by Init, so Init must be called before this component starts.
		RefreshUi (m_skillInfo);
    }
	void OnClickGuide()
    {
        TalsaRiaMgr.CreateWindow("UIs/SkillGuide/" + m_skillJd.ID);
    }
    void OnClickLook()
    {
		
        // The id and level are set right after creation, and the window's Start reads them to
        // build its tier list.
        UiSkillJinJie uiskill = UiSkillJinJie.Create();
        uiskill.id = m_skillInfo.id;
        uiskill.lv = (int)m_skillInfo.lv;
    }

    private void PlaySkillJinJieEff()
    {
        // The effect plays only when the current level is one below a SkillUpLimit entry. It runs
        // before lv++, so a limit of 10 at level 9 plays it.
        var dataItem = DataMgr.Config["SkillUpLimit"];
        for (int i = 0; i < dataItem.Count; i++)
        {
			if ((int)m_skillInfo.lv == (int)dataItem[i] - 1)
            {
                var eff = TalsaRiaMgr.LoadControl(m_icon.gameObject, "UIs/Amination/equipLvUpEff");
                eff.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                // The effect object is removed after 0.8 seconds by the OnDestroyEff coroutine.
                StartCoroutine(OnDestroyEff(eff, 0.8f));
                break;
            }
        }

    }

    private void PlayMoveString(int  skillId,int lv)
    {
        SkillData skillData = DataMgr.GetSkill(skillId, lv);


        // The floating tip text comes from the skill data of the level just reached.
        TalsaRiaMoveScript.CreateBigStringLeft(m_icon.gameObject, skillData.LvupTipsInfo);
	}
		
	/// <summary>
	/// Checks run in this order: player level gate, slot unlocked, hero level above skill level,
	/// enough coin, skill point available. The first check that fails shows a message or a shop and
	/// returns.
	/// </summary>
	private void HandleAddButtonClick ()
	{
        if (GameMgr.GamePlayer.LV < (int)DataMgr.Config["showSkillpointLv"])
        {
            Dialog.ShowBox(DataMgr.GetString(5071));
            return;
        }

        if (!m_hero.CanAddSkill(m_index))
        {          
            
            // String 5567 goes to pet slot 1 or non-pet slot 2, and 5568 to any other locked slot.
            if (m_hero.IsPet())
            {
                // 宠物的位置与主角的位置不一样
                if(m_index == 1)
                {
                    Dialog.ShowBox(DataMgr.GetString(5567));
                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(5568));
                }

            }
            else
            {
                if(m_index == 2)
                {
                    Dialog.ShowBox(DataMgr.GetString(5567));
                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(5568));
                }

            }

            return;
        } 

        // A skill cannot reach the hero's level. With hero level 10, skill level 10 is blocked and
        // skill level 9 may upgrade.
        if (m_hero.LV <= (int)m_skillInfo.lv)
        {
             Dialog.ShowBox(DataMgr.GetString(5003));

            return;
        }

        int skillColl =  GetSkillCoin();
		// checkCoin returns true when coin is short. The coin exchange shop opens, confirming it
		// refreshes the parent panel, and current data is posted to the server at once.
		if (checkCoin(skillColl))
        {
           TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin).OnClickSureDelegateEvent += obj => {
                {
					UiRolesSkillPanel tagComoppent = GetComponentInParent<UiRolesSkillPanel>();
					if (tagComoppent != null) {
						tagComoppent.RefreshPanel ();
					}
                }
           };

           UiRolesSkillPanel tagComoppent1 = GetComponentInParent<UiRolesSkillPanel>();
           if (tagComoppent1 != null)
           {
               tagComoppent1.PosInfoToServer(null, true);
           }
        
            return; 
        }

		if (m_hero.LV > (int)m_skillInfo.lv) {
			// With no points left, data is posted first, then the skill point shop opens and logs
			// the crystals used on confirm.
			if (SkillPointPool.GetInstance().Empty()) {
				{
					UiRolesSkillPanel tagComoppent
					= GetComponentInParent<UiRolesSkillPanel> ();
					if (tagComoppent != null) {
						tagComoppent.PosInfoToServer (null, true);
					}
				}
                TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.RefeshSkillPoint).OnClickSureDelegateEvent += obj => {
                 StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.BuySkillPoint,obj.useNum);};
				return;
			}

            PlaySkillJinJieEff();
			// The level rises before PlayMoveString and RefreshUi so both show the new level.
			// skillColl was read before the increment, so it is the cost for the old level.
			m_skillInfo.lv ++;
            PlayMoveString(m_skillInfo.id, (int)m_skillInfo.lv);
			GameMgr.GamePlayer.COIN -= skillColl;
			
			// Remaining restore time is restoreTime minus seconds since useTime. For example, 300
			// with use 120 seconds ago passes 180, along with point minus one.
			int restoreTime = SkillPointPool.GetInstance().restoreTime
						- (int)(System.DateTime.Now - SkillPointPool.GetInstance().useTime).TotalSeconds;
			SkillPointPool.GetInstance().UseSkillPoint(SkillPointPool.GetInstance().point-1,
				restoreTime);
			
			if(this.UseSkillPointSuccessEvent != null)
				this.UseSkillPointSuccessEvent(m_skillInfo.id, (int)m_skillInfo.lv, skillColl);
			
			RefreshUi(m_skillInfo);
            TalsaRiaMainIconscripts.UpdateMainIconsDatas();
            // Attributes are recalculated and shown only while the role message window instance
            // exists.
            if (NewUiRoleMsgWindow.inst != null)
            {
                m_hero.CalcAtti();
                NewUiRoleMsgWindow.inst.heroAttriPanel.UpdateAttri(m_hero);
            }
          
		}
       
    }
    IEnumerator OnDestroyEff(GameObject e, float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(e);
    }
	/// <summary>
	/// Losing focus posts the current skill data through the parent panel.
	/// </summary>
	void OnApplicationFocus(bool active)
	{  
		if (!active) {
			UiRolesSkillPanel tagComoppent
			= GetComponentInParent<UiRolesSkillPanel> ();
			if (tagComoppent != null) {
				tagComoppent.PosInfoToServer (null, true);
			}
		}
	}
    public void setNeedCoinNum(int lv)
    {
        CheckAll();
    }
	public void CheckAll()
	{
		int skillColl =  GetSkillCoin();
		if (checkCoin(skillColl)) {
			SetBtnState(false);
			return;
		}
        if (!CheckLv())
        {
            return;
        }

        CheckSkillPoint();
	}

	/// <summary>
	/// Cost is read from upgradeSkillList row (level - 1), column "skill{n}", with n = m_index + 1
	/// for pets and m_index otherwise. A non-pet at index 2, level 3, reads row 2, "skill2". The
	/// level comes from m_hero.skills, so the skill id must be present there.
	/// </summary>
	private int GetSkillCoin()
	{
		int skillColl = 0;
		if (m_hero is Pet) {
			skillColl = (int)DataMgr.upgradeSkillList [(int)m_hero.skills [m_skillInfo.id].lv - 1] [string.Format ("skill{0}", m_index + 1)];
        } else {
            skillColl = (int)DataMgr.upgradeSkillList[(int)m_hero.skills[m_skillInfo.id].lv - 1][string.Format("skill{0}", m_index)];

		}

		return skillColl;

	}
    private void setDescribe(int lv)
    {
        m_describe.text = m_skillJd.Content; 
      
    }

	//检查财宝
	private bool checkCoin(int needCoin)
	{
		if(needCoin > GameMgr.GamePlayer.COIN)
		{

			m_coinNum.text = string.Format(DataMgr.warningGlobalStrFormat,needCoin.ToString());
			return true;
		}
		else
		{
			m_coinNum.text = string.Format("[ffffff]{0}[-]", needCoin.ToString());
		}

		return false;
	}
	
	/// <summary>
	/// True while the shared pool still holds at least one point.
	/// </summary>
	public bool CheckSkillPoint()
	{
		if (SkillPointPool.GetInstance().Empty())
        {
		    return false;
		}

		return true;
	}
	/// <summary>
	/// false为灰色
	/// </summary>
	/// <param name="enable">If set to <c>true</c> enable.</param>
	public bool  SetBtnState(bool enable)
	{

        if (!enable)
        {
            m_addButtonClick.GetComponent<UIButtonScale>().enabled = false;
           
            Helper.SetButtonImageWithOutDisable(m_addButtonClick, DataMgr.GetSkillChangeByLv((int)m_skillInfo.lv), true);

            GameObject backGroup = Helper.FindObject(m_addButtonClick.gameObject, "backgroup");
            if (backGroup != null)
            {
                backGroup.GetComponent<UISprite>().color = Color.black;
            }
            m_addButtonClick.SetState(UIButtonColor.State.Disabled, true);

            

            return false;
        }

        
        m_addButtonClick.GetComponent<UIButtonScale>().enabled = true;
        Helper.SetButtonImageWithOutDisable(m_addButtonClick, DataMgr.GetSkillChangeByLv((int)m_skillInfo.lv), false);
        m_addButtonClick.SetState(UIButtonColor.State.Normal, true);

        GameObject backGroup1 = Helper.FindObject(m_addButtonClick.gameObject, "backgroup");
        if (backGroup1 != null)
        {
            backGroup1.GetComponent<UISprite>().color = Color.white;
        }
        return true;
	}

    public bool CheckLv()
    {
        // The button is enabled only when the slot is unlocked, the player level is at least
        // showSkillpointLv, and the hero level is above the skill level. The result is applied and
        // returned.
        bool b = m_hero.CanAddSkill(m_index);
        if (!b)
        {
            return SetBtnState(b);
        }

        b = GameMgr.GamePlayer.LV >= (int)DataMgr.Config["showSkillpointLv"];
        if (b)
        {
            b = m_hero.LV > (int)m_skillInfo.lv;
        }
        return SetBtnState(b);
    }
    /// <summary>
    /// Both the row trigger and the icon trigger call this handler.
    /// </summary>
    public void OnPressTrigger()
    {
        if (this.onTouchInfoEvent != null)
        {
            this.onTouchInfoEvent(this, m_skillInfo.id, (int)m_skillInfo.lv);
        }
    }
    public void OnReleaseTrigger()
    {
        if (this.onReleaseInfoEvent != null)
        {
            this.onReleaseInfoEvent(m_skillInfo.id);
        }
    }
}
