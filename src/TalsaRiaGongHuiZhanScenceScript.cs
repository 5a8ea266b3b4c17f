/*
 * Drives a two-sided guild battle scene: it fetches the line-up from the server, builds one hero
 * model and one HUD label per member on placement slots, and lets the player scroll a camera
 * anchor along the line and tap a member to open a detail panel. The server reply stores
 * selfDataList, tagDataList and allData and sets defaultSelfData, which chooses whether the own
 * side or the enemy side is shown. That flag then steers which camera anchor, slot list, model
 * array, label array and ground prefab every other method works on. Model building is deferred one
 * frame after the reply and runs as coroutines. Static methods reach the live instance through
 * staticSelfPoint, which Start sets and OnDestroy clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using DataTable;

public class TalsaRiaGongHuiZhanScenceScript : MonoBehaviour
{
    /// <summary>
    /// Camera anchors for the own and enemy line; only their local z is moved, by dragging or by
    /// SetCaramPos.
    /// </summary>
    public Transform PosSelf;
    public Transform PosEnemy;
    public Transform DibiaoPosSelf;
    public Transform DibiaoPosEnemy;
    /// <summary>
    /// Ground prefab instances created lazily by LoadDibiao and then reused by toggling them
    /// active.
    /// </summary>
    GameObject DibiaoPosSelfObj;
    GameObject DibiaoPosEnemyObj;
    public Color selfNameColor;
    public Color tagNameColor;

    public GameObject uiRoot;
    public GameObject xuanwanjiaRoot_self;
    public GameObject xuanwanjiaRoot_enemy;

    public UIButton closeBtn;

    public Transform Model;

    /// <summary>
    /// Scroll tuning: smooth scales drag speed; after release, scrollDist is multiplied by
    /// SCROLL_DEACCEL_RATE each frame until its magnitude is at most SCROLL_DEACCEL_DIST.
    /// </summary>
    public float smooth = 5.0f;
    public float MinDegree = 0;
    public float MaxDegree = 30;

    /// <summary>
    /// Drag state: MouseDownPos is updated every frame while dragging, so scrollDist holds the
    /// per-frame horizontal mouse delta, negated.
    /// </summary>
    private Vector3 MouseDownPos = Vector3.zero;
    private float scrollDist = 0;
    private bool IsRotate = false;
    private bool IsDeaccelerateRotate = false;
    public float SCROLL_DEACCEL_RATE = 0.8f;
    public float SCROLL_DEACCEL_DIST = 1f;

    GameObject topGameObj;

    /// <summary>
    /// Server member arrays for the own side and the enemy side, and the whole last reply; null
    /// until the first successful search.
    /// </summary>
    JsonData selfDataList;
    JsonData tagDataList;
    JsonData allData;

    Camera uiCam;

    /// <summary>
    /// Upper clamp for the anchor z, read from PosSelf in Start after Awake has placed it at the
    /// row-0 camera position.
    /// </summary>
    float beginPosZ;
    /// <summary>
    /// True shows the own side, false the enemy side; set from the fight state and switched by the
    /// top panel's SwitchShowEvent.
    /// </summary>
    [HideInInspector]
    public bool defaultSelfData = false;

    TalsaRiaSingleInfoUIPanel selfPanel;
    TalsaRiaSingleInfoUIPanel enemyPanel;
    TalsaRiaGHFightMemberIntroduceScript topScript;

    /// <summary>
    /// Placement slots collected from the child order of the two root objects in Awake.
    /// </summary>
    List<GameObject> xuanwanArray_self = new List<GameObject>();
    List<GameObject> xuanwanArray_enemy = new List<GameObject>();
    /// <summary>
    /// Fixed 50-entry stores; models are kept at the index passed to CreateModel, labels at Length
    /// - index - 1.
    /// </summary>
    GameObject[] nameList_self = new GameObject[50];
    GameObject[] nameList_enemy = new GameObject[50];
    GameObject[] m_modelSelfObjArray = new GameObject[50];
    GameObject[] m_modelEnemyObjArray = new GameObject[50];
    /// <summary>
    /// Row in the current side's data list that was last touched or stepped to.
    /// </summary>
    int selectIndex = 0;

    /// <summary>
    /// Holds only the most recently started CreateModel coroutine, which is the one RefreshRoleInfo
    /// stops.
    /// </summary>
    IEnumerator IEnumeratorCreateModel;

    /// <summary>
    /// Live instance used by the static helpers; each of them except AddCaramPos, SubCaramPos and
    /// SetCaramPos returns early while it is null.
    /// </summary>
    static TalsaRiaGongHuiZhanScenceScript staticSelfPoint = null;
    private GameObject selectEff = null;

    private GameObject SelfGuanQuanEff;

    //获取战斗场景的最终位置
    Vector3 GetBattleEndPos()
    {

        // With no data yet the whole current PosSelf position is returned, so the lower clamp in
        // RotateModel then equals PosSelf's present z.
        if (selfDataList == null) return PosSelf.transform.localPosition;
        //自己是防守方 （准备阶段 或者战斗阶段切换到自己防守阶段）
        if (defaultSelfData)
        {
            // The farthest scroll point is the camera z for the last row of the side being shown;
            // for 8 members that is GetGongHuiZhanCameraZPos(7).
            return new Vector3(PosSelf.transform.localPosition.x, PosSelf.transform.localPosition.y, DataMgr.GetGongHuiZhanCameraZPos(selfDataList.Count - 1));
        }
        else
        {
            return new Vector3(PosEnemy.transform.localPosition.x, PosEnemy.transform.localPosition.y, DataMgr.GetGongHuiZhanCameraZPos(tagDataList.Count - 1));
        }
    }

    //加载底飘
    void LoadDibiao()
    {
        // The current side's prefab is instantiated once under its anchor and afterwards only
        // reactivated; the other side's instance is hidden so just one ground shows.
        if (defaultSelfData)
        {
            if (DibiaoPosSelfObj == null)
            {
                GameObject obj = Resources.Load("Scenes/GongHuiZhan_diBiao/gonghuizhan_jifang") as GameObject;
                DibiaoPosSelfObj = GameObject.Instantiate(obj) as GameObject;
                DibiaoPosSelfObj.transform.parent = DibiaoPosSelf;
                DibiaoPosSelfObj.transform.localPosition = Vector3.zero;
                DibiaoPosSelfObj.transform.localScale = Vector3.one;
            }
            else
            {
                DibiaoPosSelfObj.SetActive(true);
            }
            if (DibiaoPosEnemyObj != null)
            {
                DibiaoPosEnemyObj.SetActive(false);
            }
        }
        else
        {
            if (DibiaoPosEnemyObj == null)
            {
                GameObject obj = Resources.Load("Scenes/GongHuiZhan_diBiao/gonghuizhan_difang") as GameObject;
                DibiaoPosEnemyObj = GameObject.Instantiate(obj) as GameObject;
                DibiaoPosEnemyObj.transform.parent = DibiaoPosEnemy;
                DibiaoPosEnemyObj.transform.localPosition = Vector3.zero;
                DibiaoPosEnemyObj.transform.localScale = Vector3.one;
            }
            else
            {
                DibiaoPosEnemyObj.SetActive(true);
            }
            if (DibiaoPosSelfObj != null)
            {
                DibiaoPosSelfObj.SetActive(false);
            }

        }
    }

    void Awake()
    {
        // Ambient light is set to a gray with equal red, green and blue parts.
        RenderSettings.ambientLight = new Color(166f / 255, 166f / 255, 166f / 255);
        // Slot order follows child order, and the member index maps straight to a slot index
        // through the double reversal in OpenPlayerModelNum.
        for (int i = 0; i < xuanwanjiaRoot_self.transform.childCount; i++)
        {
            xuanwanArray_self.Add(xuanwanjiaRoot_self.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < xuanwanjiaRoot_enemy.transform.childCount; i++)
        {
            xuanwanArray_enemy.Add(xuanwanjiaRoot_enemy.transform.GetChild(i).gameObject);
        }
        // Both anchors start at the row-0 camera z; Start copies this value into beginPosZ.
        PosSelf.localPosition = new Vector3(PosSelf.localPosition.x, PosSelf.localPosition.y, DataMgr.GetGongHuiZhanCameraZPos(0));
        PosEnemy.localPosition = new Vector3(PosEnemy.localPosition.x, PosEnemy.localPosition.y, DataMgr.GetGongHuiZhanCameraZPos(0));
    }

    void OnEnable()
    {

        // Uses whatever defaultSelfData holds at this moment; the server reply may change it
        // later.
        SetAllSelPalyerModelShow(defaultSelfData);
        SetAllEnemyPalyerModelShow(!defaultSelfData);

        // A small battle in its battle phase uses its own search; every other case uses the guild
        // fight search.
        if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
        {
            ReqGuildSmallFightSearchInfo();
        }
        else
        {
            ReqGuildFightSearchInfo(staticSelfPoint == null);
        }
    }

    void SetAllSelPalyerModelShow(bool show)
    {
        foreach (GameObject obj in xuanwanArray_self)
        {
            obj.gameObject.SetActive(show);
        }
    }
    void SetAllEnemyPalyerModelShow(bool show)
    {
        foreach (GameObject obj in xuanwanArray_enemy)
        {
            obj.gameObject.SetActive(show);
        }
    }

    //战力的UI模型 血量和阵亡信息
    GameObject CreateLabel(GameObject[] tag, string name, int index)
    {
        // The UI camera is found by hierarchy path once and cached, and each label is parented
        // under it.
        if (uiCam == null)
        {
            uiCam = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
        }
        GameObject uiLabel = null;
        // Green HUD prefab for the own side, red for the enemy side.
        if (defaultSelfData)
        {
            uiLabel = Resources.Load("HUD/HUDzcHpGreen") as GameObject;
        }
        else
        {
            uiLabel = Resources.Load("HUD/HUDzcHpRed") as GameObject;
        }
        GameObject ins = Instantiate(uiLabel) as GameObject;
        ins.transform.parent = uiCam.transform;
        ins.transform.localScale = Vector3.one;
        return ins;
    }

    /// <summary>
    /// Removes any "xuanwanjia_juese" child from the slots on both sides, walking from the last
    /// slot down.
    /// </summary>
    void DestoryAllModelNum()
    {
        for (int i = 0; i < xuanwanArray_self.Count; i++)
        {
            GameObject obj = Helper.FindFirstAllItemByName(xuanwanArray_self[xuanwanArray_self.Count - 1 - i], "xuanwanjia_juese");
            if (obj != null)
            {
                Destroy(obj);
            }

            obj = Helper.FindFirstAllItemByName(xuanwanArray_enemy[xuanwanArray_self.Count - 1 - i], "xuanwanjia_juese");
            if (obj != null)
            {
                Destroy(obj);
            }
        }
    }

    // 开启玩家模型
    void OpenPlayerModelNum(JsonData jsd, int num, bool isSelf)
    {
        // The local player's slot also gets the ring effect from CreateSelfGuangQuan.
        if ((int)jsd["uid"] == GameMgr.GamePlayer.UID)
        {
            // num arrives as Count - 1 - i, so Count - num - 1 gives back i; with 10 slots and i =
            // 2, num is 7 and the slot is again 2.
            CreateSelfGuangQuan(xuanwanArray_self[xuanwanArray_self.Count - num - 1].gameObject);
        }
        if (isSelf)
        {
            xuanwanArray_self[xuanwanArray_self.Count - num - 1].SetActive(true);
        }
        else
        {
            xuanwanArray_enemy[xuanwanArray_enemy.Count - num - 1].SetActive(true);
        }
        GameObject tag = isSelf ? xuanwanArray_self[xuanwanArray_self.Count - num - 1] : xuanwanArray_enemy[xuanwanArray_enemy.Count - num - 1];

        HeroData jd = DataMgr.GetHero((int)jsd["heroid"]);
        string name = (string)jsd["name"];
        // Only the newest coroutine is kept in the field; models already loading for earlier rows
        // go on running.
        IEnumeratorCreateModel = CreateModel(jd, num, tag, name, isSelf,jsd);
        StartCoroutine(IEnumeratorCreateModel);
    }


    //换肤函数
    void ChangeTex(GameObject obj, HeroData jd)
    {
        Helper.ChangeTexture(obj, jd.Tex);
    }

    IEnumerator CreateModel(HeroData jd, int index, GameObject tag, string name, bool isSelf, JsonData playerjson)
    {
        // Waits for the async character load before instantiating, so the model shows up one or
        // more frames after OpenPlayerModelNum.
        var resq = DataMgr.LoadCharacterResAsync(jd.Model);
        yield return resq;
        GameObject m_modelObj = GameObject.Instantiate(resq.asset) as GameObject;

        // The layer is set to 0 and then to "ViewPort" once the scale is set.
        Helper.SetLayer(m_modelObj, 0);

        m_modelObj.transform.position = Vector3.zero;
        float bagScale = jd.Scale;
        m_modelObj.transform.localScale = new Vector3(bagScale, bagScale, bagScale);
        Helper.SetLayer(m_modelObj, "ViewPort");
        Helper.ChangeTexture(m_modelObj, jd.Tex);

        Transform t = m_modelObj.transform;
        t.parent = tag.transform;
        // The model sits 0.4 units above its slot; own-side models are turned 180 degrees about Y
        // and enemy models keep the identity rotation.
        t.localPosition = new Vector3(0, 0.4f, 0);
        Quaternion tagQuaternion = Quaternion.identity;
        if (isSelf)
        {
            tagQuaternion.eulerAngles = new Vector3(0, -180, 0);
        }
        else
        {
            tagQuaternion.eulerAngles = Vector3.zero;
        }
        t.localRotation = tagQuaternion;
        if (m_modelObj != null && tag.gameObject != null)
        {
            m_modelObj.name = "Model";
        }
        // A model already stored at this index is destroyed before the new one takes its place, so
        // rebuilding a row does not leave two models behind.
        if (isSelf)
        {
            if (m_modelSelfObjArray[index] != null)
            {
                Destroy(m_modelSelfObjArray[index]);
            }
            m_modelSelfObjArray[index] = m_modelObj;
        }
        else
        {
            if (m_modelEnemyObjArray[index] != null)
            {
                Destroy(m_modelEnemyObjArray[index]);
            }
            m_modelEnemyObjArray[index] = m_modelObj;
        }
        GameObject tt = null;
        if (isSelf)
        {
            // A label is created only while its slot is empty, so later rebuilds of a row keep the
            // existing label; the shown number is Length - index.
            if (nameList_self[nameList_self.Length - index - 1] == null)
            {
                tt = CreateLabel(nameList_self, name, index);
                HeadNameWithPower script = tt.GetComponent<HeadNameWithPower>();
                script.model = m_modelObj.transform;
                script.Set(name, 0, nameList_self.Length - index);
                script.label.color = selfNameColor;
                // Live counts come from the member's "alldie" and "allnum" fields.
                script.RefreshLive((int)playerjson["alldie"], (int)playerjson["allnum"]);
                nameList_self[nameList_self.Length - index - 1] = tt;
            }

        }
        else
        {
            if (nameList_enemy[nameList_enemy.Length - index - 1] == null)
            {
                tt = CreateLabel(nameList_enemy, name, index);
                HeadNameWithPower script = tt.GetComponent<HeadNameWithPower>();
                script.Set(name, 0, nameList_enemy.Length - index);
                script.model = m_modelObj.transform;
                script.label.color = tagNameColor;
                script.RefreshLive((int)playerjson["alldie"], (int)playerjson["allnum"]);
                nameList_enemy[nameList_enemy.Length - index - 1] = tt;
            }
        }
        // A member whose "alldie" is 0 keeps its model but has it hidden.
        if ((int)playerjson["alldie"] == 0)
        {
            m_modelObj.SetActive(false);
        }
    }

    void RefreshStringPos()
    {
        // Labels show only for the side in view.
        SetObjArrayPos(nameList_self, defaultSelfData);
        SetObjArrayPos(nameList_enemy, !defaultSelfData);
    }
    void RefreshModelShow()
    {
        // Slots beyond the member count are hidden; a null list counts as zero members.
        SetObjArrayPos(xuanwanArray_self, defaultSelfData, selfDataList == null ? 0 : selfDataList.Count);
        SetObjArrayPos(xuanwanArray_enemy, !defaultSelfData, tagDataList == null ? 0 : tagDataList.Count);
    }

    /// <summary>
    /// Walks from index 0 and returns at the first null entry, so entries after a gap are left as
    /// they were.
    /// </summary>
    void SetObjArrayPos(GameObject[] tag, bool show)
    {
        for (int i = 0; i < tag.Length; i++)
        {
            if (tag[i] == null)
            {
                return;
            }
            tag[i].SetActive(show);
        }
    }

    /// <summary>
    /// For 5 slots and count 3, slots 0 to 2 get show and slots 3 and 4 are hidden; a null slot
    /// ends the walk.
    /// </summary>
    void SetObjArrayPos(List<GameObject> tag, bool show, int count)
    {
        for (int i = 0; i < tag.Count; i++)
        {
            if (tag[i] == null) return;
            if (i < count)
            {
                tag[i].SetActive(show);
            }
            else
            {
                tag[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Redraws the top panel from the last stored reply; the enemy view is enabled only in the
    /// battle state.
    /// </summary>
    public static void RefreshTopUi()
    {
        if (staticSelfPoint == null) return;
        staticSelfPoint.topScript = staticSelfPoint.topGameObj.GetComponent<TalsaRiaGHFightMemberIntroduceScript>();
        staticSelfPoint.topScript.showEnemy = GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.battle;
        staticSelfPoint.topScript.Show(staticSelfPoint.allData);
    }

    /// <summary>
    /// In-place selection sort in descending order of "attack", with ties broken by higher "lv";
    /// rows with attack 5/lv 2, 7/lv 1 and 5/lv 3 end up 7/1, 5/3, 5/2.
    /// </summary>
    void SelectSortList(JsonData data)
    {
        if (data == null) return;
        if (!data.IsArray) return;
        string validType = "attack";
        string validType2 = "lv";

        for (int i = 0; i < data.Count; i++)
        {
            JsonData max = data[i];
            int index = i;
            for (int j = i + 1; j < data.Count; j++)
            {
                if ((int)max[validType] < (int)data[j][validType])
                {
                    max = data[j];
                    index = j;
                }
                else if ((int)max[validType] == (int)data[j][validType])
                {
                    if ((int)max[validType2] < (int)data[j][validType2])
                    {
                        max = data[j];
                        index = j;
                    }

                }
            }
            // Swaps only when a larger row was found after position i.
            if (index != i)
            {
                data[index] = data[i];
                data[i] = max;
            }
        }
    }

    /// <summary>
    /// Returns 2 when "ownfightname1" is empty, 1 when only "ownfightname2" is empty, and 0 when
    /// both hold text; the value is stored as ownfightstate.
    /// </summary>
    int GetAttCount(JsonData jsd)
    {
        string memA = (string)jsd["ownfightname1"];
        if ((memA.Length == 0) || (memA == string.Empty))
        {
            return 2;
        }
        string memB = (string)jsd["ownfightname2"];
        if ((memB.Length == 0) || (memB == string.Empty))
        {
            return 1;
        }

        return 0;
    }

    void ReqGuildSmallFightSearchInfo()
    {
        JsonData obj = Helper.GetNewJsonWithPlayerId();
        // The small-battle reply always switches to the enemy view.
        Message.Send("smallfightsearch", obj, (JsonData json) =>
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                defaultSelfData = false;
                selfDataList = json["ownfightmember"];
                allData = json;
                GuildManager.GetInstance().ownfightlife = json["ownfightlife"];
                tagDataList = json["enemyfightmember"];
                GuildManager.GetInstance().smallfighttimes = (int)json["smallfighttimes"];
                // Assumes Start has already found topGameObj by the time the reply comes in.
                topScript = topGameObj.GetComponent<TalsaRiaGHFightMemberIntroduceScript>();
                topScript.showEnemy = GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.battle;
                topScript.Show(json);
                topGameObj.SetActive(true);
                // RefreshRoleInfo runs one frame later, while the camera anchors switch at once.
                Helper.NextFrameExecute(this, () =>
                {
                    RefreshRoleInfo();
                });
                RefreshCamera();
            }
            else
            {
                // A nonzero error code only shows a message box; the stored data stays unchanged.
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }
    void ReqGuildFightSearchInfo(bool refreshModel)
    {
        JsonData obj = Helper.GetNewJsonWithPlayerId();
        Message.Send("guildfightsearch", obj, (JsonData json) =>
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                GuildManager.GetInstance().guildfightstate = (GuildManager.guildfightstateEnum)(int)json["guildfightstate"];
                // Outside small battles, any state other than battle or ready leaves the scene for
                // the "gonghui" level and skips the rest.
                if (!GameMgr.isSmallBattle && GuildManager.GetInstance().guildfightstate != GuildManager.guildfightstateEnum.battle && GuildManager.GetInstance().guildfightstate != GuildManager.guildfightstateEnum.ready)
                {
                    GameMgr.LoadLevel("gonghui", true);
                    return;
                }
                GuildManager.GetInstance().ownfightstate = GetAttCount(json);
                GuildManager.GetInstance().ownfightlife = json["ownfightlife"];
                Debug.Log("GuildManager.GetInstance().ownfightlife = " + GuildManager.GetInstance().ownfightlife);
                selfDataList = json["ownfightmember"];
                tagDataList = json["enemyfightmember"];
                allData = json;

                // The top panel is updated only when its object has been found.
                if (topGameObj != null && topGameObj.gameObject != null)
                {
                    topScript = topGameObj.GetComponent<TalsaRiaGHFightMemberIntroduceScript>();
                    topScript.showEnemy = GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.battle;
                    topScript.Show(json);
                    topGameObj.SetActive(true);
                }

                // The battle state shows the enemy side and the ready state the own side.
                if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.battle)
                {
                    defaultSelfData = false;
                }
                else
                {
                    defaultSelfData = true;
                }
                Helper.NextFrameExecute(this, () =>
                {
                    RefreshRoleInfo();
                });

                RefreshCamera();
            }
        });
    }

    /// <summary>
    /// Only the anchor of the side in view stays active.
    /// </summary>
    void RefreshCamera()
    {
        PosSelf.gameObject.SetActive(defaultSelfData);
        PosEnemy.gameObject.SetActive(!defaultSelfData);
    }

    /// <summary>
    /// Reads uid, name, level and head id from row select of the side in view; select must be a
    /// valid index into that list.
    /// </summary>
    void ReqChakanZhangXingBtn(int select, TalsaRiaSingleInfoUIPanel.showUIType type, JsonData data, JsonData alldata)
    {
        int tagUid = 0;
        string name = string.Empty;
        int lv = 0;
        int headid = 0;
        if (defaultSelfData)
        {
            tagUid = (int)selfDataList[select]["uid"];
            name = (string)selfDataList[select]["name"];
            lv = (int)selfDataList[select]["lv"];
            headid = (int)selfDataList[select]["headid"];

        }
        else
        {
            tagUid = (int)tagDataList[select]["uid"];
            name = (string)tagDataList[select]["name"];
            lv = (int)tagDataList[select]["lv"];
            headid = (int)tagDataList[select]["headid"];
        }
        Player m_player = null;
        JsonData sendJD = new JsonData();
        sendJD["uid"] = GameMgr.GamePlayer.UID;
        sendJD["otheruid"] = tagUid;
        // Request type 6 for a small battle in its battle phase, otherwise 5.
        if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
        {
            sendJD["type"] = 6;
        }
        else
        {
            sendJD["type"] = 5;
        }
        Message.SendAsyn("showplayerinfor", sendJD, delegate (JsonData jsd)
        {
            int error = (int)jsd["error"];

            if (error == 0)
            {
                m_player = new Player();
                m_player.LV = lv;
                m_player.HEADID = headid;
                m_player.InitPlayerData(jsd);
                // The display name is built from a localized format string with the one-based
                // selectIndex, the member name and the level.
                m_player.NAME = string.Format(DataMgr.GetString(-2180), selectIndex + 1, name, lv);

                // The panel is created once and its back and front events are hooked up then;
                // later selections only refresh it.
                if (selfPanel == null)
                {
                    selfPanel = TalsaRiaSingleInfoUIPanel.Create(m_player, type, data, alldata[select]);

                    // Back steps to the next row on the own side and to the previous row on the
                    // enemy side; front does the reverse.
                    selfPanel.OnBackDelegateEvent += (TalsaRiaSingleInfoUIPanel s) =>
                    {
                        if (defaultSelfData)
                        {
                            AddCaramPos();
                        }
                        else
                        {
                            SubCaramPos();
                        }
                    };
                    selfPanel.OnFrontDelegateEvent += (TalsaRiaSingleInfoUIPanel s) =>
                    {
                        if (defaultSelfData)
                        {
                            SubCaramPos();
                        }
                        else
                        {
                            AddCaramPos();
                        }
                    };
                }
                else
                {
                    selfPanel.RefreshInfo(m_player, type, data, alldata[select]);
                }
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    /// <summary>
    /// Fetches the fight record of the selected member and then loads the player detail through
    /// ReqChakanZhangXingBtn.
    /// </summary>
    void GetInfoFromServer()
    {
        int tagUID = 0;
        JsonData objData = Helper.GetNewJsonWithPlayerId();

        if (defaultSelfData)
        {
            tagUID = (int)selfDataList[selectIndex]["uid"];
        }
        else
        {
            tagUID = (int)tagDataList[selectIndex]["uid"];
        }
        objData["otheruid"] = tagUID;

        // Small battles in their battle phase query "smallfightrecord", all others
        // "guildfightrecord".
        if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
        {
            Message.Send("smallfightrecord", objData, (JsonData json) =>
            {
                ReqChakanZhangXingBtn(selectIndex, TalsaRiaSingleInfoUIPanel.GetShowType(tagUID, defaultSelfData), json, defaultSelfData ? selfDataList : tagDataList);
            });
        }
        else
        {
            Message.Send("guildfightrecord", objData, (JsonData json) =>
            {
                ReqChakanZhangXingBtn(selectIndex, TalsaRiaSingleInfoUIPanel.GetShowType(tagUID, defaultSelfData), json, defaultSelfData ? selfDataList : tagDataList);
            });
        }
    }

    /// <summary>
    /// Fetches the member's guild fight info outside the battle phase; the error callback shows the
    /// localized message.
    /// </summary>
    void GetGuWuDataInfoFromServer(int index, bool isFirend)
    {
        JsonData jsonData = Helper.GetNewJsonWithPlayerId();
        int tagUID = 0;
        if (defaultSelfData)
        {
            tagUID = (int)selfDataList[index]["uid"];
        }
        else
        {
            tagUID = (int)tagDataList[index]["uid"];
        }
        jsonData["otheruid"] = tagUID;
        Message.Send("getguildfightinfo", jsonData, (JsonData json) =>
        {
            ReqChakanZhangXingBtn(index, TalsaRiaSingleInfoUIPanel.GetShowType(tagUID, isFirend), json, defaultSelfData ? selfDataList : tagDataList);
        }, (int error) =>
        {
            string showtxt = DataMgr.GetString(error);
            Dialog.ShowBox(showtxt);
        });
    }

    void HandleTouchModelBtn(object param)
    {
        // The touch handler receives the row index boxed as an object.
        int index = (int)param;
        selectIndex = index;
        // opoIndex is the reversed index that RefreshSelectEff reverses again, so the effect lands
        // on slot index; with 10 slots and index 3, opoIndex is 6 and the effect goes to slot 3.
        int opoIndex = xuanwanArray_self.Count - 1 - index;
        SetTouchUiShow(true);
        // In the battle state both sides load the fight record; otherwise the info request is
        // flagged as friendly for the own side and not for the enemy side.
        if (defaultSelfData)
        {
            if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.battle)
            {
                GetInfoFromServer();
            }
            else
            {
                GetGuWuDataInfoFromServer(selectIndex, true);
            }
        }
        else
        {
            if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.battle)
            {
                GetInfoFromServer();
            }
            else
            {
                GetGuWuDataInfoFromServer(selectIndex, false);
            }
        }
        RefreshSelectEff(opoIndex);
    }

    /// <summary>
    /// Handler for the battle-result state; it opens the war detail view and does not load member
    /// info.
    /// </summary>
    void HandleTouchModelBtnBattleResult(object param)
    {
        int index = (int)param;
        selectIndex = index;
        TalsaRiaGongHuiWarDetailScript.Create();
    }

    public void RefreshRoleInfo()
    {

        // Stops the last model coroutine before a rebuild so it cannot add a model after this
        // pass.
        if (IEnumeratorCreateModel != null)
        {
            StopCoroutine(IEnumeratorCreateModel);
        }
        if (selfDataList != null && tagDataList != null)
        {
            if (defaultSelfData)
            {
                // An empty last model entry means this side was never built, so every row is
                // created; otherwise the existing models are only shown or hidden.
                if (m_modelSelfObjArray[m_modelSelfObjArray.Length - 1] == null)
                {
                    for (int i = 0; i < selfDataList.Count; i++)
                    {
                        OpenPlayerModelNum(selfDataList[i], xuanwanArray_self.Count - 1 - i, true);
                        // Touch handlers on the slot base "xuanwanjia_dizuo" are added only
                        // outside battleResult, and HaveSameHandler keeps them from being added
                        // twice.
                        if (GuildManager.GetInstance().guildfightstate != GuildManager.guildfightstateEnum.battleResult)
                        {
                            GameObject obj = Helper.FindFirstAllItemByName(xuanwanArray_self[i], "xuanwanjia_dizuo");
                            if (!UI3DButton.HaveSameHandler(obj))
                            {
                                UI3DButton.Add(obj, HandleTouchModelBtn, i);
                            }
                        }
                        int allDie = (int)selfDataList[i]["alldie"];
                        // The flag on each slot marks members whose "alldie" is 0.
                        RefreshQiZhi(i, allDie == 0 ? true : false);
                    }
                }
                else
                {
                    for (int i = 0; i < selfDataList.Count; i++)
                    {
                        int alldie = (int)selfDataList[i]["alldie"];
                        // Existing models are read back from the end of the array, at Length - i -
                        // 1.
                        GameObject obj = m_modelSelfObjArray[m_modelSelfObjArray.Length - i - 1];
                        if (alldie == 0 && obj != null)
                        {
                            obj.SetActive(false);
                        }
                        else if (obj != null)
                        {
                            obj.SetActive(true);
                        }
                        RefreshQiZhi(i, alldie == 0 ? true : false);
                    }
                }
                // Each existing label gets the live counts of the row at the same array position.
                for (int j = 0; j < nameList_self.Length; j++)
                {
                    if (nameList_self[j] != null)
                    {
                        HeadNameWithPower script = nameList_self[j].GetComponent<HeadNameWithPower>();
                        if (script != null)
                        {
                            script.RefreshLive((int)selfDataList[j]["alldie"], (int)selfDataList[j]["allnum"]);
                        }
                    }
                }


            }
            else
            {

                if (m_modelEnemyObjArray[m_modelEnemyObjArray.Length - 1] == null)
                {
                    for (int i = 0; i < tagDataList.Count; i++)
                    {
                        OpenPlayerModelNum(tagDataList[i], xuanwanArray_enemy.Count - 1 - i, false);
                        if (GuildManager.GetInstance().guildfightstate != GuildManager.guildfightstateEnum.battleResult)
                        {
                            GameObject obj = Helper.FindFirstAllItemByName(xuanwanArray_enemy[i], "xuanwanjia_dizuo");
                            if (!UI3DButton.HaveSameHandler(obj))
                            {
                                UI3DButton.Add(obj, HandleTouchModelBtn, i);
                            }
                        }
                        int allDie = (int)tagDataList[i]["alldie"];
                        RefreshQiZhi(i, allDie == 0 ? true : false);
                    }
                }
                else
                {
                    for (int i = 0; i < tagDataList.Count; i++)
                    {
                        int alldie = (int)tagDataList[i]["alldie"];
                        GameObject obj = m_modelEnemyObjArray[m_modelEnemyObjArray.Length - i - 1];
                        if (alldie == 0 && obj != null)
                        {
                            obj.SetActive(false);
                        }
                        else if (obj != null)
                        {
                            obj.SetActive(true);

                        }
                        RefreshQiZhi(i, alldie == 0 ? true : false);

                    }
                }
                for (int j = 0; j < nameList_enemy.Length; j++)
                {
                    if (nameList_enemy[j] != null)
                    {
                        HeadNameWithPower script = nameList_enemy[j].GetComponent<HeadNameWithPower>();
                        if (script != null)
                        {
                            script.RefreshLive((int)tagDataList[j]["alldie"], (int)tagDataList[j]["allnum"]);
                        }
                    }
                }

            }
            // Visibility of labels and slots is set again after any rebuild or side switch.
            RefreshStringPos();
            RefreshModelShow();
        }
        // Cleared after the pass so a later call has no coroutine to stop.
        IEnumeratorCreateModel = null;
    }

    /// <summary>
    /// Removes the UI root, releases the static instance and clears every registered 3D button
    /// handler.
    /// </summary>
    void OnDestroy()
    {
        if (uiRoot != null)
        {
            Destroy(uiRoot);
        }
        uiRoot = null;
        staticSelfPoint = null;
        UI3DButton.Clear();
    }
    void Start()
    {
        // Closing frees unused assets and forces a garbage collection before loading the "gonghui"
        // level.
        EventDelegate.Add(closeBtn.onClick, () =>
        {
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            GameMgr.LoadLevel("gonghui", true);
        });
        DestoryAllModelNum();
        // The side is chosen from the state known before the server reply: own side in ready,
        // enemy side otherwise.
        if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.ready)
        {
            defaultSelfData = true;
        }
        else
        {
            defaultSelfData = false;
        }
        LoadDibiao();
        // OnEnable runs before Start, so on the first enable staticSelfPoint is still null; it is
        // assigned only here.
        beginPosZ = PosSelf.transform.localPosition.z;
        staticSelfPoint = this;
        topGameObj = GameObject.Find("GHFightMemberIntroduce");
        
        topGameObj.SetActive(false);
        // Switching sides removes the other side's detail panel, swaps the ground prefab, rebuilds
        // the models and switches the anchors.
        topGameObj.GetComponent<TalsaRiaGHFightMemberIntroduceScript>().SwitchShowEvent += (bool showEnemy) =>
        {
            if (!showEnemy)
            {
                defaultSelfData = !showEnemy;
                if (enemyPanel != null)
                {
                    Destroy(enemyPanel);
                    enemyPanel = null;
                }
                LoadDibiao();
            }
            else
            {
                defaultSelfData = !showEnemy;
                if (selfPanel != null)
                {
                    Destroy(selfPanel.gameObject);
                    selfPanel = null;
                }
                LoadDibiao();

            }
            RefreshRoleInfo();
            RefreshCamera();
        };
    }

    /// <summary>
    /// Shows or hides both detail panels when they exist.
    /// </summary>
    void SetTouchUiShow(bool show)
    {
        if (enemyPanel != null)
        {
            enemyPanel.gameObject.SetActive(show);
        }

        if (selfPanel != null)
        {
            selfPanel.gameObject.SetActive(show);
        }
    }
    void HandleTouchDiBiao()
    {
        SetTouchUiShow(false);
    }

    /// <summary>
    /// At most one ring effect exists per instance; later calls return it without moving it to
    /// another slot.
    /// </summary>
    GameObject CreateSelfGuangQuan(GameObject parent)
    {
        if (SelfGuanQuanEff != null)
        {
            return SelfGuanQuanEff;
        }
        SelfGuanQuanEff = EffectMgr.Load("Effects/eff_zhanchang/eff_zhanchang");
        SelfGuanQuanEff.transform.parent = parent.transform;
        SelfGuanQuanEff.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        SelfGuanQuanEff.transform.localPosition = new Vector3(0, -0.5f, 0);
        return SelfGuanQuanEff;
    }

    /// <summary>
    /// Negative indices are ignored; the first call creates the selection effect and later calls
    /// move it to the slot at Count - selectIndex - 1 on the side in view.
    /// </summary>
    void RefreshSelectEff(int selectIndex)
    {
        if (selectIndex < 0)
        {
            return;
        }

        if (selectEff == null)
        {
            selectEff = TalsaRiaSelectedScript.CreateGongHuiZhanSelectEff(defaultSelfData ? xuanwanArray_self[xuanwanArray_self.Count - selectIndex - 1] : xuanwanArray_enemy[xuanwanArray_enemy.Count - selectIndex - 1]);
        }
        else
        {
            TalsaRiaSelectedScript.ChangeGongHuiZhanSelectEff(defaultSelfData ? xuanwanArray_self[xuanwanArray_self.Count - selectIndex - 1] : xuanwanArray_enemy[xuanwanArray_enemy.Count - selectIndex - 1]);
        }
    }


    /// <summary>
    /// Button touches are handled before the drag scrolling each frame.
    /// </summary>
    void Update()
    {
        UI3DButton.Update();

        UpdateModel();
    }

    void RotateModel()
    {
        Transform posTag = defaultSelfData ? PosSelf : PosEnemy;
        // Scales speed to a 1280-wide reference; on a 640-pixel screen with smooth 5 the factor is
        // 10, so a 4-pixel delta at 0.02 s moves the anchor 0.8 units.
        float standardWidthDelta = 1280.0f / Screen.width;
        float value = standardWidthDelta * smooth;
        // The own-side anchor moves the opposite way to the enemy anchor for the same drag.
        if (defaultSelfData)
        {
            posTag.localPosition -= new Vector3(0, 0, Time.deltaTime * value * scrollDist);
        }
        else
        {
            posTag.localPosition += new Vector3(0, 0, Time.deltaTime * value * scrollDist);
        }


        // z is kept between beginPosZ and the last row's camera z.
        if (posTag.localPosition.z > beginPosZ)
        {
            posTag.localPosition = new Vector3(posTag.localPosition.x, posTag.localPosition.y, beginPosZ);
        }
        else if (posTag.localPosition.z < GetBattleEndPos().z)
        {
            posTag.localPosition = new Vector3(posTag.localPosition.x, posTag.localPosition.y, GetBattleEndPos().z);
        }

    }


    void UpdateModel()
    {
        if (IsRotate)
        {
            // Deltas of 2 pixels or less do not move the anchor, which filters jitter while
            // holding still.
            scrollDist = -(Input.mousePosition.x - MouseDownPos.x);
            if (Mathf.Abs(scrollDist) > 2)
                RotateModel();

            MouseDownPos = Input.mousePosition;
        }
        else if (IsDeaccelerateRotate)
        {
            // Starting from 10 the speed runs 8, 6.4, 5.12 and so on, and stops once it is at most
            // SCROLL_DEACCEL_DIST (1 by default).
            scrollDist = scrollDist * SCROLL_DEACCEL_RATE;
            RotateModel();
            if (Mathf.Abs(scrollDist) <= SCROLL_DEACCEL_DIST)
            {//结束减速
                IsDeaccelerateRotate = false;
            }

        }


        if (Input.GetMouseButtonDown(0))
        {
            // A press that lands on UI does not start a drag.
            if (!UiManager.isHandClickUI)
            {
                IsRotate = true;
                IsDeaccelerateRotate = false;
                MouseDownPos = Input.mousePosition;
            }

        }
        else if (Input.GetMouseButtonUp(0) && IsRotate)
        {
            IsRotate = false;
            IsDeaccelerateRotate = true;
        }
    }
    /// <summary>
    /// Steps to the next row unless already at the last row of the side in view, then moves the
    /// camera and selects that row.
    /// </summary>
    static public void AddCaramPos()
    {
        if (staticSelfPoint.selectIndex >= (staticSelfPoint.defaultSelfData ? staticSelfPoint.selfDataList.Count - 1 : staticSelfPoint.tagDataList.Count - 1)) return;
        staticSelfPoint.selectIndex++;
        SetCaramPos(staticSelfPoint.selectIndex);
        staticSelfPoint.HandleTouchModelBtn(staticSelfPoint.selectIndex);
    }
    /// <summary>
    /// Steps to the previous row unless already at row 0.
    /// </summary>
    static public void SubCaramPos()
    {
        if (staticSelfPoint.selectIndex <= 0) return;
        staticSelfPoint.selectIndex--;
        SetCaramPos(staticSelfPoint.selectIndex);
        staticSelfPoint.HandleTouchModelBtn(staticSelfPoint.selectIndex);
    }

    /// <summary>
    /// Selects the local player's own-side row; when modelId is valid and differs from "heroid", it
    /// stores the new id, removes the old label and model and builds the row again.
    /// </summary>
    static public void RefreshSelfRoleInfo(int modelId)
    {
        if (staticSelfPoint == null)
        {
            return;
        }
        if (staticSelfPoint.defaultSelfData && staticSelfPoint.selfDataList!=null)
        {
            int selfIndex = DataMgr.invalidValue;
            for (int i = 0; i < staticSelfPoint.selfDataList.Count; i++)
            {
                int tagUid = (int)staticSelfPoint.selfDataList[i]["uid"];
                if (GameMgr.GamePlayer.UID == tagUid)
                {
                    selfIndex = i;
                    break;
                }
            }
            if (selfIndex != DataMgr.invalidValue)
            {
                staticSelfPoint.HandleTouchModelBtn(selfIndex);
                if (modelId != DataMgr.invalidValue)
                {//选中刷新模型
                    if ((int)staticSelfPoint.selfDataList[selfIndex]["heroid"] != modelId)
                    {
                        staticSelfPoint.selfDataList[selfIndex]["heroid"] = modelId;
                        Destroy(staticSelfPoint.nameList_self[selfIndex].gameObject);
                        // The model entry is set to null so CreateModel has nothing left to
                        // destroy at that index.
                        Destroy(staticSelfPoint.m_modelSelfObjArray[staticSelfPoint.m_modelSelfObjArray.Length - selfIndex - 1].gameObject);
                        staticSelfPoint.m_modelSelfObjArray[staticSelfPoint.m_modelSelfObjArray.Length - selfIndex - 1] = null;
                        staticSelfPoint.OpenPlayerModelNum(staticSelfPoint.selfDataList[selfIndex], staticSelfPoint.xuanwanArray_self.Count - 1 - selfIndex, true);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Only on the own side: moves the camera to the local player's row and selects it.
    /// </summary>
    static public void MoveCameraToSelfOnTouch()
    {
        if (staticSelfPoint == null)
            return;
        if (staticSelfPoint.defaultSelfData && staticSelfPoint.selfDataList != null)
        {
            int selfIndex = DataMgr.invalidValue;
            for (int i = 0; i < staticSelfPoint.selfDataList.Count; i++)
            {
                int tagUid = (int)staticSelfPoint.selfDataList[i]["uid"];
                if (GameMgr.GamePlayer.UID == tagUid)
                {
                    selfIndex = i;
                    break;
                }
            }
            if (selfIndex != DataMgr.invalidValue)
            {
                SetCaramPos(selfIndex);
                staticSelfPoint.HandleTouchModelBtn(selfIndex);
            }
        }
    }

    /// <summary>
    /// Sets the anchor z straight to the camera z of the given row, with no smoothing and no clamp.
    /// </summary>
    static void SetCaramPos(int index)
    {
        float end = DataMgr.GetGongHuiZhanCameraZPos(index);
        if (staticSelfPoint.defaultSelfData)
        {
            staticSelfPoint.PosSelf.transform.localPosition = new Vector3(staticSelfPoint.PosSelf.transform.localPosition.x, staticSelfPoint.PosSelf.transform.localPosition.y, end);

        }
        else
        {
            staticSelfPoint.PosEnemy.transform.localPosition = new Vector3(staticSelfPoint.PosEnemy.transform.localPosition.x, staticSelfPoint.PosEnemy.transform.localPosition.y, end);
        }
    }
    /// <summary>
    /// True only when every entry in ownfightlife has 0 as its second element; false with no
    /// instance or an empty or null list.
    /// </summary>
    static public bool SelfIsAllDead()
    {
        if (staticSelfPoint == null)
        {
            return false;
        }
        if (GuildManager.GetInstance().ownfightlife == null || GuildManager.GetInstance().ownfightlife.Count == 0)
        {
            return false;
        }
        bool isAllDead = true;
        for (int i = 0; i < GuildManager.GetInstance().ownfightlife.Count; i++)
        {
            bool state = (int)GuildManager.GetInstance().ownfightlife[i][1] == 0 ? false : true;
            if (state == true)
            {
                isAllDead = false;
                break;
            }
        }
        return isAllDead;
    }

    /// <summary>
    /// Returns null with no instance or an empty ownfightlife; otherwise one new T per entry whose
    /// second element is nonzero, with pets skipped when isHero is true.
    /// </summary>
    public static List<T> GetSelfLiveHeroPlayer<T>(bool isHero) where T : Hero, new()
    {
        List<T> heroPlayerList = new List<T>();
        //-----判断合法性----
        if (staticSelfPoint == null)
        {
            return null;
        }
        if (GuildManager.GetInstance().ownfightlife.Count == 0)
        {
            return null;
        }

        for (int i = 0; i < GuildManager.GetInstance().ownfightlife.Count; i++)
        {

            JsonData jsd = GuildManager.GetInstance().ownfightlife[i];
            int id = (int)jsd[0];

            ItemType type = DataMgr.GetItemType(id);
            T m_data = null;
            bool alldie = (int)jsd[1] == 0 ? false : true;
            if (!alldie)
            {
                continue;
            }
            if (isHero && (type == ItemType.Pet))
            {//想要人，不能要宝宝
                continue;
            }

            m_data = new T();
            m_data.ID = id;
            m_data.islive = true;
            heroPlayerList.Add(m_data);
        }

        return heroPlayerList;

    }

    /// <summary>
    /// On the own side show picks zc_qib; the enemy side inverts it, so a member with "alldie" 0
    /// gets zc_qib on the own side and zc_qia on the enemy side.
    /// </summary>
    void RefreshQiZhi(int i, bool show)
    {
        if (defaultSelfData)
        {
            if (xuanwanArray_self[i] != null)
            {
                GameObject gameObj = Helper.FindObject(xuanwanArray_self[i], "zc_qi");
                SkinnedMeshRenderer smRenderer = gameObj.GetComponent<SkinnedMeshRenderer>();
                smRenderer.material = LoadQiCaiZhiQiu(show);
            }
        }
        else
        {
            if (xuanwanArray_enemy[i] != null)
            {
                GameObject gameObj = Helper.FindObject(xuanwanArray_enemy[i], "zc_qi");
                SkinnedMeshRenderer smRenderer = gameObj.GetComponent<SkinnedMeshRenderer>();
                smRenderer.material = LoadQiCaiZhiQiu(!show);
            }
        }
    }

    /// <summary>
    /// True loads the zc_qib material, false loads zc_qia.
    /// </summary>
    Material LoadQiCaiZhiQiu(bool isBlue)
    {
        if (isBlue)
        {
            return Resources.Load("Scenes/Materials/zc_qib") as Material;
        }
        else
        {
            return Resources.Load("Scenes/Materials/zc_qia") as Material;
        }
    }

    /// <summary>
    /// Always true in a small battle's battle phase; otherwise true only if the local player's uid
    /// is in the own member list.
    /// </summary>
    static public bool SelfInAttackList()
    {
        if(GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
        {
            return true;
        }
        if (staticSelfPoint == null||staticSelfPoint.allData == null)
        {
            return false;
        }
        for(int i = 0; i < staticSelfPoint.selfDataList.Count; i++)
        {
            int uid = (int)staticSelfPoint.selfDataList[i]["uid"];
            if(uid == GameMgr.GamePlayer.UID)
            {
                return true;
            }
        }
        return false;
    }

}
