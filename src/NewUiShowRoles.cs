/*
 * Owns the roles screen and connects its two halves. A selection in NewUiRoleWindow is passed to
 * NewUiRoleMsgWindow.fillAttributeById and then to the attached Lua table. Attribute changes
 * raised by the message window are pushed back into the list entries. Create destroys any instance
 * held in inst before making a new one. Handlers are subscribed in Start, and close unsubscribes,
 * clears both halves and destroys the object, after which OnDestroy resets the static state.
 */
using System;
using UnityEngine;


public class NewUiShowRoles : MonoBehaviour
{
    public enum clickTab
    {
        CLICK_HERO,
        CLICK_PET
    }
    
    public TalsaRiaFlashStrengthScript flashstrengthscript;
    public NewUiRoleMsgWindow m_newUiRoleMsgWindowScript;
    public NewUiRoleWindow m_newUiRoleWindowScript;
    public ButtonClick m_closeButtonClick;
    /// <summary>
    /// Read by NewUiRoleWindow, NfSuiPianGrid and the grid code to choose between heroes and pets.
    /// </summary>
    public static clickTab s_clickTab;
    public static NewUiShowRoles inst;
    /// <summary>
    /// True from OnEnable until OnDestroy; NewUiSingleBag shows its red dot only while this is set.
    /// </summary>
    public static bool showEquitHongDian = false;
    public static GameObject Create()
    {
        if(inst!=null)
        {
            // DestroyImmediate runs the old window's OnDestroy now, clearing showEquitHongDian and
            // inst before the new window is created.
            DestroyImmediate(inst.gameObject);
            inst = null;
        }
        inst = TalsaRiaMgr.CreateWindow<NewUiShowRoles> ("UIs/NewShowRoles/Prefabs/NewShowRoles");
        return inst.gameObject;
    }

    void OnEnable()
    {
        showEquitHongDian = true;
    }

    /// <summary>
    /// Passes the hero currently selected in m_newUiRoleMsgWindowScript to the Lua table via SetSelectHero.
    /// </summary>
    private void SetSelectHeroToLua(){
        LuaBehaviour luaBehaviour = this.GetComponent<LuaBehaviour>();
        LuaMgr.CallMethod(luaBehaviour.table, "SetSelectHero", new object[] {this.m_newUiRoleMsgWindowScript.m_currHero});
    }
	void Start ()
    {
        StartHandle();
	}
	
    void Update()
    {
        UpdateHandle();
    }

    public void StartHandle()
    {
        m_newUiRoleMsgWindowScript.attributeChangedDelegateEvent += noticeChangeAttribute;
        m_newUiRoleWindowScript.clickRoleButtonByIdEvent += noticeChangeMsg;
        m_newUiRoleMsgWindowScript.StartHandle();
        m_closeButtonClick.onClick += close;
    }

    public void UpdateHandle()
    {
        m_newUiRoleMsgWindowScript.UpdateHandle();
    }

    public void EndClear()
    {
        m_closeButtonClick.onClick -= close;
        m_newUiRoleMsgWindowScript.EndClear();
        m_newUiRoleWindowScript.EndClear();
    }

    void OnDestroy()
    {
        inst = null;
        NewUiShowRoles.showEquitHongDian = false;
        if (Initialization.inst != null)
            Initialization.inst.CheckMenuUp();
        if (TalsaRiaPlayInfoScript.inst != null) {
            TalsaRiaPlayInfoScript.inst.RefreshTotalFightValue ();
        }
    }

    public void close()
    {
        // Runs before EndClear and Destroy, so the notice request goes out while the window still
        // exists.
        GameMgr.GamePlayer.ReqNotice ();
        EndClear();
        // Runs after both halves have cleared their grids.
        Resources.UnloadUnusedAssets();
        UnityEngine.Object.Destroy(this.gameObject);
    }

    private void noticeChangeAttribute(Hero hero)
    {
       this.m_newUiRoleWindowScript.UpdateAttribute(hero);
    }

    private void noticeChangeMsg(UiFormation.gridMgr gm)
    {
        // The message window is filled first, then the Lua table receives the selected hero.
        this.m_newUiRoleMsgWindowScript.fillAttributeById(gm);
        SetSelectHeroToLua ();
    }

    // 隐藏左边列表的窗口
    private void HideRoleMessageWindowUi()
    {
        this.m_newUiRoleWindowScript.gameObject.SetActive(false);
    }
    // 显示左边列表的窗口
    private void OpenRoleMessageWindowUi()
    {
        this.m_newUiRoleWindowScript.gameObject.SetActive(true);
    }
}
