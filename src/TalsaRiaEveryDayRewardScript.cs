/*
 * Shows one reward icon with its count. The static Create variants load either the daily-activity
 * or the task reward prefab under a parent and store the reward, scale and flags. Start runs after
 * that call returns, applies the scale, turns on the sprite matching the reward type and fills the
 * count label. While the icon is held, OnPress shows an item tip, except for task-created icons
 * and item id 69980.
 */
using UnityEngine;

public class TalsaRiaEveryDayRewardScript : MonoBehaviour
{
    public UISprite skillpointIcon;
    public UISprite coin;
    public UISprite dijingCoin;
    public UISprite ronglianCoin;
    public UISprite yizhicoin;
    public UISprite crystal;
    public UISprite exp;
    public UISprite hornor;
    public UISprite addExp;
    public UISprite power;
    public UISprite saoDang;
    public UISprite zc_coin;
    public UISprite jitan;
    public UISprite randEgg;
    public UISprite vipExp;
    public GameObject tiantiPvpCoin;
    public UILabel num;
    public GameObject card;
    public UILabel iconNum;
    //Icon 右下角的个数
    public bool isIconNum;

    /// <summary>
    /// Replaced by every Create variant before Start reads it.
    /// </summary>
    private ItemReward _itemReward = new ItemReward();
    private float _scale = 1.0f;

    /// <summary>
    /// Set true only by CreateTask. It disables the collider in Start and makes OnPress ignore
    /// presses.
    /// </summary>
    private bool fromTask = false;
    public static void Create(GameObject parent, ItemReward item)
    {
        // Uses a scale of 1.0.
        Create(parent, item, 1.0f);
    }

    public static void Create(GameObject parent, ItemReward item, float scale)
    {
        var nf = TalsaRiaMgr.LoadControl<TalsaRiaEveryDayRewardScript>(parent, "UIs/EveryDayActivity/reward");
        nf._itemReward = item;
        nf._scale = scale;
    }

    public static void CreateTask(GameObject parent, ItemReward item)
    {
        CreateTask(parent, item, 1.0f);
    }

    /// <summary>
    /// Uses the task prefab like CreateTask, but leaves press tips enabled.
    /// </summary>
    public static void CreateMail(GameObject parent, ItemReward item)
    {
        var nf = TalsaRiaMgr.LoadControl<TalsaRiaEveryDayRewardScript>(parent, "UIs/task/rewardTask");
        nf._itemReward = item;
        nf.fromTask = false;
    }

    public static void CreateTask(GameObject parent, ItemReward item, float scale)
    {
        var nf = TalsaRiaMgr.LoadControl<TalsaRiaEveryDayRewardScript>(parent, "UIs/task/rewardTask");
        nf._itemReward = item;
        nf.fromTask = true;
    }

    /// <summary>
    /// With isIconNum set, the count appears in the icon's corner label instead of the separate num
    /// label.
    /// </summary>
    public static void Create(GameObject parent, ItemReward item, float scale, bool isIconNum)
    {
        var nf = TalsaRiaMgr.LoadControl<TalsaRiaEveryDayRewardScript>(parent, "UIs/EveryDayActivity/reward");
        nf._itemReward = item;
        nf._scale = scale;
        nf.isIconNum = isIconNum;
    }

    void Start()
    {
        // All three axes get the same value, so the icon scales uniformly.
        transform.localScale = new Vector3(_scale, _scale, _scale);
        if (fromTask)
        {
            GetComponent<BoxCollider>().enabled = false;
        }
        // Only the sprite for the matched type is switched on. A type with no case here shows no
        // icon, only the count.
        switch (Helper.GetRewardType(_itemReward.itemid))
        {
            case RewardType.SkillPoint:
                skillpointIcon.gameObject.SetActive(true);
                break;
            case RewardType.Coin:
                coin.gameObject.SetActive(true);
                break;
            case RewardType.Crystal:
                crystal.gameObject.SetActive(true);
                break;
            case RewardType.Exp:
                exp.gameObject.SetActive(true);
                break;
            case RewardType.Hornor:
                hornor.gameObject.SetActive(true);
                break;
            case RewardType.Card:
                // Card id 22000 shows the random-egg sprite instead of a card.
                if(_itemReward.itemid == 22000)
                {
                    randEgg.gameObject.SetActive(true);
                    break;
                }
                card.SetActive(true);
                card.GetComponent<TalsaRiaCardScript>().InitData(_itemReward.itemid, _itemReward.q);
                break;
            case RewardType.AddExp:
                addExp.gameObject.SetActive(true);
                break;
            case RewardType.Power:
                power.gameObject.SetActive(true);
                break;
            case RewardType.SaoDang:
                saoDang.gameObject.SetActive(true);
                break;
            case RewardType.ZC_Coin:
                zc_coin.gameObject.SetActive(true);
                break;
            case RewardType.JiTanZhaoHuan:
                jitan.gameObject.SetActive(true);
                break;
            case RewardType.DKP:
                // DKP reuses the coin sprite with its sprite name swapped.
                coin.gameObject.SetActive(true);
                coin.spriteName = "dkp";
                break;
            case RewardType.diJingCoin:
                dijingCoin.gameObject.SetActive(true);
                break;
            case RewardType.ronglianCoin:
                ronglianCoin.gameObject.SetActive(true);
                break;
            case RewardType.yiZhiCoin:
                // These last three are null-checked, so a prefab without them shows no icon for
                // that type.
                if(yizhicoin != null)
                {
                    yizhicoin.gameObject.SetActive(true);
                }
                break;
            case RewardType.vipExp:
                if (vipExp != null)
                {
                    vipExp.gameObject.SetActive(true);
                }
                break;
            case RewardType.tianTiCoin:
                if (tiantiPvpCoin != null)
                {
                    tiantiPvpCoin.SetActive(true);
                }
                break;
        }
        // In corner mode the num label's parent is hidden, and the corner label appears only for
        // counts above 1. Example: num 1 hides it; num 5 shows "5".
        if (isIconNum)
        {
            num.transform.parent.gameObject.SetActive(false);
            iconNum.text = _itemReward.num.ToString();
            iconNum.gameObject.SetActive(_itemReward.num > 1);
        }
        else
        {
            num.transform.parent.gameObject.SetActive(true);
            num.text = _itemReward.num.ToString();
        }
    }

    /// <summary>
    /// A press opens the item tip and the release closes it.
    /// </summary>
    public void OnPress(bool isPressed)
    {
        if(fromTask)
        {
            return;
        }
        if (_itemReward.itemid == 69980)
        {
            return;
        }
        if (isPressed)
            Tip.Create(_itemReward.itemid, Tip.TipType.mailShow, gameObject);
        else
            Tip.Close();
    }

    void OnDestroy()
    {
         // Closes any open tip so it does not stay on screen after the icon is gone.
         Tip.Close();
    }
}
