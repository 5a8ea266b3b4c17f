/*
 * Shows a level-up popup that compares old and new level, stamina power, max level and max
 * stamina, and marks any feature unlocked exactly at the new level. Create opens the window only
 * for a real rise past the configured threshold and writes the values into playerlevelupinfo.
 * Start runs on a later step, so Init and ShowSprite read those values. Closing destroys the
 * window. OnDestroy then refreshes the main camera's functions and the player panel, and OnClose
 * reopens the level gift window if a gift is claimable.
 */
using UnityEngine;
/// <summary>
/// 等级提升
/// </summary>
public class TalsaRiaPlayerLevelUp : MonoBehaviour
{
    public UILabel foreLv;
    public UILabel backLv;

    public UILabel foreCurrentPower;
    public UILabel backCurrentPower;

    public UILabel foreMaxPower;
    public UILabel backMaxPower;

    public UILabel foreMaxLv;
    public UILabel backMaxLv;

    public UIButton closeBtn;

    public PlayerLevelUpInfo playerlevelupinfo = new PlayerLevelUpInfo();
    /// <summary>
    /// This is a struct held in a field, so Create's writes through window.playerlevelupinfo change
    /// the stored value. Turning the field into a property would make those writes fail to compile.
    /// </summary>
    public struct PlayerLevelUpInfo
    {
        public int forelv;
        public int backlv;

        public int forecurrentPower;
        public int backcurrentPower;
    }
    public UIWidget bg;
    public GameObject shoulan;
    public GameObject pvp;
    public GameObject zhangchang;
    public GameObject fuben;
    public GameObject  yuanzheng;
    public GameObject tip;
    public GameObject activity;
    public GameObject newactivity1;
    public GameObject newactivity2;
    public GameObject newactivity3;
    public GameObject paihangbang;
    public GameObject gongHui;
    public GameObject heiShi;
    public GameObject aoshan;
    public GameObject longZhu;
    public GameObject smithy;
    public GameObject jitan;

    public UILabel str;
    public static void Create(int sLv, int dLv, int sPower, int dPower)
    {
        // Example: with levelupshow 5, going from 5 to 6 opens the window, while 4 to 5 or 6 to 6
        // does not.
        if (dLv > (int)DataMgr.Config["levelupshow"] &&  sLv < dLv)
        {
            TalsaRiaPlayerLevelUp window = TalsaRiaMgr.CreateWindow<TalsaRiaPlayerLevelUp>("UIs/MainScreen/PlayerLevelUp");
            window.playerlevelupinfo.forelv = sLv;
            window.playerlevelupinfo.backlv = dLv;

            window.playerlevelupinfo.forecurrentPower = sPower;
            window.playerlevelupinfo.backcurrentPower = dPower;
        }
    }
    // Use this for initialization
    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, OnClose);
        Init();
        ShowSprite();
        TalsaRiaEveryDayActivityScript.ReqUpdate();
    }
    void ShowSprite()
    {
        // Each icon is shown only when the new level equals that feature's unlock level exactly,
        // so a jump from 8 to 11 past a level-10 unlock shows nothing for it.
        shoulan.SetActive(playerlevelupinfo.backlv == (int)DataMgr.Config["mainCondition"]["shoulan"]);
        fuben.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.fuBen);
        zhangchang.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.zhanChang);
        pvp.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.pvp);
        yuanzheng.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.hardpve);
        activity.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.activity);
        paihangbang.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.pvprank);
        newactivity1.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.portal_Goblin);
        newactivity2.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.portal_Exp);
        newactivity3.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.portal_machine);
        gongHui.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.gongHui);
        heiShi.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.bmpk);
        aoshan.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.aoShan);
        longZhu.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.longZhu);
        smithy.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.smithy);
        jitan.SetActive(playerlevelupinfo.backlv == DataMgr.data_mainCondition.heroGamble);

        // The tip row appears whenever any single feature icon is shown.
        tip.SetActive(
            shoulan.activeSelf || fuben.activeSelf || newactivity1.activeSelf || newactivity2.activeSelf || 
            newactivity3.activeSelf || 
            zhangchang.activeSelf || pvp.activeSelf ||
            paihangbang.activeSelf ||
            yuanzheng.activeSelf || 
            activity.activeSelf ||
            gongHui.activeSelf ||
            heiShi.activeSelf ||
            aoshan.activeSelf ||
            longZhu.activeSelf ||
            smithy.activeSelf ||
            jitan.activeSelf);

        /*新功能开启提示*/
        var lvupshowdata = DataMgr.Config["lvupshow"];
        // Each entry is read as a level and a string id. It is matched against the player's
        // current LV, not backlv, and if several entries match, the last one's text remains.
        if (lvupshowdata != null)
        {
            for (int i = 0; i < lvupshowdata.Count; i++)
            {
                var entry = lvupshowdata[i];
                if (GameMgr.GamePlayer.LV == (int)entry[0])
                {
                    str.text = DataMgr.GetString((int)entry[1]);
                    str.gameObject.SetActive(true);
                }
            }
        }
        if (tip.activeSelf)
        {
            // The window is taller only when a feature tip row is shown.
            bg.height = 600;
        }
        else
        {
            if (str.gameObject.activeSelf)
            {
                bg.height = 480;
            }
            else
            {
                bg.height = 480;
            }

        }
    }

    void Init()
    {
        foreLv.text = playerlevelupinfo.forelv.ToString();
        backLv.text = playerlevelupinfo.backlv.ToString();

        foreCurrentPower.text = playerlevelupinfo.forecurrentPower.ToString();
        backCurrentPower.text = playerlevelupinfo.backcurrentPower.ToString();

        // The old and new columns take max level and max stamina from the grade data for forelv
        // and backlv.
        foreMaxLv.text = DataMgr.GetPlayGradeLimit(playerlevelupinfo.forelv).ToString();
        backMaxLv.text = DataMgr.GetPlayGradeLimit(playerlevelupinfo.backlv).ToString();

        foreMaxPower.text = DataMgr.GetPlayGradeData(playerlevelupinfo.forelv).stamina.ToString();
        backMaxPower.text = DataMgr.GetPlayGradeData(playerlevelupinfo.backlv).stamina.ToString();
    }

    void OnDestroy()
    {
        // Scene objects are found by name, so if Main Camera or Anchor2 is missing, the refresh is
        // skipped.
        GameObject main = GameObject.Find("Main Camera");
        if (main != null)
        {
            Main m = main.GetComponent<Main>();
            if (m != null)
            {
                m.RefreshFunction();
                Main.RefreshShowNewTips();
            }
        }

        GameObject o = GameObject.Find("Anchor2");
        if (o != null)
        {
            o.GetComponent<TalsaRiaPlayInfoScript>().InitPlayerInfo();
        }
    }
    void OnClose()
    {
        // Destroy takes effect at the end of the frame, so the loop below still runs. It opens the
        // gift window at most once, for the first claimable entry.
        Destroy(this.gameObject);

        if (LiBao.libaoList.Count > 0)
        {
            foreach (LiBao.LiBaoData data in LiBao.libaoList)
            {
                if (data.CanGet)
                {
                    LiBao.Create();
                    break;
                }
            }
        }
    }
}
