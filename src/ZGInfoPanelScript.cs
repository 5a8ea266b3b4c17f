/*
 * Shows a closable text panel: a factory creates the window and stores the body text, and Start
 * copies that text into the label and wires the close button, which destroys the panel.
 */
using UnityEngine;

public class ZGInfoPanelScript : MonoBehaviour
{

    public UILabel titleLbl;

    public UILabel infoLbl;
    public UIButton closeBtn;
    string info;
    
    // Use this for initialization
    void Start()
    {

        infoLbl.text = info;

        EventDelegate.Add(closeBtn.onClick, handleOnCloseBtn);

    }

    public static ZGInfoPanelScript CreateBigShuoMing(int titleId,int infoId,int depth)
    {
        ZGInfoPanelScript script = TalsaRiaMgr.CreateWindow<ZGInfoPanelScript>("UIs/ZhanChang/Prefabs/ZGInfoPanel");
        // The body text waits in info until Start writes it to infoLbl, while the title label is
        // set here at once.
        script.info = DataMgr.GetString(infoId);

        script.titleLbl.text = DataMgr.GetString(titleId);  

        // Two above the caller's depth, so the panel renders over it.
        script.GetComponent<UIPanel>().depth = depth + 2;

        return script;
    }

    /// <summary>
    /// Uses a fixed text id and leaves the title as it is in the prefab.
    /// </summary>
    public static ZGInfoPanelScript Create()
    {
        ZGInfoPanelScript script = TalsaRiaMgr.CreateWindow<ZGInfoPanelScript>("UIs/ZhanChang/Prefabs/ZGInfoPanel");
        script.info = DataMgr.GetString(-2075);

        return script;
    }

    void handleOnCloseBtn()
    {

        Destroy(this.gameObject);

    }

}
