using UnityEngine;

/// <summary>
/// The boss's HP bar at the top of the battle HUD, in place of its overhead bar (Character.Init).
/// </summary>
public class BossHp : MonoBehaviour
{
    public UISlider hpSlider;
    public UILabel nameLabel;
    public UILabel hpLabel;

    public static BossHp Create()
    {
        return TalsaRiaMgr.LoadControl<BossHp>(GameObject.Find("UI Root"), "UIs/InGame/Prefabs/BossHp");
    }

    public void SetName(string name)
    {
        nameLabel.text = name;
    }

    public void SetHp(Character c)
    {
        hpSlider.value = (float)c.HP / c.MaxHp;
        hpLabel.text = c.HP + "/" + c.MaxHp;
    }
}
