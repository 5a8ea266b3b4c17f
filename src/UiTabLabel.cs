/*
 * Handles a group of label tabs. OnClick re-enables and dims every tab in tabs, placing each
 * sprite at disDepth and each label one above it. It then disables and raises this tab, colours
 * its label with activeColor and sends OnTabChanged with its button to the target, which must be
 * set.
 */
using UnityEngine;

public class UiTabLabel : MonoBehaviour
{
    public GameObject target;
    public UiTabLabel[] tabs;
    public UIButton startTab;
    public UILabel tabLabel;
    public UIButton thisTab;
    public Color activeColor = Color.white;
    public Color inactiveColor = new Color(0.6f, 0.6f, 0.6f);
    public int thisDepth = 20;
    public int disDepth = -2;

    void Start()
    {
        // Only the tab whose own button equals startTab selects itself at start.
        if (thisTab == startTab)
        {
            OnClick();
        }
    }

    public void OnClick()
    {
        foreach (UiTabLabel tab in tabs)
        {
            tab.thisTab.isEnabled = true;
            UISprite sp = tab.GetComponent<UISprite>();
            if (sp == null)
            {
                sp = tab.GetComponentInChildren<UISprite>();
            }

            if (sp != null)
            {
                sp.depth = disDepth;
            }

            // Labels sit one depth above their sprite so the text draws on top. With the defaults,
            // the selected tab uses 20 and 21 and the others use -2 and -1.
            tab.tabLabel.depth = disDepth + 1;
            tab.tabLabel.color = tab.inactiveColor;
        }

        thisTab.isEnabled = false;
        UISprite spitem = thisTab.GetComponent<UISprite>();
        if (spitem == null)
        {
            spitem = thisTab.GetComponentInChildren<UISprite>();
        }

        if (spitem != null)
        {
            spitem.depth = thisDepth;
        }

        tabLabel.depth = thisDepth + 1; 
        tabLabel.color = activeColor;

        target.SendMessage("OnTabChanged", thisTab);
    }
}
