/*
 * Drives one selectable buff button for a star-cost buff picker. Create attaches the control to a
 * prefab and stores its tier, buff id and the player's star total; Start then wires the click
 * handler and draws the cost label, sprites and colour. Clicks only raise TouchBuffEvent, and
 * selection changes only through ChaneBuffState. That method flips the flag and updates the shared
 * GameMgr star total and selected-buff list.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class TalsaRiaGongChengBaoTaBuffSelectBtnScript : MonoBehaviour
{
    public UISprite buffIcon;
    public UILabel startNum;
    public UIButton btn;
    public UISprite hightLightEff;
    public UISprite backgroup;

    private bool isSelect;
    private JsonData jsdInfo;

    private ChengBaoTaBuffType type;
    private int buffId;
    private int allStar;

    public event Action<bool, int, int, TalsaRiaGongChengBaoTaBuffSelectBtnScript> TouchBuffEvent;

    /// <summary>
    /// The fields are set right after loading so they are already in place when Unity later calls
    /// Start, which reads all three.
    /// </summary>
    public static TalsaRiaGongChengBaoTaBuffSelectBtnScript Create(GameObject obj,ChengBaoTaBuffType type, int buffId,int allStar)
    {
        TalsaRiaGongChengBaoTaBuffSelectBtnScript ctrl =
            TalsaRiaMgr.LoadControl<TalsaRiaGongChengBaoTaBuffSelectBtnScript>(obj, "UIs/Level/prefabs/SelectBuffBtn");
        ctrl.type = type;
        ctrl.buffId = buffId;
        ctrl.allStar = allStar;

        return ctrl;
    }

    /// <summary>
    /// Every re-enable clears the highlight and the flag, but it does not undo anything already
    /// added to GameMgr by an earlier selection.
    /// </summary>
    private void OnEnable()
    {
        hightLightEff.gameObject.SetActive(false);
        isSelect = false;
    }

    /// <summary>
    /// Greys the button out (black tint) unless allstar reaches the tier's cost of 10, 20 or 30.
    /// For example, a nor button with allstar 15 turns black, and with 20 it turns white. A
    /// highlighted button keeps its colours, and any other type leaves them unchanged.
    /// </summary>
    public void RefreshColor(int allstar)
    {
        if(hightLightEff.gameObject.activeSelf)
            return;
        switch (type)
        {
            case ChengBaoTaBuffType.low:
                if (allstar >= 10)
                {
                    buffIcon.color = Color.white;
                    backgroup.color = Color.white;
                }
                else
                {
                    buffIcon.color = Color.black;
                    backgroup.color = Color.black;
                }
                break;
            case ChengBaoTaBuffType.nor:
                if (allstar >= 20)
                {
                    buffIcon.color = Color.white;
                    backgroup.color = Color.white;
                }
                else
                {
                    buffIcon.color = Color.black;
                    backgroup.color = Color.black;
                }
                break;
            case ChengBaoTaBuffType.hight:
                if (allstar >= 30)
                {
                    buffIcon.color = Color.white;
                    backgroup.color = Color.white;
                }
                else
                {
                    buffIcon.color = Color.black;
                    backgroup.color = Color.black;
                }
                break;
            default:

                break;
        }
    }

    /// <summary>
    /// The label text set here is parsed back as the star cost by SetBtnState and OnTouch, so this
    /// has to run before either of them.
    /// </summary>
    public void RefreshShow()
    {
        switch (type)
        {
            case ChengBaoTaBuffType.low:
                startNum.text = "10";
                break;
            case ChengBaoTaBuffType.nor:
                startNum.text = "20";
                break;
            case ChengBaoTaBuffType.hight:
                startNum.text = "30";
                break;
        }

        // The last digit of buffId (1 to 3) picks quality frame equipQ_0 to equipQ_2. The middle
        // digits (01 to 03) pick the icon sprite. Ids not listed keep the prefab's sprites.
        switch (buffId)
        {
            case 20101:
                backgroup.spriteName = string.Format("equipQ_{0}", 0);
                buffIcon.spriteName = "400001";
                break;
            case 20102:
                backgroup.spriteName = string.Format("equipQ_{0}", 1);
                buffIcon.spriteName = "400001";
                break;
            case 20103:
                backgroup.spriteName = string.Format("equipQ_{0}", 2);
                buffIcon.spriteName = "400001";
                break;
            case 20201:
                backgroup.spriteName = string.Format("equipQ_{0}", 0);
                buffIcon.spriteName = "4000x1";
                break;
            case 20202:
                backgroup.spriteName = string.Format("equipQ_{0}", 1);
                buffIcon.spriteName = "4000x1";
                break;
            case 20203:
                backgroup.spriteName = string.Format("equipQ_{0}", 2);
                buffIcon.spriteName = "4000x1";
                break;
            case 20301:
                buffIcon.spriteName = "4000xx";
                backgroup.spriteName = string.Format("equipQ_{0}", 0);
                break;
            case 20302:
                backgroup.spriteName = string.Format("equipQ_{0}", 1);
                buffIcon.spriteName = "4000xx";
                break;
            case 20303:
                backgroup.spriteName = string.Format("equipQ_{0}", 2);
                buffIcon.spriteName = "4000xx";
                break;
        }
    }

    private void Start()
    {
        EventDelegate.Add(btn.onClick, OnTouch);
        RefreshShow();
        RefreshColor(allStar);
    }

    /// <summary>
    /// The GameMgr bookkeeping follows the isSelect field, while the highlight follows the
    /// argument. ChaneBuffState passes the field itself, so the two agree. Selecting buff 20102 at
    /// tier nor adds 20 to QianChengAssistNum and adds 520102 to QianChengSelectBuff.
    /// </summary>
    private void SetBtnState(bool select)
    {
        if (isSelect)
        {
            GameMgr.QianChengAssistNum += int.Parse(startNum.text);
            GameMgr.QianChengSelectBuff.Add(buffId + 500000);
        }
        else
        {
            GameMgr.QianChengAssistNum -= int.Parse(startNum.text);
            GameMgr.QianChengSelectBuff.Remove(buffId + 500000);
        }

        hightLightEff.gameObject.SetActive(select);
    }
	
    public void ChaneBuffState()
    {
        isSelect = !isSelect;
        SetBtnState(isSelect);
    }

    /// <summary>
    /// Reports the state before any change, so the listener can check the cost against its budget.
    /// Toggling is left to a call to ChaneBuffState.
    /// </summary>
    private void OnTouch()
    {
        if (TouchBuffEvent != null)
        {
            TouchBuffEvent(isSelect, int.Parse(startNum.text), buffId, this);
        }
    }

    /// <summary>
    /// The values are distinct bits (1, 2, 4).
    /// </summary>
    public enum ChengBaoTaBuffType
    {
        low = 1,
        nor = 2,
        hight = 4,
    }
}
