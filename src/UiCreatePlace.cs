/*
 * Builds and maintains a formation grid of 14 places. Init picks a saved formation from LocalData
 * according to the entry scene and sets the number of open slots from tutorial progress. It then
 * rebuilds the shared UiFormation.m_formationList from the saved entries that are still usable and
 * initializes each UiSinglePlace with its index. Clicking a place records it as
 * UiFormation.m_lastClickGridId and raises openHeroWindowEvent (unless the hero window is open)
 * and then formationChangedEvent. Dragging a place onto another swaps their entries in
 * m_formationList, after which icons and drag permissions are refreshed. Dragging is enabled only
 * on places whose UiSinglePlace reports a team member.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class UiCreatePlace : MonoBehaviour
{
    public delegate void openHWindowDelegate();

    public delegate void formationChangedDelegate();

    public GameObject m_selectMask;

    public event openHWindowDelegate openHeroWindowEvent;

    public event formationChangedDelegate formationChangedEvent;

    /// <summary>
    /// Place objects in grid order, each carrying UiSinglePlace and UiDragAndDropPlace. The raycast
    /// and drag code read a grid index from the digits after "Place_" in object names. They use
    /// that index both as a key in m_formationList and as an index into this list.
    /// </summary>
    public List<GameObject> m_placeList;

    /// <summary>
    /// While true, clicking a place does not raise openHeroWindowEvent.
    /// </summary>
    bool isOpenHeroWindow = false;

    public Animator anim1;
    public Animator anim2;
    private Camera m_camera;

    public void Init()
    {
        // Cached for the raycast in getCurrMouseRayPlaceId, which looks the camera up again if it
        // is still null.
        m_camera = GameObject.Find("UI Root/Camera").GetComponent <Camera>();
        string s_formation = null;
        // All these scenes read the same saved formation (index 0), and the three scenes below
        // each read their own index. Any other scene leaves s_formation null, so no saved entry is
        // restored.
        if (UiFormation.s_entryScene == UiFormation.entryScene.TUITU
            || UiFormation.s_entryScene == UiFormation.entryScene.FuBen
            || UiFormation.s_entryScene == UiFormation.entryScene.EGG_ENEMY_FIGHT
            || UiFormation.s_entryScene == UiFormation.entryScene.SmallGongZhan
            || UiFormation.s_entryScene == UiFormation.entryScene.ARENA_ENEMY_FIGHT
            || UiFormation.s_entryScene == UiFormation.entryScene.XuKong
            || UiFormation.s_entryScene == UiFormation.entryScene.WuQiKu
			|| UiFormation.s_entryScene == UiFormation.entryScene.HeiShiPvp
            || UiFormation.s_entryScene == UiFormation.entryScene.PlayerPvp
            || UiFormation.s_entryScene == UiFormation.entryScene.GongHuiZhan
            || UiFormation.s_entryScene == UiFormation.entryScene.TianTiPvp
            || UiFormation.s_entryScene == UiFormation.entryScene.TianTiPvp_Defend
            || UiFormation.s_entryScene == UiFormation.entryScene.KuangZhanPvp
            
            )
        {
            s_formation = LocalData.getFormation(0);
        }
        else if (UiFormation.s_entryScene == UiFormation.entryScene.GongHuiQianCheng)
        {
            s_formation = LocalData.getFormation(17);
        }
        else if (UiFormation.s_entryScene == UiFormation.entryScene.ZhanChang)
        {
            s_formation = LocalData.getFormation(10);
        }
            else if (UiFormation.s_entryScene == UiFormation.entryScene.Bomo)
            {
                s_formation = LocalData.getFormation(9);
            }
            
        JsonData[] arr = null;
        if (s_formation != null)
        {
            // The saved formation is a JSON array with one element per grid position; a null
            // element leaves that place empty.
            arr = JsonMapper.ToObject<JsonData[]>(s_formation);
        }


        // Two tutorial level thresholds read from the zhengxing config, used only for the TUITU
        // scene below.
        int level1 = (int) DataMgr.Config["zhengxing"][0];
        int level2 = (int) DataMgr.Config["zhengxing"][1];

        // Default of 4 open slots, kept only for TUITU while EasyNewLevelId is below level1.
        GameMgr.GamePlayer.MAXOPENSLOTNUM = 4;

        anim1.gameObject.SetActive(false);
        anim2.gameObject.SetActive(false);

        //放下星对应的两个新手等级前不要读条
        if (UiFormation.s_entryScene == UiFormation.entryScene.TUITU)
        {
            // Example with level1 = 5 and level2 = 10: an EasyNewLevelId of 4 keeps 4 slots, 7
            // opens 9, and 10 or 11 opens 14 with the first-time animation check. 12 or more opens
            // 14 and shows both animators with no such check.
            if (GameMgr.GamePlayer.EasyNewLevelId < level2 + 2)
            {
                if (GameMgr.GamePlayer.EasyNewLevelId >= level2)
                {
                    GameMgr.GamePlayer.MAXOPENSLOTNUM = 14;

                    anim1.gameObject.SetActive(true);
                    anim2.gameObject.SetActive(true);

                    // A LocalData flag lets the unlock animation play only on the first visit;
                    // later visits show the object with its Animator disabled.
                    int bAnimator2 = LocalData.GetInt("zxopen2", 0);

                    if (bAnimator2 == 0)
                    {
                        anim2.enabled = true;
                        LocalData.SetInt("zxopen2", 2);
                    }
                    else
                    {
                        anim2.enabled = false;
                    }
                }
                else if (GameMgr.GamePlayer.EasyNewLevelId >= level1 && GameMgr.GamePlayer.EasyNewLevelId < level2)
                {
                    GameMgr.GamePlayer.MAXOPENSLOTNUM = 9;

                    anim2.gameObject.SetActive(false);
                    anim1.gameObject.SetActive(true);

                    int bAnimator1 = LocalData.GetInt("zxopen1", 0);
                    if (bAnimator1 == 0)
                    {
                        anim1.enabled = true;
                        LocalData.SetInt("zxopen1", 1);
                    }
                    else
                    {
                        anim1.enabled = false;
                    }
                }
            }
            else
            {
                GameMgr.GamePlayer.MAXOPENSLOTNUM = 14;
                anim1.gameObject.SetActive(true);
                anim2.gameObject.SetActive(true);
            }
        }
        else
        {
            GameMgr.GamePlayer.MAXOPENSLOTNUM = 14;
            anim1.gameObject.SetActive(true);
            anim2.gameObject.SetActive(true);
        }

        // Defend scenes keep the current UiFormation.m_formationList untouched, while every other
        // scene clears and rebuilds all 14 entries.
        if (UiFormation.s_entryScene != UiFormation.entryScene.ARENA_Defend
            && UiFormation.s_entryScene != UiFormation.entryScene.FUDAN_Defend
            && UiFormation.s_entryScene != UiFormation.entryScene.GongHuiZhanBuZhen_Defend
            && UiFormation.s_entryScene != UiFormation.entryScene.TianTiPvp_Defend)
        {
            UiFormation.m_formationList.Clear();
            for (int i = 0; i < 14; i++)
            {
                UiFormation.gridMgr data = new UiFormation.gridMgr();

                // Places at or beyond MAXOPENSLOTNUM, or past the end of the saved array, get a
                // default gridMgr.
                if (i < GameMgr.GamePlayer.MAXOPENSLOTNUM && arr != null)
                {
                    if (i < arr.Length)
                    {
                        if (arr[i] != null)
                        {
                            bool isHave = false;
                            bool isMercenary = false;
                            int id = (int) arr[i]["id"];
                            int childId = (int) arr[i]["childId"];
                            bool isPet = (bool) arr[i]["isPet"];

                            if (isPet)
                            {
                                isHave = GameMgr.GamePlayer.Bag_pets.ContainsKey(childId);
                            }
                            else
                            {
                                isHave = GameMgr.GamePlayer.Bag_heroes.ContainsKey(id);
                            }
                            // The isM key is optional in a saved entry; without it the entry is
                            // not treated as a mercenary.
                            if (arr[i].ContainsKey("isM"))
                            {
                                isMercenary = (bool) arr[i]["isM"];
                            }

                            // An entry whose hero or pet is gone from the bag, and which is not a
                            // mercenary, is added as a default slot straight away.
                            if (!isHave && !isMercenary)
                            {
                                UiFormation.m_formationList.Add(i, data);
                                continue;
                            }

                            // In GongHuiQianCheng and ZhanChang, a mercenary counts only if it
                            // matches the current mercenary by childId and id and its hpPer is
                            // above 0. A hero found in that scene's own hero table counts only
                            // while its hpPer is above 0, and a hero missing from that table keeps
                            // its bag result. Every other scene drops saved mercenaries.
                            if (UiFormation.s_entryScene == UiFormation.entryScene.GongHuiQianCheng)
                            {
                                if (isMercenary)
                                {
                                    
                                    if (!GuildManager.GetInstance().IsSameMercenary(childId,id))
                                    {
                                        isHave = false;
                                    }
                                    else
                                    {
                                        isHave = GuildManager.GetInstance().mercenaryInfo.hpPer > 0;
                                    }
                                }
                                else
                                {
                                    if (GuildManager.GetInstance().myQianCengHeros.ContainsKey(id))
                                    {
                                        ZhanChang.HeroInfo hero = GuildManager.GetInstance().myQianCengHeros[id];
                                        isHave = (hero.hpPer > 0);
                                    }
                                }
                            }
                            else if (UiFormation.s_entryScene == UiFormation.entryScene.ZhanChang)
                            {
                                if (isMercenary)
                                {
                                    if (!GameMgr.zhanChang.IsSameMercenary(childId,id))
                                    {
                                        isHave = false;
                                    }
                                    else
                                    {
                                        isHave = GameMgr.zhanChang.mercenaryInfo.hpPer > 0;
                                    }

                                    // For ZhanChang mercenaries the slot also records the
                                    // mercenary hero's STRENGTHENID in countOrSLv, whether or not
                                    // the mercenary turned out to be usable.
                                    if (GameMgr.zhanChang.mercenaryHero != null)
                                    {
                                        data.countOrSLv = GameMgr.zhanChang.mercenaryHero.STRENGTHENID;
                                    }
                                }
                                else
                                {
                                    if (GameMgr.zhanChang.myHeros.ContainsKey(id))
                                    {
                                        ZhanChang.HeroInfo hero = GameMgr.zhanChang.myHeros[id];
                                        isHave = (hero.hpPer > 0);
                                    }
                                }
                            }
                            else
                            {
                                if (isMercenary)
                                {
                                    isHave = false;
                                }
                            }

                            // Only a usable member fills the slot's fields; otherwise the default
                            // gridMgr is added unchanged.
                            if (isHave)
                            {
                                data.roleId = id;
                                data.uidOrFlag = childId;
                                data.isPet = isPet;
                                data.isMercenary = isMercenary;
                            }
                        }
                    }
                }
                UiFormation.m_formationList.Add(i, data);
            }
        }

        // Runs after m_formationList is ready; each UiSinglePlace.init receives its index and this
        // object.
        for (int i = 0; i < 14 && i < m_placeList.Count; i++)
        {
            UiSinglePlace s_uiSinglePlace = m_placeList[i].GetComponent<UiSinglePlace>();

            s_uiSinglePlace.init(i, this);
        }

        UpdateToggleDrag();
    }

    public bool IsOpenHeroWindow
    {
        get
        {
            return isOpenHeroWindow;
        }
        set
        {
            // Closing the hero window also hides the selection mask.
            if (value == false)
            {
                m_selectMask.SetActive(false);
            }

            isOpenHeroWindow = value;
        }
    }

    /// <summary>
    /// id must be a valid index into m_placeList. The open-window event fires before the
    /// formation-changed event.
    /// </summary>
    public void clickPlaceHandleById(int id)
    {
        if (m_placeList[id] != null)
        {
            UiFormation.m_lastClickGridId = id;

            if (isOpenHeroWindow == false)
            {
                if (openHeroWindowEvent != null)
                {
                    openHeroWindowEvent();
                }
            }

            if (formationChangedEvent != null)
            {
                formationChangedEvent();
            }
        }
    }

    public void UpdateClickState(int id)
    {
        // The mask moves onto place id only while the team has room and the slot is open;
        // otherwise it is hidden.
        if (UiFormation.currInTeamNum < UiFormation.m_maxInTeamNum && id < GameMgr.GamePlayer.MAXOPENSLOTNUM)
        {
            m_selectMask.SetActive(true);

            m_selectMask.transform.localPosition = m_placeList[id].transform.localPosition;
        }
        else
        {
            m_selectMask.SetActive(false);
        }
    }

    public void UpdateInTeam()
    {
        foreach (var item in m_placeList)
        {
            UiSinglePlace s_uiSinglePlace = item.GetComponent<UiSinglePlace>();

            s_uiSinglePlace.setIcon();
        }

        UpdateToggleDrag();
    }

    public void Clear()
    {
    }
    /// <summary>
    /// Returns the grid index parsed from the first UI-layer hit whose name starts with "Place_"
    /// and has more characters, or -1 if there is none. For example, a hit named "Place_12" gives
    /// 12, and a suffix that is not a whole number makes Int32.Parse throw.
    /// </summary>
    int getCurrMouseRayPlaceId()
    {
        if (m_camera == null)
        {
            m_camera = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
        }
        Ray ray = m_camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit[] hits = Physics.RaycastAll(ray);
        for (int i = 0; i < hits.Length; ++i)
        {
            if (hits[i].collider.gameObject.layer == LayerMask.NameToLayer("UI") && hits[i].collider.gameObject.name.Length>6 && hits[i].collider.gameObject.name.Substring(0, 6).Equals("Place_"))
            {
                return Int32.Parse(hits[i].collider.gameObject.name.Substring(6));
            }
        }
        return -1;
    }
    /// <summary>
    /// Swaps the dragged place's entry with the one under the pointer. A release over no place
    /// swaps nothing but still refreshes icons and drag permissions.
    /// </summary>
    public void DragAndChangeHandle(int dragId)
    {
        int currMouseRayPlaceId = getCurrMouseRayPlaceId();
        
        if (currMouseRayPlaceId != -1)
        {
            UiFormation.gridMgr temp = UiFormation.m_formationList[currMouseRayPlaceId];
            UiFormation.m_formationList[currMouseRayPlaceId] = UiFormation.m_formationList[dragId];
            UiFormation.m_formationList[dragId] = temp;

            // If the selection mask was visible, it moves to the first key, in dictionary order,
            // whose entry has roleId -1 after the swap.
            if (m_selectMask.activeSelf)
            {
                foreach (var item in UiFormation.m_formationList.Keys)
                {
                    if (UiFormation.m_formationList[item].roleId == -1)
                    {
                        UiFormation.m_lastClickGridId = item;
                        UpdateClickState(item);
                        break;
                    }

                }
            }

          

        }
        UpdateInTeam();
    }

    public void UpdateToggleDrag()
    {

        foreach (GameObject item in m_placeList)
        {
            UiSinglePlace s_uiSinglePlace = item.GetComponent<UiSinglePlace>();
            UiDragAndDropPlace s_UiDragAndDropPlace = item.GetComponent<UiDragAndDropPlace>();
            // Only places that hold a team member can be dragged.
            s_UiDragAndDropPlace.enabled = s_uiSinglePlace.isHaveInTeam;
        }
    }
}
