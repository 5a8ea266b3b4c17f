/*
 * One selectable guild icon in the icon picker. It shows the icon from its GhiconData, and when
 * clicked it moves the picker's shared selection mask onto itself and reports its icon id through
 * the picker's ChangeIcon.
 */
using UnityEngine;

public class TalsaRiaGongHuiIconScript : MonoBehaviour 
{
    public UISprite quality;
    public UISprite icon;
    public UIButton selectBtn;

    private GhiconData iconData;


    #region CreateUi  
    public static void Create(GameObject parent, GhiconData gonghuiIcon)
    {
        TalsaRiaGongHuiIconScript script = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiIconScript>(parent, "UIs/gonghui/GongHuiIcon");
        script.iconData = gonghuiIcon;
    }
    #endregion
	
	void Start () 
    {
        EventDelegate.Add(selectBtn.onClick, SelectIconEvent);
        InitData();
	}

    void InitData()
    {
        // The sprite name is the icon number as text, so icon 12 uses sprite "12".
        icon.spriteName = iconData.icon.ToString();
    }

    void SelectIconEvent()
    {
        var parent = gameObject.GetComponentInParent<TalsaRiaGongHuiIconSelectScript>();
        if (parent != null)
        {
            // When the picker has no mask yet, one is created on this icon; otherwise the existing
            // mask is moved under this icon.
            if (parent.selectMask == null)
            {
                TalsaRiaSelectedScript.CreateGongHui(gameObject);
            }
            else
            {
                parent.selectMask.transform.parent = gameObject.transform;
            }
            var script = gameObject.GetComponentInParent<TalsaRiaGongHuiIconSelectScript>();
            if (script != null)
            {
                // The id is reported at click time, so the picker's event sees every selection,
                // not only the confirmed one.
                parent.ChangeIcon(iconData.icon);
            }
        }
    }

}
