/*
 * Drives a swipeable three-page activity picker. The centered container sets type (1–3), which
 * picks the highlighted navigation tip. An enter event checks the player level against a
 * per-activity requirement. On success it stores the choice in the static activityType and creates
 * the activity child view. Start opens the current page, and the swipe and enter handlers are
 * wired one frame later.
 */
using UnityEngine;

public class TalsaRiaNewActivityScript : MonoBehaviour
{

    public UISprite[] newTips;
    public UIButton leftBtn;
    public UIButton rightBtn;
    public UIButton enterBtn;
    public UICenterOnChild uicenterScript;
    public GameObject[] pages;
    public GameObject[] tips;
    public UICenterScale[] uicenterDelegate;
    public enum ActivityType
    {
        Bomb = 1,
        XuKong = 2,
        WuQiKu = 3,
    }


    public static ActivityType activityType = ActivityType.Bomb;
    /// <summary>
    /// type follows the ActivityType numbering and indexes pages as type - 1; it starts at 3, which
    /// is WuQiKu.
    /// </summary>
    int type = 3;
    private static System.Collections.Generic.Dictionary<string, int> yw;

    //第一次点开副本界面时设置提示图片是否显示
    public void RefreshShowTips()
    {
        // newTips is ordered WuQiKu, Bomb, XuKong, not in ActivityType number order.
        newTips[0].gameObject.SetActive(GameMgr.GamePlayer.NeedShowWuQiKuNewTips());
        newTips[1].gameObject.SetActive(GameMgr.GamePlayer.NeedShowBomNewTips());
        newTips[2].gameObject.SetActive(GameMgr.GamePlayer.NeedShowXuKongNewTips());
    }

    void OnEnable()
    {
        RefreshShowTips();
    }

    void Start()
    {
        ShowPage();
        SetTipState();
        Helper.NextFrameExecute(this, () =>
        {
            deletegate();
        });
    }

    //响应滑动界面后的事件    //点击开始按键后的事件
    void deletegate()
    {
        // Container names map to type by their trailing digit; an unrecognised name keeps the
        // previous type but still refreshes the tips.
        uicenterScript.onFinished += delegate()
        {
            switch (uicenterScript.centeredObject.name)
            {
                case "Container1":
                    type = 1;
                    break;
                case "Container2":
                    type = 2;
                    break;
                case "Container3":
                    type = 3;
                    break;
                default:
                    break;
            }
            SetTipState();
        };

        for (int i = 0; i < uicenterDelegate.Length; i++)
        {
            // The index each UICenterScale reports is cast straight to ActivityType in EnterEvent.
            uicenterDelegate[i].enterEvent += delegate(int index)
            {
                EnterEvent(index);
            };
        }

    }

    //判断是否达到进入本子的条件
    //是：进入   否：返回提示
    private void EnterEvent(int _type)
    {
        // Each case shows a level-requirement box and returns when the required level exceeds the
        // player's LV, so an equal level passes; values outside the enum skip every check.
        switch ((ActivityType)_type)
        {
            case ActivityType.Bomb:
                if (DataMgr.data_mainCondition.portal_Goblin > GameMgr.GamePlayer.LV)
                {
                    string str = string.Format(DataMgr.GetString(-2024), DataMgr.data_mainCondition.portal_Goblin);
                    Dialog.ShowBox(str);
                    return;
                }
                break;
            case ActivityType.XuKong:
                if (DataMgr.data_mainCondition.portal_Exp > GameMgr.GamePlayer.LV)
                {
                    string str = string.Format(DataMgr.GetString(-2024), DataMgr.data_mainCondition.portal_Exp);
                    Dialog.ShowBox(str);
                    return;
                }
                break;
            case ActivityType.WuQiKu:
                if (DataMgr.data_mainCondition.portal_machine > GameMgr.GamePlayer.LV)
                {
                    string str = string.Format(DataMgr.GetString(-2024), DataMgr.data_mainCondition.portal_machine);
                    Dialog.ShowBox(str);
                    return;
                }
                break;
            default:
                break;
        }
        activityType = (ActivityType)_type;
        TalsaRiaActivityChildScript.Create(this.gameObject);
    }

    //显示界面
    private void ShowPage()
    {
        Helper.NextFrameExecute(this, delegate()
        {
            ShowCurrentActivity();
        });
        
    }

    private void ShowCurrentActivity()
    {
        // SendMessage simulates a click on the page for the current type, so type 3 clicks
        // pages[2].
        pages[type - 1].SendMessage("OnClick");
    }

    //设置导航条状态
    private void SetTipState()
    {
        // tips uses the same order as newTips: type 3 lights tips[0], type 1 lights tips[1], and
        // type 2 lights tips[2].
        if (type == 3)
        {
            tips[0].SetActive(true);
            tips[1].SetActive(false);
            tips[2].SetActive(false);
        }
        else if (type == 1)
        {
            tips[1].SetActive(true);
            tips[0].SetActive(false);
            tips[2].SetActive(false);
        }
        else if (type == 2)
        {
            tips[2].SetActive(true);
            tips[0].SetActive(false);
            tips[1].SetActive(false);
        }
    }
}
