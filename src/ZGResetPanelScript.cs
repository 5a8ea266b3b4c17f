/*
 * Shows a confirm/cancel panel. Create sets the message, Start shows it and hooks both buttons,
 * and either button raises OnResultEvent with true or false before destroying the panel.
 */
using UnityEngine;

public class ZGResetPanelScript : MonoBehaviour
{

    public delegate void OnResultDelegate(bool sure);

    /// <summary>
    /// Listeners attach after Create and before a click; with none attached, a click just closes
    /// the panel.
    /// </summary>
    public event OnResultDelegate OnResultEvent;

    public UILabel infoLbl;

    public UIButton sureBtn;
    public UIButton canelBtn;
    string info;
    // Use this for initialization
    void Start()
    {
        EventDelegate.Add(sureBtn.onClick, handleSureBtn);
        EventDelegate.Add(canelBtn.onClick, handleCanelBtn);

        infoLbl.text = info;
    }

    public static ZGResetPanelScript Create()
    {
        ZGResetPanelScript script = TalsaRiaMgr.CreateWindow<ZGResetPanelScript>("UIs/ZhanChang/Prefabs/ZGRestPanel");
        script.info = DataMgr.GetString(-2076);

        return script;
    }

    void handleCanelBtn()
    {
        if (OnResultEvent != null)
        {
            OnResultEvent(false);
        }


        Destroy(this.gameObject);
    }

    void handleSureBtn()
    {

        if (OnResultEvent != null)
        {
            OnResultEvent(true);
        }

        Destroy(this.gameObject);
    }

}
