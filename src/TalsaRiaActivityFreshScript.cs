/*
 * Restores a hidden UI in scene "zhucheng" after this component is destroyed, but only when
 * GameMgr.EveryDayOpenUi is not None. Keys in GameObjectUIDic are checked in a fixed order and
 * only the first match is acted on. After any of those cases, the gallery hero view and the combo
 * skill panel are shown again if they exist.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class TalsaRiaActivityFreshScript : MonoBehaviour
{
   

    public static void HandleGoUi()
    {
        if (Application.loadedLevelName != "zhucheng")
        {
            return;
        }
        Debug.Log("Destroy TalsaRiaActivityFreshScript " + GameMgr.EveryDayOpenUi);


        if (GameMgr.EveryDayOpenUi != OpenUI.None)
        {
            // Priority order: EveryDayActivity, altar_goback, task, guildEveryDayActivity, then a
            // dictionary holding exactly one entry of any key.
            if (GameMgr.GameObjectUIDic.ContainsKey(OpenUI.EveryDayActivity))
            {
                TalsaRiaEveryDayActivityScript.Create();
            }
            else if (GameMgr.GameObjectUIDic.ContainsKey(OpenUI.altar_goback))
            {
                GameMgr.GameObjectUIDic[OpenUI.altar_goback].SetActive(true);
                // The entry is removed and the state reset to None, so the altar view is restored
                // only once.
                GameMgr.GameObjectUIDic.Remove(OpenUI.altar_goback);
                GameMgr.EveryDayOpenUi = OpenUI.None;
            }
            else if (GameMgr.GameObjectUIDic.ContainsKey(OpenUI.task))
            {
                UiTaskScript.create();
            }
            else if (GameMgr.GameObjectUIDic.ContainsKey(OpenUI.guildEveryDayActivity))
            {
                GameMgr.GameObjectUIDic[OpenUI.guildEveryDayActivity].SetActive(true);
                //跳出逻辑
                if (GameMgr.EveryDayOpenUi != OpenUI.guildPower)
                {
                    GameMgr.EveryDayOpenUi = OpenUI.None;
                }
            }
            else if (GameMgr.GameObjectUIDic.Count == 1)
            {
                foreach (var v in GameMgr.GameObjectUIDic.Values)
                {
                    v.SetActive(true);
                }
                GameMgr.GameObjectUIDic.Clear();
            }
            if (GalleryHeroView.inst != null)
            {
                GalleryHeroView.inst.gameObject.SetActive(true);
            }

            if (TalsaRiaComboSkillPanelScript.inst != null)
            {
                TalsaRiaComboSkillPanelScript.inst.SetShow(true);
            }

        }
    }

    void OnDestroy()
    {
        if (Application.loadedLevelName == "zhucheng")
        {
            HandleGoUi();
        }
    }
	 
	 
}
