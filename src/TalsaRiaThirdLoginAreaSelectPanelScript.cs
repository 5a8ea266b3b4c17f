/*
 * Login area selection panel whose live instance is held in ins, which is set in Awake and cleared
 * in OnDestroy so that Close can find it. Create passes the switchSubAccount flag, and Start reads
 * it to choose between a delayed automatic login and only wiring the enter button.
 */
using UnityEngine;

public class TalsaRiaThirdLoginAreaSelectPanelScript : MonoBehaviour
{
    public static TalsaRiaThirdLoginAreaSelectPanelScript ins;
    bool switchSubAccount = false;
    public UIButton EnterBtn;     // 进入游戏
    public UIButton qqBtn;     // qq 登录
    public UIButton wxBtn;     // 微信按钮

    public static void Create()
    {
        TalsaRiaThirdLoginAreaSelectPanelScript.Create(false);
    }
    public static void Create(bool switchSubAccount)
    {
        TalsaRiaThirdLoginAreaSelectPanelScript script = TalsaRiaMgr.CreateWindow<TalsaRiaThirdLoginAreaSelectPanelScript>("UIs/Login/ThirdLoginAreaSelectPanel");
        // This is set after the window is created, and Start runs later, so Start sees the value.
        script.switchSubAccount = switchSubAccount;
    }

    public static void Close()
    {
        if (ins != null)
        {
            // DestroyImmediate removes the panel at once rather than at the end of the frame.
            DestroyImmediate(ins.gameObject);
        }
    }

    void Awake()
    {
        ins = this;
    }

    void OnDestroy()
    {
        ins = null;
    }


    void Start()
    {
        GameObject o = TalsaRiaMgr.CreateWindow("UIs/Login/LoginTitle");
        o.SetActive(true);
        // Switching sub-account skips the automatic login, and the enter button is wired here
        // instead of in DelayInit.
        if (switchSubAccount == false)
        {
            StartCoroutine(DelayInit());
        }
        else
        {
            EventDelegate.Add(EnterBtn.onClick, OnTouchEnterBtn);       // 登陆
        }
    }

    System.Collections.IEnumerator DelayInit()
    {
        yield return new WaitForSeconds(0.1f);
        Global.Login();

        EventDelegate.Add(EnterBtn.onClick, OnTouchEnterBtn);       // 登陆
    }

    void OnTouchEnterBtn()
    {
        Global.Login();
    }
}
