using UnityEngine;

/// <summary>
/// Arena window. It hosts the opponent list (TalsaRiaArenaPK), whose cards call back here to
/// challenge an opponent or to edit the own defence lineup, plus the rank rewards and the ladder.
/// </summary>
public class TalsaRiaArena : MonoBehaviour
{
    public TalsaRiaArenaPK arenaPK;
    public UIButton closeBtn;
    public UIButton rewardBtn;
    public UIButton ladderBtn;
    public UILabel totalWinLbl;
    public UILabel winComboLbl;

    /// <summary>
    /// The window object is named "ArenaSelectList(Clone)"; the formation and the main screen find
    /// it by that name to close it around a fight.
    /// </summary>
    public static TalsaRiaArena Create()
    {
        return TalsaRiaMgr.CreateWindow<TalsaRiaArena>("UIs/Arena/Prefabs/ArenaSelectList");
    }

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, Close);
        EventDelegate.Add(rewardBtn.onClick, OnRewardBtn);
        EventDelegate.Add(ladderBtn.onClick, OnLadderBtn);
        // The list must know this window before its entries are filled.
        arenaPK.AwakeInit(this);
        arenaPK.StartHandle();
    }

    /// <summary>
    /// Called once the server accepted the challenge ("pvppkask"): opens the formation against the
    /// opponent; its fight button sends "pvppkstar".
    /// </summary>
    public void PK(Player enemy)
    {
        UiFormation.s_entryScene = UiFormation.entryScene.ARENA_ENEMY_FIGHT;
        GameMgr.s_fightEggPlayerUID = enemy.UID;
        UiFormation formation = UiFormation.Create().GetComponent<UiFormation>();
        formation.m_arenaObj = gameObject;
        formation.m_enemyPlayer = enemy;
    }

    /// <summary>
    /// Opens the own defence lineup read from "showplayerinfor"; the card shows the lineup's power
    /// when it is saved.
    /// </summary>
    public void SelfFormation(Player self, int totalWin, int winCombo, TalsaRiaSingleArePlr card)
    {
        totalWinLbl.text = totalWin.ToString();
        winComboLbl.text = winCombo.ToString();
        UiFormation.SetFormation(self);
        UiFormation.s_entryScene = UiFormation.entryScene.ARENA_Defend;
        UiFormation.Create(card);
    }

    void OnRewardBtn()
    {
        TalsaRiaJJCRewardInfoPanel.Create(GameMgr.GamePlayer.RANK);
    }

    /// <summary>
    /// The ladder opens from the arena: its reward tip ("is_world_reward") sits on the arena building.
    /// </summary>
    void OnLadderBtn()
    {
        LadderPVPPanelScript.Create();
    }

    void Close()
    {
        arenaPK.EndClear();
        Destroy(gameObject);
    }
}
