using UnityEngine;

/// <summary>
/// An NPC who joins the battle speaks its lines under its head icon, one per click. The battle
/// waits until the last line is clicked away.
/// </summary>
public class NpcShuoHua2 : MonoBehaviour
{
    public UILabel label;
    public UISprite icon;

    protected string[] infos;
    protected int idx;

    public static void Create(string[] infos, int heroId)
    {
        NpcShuoHua2 s = TalsaRiaMgr.LoadControl<NpcShuoHua2>(GameObject.Find("UI Root"), "UIs/InGame/Prefabs/NpcShuoHua2");
        s.icon.spriteName = heroId.ToString();
        s.Begin(infos);
    }

    protected void Begin(string[] lines)
    {
        infos = lines;
        idx = 0;
        Fight.Inst.enableFight = false;
        ShowLine();
    }

    protected virtual void ShowLine()
    {
        label.text = infos[idx];
    }

    void OnClick()
    {
        if (++idx < infos.Length)
        {
            ShowLine();
            return;
        }
        Fight.Inst.enableFight = true;
        Destroy(gameObject);
    }
}
