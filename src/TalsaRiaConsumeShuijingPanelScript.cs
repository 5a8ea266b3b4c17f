/*
 * Purchase confirmation panel loaded from its prefab by Create. The close button destroys the
 * panel, and both button handlers are attached in Start.
 */
using UnityEngine;

public class TalsaRiaConsumeShuijingPanelScript : MonoBehaviour {
    public UIButton closeBtn;            // 关闭按钮
    public UIButton confirmBtn;          // 确认按钮
    public UILabel lblInfo;              // 购买信息
    
    // Use this for initialization
    void Start () {
        EventDelegate.Add(closeBtn.onClick, HandleOnClickClose);
        EventDelegate.Add(confirmBtn.onClick, HandleOnClickConfirm);
    }

    /// <summary>
    /// 点击购买
    /// </summary>
    void HandleOnClickConfirm()
    {
    }

    /// <summary>
    /// 点击关闭
    /// </summary>
    void HandleOnClickClose()
    {
        // Destroying the whole GameObject removes the panel together with its buttons.
        GameObject.Destroy(gameObject);
    }

    public static void Create()
    {
        TalsaRiaConsumeShuijingPanelScript script = TalsaRiaMgr.CreateWindow<TalsaRiaConsumeShuijingPanelScript>("UIs/Main/ConsumeShuijingPanel");
    }
}
