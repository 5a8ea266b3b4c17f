/*
 * Shows an opponent's egg, level, attack and hero formation, and starts the egg PvP fight. Create
 * opens the window with a filled Player and the window to show again on close. Start wires the
 * buttons and fills the view. OnEnable refreshes the egg state text, which also happens when this
 * window is enabled again after being hidden for the formation screen. Fighting stores the
 * opponent's uid and egg id in GameMgr, opens UiFormation with this window and the opponent, and
 * only deactivates this window.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class TalsaRiaMatchEnemy : MonoBehaviour
{
    public UILabel AssistStrLbl;
    public UISprite m_icon;
    public UISprite m_quality;
    public UILabel m_name;
    public UILabel m_lv;
    public UILabel m_fightingValue;
    public UIButton m_fight;
    public UILabel m_eggname;
    public UISprite playerIcon;
    public UILabel fightNumLabel;
    public UILabel eggState;
    public UIButton closeBtn;

    public TalsaRiaHerosFormationScript heroFormationScript;

    private Player m_currShowPlayer;

    private Player p;

    private GameObject parent;

    public static TalsaRiaMatchEnemy Create(Player _p, GameObject obj)
    {
        TalsaRiaMatchEnemy script = TalsaRiaMgr.CreateWindow<TalsaRiaMatchEnemy>("UIs/EggPanel/Prefabs/MatchEnemyMsg");
        script.p = _p;
        script.parent = obj;
        return script;
    }

    void OnEnable()
    {
        RefEggStringInfo();
    }

    void Start()
    {
        EventDelegate.Add(m_fight.onClick, clickFight);
        EventDelegate.Add(closeBtn.onClick, CloseEvent);
        InitEnemyMsg();
    }

    /// <summary>
    /// Without a parent, this only hides the assist label and never reads p. State 0 reads entry
    /// -2203, and state 1 reads -2204, which also shows the assist label with entry 5070. Any
    /// negative state reads -2206. Example: state 2 reads -2205.
    /// </summary>
    void RefEggStringInfo()
    {
        AssistStrLbl.gameObject.SetActive(false);
        if (parent != null)
        {
            if (p.eggWar.state >= 0)
            {
                eggState.text = DataMgr.GetString(-2203 - p.eggWar.state);

                if (-2203 - p.eggWar.state == -2204)
                {
                    AssistStrLbl.gameObject.SetActive(true);
                    AssistStrLbl.text = DataMgr.GetString(5070);
                }
            }
            else
            {
                eggState.text = DataMgr.GetString(-2206);
            }
        }

    }
    void InitEnemyMsg()
    {
        m_currShowPlayer = p;
        m_icon.spriteName = DataMgr.GetIcon(p.eggWar.eggWarId);
        m_eggname.text = DataMgr.GetItemNameNew(p.eggWar.eggWarId);
        RefEggStringInfo();
        // The head id is used directly as the sprite name.
        playerIcon.spriteName = "" + p.HEADID;
        m_name.text = p.NAME;
        m_lv.text = p.LV.ToString();
        m_fightingValue.text = p.TOTALATK.ToString();
        // The attempt count is written here once; clickFight rewrites it after a purchase.
        fightNumLabel.text = "(" + GameMgr.s_fightEggTime + ")";
        zhengxing();
    }

    #region
    //--------------------------------------------------------------

    void close()
    {
        Resources.UnloadUnusedAssets();
        Destroy(gameObject);
    }

    void zhengxing()
    {
        // Lays out the heroes that Helper.GetBattledHeros returns for the shown player.
        List<Hero> heros = Helper.GetBattledHeros(m_currShowPlayer);
        heroFormationScript.InitHerosData(heros,true);
        UiFormation.s_entryScene = UiFormation.entryScene.EGG_ENEMY_FIGHT;
    }

    void clickFight()
    {
        // Only exactly 0 opens the purchase window; any other value goes on to the fight. After a
        // confirmed purchase, the counter becomes the configured getrob value and the label
        // updates, but no fight starts.
        if (GameMgr.s_fightEggTime == 0)
        {
            TalsaRiaShopRefeshScript fdc = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.RefeshRobEgg);
            fdc.OnClickSureDelegateEvent += (sender) =>
            {
                GameMgr.s_fightEggTime = (int)DataMgr.Config["getrob"];
                fightNumLabel.text = "(" + GameMgr.s_fightEggTime + ")";
                StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.EggCount, sender.useNum);
            };
            return;
        }
        GameMgr.s_fightEggPlayerUID = p.UID;
        GameMgr.s_fightEggId = p.eggWar.eggWarId;
        UiFormation.s_entryScene = UiFormation.entryScene.EGG_ENEMY_FIGHT;
        GameMgr.s_fightType = FightType.EGG_PVP;
        GameObject formationObj = UiFormation.Create();
        UiFormation formationScript = formationObj.GetComponent<UiFormation>();
        // UiFormation is given this window and the opponent, and the window is only deactivated,
        // so it keeps its state.
        formationScript.m_robEnemyMsgObj = gameObject;
        formationScript.m_enemyPlayer = m_currShowPlayer;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the window that was hidden when the row opened this screen, then destroys this one.
    /// </summary>
    void CloseEvent()
    {
        if (parent != null)
        {
            parent.SetActive(true);
        }
        
        Destroy(gameObject);
    }

    //--------------------------------------------------------------
    #endregion
}
