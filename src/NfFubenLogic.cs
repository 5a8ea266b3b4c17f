/*
 * Controls the dungeon scene: adds the activity refresh component when the daily activity screen
 * opened it, and its close button loads the "zhucheng" scene.
 */
using UnityEngine;

public class NfFubenLogic : MonoBehaviour
{

    public UIButton closeBtn;
    // Use this for initialization
    void Awake()
    {
        //使用每日活动界面
        if (GameMgr.EveryDayOpenUi == OpenUI.FuBen)
        {
            gameObject.AddComponent<TalsaRiaActivityFreshScript>();
        }
		EventDelegate.Add(closeBtn.onClick, OnClose);
    }

    void OnClose()
    {
        GameMgr.LoadLevel("zhucheng", true);
    }
}
