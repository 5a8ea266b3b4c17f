/*
 * Drives the arena challenge screen. StartHandle spawns one opponent card per slot under the grid.
 * getpvpplayers then asks the server for the opponent list and fills the cards, colouring rank and
 * name by each entry's position relative to the player. The same reply updates the player's win
 * totals, popularity values and attempt cooldown, and tryTimeCountTotalSecond turns that cooldown
 * into a per-second countdown label. The buttons open the record and ranking dialogs, refetch the
 * list with GameMgr.ArenaRefresh cleared, or buy a cooldown reset. EndClear unhooks handlers and
 * destroys the cards.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class TalsaRiaArenaPK : MonoBehaviour
{
    public UIButton m_pkJiLu;
    public UILabel m_TipTimeCount;
    public UIButton m_ranking;
    public UIButton m_reUpdate;

    public Transform m_gridT;

    public UIScrollView playerScrollView;

    public Color m_firstColor;
    public Color m_secondColor;
    public Color m_thirdColor;
    public Color m_selfColor;
    public Color m_comonColor;

    public Color m_maxNameColor;
    public Color m_selfNameColor;
    public Color m_minNameColor;
    public Color m_selfPaimColor;
    public Color m_rankcommonColor;

    /// <summary>
    /// Seconds left on the challenge cooldown. tryTimeCountTotalSecond sets it, updateTimeCount
    /// counts it down to 0, and a bought reset zeroes it.
    /// </summary>
    private long m_totalSeconds;
    /// <summary>
    /// Opponent cards in grid order. StartHandle creates them, getpvpplayers fills them by slot and
    /// clearPlayerList destroys them.
    /// </summary>
    private List<GameObject> m_playersList = null;
    public static List<UILabel> listRoleChallenge;
    public int m_cishu = 0;
    private TalsaRiaArena m_arena;
    private int m_totalWin = 0;
    private int m_liansheng = 0;
    private int taptime;
    public UIButton resetBtn;
    private Popularity m_popularity;

    /// <summary>
    /// Stores the arena that getpvpplayers later passes into each card's InitPlayer.
    /// </summary>
    public void AwakeInit(TalsaRiaArena na)
    {
        m_arena = na;
    }

    public void StartHandle()
    {
        EventDelegate.Add(m_pkJiLu.onClick, clickSeeJiLu);
        EventDelegate.Add(m_ranking.onClick, clickRanking);
        EventDelegate.Add(m_reUpdate.onClick, clickUpdate);
        EventDelegate.Add(resetBtn.onClick, ResetTime);

        // listRoleChallenge is static so TalsaRiaResetBuyPanel can reach it. Each StartHandle replaces
        // it with a new list.
        if (listRoleChallenge != null) listRoleChallenge.Clear();
        listRoleChallenge = new List<UILabel>();
        m_playersList = new List<GameObject>();
        GameObject pre
          = Resources.Load("UIs/Arena/Prefabs/SingleArenaPlayer") as GameObject;

        for (int i = 0; i < Global.RTCount; i++)
        {
            GameObject child = NGUITools.AddChild(m_gridT.gameObject, pre);
            TalsaRiaSingleArePlr sip = child.GetComponent<TalsaRiaSingleArePlr>();
            // Layers count down from 31: card 0 gets 31, card 1 gets 30 and so on, while
            // SetRenderTex receives the card's slot index.
            sip.layerMask = 31 - i;
            sip.m_arenapk = this;
            sip.SetRenderTex(i);

            m_playersList.Add(child);
        }
        // The cards exist before the request goes out, so the reply can fill them by slot.
        getpvpplayers();
    }

    public void RefSelfName(string name)
    {
        // Scans the grid's children in order and renames only the first card whose uid matches the
        // local player; nothing changes if none matches.
        for (int i = 0, max = m_gridT.transform.childCount; i < max; ++i)
        {
            Transform child = m_gridT.GetChild(i);
            TalsaRiaSingleArePlr sia = child.GetComponent<TalsaRiaSingleArePlr>();
            if (sia.GetPlayerUid() == GameMgr.GamePlayer.UID)
            {
                sia.RefreshName(name);
                break;
            }
        }
    }

    public void getpvpplayers()
    {
        // "old" carries GameMgr.ArenaRefresh; clickUpdate and OnDisable set it to 0, so the next
        // request sends 0.
        JsonData jsd = new JsonData();
        jsd["uid"] = GameMgr.GamePlayer.UID;
        jsd["old"] = GameMgr.ArenaRefresh;
        Message.Send("getpvpplayer", jsd, (JsonData jsonData) =>
        {
            // A non-zero error shows its message and leaves the cards and counters as they were.
            int error = (int)jsonData["error"];
            if (error == 0)
            {
                m_totalWin = (int)jsonData["pvpwintimes"];
                m_liansheng = (int)jsonData["pvpwincombo"];
                m_cishu = (int)jsonData["pvptimes"];
                taptime = (int)jsonData["pvptapdate"];
                // m_popularity is a struct field, so these writes change the stored copy; of its
                // values, only rankrecord is pushed on to the player here.
                m_popularity.rankrecord = (int)jsonData["rankrecord"];
                m_popularity.title = (int)jsonData["title"];
                m_popularity.honor = (int)jsonData["addpopularity"];
                m_popularity.pvppopularity = (int)jsonData["pvppopularity"];
                m_popularity.pvpname = (string)jsonData["pvpname"];
                GameMgr.GamePlayer.RANKRECORD = m_popularity.rankrecord;

                // The countdown starts only while attempts remain; with pvptimes at 0 the
                // countdown label is left untouched.
                if (m_cishu > 0)
                {// 还有挑战次数
                    tryTimeCountTotalSecond((string)jsonData["pvpcdtime"], (string)jsonData["nowdate"]);
                }

                if (jsonData.ContainsKey("players"))
                {
                    JsonData jsdPlays = jsonData["players"];
                    int paimingIndex = 0;
                    if (jsdPlays.IsArray)
                    {
                        // 不足的将剩余的隐藏
                        for (int i = jsdPlays.Count; i < m_playersList.Count; i++)
                        {
                            // Cards beyond the number of returned players are hidden, e.g. with 8
                            // cards and 5 players, cards 5 to 7 are hidden.
                            m_playersList[i].SetActive(false);
                        }

                        // Players are walked from last to first, and entry i goes into card
                        // Count-1-i, so with 5 players entry 4 fills card 0 and entry 0 fills card
                        // 4. Because the walk runs downward, paimingIndex is still 0 for entries
                        // after the player's own, so they take m_minNameColor; entries before it
                        // are reached later and take m_maxNameColor.
                        for (int i = jsdPlays.Count - 1; i >= 0; --i)
                        {
                            int index = jsdPlays.Count - 1 - i;

                            if (index < 0 || index >= jsdPlays.Count)
                            {
                                continue;
                            }

                            GameObject obj_Player = m_playersList[jsdPlays.Count - 1 - i];
                            Player curPlayer = new Player();
                            curPlayer.InitPlayerData(jsdPlays[i]);
                            int forCardId = (int)jsdPlays[i]["heroid"];

                            obj_Player.SetActive(true);
                            TalsaRiaSingleArePlr sips = obj_Player.GetComponent<TalsaRiaSingleArePlr>();
                            sips.m_arenapk = this;

                            Color colorRank = m_comonColor;
                            Color colorName;
                            Color colorPaimin = m_rankcommonColor;

                            // Labels are appended on every successful reply; the list is replaced
                            // only in StartHandle.
                            listRoleChallenge.Add(sips.m_pkNum);

                            bool canSkipCd = false;

                            // If the player is not in the list, paimingIndex stays 0 and every
                            // name gets m_minNameColor.
                            if (curPlayer.UID == GameMgr.GamePlayer.UID)
                            {
                                paimingIndex = i;
                                colorRank = m_selfColor;
                                colorName = m_selfNameColor;
                                colorPaimin = m_selfPaimColor;
                                sips.m_total = m_totalWin;
                                sips.m_liansheng = m_liansheng;
                                // canSkipCd is true only when the stored rank was 0 before it is
                                // overwritten with the rank from this reply.
                                if (GameMgr.GamePlayer.RANK == 0) canSkipCd = true;
                                GameMgr.GamePlayer.RANK = curPlayer.RANK;

                                // 当前自己的阵容全部加入自己进攻过的阵容
                                GameMgr.GamePlayer.AddJJCBattledFormation(jsdPlays[i]);
                            }
                            else if (i < paimingIndex)
                            {
                                colorName = m_maxNameColor;
                            }
                            else
                            {
                                colorName = m_minNameColor;
                            }

                            // The top three entries take the podium colours for rank, overriding
                            // the self colour if the player is among them.
                            if (i == 0)
                            {
                                colorRank = m_firstColor;
                            }
                            else if (i == 1)
                            {
                                colorRank = m_secondColor;
                            }
                            else if (i == 2)
                            {
                                colorRank = m_thirdColor;
                            }

                            sips.InitPlayer(curPlayer, i, m_arena, colorRank, colorName, colorPaimin, forCardId, canSkipCd);
                            sips.enabled = true;
                        }
                    }

                    UIGrid pGrid = m_gridT.gameObject.GetComponent<UIGrid>();
                    // Only the content pivot differs between the branches: a player at index 3 or
                    // better, or one absent from the list, pins the view to the right, otherwise
                    // to the left, and the grid is repositioned either way.
                    if (paimingIndex <= 3)
                    {
                        playerScrollView.contentPivot = UIWidget.Pivot.Right;
                        pGrid.repositionNow = true;
                        playerScrollView.ResetPosition();
                    }
                    else
                    {
                        playerScrollView.contentPivot = UIWidget.Pivot.Left;
                        pGrid.repositionNow = true;
                        playerScrollView.ResetPosition();
                    }
                }
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }
    /// <summary>
    /// Holds the popularity values read from the getpvpplayer reply.
    /// </summary>
    struct Popularity
    {
        public int rankrecord;
        public int title;
        public int honor;
        public int pvppopularity;
        public string pvpname;

    }
    public void EndClear()
    {
        // The click handlers are removed before the cards are destroyed.
        EventDelegate.Remove(m_pkJiLu.onClick, clickSeeJiLu);
        EventDelegate.Remove(m_ranking.onClick, clickRanking);
        EventDelegate.Remove(m_reUpdate.onClick, clickUpdate);
        clearPlayerList();
    }

    private void clearPlayerList()
    {
        if (m_playersList != null)
        {
            // Each card runs its own Clear before its object is destroyed; then each slot is
            // nulled and the list emptied.
            for (int i = m_playersList.Count - 1; i >= 0; i--)
            {
                TalsaRiaSingleArePlr nusp = m_playersList[i].GetComponent<TalsaRiaSingleArePlr>();
                nusp.Clear();
                Destroy(m_playersList[i]);
                m_playersList[i] = null;
            }

            m_playersList.Clear();
        }
    }

    private void clickSeeJiLu()
    {
        TalsaRiaArenaRecordScript.Create();
    }

    // 点击排名
    private void clickRanking()
    {
        TalsaRiaArenaRankDialog.Create();
    }

    private void clickUpdate()
    {
        // Zeroing ArenaRefresh makes the refetch send old=0.
        GameMgr.ArenaRefresh = 0;
        getpvpplayers();
    }
    /// <summary>
    /// 检查冷却时间
    /// </summary>
    /// <param name="startTime"></param>
    /// <param name="nowTime"></param>
    private void tryTimeCountTotalSecond(string startTime, string nowTime)
    {
        // The label is shown before parsing and is hidden again by updateTimeCount once the count
        // reaches 0.
        m_TipTimeCount.gameObject.SetActive(true);

        // 取出CD时间
        var times1 = startTime.Split('-');
        // Both strings must be six hyphen-separated integers, read as year, month, day, hour,
        // minute and second; a shorter string or a non-number throws.
        System.DateTime dt1 = new System.DateTime(int.Parse(times1[0]), int.Parse(times1[1]), int.Parse(times1[2]), int.Parse(times1[3]), int.Parse(times1[4]), int.Parse(times1[5]));

        // 取出服务器时间
        var times2 = nowTime.Split('-');
        System.DateTime dt2 = new System.DateTime(int.Parse(times2[0]), int.Parse(times2[1]), int.Parse(times2[2]), int.Parse(times2[3]), int.Parse(times2[4]), int.Parse(times2[5]));

        // Elapsed time is the server's current time minus the cooldown start.
        var totalTime = dt2 - dt1;

        // 4为服务器计时慢4s
        m_totalSeconds = 4 + taptime - (long)totalTime.TotalSeconds;
        // Example: a taptime of 600 with 100 s elapsed gives 4 + 600 - 100 = 504. The call right
        // away refreshes the label, which decrements the value first.
        updateTimeCount();
        // The IsInvoking check stops a second reply from starting a second repeater that would
        // double the countdown speed.
        if (!IsInvoking("updateTimeCount"))
        {
            InvokeRepeating("updateTimeCount", 0, 1);
        }
    }

    private void updateTimeCount()
    {
        // The value is decremented before display and clamped at 0, so a negative remainder shows
        // 00:00 and ends the countdown.
        m_totalSeconds--;
        m_totalSeconds = m_totalSeconds < 0 ? 0 : m_totalSeconds;
        System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
        // Minutes wrap at 60, so hours are not shown: 3725 s gives 62 % 60 = 2 minutes and 5
        // seconds, shown as 02:05.
        int min = (int)((m_totalSeconds / 60)) % 60;
        // Adding 100 and dropping the first digit pads to two digits: 7 becomes "107", then "07".
        string minStr = (min + 100).ToString().Substring(1);
        sBuilder.Append(minStr);
        sBuilder.Append(":");

        int sec = (int)(m_totalSeconds % 60);
        string secStr = (sec + 100).ToString().Substring(1);
        sBuilder.Append(secStr);

        if (m_TipTimeCount != null)
        {
            m_TipTimeCount.text = sBuilder.ToString();
        }

        // Reaching 0 hides the label and stops the repeater started in tryTimeCountTotalSecond.
        if (m_totalSeconds <= 0)
        {
            m_TipTimeCount.gameObject.SetActive(false);
            if (IsInvoking("updateTimeCount"))
            {
                CancelInvoke("updateTimeCount");
            }
        }
    }

    /// <summary>
    /// 重置时间
    /// </summary>
    private void ResetTime()
    {
        // The server reset and the crystal-use statistic run only from the dialog's confirm event,
        // after the player accepts.
        TalsaRiaShopRefeshScript nsr = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ResetArenaTime);
        nsr.OnClickSureDelegateEvent += delegate (TalsaRiaShopRefeshScript obj)
        {
            ResetTimeCallBack();
            StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.JJCAttackTime,obj.useNum);
        };
    }

    private void ResetTimeCallBack()
    {
        JsonData jsd = new JsonData();
        jsd["uid"] = GameMgr.GamePlayer.UID;
        Message.Send("resetpvpcdtime", jsd, (JsonData json) =>
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                // On success the cooldown is cleared locally, without waiting for another
                // getpvpplayers.
                GameMgr.GamePlayer.arenaResetTimeNum = (int)json["resetpvpcdtimes"];
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
                m_totalSeconds = 0;
                m_TipTimeCount.gameObject.SetActive(false);
                if (IsInvoking("updateTimeCount"))
                {
                    CancelInvoke("updateTimeCount");
                }
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    /// <summary>
    /// Runs on disable and, through OnDestroy, on destruction, so a reopened screen requests with
    /// old=0.
    /// </summary>
    void OnDisable()
    {
        GameMgr.ArenaRefresh = 0;
    }

    void OnDestroy()
    {
        OnDisable();
    }
}
