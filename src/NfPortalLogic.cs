/*
 * Wires the portal's close and shop buttons. GameShop is set to GoblinShop when the shop opens and
 * reset on destroy, and if it is still GoblinShop at Start the shop reopens after 0.2 seconds.
 */
using UnityEngine;

public class NfPortalLogic : MonoBehaviour {

    public UIButton close;
    public UIButton shopBtn;

    // Use this for initialization
    void Awake()
    {
        EventDelegate.Add(close.onClick, OnClose);
        EventDelegate.Add(shopBtn.onClick, OnTouchShop);
        if (GameMgr.EveryDayOpenUi == OpenUI.BomGame)
        {
            gameObject.AddComponent<TalsaRiaActivityFreshScript>();
        }
    }

    void OnDestroy()
    {
        
        GameMgr.GameShop = ShopType.None;
        
    }

    void Start()
    {
        if (GameMgr.GameShop == ShopType.GoblinShop)
            Invoke("OnTouchShop", 0.2f);
    }

    //打开商店
    void OnTouchShop()
    {
        GameMgr.GameShop = ShopType.GoblinShop;
        UiShopScript.CreateNetWork(true);
    }

    void OnClose()
    {
        GameMgr.LoadLevel("zhucheng", true);
    }
}
