/*
 * On Start, shows the sprite named by heroId and its quality frame from DataMgr.
 */
using UnityEngine;

public class UiDeadIcon : MonoBehaviour
{
    public UISprite qua;
    public UISprite icon;

    [HideInInspector]
    public int heroId;
    // Use this for initialization
    void Start()
    {
        icon.spriteName = heroId + "";
        qua.spriteName = DataMgr.GetQuality(heroId);
    }
}
