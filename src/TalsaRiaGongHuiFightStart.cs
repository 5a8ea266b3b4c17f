/*
 * Confirmation window that lists the heroes in the current formation before a guild fight. OK
 * hands off to UiFormation.Inst.GoGongHuiFight, and Cancel destroys the window.
 */
using UnityEngine;

public class TalsaRiaGongHuiFightStart : MonoBehaviour
{
    public UIGrid grid;
    public UIButton cancelBtn;
    public UIButton okBtn;

    [HideInInspector]
    public int heroId;

    public static void Create()
    {
        TalsaRiaGongHuiFightStart win = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiFightStart>("UIs/Formation/Prefabs/ChooseConfirm");
    }

    void Start()
    {
        EventDelegate.Add(cancelBtn.onClick, onCancel);
        EventDelegate.Add(okBtn.onClick, onOk);

        GameObject prefab = Resources.Load("UIs/Formation/Prefabs/HeroIcon") as GameObject;
        // Slots with roleId -1 are skipped as empty, and each other slot gets a HeroIcon child in
        // the grid.
        foreach (UiFormation.gridMgr slot in UiFormation.m_formationList.Values)
        {
            if (slot.roleId != -1)
            {
                UiHeroIcon heroIcon = Helper.AddChild<UiHeroIcon>(grid.gameObject, prefab);
                heroIcon.heroId = slot.roleId;
            }
        }

        // Asks the grid to lay out the new icons on its next update.
        grid.repositionNow = true;
    }

    void onCancel(){
        Destroy(gameObject);
    }

    void onOk()
    {
        UiFormation.Inst.GoGongHuiFight();
    }
}
