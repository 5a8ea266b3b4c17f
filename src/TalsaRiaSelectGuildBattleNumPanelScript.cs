/*
 * Popup for choosing a 20- or 40-member guild war. It hides the `parent` object while open and
 * shows it again on close. Either choice raises `TouchSelectRenEvent` with the chosen size and
 * then closes.
 */
using UnityEngine;

public class TalsaRiaSelectGuildBattleNumPanelScript : MonoBehaviour {
    public UIButton closeBtn;
    public UIButton ren20Btn;
    public UIButton ren40Btn;

    public UILabel title;
    public UILabel ren20tips;
    public UILabel ren40tips;
    GameObject parent;

    //定义人选的类型
    public enum SelectEnum
    {
        ren20 = 1,
        ren40 = 2,
    }
    //声明点击了选择人数按钮,并返回人数类型
    public event System.Action<SelectEnum> TouchSelectRenEvent;


    public static TalsaRiaSelectGuildBattleNumPanelScript Create(GameObject parent)
	{
        TalsaRiaSelectGuildBattleNumPanelScript talsaRiaSelectGuildBattleNumPanelScript = TalsaRiaMgr.CreateWindow<TalsaRiaSelectGuildBattleNumPanelScript>(
            "UIs/gonghui/gongHuiBattle/SelectGuildBattleNumPanel");
        talsaRiaSelectGuildBattleNumPanelScript.parent = parent;
        return talsaRiaSelectGuildBattleNumPanelScript;
	}

	void Start()
	{
        EventDelegate.Add(closeBtn.onClick, CloseEvent);
        EventDelegate.Add(ren20Btn.onClick, OnTouch20RenBtn);
        EventDelegate.Add(ren40Btn.onClick, OnTouch40RenBtn);
        if (parent != null)
        {
            parent.SetActive(false);
        }
	}

   /// <summary>
   /// `Destroy` takes effect at the end of the frame, so the parent is still reactivated in the
   /// same call.
   /// </summary>
   void CloseEvent()
    {
        Destroy(gameObject);
        if (parent != null)
        {
            parent.SetActive(true);
        }
    }

    /// <summary>
    /// The event fires before closing, so a subscriber runs while the parent is still hidden.
    /// </summary>
    void OnTouch20RenBtn()
    {
        if(TouchSelectRenEvent != null)
        {
            TouchSelectRenEvent(SelectEnum.ren20);
        }
        CloseEvent();
       
    }
    void OnTouch40RenBtn()
    {
        if (TouchSelectRenEvent != null)
        {
            TouchSelectRenEvent(SelectEnum.ren40);
        }
        CloseEvent();
    }
}
