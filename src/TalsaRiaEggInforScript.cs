/*
 * Shows the icon for UiInEgging.s_finishEggId each time the object is enabled.
 */
using UnityEngine;

public class TalsaRiaEggInforScript : MonoBehaviour
{
    public UISprite icon;

    void OnEnable()
    {
        icon.spriteName = DataMgr.GetIcon(UiInEgging.s_finishEggId);
    }
}
