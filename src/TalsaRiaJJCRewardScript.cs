/*
 * Shows the reward window after a battle. Start picks one of three layouts: ladder battles when
 * GameMgr.s_fightType is TianTiPvp, friend duels when Create was given a non-empty title, and the
 * arena result otherwise. Each layout reads its own fields from the JSON stored by Create.
 */
using LitJson;
using UnityEngine;

public class TalsaRiaJJCRewardScript : MonoBehaviour
{
    public UILabel titleStr;
    public UILabel rankHistoryStr;
    public UILabel rankCurrentStr;
    public UILabel mailInfoStr;

    public UILabel rankHistory;
    public UILabel rankCurrent;
    public UILabel rewardNum;
    public UILabel rankNum;

    public UILabel firendPvpStr;
    public UISprite rewardIcon;
    public UIButton ensusreBtn;
    private JsonData _json;
    private string titleString;

    public static void Create(string s,JsonData jsd)
    {
        TalsaRiaJJCRewardScript _obj = TalsaRiaMgr.CreateWindow<TalsaRiaJJCRewardScript>("UIs/Arena/Prefabs/jjcReward");
        _obj._json = jsd;
        _obj.titleString = s;
    }

    public static void Create(JsonData jsd)
    {
        TalsaRiaJJCRewardScript _obj = TalsaRiaMgr.CreateWindow<TalsaRiaJJCRewardScript>("UIs/Arena/Prefabs/jjcReward");
        _obj._json = jsd;
    }

    void Start()
    {
        EventDelegate.Add(ensusreBtn.onClick, delegate ()
        {
            Destroy(gameObject);
        });

        // The fight type is checked first, so a ladder battle uses the ladder layout even when a
        // title is also given.
        if(GameMgr.s_fightType == FightType.TianTiPvp)
        {
            InitTianTiPkData();
        }
        else if (!string.IsNullOrEmpty(titleString))
        {
            InitPlayerPkData();
        }
        else
        {
            initData();
        }
    }

    // 天梯对战
    private void InitTianTiPkData()
    {
        // Both non-arena layouts swap in the same reward icon and hide the mail and rank captions,
        // showing the duel caption instead.
        rewardIcon.spriteName = "nengl";
        mailInfoStr.gameObject.SetActive(false);
        rankHistoryStr.gameObject.SetActive(false);
        rankCurrentStr.gameObject.SetActive(false);
        titleStr.text = titleString;
        // Ladder rewards read getallpvpscore, while the friend duel layout reads rewardid.addexp.
        int _num = (int)_json["getallpvpscore"];
        firendPvpStr.gameObject.SetActive(true);
        rewardNum.text = _num.ToString();
    }

    // 亲友切磋
    private void InitPlayerPkData()
    {
        rewardIcon.spriteName = "nengl";
        mailInfoStr.gameObject.SetActive(false);
        rankHistoryStr.gameObject.SetActive(false);
        rankCurrentStr.gameObject.SetActive(false);
        titleStr.text = titleString;
        int _num = (int)_json["rewardid"]["addexp"];
        firendPvpStr.gameObject.SetActive(true);
        rewardNum.text = _num.ToString();
    }

    // 竞技场
    private void initData()
    {
        // uprankrecord is shown as the previous rank and the current rank comes from the player.
        // The difference is printed after an arrow in NGUI green markup: for example, 120 and 95
        // show ↑25.
        int oldtank = (int)_json["uprankrecord"];
        rewardNum.text = _json["getcrystal"].ToString();
        rankHistory.text = oldtank.ToString();
        rankCurrent.text = GameMgr.GamePlayer.RANK.ToString();
        rankNum.text = string.Format("([00ff00]↑[-]{0})",oldtank- GameMgr.GamePlayer.RANK);
    }
}
