using UnityEngine;

/// <summary>
/// The caster's portrait flashed over the HUD when a friend casts a big skill. A tutorial step on
/// the same prefab (Teach) reads heroId; the flash stays while such a step holds the battle.
/// </summary>
public class BigSkillAnim : MonoBehaviour
{
    public UISprite icon;
    public float showTime = 1.5f;
    [HideInInspector]
    public int heroId;

    float endTime;

    public static void Create(int heroId)
    {
        BigSkillAnim anim = TalsaRiaMgr.LoadControl<BigSkillAnim>(GameObject.Find("UI Root"), "UIs/InGame/Prefabs/BigSkillAnim");
        anim.heroId = heroId;
        anim.icon.spriteName = heroId.ToString();
    }

    void Start()
    {
        endTime = Time.time + showTime;
    }

    void Update()
    {
        if (Time.time >= endTime && (Fight.Inst == null || Fight.Inst.enableFight))
            Destroy(gameObject);
    }
}
