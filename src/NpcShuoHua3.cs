using UnityEngine;

/// <summary>
/// A staged dialogue before a round: each line has its speaker's icon, on the right when iconPos
/// is set, and may have a voice. The battle waits as for NpcShuoHua2.
/// </summary>
public class NpcShuoHua3 : NpcShuoHua2
{
    public UISprite rightIcon;

    NpcDuiHua duihua;

    public static void Create(NpcDuiHua ndh)
    {
        NpcShuoHua3 s = TalsaRiaMgr.LoadControl<NpcShuoHua3>(GameObject.Find("UI Root"), "UIs/InGame/Prefabs/NpcShuoHua3");
        s.duihua = ndh;
        s.Begin(ndh.infos);
    }

    protected override void ShowLine()
    {
        base.ShowLine();
        bool right = duihua.iconPos[idx];
        icon.gameObject.SetActive(!right);
        rightIcon.gameObject.SetActive(right);
        (right ? rightIcon : icon).spriteName = duihua.icon[idx];
        string sound = duihua.sound[idx];
        if (!string.IsNullOrEmpty(sound) && sound != "null")
            AudioMgr.Inst.PlaySound(GetComponent<AudioSource>(), sound);
    }
}
