/*
 * Shows the panel that follows a sweep run, with a button to sweep the same level again and a
 * label for the remaining free sweeps. Create or CreateBossFight loads the prefab under a parent
 * and fills the fields that Start reads later. Start decides whether the again button is shown and
 * wired. OnClickSaoDangOnceAgain checks remaining runs, power, and free sweeps or crystal cost,
 * then destroys this panel and asks the TalsaRiaFightSweepScript above the parent to run again.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaSaoDangFinishScript : MonoBehaviour
{
    public UIButton SaoDangAgain;
    public UILabel m_times;
    /// <summary>
    /// Index 1 means a single sweep and any other value means ten sweeps when clicking again; it
    /// also sets the panel's vertical placement in Start.
    /// </summary>
    private int m_index = 0;
    private GameObject parent;
    private int levelId = 0;
    private int hardLvl = 0;
    /// <summary>
    /// Set only by CreateBossFight, which leaves levelId and hardLvl at 0; boss panels hide the
    /// again button in both branches of Start.
    /// </summary>
    private bool isBossFight = false;

    private static TalsaRiaFightSweepScript.CallbackVoid _callbackOnceAgain;
    private static TalsaRiaFightSweepScript.CallbackVoid _callbackMustOnceAgain;

    public static TalsaRiaSaoDangFinishScript Create(GameObject parent, int index, int levelId, int hardLvl)
    {
        TalsaRiaSaoDangFinishScript gs =
            TalsaRiaMgr.LoadControl<TalsaRiaSaoDangFinishScript>(parent, "UIs/Level/prefabs/SaoDangFinish");
        gs.m_index = index;
        gs.parent = parent;
        gs.hardLvl = hardLvl;
        gs.levelId = levelId;
        return gs.GetComponent<TalsaRiaSaoDangFinishScript>();
    }

    public static TalsaRiaSaoDangFinishScript CreateBossFight(GameObject parent, int index)
    {
        TalsaRiaSaoDangFinishScript gs =
            TalsaRiaMgr.LoadControl<TalsaRiaSaoDangFinishScript>(parent, "UIs/Level/prefabs/SaoDangFinish");
        gs.m_index = index;
        gs.parent = parent;
        gs.isBossFight = true;
        return gs.GetComponent<TalsaRiaSaoDangFinishScript>();
    }

    void SetBtnStr()
    {
        var lb = this.SaoDangAgain.GetComponentInChildren<UILabel>();
        if (lb != null)
        {
            lb.text = DataMgr.GetString(5724);
        }
    }
    void Start()
    {
        // Found through the parent's ancestors; Start reads funBenId from it, so the panel must
        // sit under a TalsaRiaFightSweepScript.
        TalsaRiaFightSweepScript talsaRiaFightSweep = parent.GetComponentInParent<TalsaRiaFightSweepScript>();
        // This branch runs only when the index is at most 2, free sweeps remain, power covers the
        // level and funBenId is 0. Any failed check falls to the else branch, which still shows
        // the button for non-boss panels unless funBenId is non-zero.
        if (m_index <= 2 && GameMgr.GamePlayer.FIGHTSWEEPTIMES > 0
            && GameMgr.GamePlayer.POWER >= DataMgr.GetLevelNeedPower(levelId, hardLvl) && talsaRiaFightSweep.funBenId == 0)
        {
            if (isBossFight)
            {
                SaoDangAgain.gameObject.SetActive(false);
            }
            else if (hardLvl == 2)
            {
                int dropnum = 0;
                // Hard difficulty (2) limits runs per level; with no levelInfos entry, dropnum
                // stays 0 and the button is hidden.
                if (GameMgr.levelInfos.ContainsKey(levelId))
                {
                    dropnum = GameMgr.levelInfos[levelId].num;
                }
                if (dropnum == 0)
                {
                    SaoDangAgain.gameObject.SetActive(false);
                }
                else
                {
                    EventDelegate.Add(SaoDangAgain.onClick, OnClickSaoDangOnceAgain);
                    SaoDangAgain.gameObject.SetActive(true);
                    SetBtnStr();
                }
            }
            else
            {
                EventDelegate.Add(SaoDangAgain.onClick, OnClickSaoDangOnceAgain);
                SaoDangAgain.gameObject.SetActive(true);
                SetBtnStr();
            }

        }
        else
        {
            if (isBossFight)
            {
                SaoDangAgain.gameObject.SetActive(false);
            }
            else
            {
                // The handler is added only when none is registered, so the click action is not
                // wired twice.
                if (SaoDangAgain.onClick.Count == 0)
                {
                    EventDelegate.Add(SaoDangAgain.onClick, OnClickSaoDangOnceAgain);
                }
                SaoDangAgain.gameObject.SetActive(true);

                SetBtnStr();
                if (talsaRiaFightSweep.funBenId != 0)
                {
                    SaoDangAgain.gameObject.SetActive(false);
                }
            }
        }
        // Stacks panels 285 units apart starting at -230: index 1 gives y -230 and index 2 gives
        // -515.
        this.gameObject.transform.localPosition = new Vector3(0, -230 - (m_index - 1)*285, 0);
        m_times.text = string.Format(DataMgr.GetString(5710), GameMgr.GamePlayer.FIGHTSWEEPTIMES);

    }

    private void OnClickSaoDangOnceAgain()
    {
        // On hard levels a missing levelInfos entry keeps this default of 3 and lets the click
        // through; only a stored 0 shows message 47 and stops.
        int dropnum = 3;
        if (hardLvl == 2)
        {
            if (GameMgr.levelInfos.ContainsKey(levelId))
            {
                dropnum = GameMgr.levelInfos[levelId].num;
            }
            if (dropnum == 0)
            {
                Dialog.ShowBox(DataMgr.GetString(47));
                return;
            }
        }
        // The count drives both the power check and the crystal cost below.
        int canShaodangTimes = this.m_index == 1 ? 1 : 10;
        bool enoughPower = GameMgr.CheckPower(
               levelId, canShaodangTimes, (FightHarder)hardLvl);
        if (!enoughPower)
        {
            return;
        }

        // Without free sweeps, the run costs ShaoDangCrystal crystals per sweep, e.g. 5 per sweep
        // times 10 sweeps is 50. If the player has fewer, the click does nothing.
        if (GameMgr.GamePlayer.FIGHTSWEEPTIMES <= 0)
        {
            int HowCrystal = (int)DataMgr.Config["ShaoDangCrystal"];
            if (GameMgr.GamePlayer.CRYSTAL >= HowCrystal * canShaodangTimes)
            {
                var ui = TalsaRiaShopRefeshScript.Create(
                    TalsaRiaShopRefeshScript.ShowType.CrystalShaoDang, canShaodangTimes.ToString());
                // The panel is destroyed and the rerun requested only after the player confirms
                // the purchase dialog.
                ui.OnClickSureDelegateEvent += (p) =>
                {
                    // The sweep script is found through the parent, so the lookup does not depend
                    // on this panel, which is destroyed next.
                    TalsaRiaFightSweepScript fightSweep = parent.GetComponentInParent<TalsaRiaFightSweepScript>();
                    Destroy(this.gameObject);
                    TalsaRiaFightSweepScript.OnceAgain(fightSweep, delegate(JsonData jsd)
                    {

                        if (Helper.CheckBackMessageError(jsd))
                        {
                        }
                    });
                };
            }
        }
        else
        {
            TalsaRiaFightSweepScript fightSweep1 = parent.GetComponentInParent<TalsaRiaFightSweepScript>();
            Destroy(this.gameObject);
            TalsaRiaFightSweepScript.OnceAgain(fightSweep1, delegate(JsonData jsd)
            {
                if (Helper.CheckBackMessageError(jsd))
                {
                }
            });
        }

    }
}
