/*
 * Sends the server's clean requests and plays back their rewards. The static Create, SaoDangFuben,
 * SaoDangBoss and OnceAgain each send a message. On a zero error code, the reply's rewards go into
 * the player bags, the SaoDangPanel window is opened or reused, and the caller's callback runs.
 * The window reveals one reward cell per run and then a finish cell, with OnAddCellOver and
 * RunMoveScroll scrolling the grid up between cells and OnScrollOver adding the next one. index
 * holds the run count and cellCount the cells made so far; the close button appears once the
 * finish cell exists or after 18 seconds.
 */
using System.Collections;
using LitJson;
using UnityEngine;

public class TalsaRiaFightSweepScript : MonoBehaviour
{
    public delegate void CallbackVoid(JsonData jsd);

    public UIButton uibtnclose;
    public GameObject scrollviewParent;
    private int index;
    private int cellCount;
    private JsonData m_jsdrewards;
    public UIScrollView s_uiscrollview;
    [HideInInspector]
    public NfLevel levelScript = null;

    private int levelid;
    private int times;
    private int hard;
    private int fubenId;

    /// <summary>
    /// Scroll speed, in local units per second, used by RunMoveScroll.
    /// </summary>
    public int speed = 700;
    /// <summary>
    /// One slot per created reward cell; ordinary clean results allocate 10 slots and boss results
    /// 1, so index must not exceed that length.
    /// </summary>
    private TalsaRiaSingleSaoDangScript[] scriptList;

    private bool isFromBossFight;
    /// <summary>
    /// Start records the scroll panel's position, its clip offset and the grid's position, so
    /// ResetScrollPos can return to them before a repeated run.
    /// </summary>
    private Vector3 scollview_pos;
    private Vector2 scollview_offsetPos;
    private Vector3 scollview_self;

    public int levelId
    {
        get
        {
            return this.levelid;
        }
    }

    public int funBenId
    {
        get
        {
            return this.fubenId;
        }
    }

    /// <summary>
    /// Repeats the last clean with the same level, times and hard values on an already open window;
    /// those values are written back onto the window after the reply is handled.
    /// </summary>
    public static void OnceAgain(TalsaRiaFightSweepScript win, CallbackVoid callback)
    {
        JsonData jd = new JsonData();
        jd["uid"] = GameMgr.GamePlayer.UID;
        jd["level"] = win.levelid;
        jd["times"] = win.times;
        jd["hard"] = win.hard;
        Message.Send("cleancopy", jd, (JsonData jsd) =>
        {
            TalsaRiaFightSweepScript newWin = HandleSaoDangAgain(win, callback, jsd);

            if (newWin != null)
            {
                newWin.levelid = win.levelid;
                newWin.times = win.times;
                newWin.hard = win.hard;
            }
        });
    }

    public static void Create(NfLevel levelScript, int levelid, int times, FightHarder hard, CallbackVoid callback)
    {
        JsonData jd = new JsonData();
        jd["uid"] = GameMgr.GamePlayer.UID;
        jd["level"] = levelid;
        jd["times"] = times;
        // The difficulty enum goes on the wire as its int value, and HandleSaoDang later compares
        // it with 2 to decide whether the hard-level count comes from the reply.
        jd["hard"] = (int) hard;
        Message.Send("cleancopy", jd, (JsonData jsd) =>
        {
            HandleSaoDang(levelScript, levelid, (int)hard, times, callback, jsd);
        });
    }

    public static void SaoDangFuben(int fubenid, int levelid, int times, CallbackVoid callback)
    {
        JsonData jd = new JsonData();
        jd["uid"] = GameMgr.GamePlayer.UID;
        jd["chapterid"] = fubenid;
        jd["level"] = levelid;
        jd["times"] = times;
        Message.Send("cleanbosscopy", jd, (JsonData jsd) =>
        {
            // A null level script sends HandleSaoDang down its copy branch, where the same int
            // argument is stored as fubenId instead of hard.
            HandleSaoDang(null, levelid, fubenid, times, callback, jsd);
        });
    }


    public static void SaoDangBoss(GameObject parent, int index, CallbackVoid callback)
    {
        JsonData json = Helper.GetNewJsonWithPlayerId();
        json["position"] = index;
        Message.Send("boss_clean", json, (JsonData jsd) =>
        {
            HandleSaoDangBoss(parent, callback, jsd);
        });
    }

    private static TalsaRiaFightSweepScript HandleSaoDangAgain(TalsaRiaFightSweepScript win, CallbackVoid callback, JsonData jsd)
    {
        // The error code is parsed as an int here, while the other handlers compare its text with
        // "0".
        int error = int.Parse(jsd["error"].ToString());
        if (error == 0)
        {
            TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
            for (int i = 0; i < jsd["reward"].Count; i++)
            {
                GameMgr.GamePlayer.UpdatePlayerBags(jsd["reward"][i]);
            }
            win.index = win.times;
            win.m_jsdrewards = jsd["reward"];
            win.scriptList = new TalsaRiaSingleSaoDangScript[10];
            win.cellCount = 0;

            // Cells from the previous run are destroyed immediately, so the grid is already empty
            // when new cells are added below.
            for (int i = win.scrollviewParent.transform.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(win.scrollviewParent.transform.GetChild(i).gameObject);
            }
            //滚动层还原位置
            win.ResetScrollPos();
            callback.Invoke(jsd);
            // Start does not run again on a reused window, so the first cell is added directly
            // here.
            win.AddPanelCellToScrollView();
            if (GameMgr.EveryDayOpenUi != 0)
            {
                GameMgr.IsHaveEveryDayActivity = true;
            }
            if (win.levelScript != null)
            {
                if (win.hard == 2)
                {
                    // For hard == 2, the cached level's num is overwritten with the server's
                    // hardleveltimes before the level screen refreshes its count.
                    GameMgr.Level lv = GameMgr.levelInfos[win.levelId];
                    lv.num = (int)jsd["hardleveltimes"];
                }
                win.levelScript.RefreshNum(win.levelId);
                win.levelScript.RefreshSaoDangLable();
            }
            return win;
        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(error));
            NfCommonInterface.SyncPower(error);
        }
        return null;
    }

    private static TalsaRiaFightSweepScript HandleSaoDangBoss(GameObject parent, CallbackVoid callback, JsonData jsd)
    {
        if (jsd["error"].ToString() == "0")
        {
            TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);

            for (int i = 0; i < jsd["item"].Count; i++)
            {
                GameMgr.GamePlayer.UpdatePlayerBags(jsd["item"][i]);
            }
            TalsaRiaFightSweepScript win = TalsaRiaMgr.CreateWindow<TalsaRiaFightSweepScript>("UIs/Level/prefabs/SaoDangPanel");
            win.index = 1;
            // The boss reply is passed whole rather than as a reward array, a single cell is
            // shown, and that cell receives the full reply.
            win.m_jsdrewards = jsd;
            win.scriptList = new TalsaRiaSingleSaoDangScript[1];
            win.isFromBossFight = true;
            callback.Invoke(jsd);
            UIPanel panel = win.GetComponent<UIPanel>();
            if (panel != null && parent != null)
            {
                UIPanel parentPanel = parent.GetComponentInParent<UIPanel>();
                // The window sits one above the caller's panel and its scroll view one above that,
                // so the cells draw over both.
                panel.depth = parentPanel.depth + 1;
                win.GetComponentInChildren<UIScrollView>().GetComponent<UIPanel>().depth = panel.depth + 1;
            }
        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(int.Parse(jsd["error"].ToString())));
            NfCommonInterface.SyncPower(int.Parse(jsd["error"].ToString()));
        }
        return null;
    }

    private static TalsaRiaFightSweepScript HandleSaoDang(NfLevel levelScript, int levelId, int hardOrFubenId, int times, CallbackVoid callback, JsonData jsd)
    {
        if (jsd["error"].ToString() == "0")
        {
            TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);

            for (int i = 0; i < jsd["reward"].Count; i++)
            {
                GameMgr.GamePlayer.UpdatePlayerBags(jsd["reward"][i]);
            }
            TalsaRiaFightSweepScript win = TalsaRiaMgr.CreateWindow<TalsaRiaFightSweepScript>("UIs/Level/prefabs/SaoDangPanel");
            win.index = times;
            win.m_jsdrewards = jsd["reward"];
            win.scriptList = new TalsaRiaSingleSaoDangScript[10];
            callback.Invoke(jsd);
            if (GameMgr.EveryDayOpenUi != 0)
            {
                GameMgr.IsHaveEveryDayActivity = true;
            }
            UIPanel panel = win.GetComponent<UIPanel>();
            if (panel != null && levelScript != null)
            {
                UIPanel parentPanel = levelScript.GetComponentInParent<UIPanel>();
                panel.depth = parentPanel.depth + 1;
                win.GetComponentInChildren<UIScrollView>().GetComponent<UIPanel>().depth = panel.depth + 1;
            }
            if (levelScript != null)
            {
                win.hard = hardOrFubenId;
                win.levelid = levelId;
                win.times = times;
                win.levelScript = levelScript;
                if (win.hard == 2)
                {
                    GameMgr.Level lv = GameMgr.levelInfos[win.levelId];
                    lv.num = (int)jsd["hardleveltimes"];
                }
                levelScript.RefreshNum(win.levelId);
                levelScript.RefreshSaoDangLable();
            }
            else
            {
                win.levelid = levelId;
                win.times = times;
                win.fubenId = hardOrFubenId;
                // Copy levels take their remaining count from bosscopytimes in the reply, looked
                // up by NfFuben.FubenId and the level id.
                FuBenLevel lv = GameMgr.GamePlayer.GetFubenLevel(NfFuben.FubenId, levelId);
                lv.remainNum = (int)jsd["bosscopytimes"];
            }
            return win;
        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(int.Parse(jsd["error"].ToString())));
            NfCommonInterface.SyncPower(int.Parse(jsd["error"].ToString()));
        }
        return null;
    }

    // Use this for initialization
    private void Start()
    {
        scollview_self = scrollviewParent.transform.localPosition;
        scollview_pos = this.scrollviewParent.transform.parent.transform.localPosition;
        scollview_offsetPos = this.scrollviewParent.transform.parent.GetComponent<UIPanel>().clipOffset;

        uibtnclose.gameObject.SetActive(false);
        EventDelegate.Add(uibtnclose.onClick, new EventDelegate.Callback(close));

        AddPanelCellToScrollView();
        // Shows the close button after 18 seconds even if the cell sequence has not reached the
        // finish cell.
        Invoke("ShowCloseBtn", 18f);
    }

    void ResetScrollPos()
    {
        // Only x and y of the saved panel position are reused; z becomes 0.
        this.scrollviewParent.transform.parent.transform.localPosition = new Vector3(scollview_pos.x, scollview_pos.y);

        this.scrollviewParent.transform.parent.GetComponent<UIPanel>().clipOffset = scollview_offsetPos;
        this.scrollviewParent.transform.localPosition = scollview_self;
    }

    /// <summary>
    /// Chooses between scrolling and adding the next cell. With index 2, the first two cells are
    /// added without scrolling, the grid then scrolls one row, and after the finish cell it scrolls
    /// 50 units. With more than two runs, it scrolls one cell height once two cells exist, while
    /// cellCount fits scriptList. Otherwise, including a single run, it adds a cell and then
    /// scrolls 50 units.
    /// </summary>
    public void OnAddCellOver()
    {
        if (index == 2)
        {
            if (this.cellCount < 3)
            {
                if (this.cellCount >= 2)
                    this.playMove();
                else
                    AddPanelCellToScrollView();
            }
            else
            {
                AddPanelCellToScrollView();
                StartCoroutine(RunMoveScroll(speed, 50));
            }
        }
        else if (index > 2 && cellCount <= this.scriptList.Length)
        {
            if (cellCount >= 2)
                this.playMove();
            else
                AddPanelCellToScrollView();
        }
        else
        {
            AddPanelCellToScrollView();
            StartCoroutine(RunMoveScroll(speed, 50));
        }
    }

    private void OnScrollOver()
    {
        AddPanelCellToScrollView();
    }

    void ShowCloseBtn()
    {
        uibtnclose.gameObject.SetActive(true);
    }

    /// <summary>
    /// Picks the next step by cellCount. Below index it creates a reward cell for that run. At
    /// index it creates the finish cell, enables touch and the close button, then calls
    /// OnAddCellOver. At index + 1 it only advances the counter; past that it does nothing, which
    /// ends the sequence.
    /// </summary>
    public void AddPanelCellToScrollView()
    {
        if (cellCount < index)
        {
            if(isFromBossFight)
            {
               scriptList[cellCount] = TalsaRiaSingleSaoDangScript.CreateBossFight(scrollviewParent, cellCount, m_jsdrewards);
            }
            else
            {
                scriptList[cellCount] = TalsaRiaSingleSaoDangScript.Create(scrollviewParent, cellCount, m_jsdrewards[cellCount]);
            }
            ++cellCount;
        }
        else if (cellCount == index)
        {
            // 创建当前惊醒般扫荡奖励显示。
            if (isFromBossFight)
            {
                TalsaRiaSaoDangFinishScript.CreateBossFight(scrollviewParent, cellCount);
            }
            else
            {
                TalsaRiaSaoDangFinishScript.Create(scrollviewParent, cellCount, levelId, hard);
            }

            SetAllCellTouch(true);
            uibtnclose.gameObject.SetActive(true);
            ++cellCount;
            OnAddCellOver();
        }
        else if (cellCount == (index + 1))
        {
            ++cellCount;
        }

    }

    void close()
    {
        // 摧毁当前窗口

        Destroy(this.gameObject);
    }


    void SetAllCellTouch(bool enable)
    {
        for (int i = 0; i < scrollviewParent.transform.childCount; i++)
        {
            {
                Transform t = scrollviewParent.transform.GetChild(i);
                // Each child's collider and drag component follow this script's own enabled flag,
                // so every child needs both components.
                t.gameObject.GetComponent<BoxCollider>().enabled = this.enabled;
                t.gameObject.GetComponent<UIDragScrollView>().enabled = this.enabled;
            }
        }
    }

    private void playMove()
    {
        // Scrolls exactly one grid row.
        StartCoroutine(RunMoveScroll(speed, (int)scrollviewParent.GetComponent<UIGrid>().cellHeight));
    }


    IEnumerator PlayAction(int index)
    {
        // Runs index − 2 times when index is above 2; index 4 gives two steps one second apart,
        // each moving the parent's position tween one cell height further and replaying it.
        for (int i = 0; --index > 1; i++)
        {
            yield return new WaitForSeconds(1);
            TweenPosition m_move = this.scrollviewParent.transform.parent.gameObject.GetComponent<TweenPosition>();
            m_move.from.y = m_move.from.y + scrollviewParent.GetComponentInChildren<UIGrid>().cellHeight;
            m_move.to.y = m_move.from.y + scrollviewParent.GetComponentInChildren<UIGrid>().cellHeight;
            m_move.ResetToBeginning();
            m_move.PlayForward();
        }
    }

    IEnumerator RunMoveScroll(int offset, int hight)
    {

        UIGrid UIGridObj = scrollviewParent.GetComponent<UIGrid>();

        float start_y = UIGridObj.transform.localPosition.y;

        while (true)
        {
            yield return new WaitForFixedUpdate();
            // Moves the grid up at offset units per second until it has travelled hight, then
            // snaps to exactly start_y + hight with x reset to 0; at speed 700, a 50-unit step
            // takes about 0.07 s.
            if (Mathf.Abs(UIGridObj.transform.localPosition.y - start_y) >= hight)
            {
                UIGridObj.transform.localPosition = new Vector3(0, start_y + hight, 0);
                break;
            }
            UIGridObj.transform.localPosition = new Vector3(0, UIGridObj.transform.localPosition.y + offset * Time.deltaTime
                    , 0);

        }

        // Finishing a scroll always asks for the next cell, which is how the sequence continues
        // after playMove.
        OnScrollOver();

    }
}
