/*
 * Shows one selectable head icon inside the picker and passes its icon id to the enclosing
 * SelectHeadIconPanelScript when tapped. The shared selection mask is created under the first
 * tapped cell, or reparented to the tapped cell if it already exists.
 */
using UnityEngine;

public class SelectHeadIconScript : MonoBehaviour
{
    public UISprite quality;
    public UISprite icon;
    public UISprite hghti;
    public UIButton selectBtn;

    private GhiconData iconData;

    public static void Create(GameObject parent , GhiconData gonghuiIcon)
    {
        SelectHeadIconScript script = TalsaRiaMgr.LoadControl<SelectHeadIconScript>(parent, "UIs/SelectHeadIcon/HeadIcon");
        // Start runs after this returns, so iconData is set before InitData reads it.
        script.iconData = gonghuiIcon;
    }

    void RefreshIcon()
    {
    }
    void Start () {
        EventDelegate.Add(selectBtn.onClick, SelectIconEvent);
        InitData();
    }

    private void InitData()
    {
        // The sprite name is the icon id written as text.
        icon.spriteName = iconData.icon.ToString();
    }

    void SelectIconEvent()
    {
        // The panel is found by walking up the hierarchy, so the cell must sit under the picker
        // window.
        SelectHeadIconPanelScript script = gameObject.GetComponentInParent<SelectHeadIconPanelScript>();
        if (script != null)
        {
            if (script.selectMask == null)
            {
                TalsaRiaSelectedScript.CreateHeadId(this.gameObject);
            }
            else
            {
                script.selectMask.transform.parent = this.gameObject.transform;
            }
            if (script !=null)
            {
                // The panel stores the icon value itself, not the cell's position in the grid.
                script.ChangeIcon(iconData.icon);
            }
        }
    }
}
