/*
 * Shows the normal month card (left) and the super month card (right) side by side, with their
 * prices, instant crystal grants, ongoing rewards and remaining days, all read from DataMgr pay
 * data and the player's card state. Start wires the close button and both buy buttons, which hand
 * off to RechargeableCellScript.
 */
using UnityEngine;

public class MonthCardPanelScript : MonoBehaviour
{

    public UIButton closeBtn;
    public UILabel piceLeft;
    public UILabel piceRight;
    public UILabel immeGetRewardLeft;
    public UILabel immeGetRewardRight;
    public UILabel getRewardLeft;
    public UILabel getRewardRight;
    public UILabel dayLeft;
    public UILabel dayRight;
    public UIButton goLowBtn;
    public UIButton goHightBtn;

    /// <summary>
    /// Opens the window from its prefab; all label filling happens later in Start.
    /// </summary>
    public static MonthCardPanelScript Create()
    {
        MonthCardPanelScript mcps = TalsaRiaMgr.CreateWindow<MonthCardPanelScript>("UIs/task/GiftBag/MonthCard");
        return mcps;
    }

    void OnTouchHightMonthCard()
    {
        RechargeableCellScript.BuyAdvLvMonthCard();
    }
    void OnToucNorMonthCard()
    {
        RechargeableCellScript.BuyNorMonthCard();

    }


    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, () =>
       {
           Destroy(gameObject);
       });
        EventDelegate.Add(goLowBtn.onClick, OnToucNorMonthCard);
        EventDelegate.Add(goHightBtn.onClick, OnTouchHightMonthCard);

        // Both buy buttons get the same localized label.
        goLowBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5243);
        goHightBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5243);
        PayData norMonthData = DataMgr.GetMonthCarData();
        PayData supperMonthData = DataMgr.GetSuperMonthCarData();

        piceLeft.text = string.Format(DataMgr.GetString(5242), norMonthData.payRmb);
        piceRight.text = string.Format(DataMgr.GetString(5242), supperMonthData.payRmb);

        immeGetRewardLeft.text = string.Format(DataMgr.GetString(5239), norMonthData.giveCrystal);
        immeGetRewardRight.text = string.Format(DataMgr.GetString(5239), supperMonthData.giveCrystal);

        getRewardLeft.text = string.Format(DataMgr.GetString(5238), DataMgr.GetMonthCarNowGetReward());
        getRewardRight.text = string.Format(DataMgr.GetString(5238), DataMgr.GetSuperMonthCarNowGetReward());

        // Shown as the default card length for a card the player does not own yet.
        int surplusDay = 30;

        // An active card shows the player's remaining days instead of the default 30.
        if (GameMgr.GamePlayer.IsMonthCard)
        {
            dayLeft.text = string.Format(DataMgr.GetString(5241), GameMgr.GamePlayer.MonthCardDay);
        }
        else
        {
            dayLeft.text = string.Format(DataMgr.GetString(5240), surplusDay);
        }

        if (GameMgr.GamePlayer.IsSuperMonthCard)
        {
            dayRight.text = string.Format(DataMgr.GetString(5241), GameMgr.GamePlayer.SuperMonthCardDay);
        }
        else
        {
            dayRight.text = string.Format(DataMgr.GetString(5240), surplusDay);
        }


    }
}
