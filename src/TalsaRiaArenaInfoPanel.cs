using UnityEngine;

/// <summary>
/// Rules window with two tabs: the military ranks (junxian) earned with arena popularity, and the
/// guild tower's rules. Only the open tab's content exists, under parent.
/// </summary>
public class TalsaRiaArenaInfoPanel : MonoBehaviour
{
    public enum ButtonTab
    {
        ButtonJX,
        qianchengtawanfa,
    }

    public UIButton jxTab;
    public UIButton qianchengtaTab;
    public UIButton closeBtn;
    /// <summary>
    /// The rank page: one NfUijxiconsingalscript cell per rank, laid out in the prefab.
    /// </summary>
    public UIGrid jxGrid;
    public GameObject parent;

    private ButtonTab tab;
    private GameObject child;

    public static TalsaRiaArenaInfoPanel Create(ButtonTab tab)
    {
        TalsaRiaArenaInfoPanel panel = TalsaRiaMgr.CreateWindow<TalsaRiaArenaInfoPanel>("UIs/Arena/Prefabs/ArenaInfoPanel");
        panel.tab = tab;
        return panel;
    }

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
        OnTabChanged(tab == ButtonTab.ButtonJX ? jxTab : qianchengtaTab);
    }

    /// <summary>
    /// Sent by the tab buttons (UiTabLabel) and called once from Start with the tab given to Create.
    /// </summary>
    void OnTabChanged(UIButton btn)
    {
        if (child != null)
        {
            Destroy(child);
            child = null;
        }
        jxGrid.gameObject.SetActive(btn == jxTab);
        if (btn == jxTab)
        {
            // Cell i shows rank i + 1: its icon, name and the popularity it needs.
            NfUijxiconsingalscript[] cells = jxGrid.GetComponentsInChildren<NfUijxiconsingalscript>(true);
            for (int i = 0; i < cells.Length; i++)
            {
                cells[i].initdata(i + 1);
            }
            jxGrid.repositionNow = true;
        }
        else
        {
            child = TalsaRiaQianCengTaShuoMingScript.Create(parent).gameObject;
        }
    }
}
