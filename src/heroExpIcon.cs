/*
 * Shows a hero's icon and quality frame and reveals the exp section only in PVE, Fuben and HuoDong
 * fights.
 */
using UnityEngine;

public class HeroExpIcon : MonoBehaviour
{
    public GameObject shengJiObj;
    public UISprite icon;
    public UISprite quality;
    public GameObject expObj;
    public UILabel expLabel;
    public UISlider expSlider;
    public Color lvupColor;
    public UILabel lvTxt;

    /// <summary>
    /// Must be set before Start runs, because it names both sprites.
    /// </summary>
    [HideInInspector]
    public int heroId = 0;

    /// <summary>
    /// Recolours the level text with the inspector-set level-up color.
    /// </summary>
    public void SetLvInfoColor()
    {
        lvTxt.color = lvupColor;
    }

    void Start()
    {
        icon.spriteName = heroId.ToString();
        quality.spriteName = DataMgr.GetQuality(heroId);
        switch (GameMgr.s_fightType)
        {
            case FightType.PVE:
            case FightType.Fuben:
            case FightType.HuoDong:
                expObj.SetActive(true);
                break;
        }
    }
}
