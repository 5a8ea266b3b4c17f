/*
 * Runs one inspector-configured tutorial step: it decides when to show its UI, shows a chain of
 * follow-up UIs on clicks and saves progress at the end. When the component is enabled, and in
 * Update while checkInit is set until it shows, IsShowTeachUI checks the rules for type against
 * player level, level id, TeachId and local flags. ShowTeach activates teachUI, optionally after
 * delayTime, plays sound, spawns skillEffect, can move the camera and adds the step to the static
 * showUIs. Clicks are routed through static HandleOnClick, which matches the clicked name to
 * currName and, once clickTime has passed, calls CloseTeach to step through teachUIs and
 * contlNames. After the last UI, the end of the step saves TeachId through SendTeachId and may
 * reload the main scene or the level UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

public class Teach : MonoBehaviour
{
	/// <summary>
	/// 1是玩家领养英雄第一次点战斗触发。 2是7级必触发 ；3是玩家等级触发 ；4是第几关触发
	/// </summary>
	public int type; 

	/// <summary>
	/// 教学Id
	/// </summary>
	public int teachId;
	/// <summary>
	/// 玩家等级大于等于时显示
	/// </summary>
	public int playerLv;
    /// <summary>
    /// 玩家等级大于等于时显示
    /// </summary>
    public int playMinLv;
	/// <summary>
	/// 玩家等级小于等于时显示
	/// </summary>
	public int playerMaxLv;
	/// <summary>
	/// 关卡   
	/// </summary>
	public int levelId;
	/// <summary>
	/// 存储ID 当为0时，存为本地ID + 1，否则为要存储的ID
	/// </summary>
	public int savelevelId;
    /// <summary>
    /// 保存到服务端的ID
    /// </summary>
    public int serverLevelId;
	/// <summary>
	/// 自定义约定的接触
	/// </summary>
	public string contlName;
	/// <summary>
	/// 自动打开的第一个教程 
	/// </summary>
	public GameObject teachUI;
	/// <summary>
	/// 点击以后 打开的其他教程列表
	/// </summary>
	public GameObject[] teachUIs;
	/// <summary>
	/// 自定义教程
	/// </summary>
	public string[] contlNames;
	/// <summary>
	/// 自动读语音
	/// </summary>
	public AudioClip sound;

	/// <summary>
	/// 是否改变摄像机视角
	/// </summary>
	public bool rotationCam;
	/// <summary>
	/// 摄像机位置
	/// </summary>
	public Vector3 CamPos;
	/// <summary>
	/// 摄像机角度
	/// </summary>
	public Vector3 CamDegree;

	/// <summary>
	/// 教程完成后显示主界面英雄列表
	/// </summary>
	public bool goMainBagUi;
	/// <summary>
	/// 教程完成后切换回主场景 
	/// </summary>
	public bool goMainScene;
	/// <summary>
	/// 返回关卡列表
	/// </summary>
	public bool closeLevelUi;
    /// <summary>
    /// 当前教程结构名字
    /// </summary>
    public static bool start = false;
	/// <summary>
	/// Name fragment that HandleOnClick looks for in clicked object names; it comes from contlName
	/// at first, then from contlNames.
	/// </summary>
	public string currName;

	string curruiName;
	GameObject currui;
	/// <summary>
	/// 记录显示到那个ui了
	/// </summary>
	int idx;
	/// <summary>
	/// 是否控制blackPopUpTip碰撞器
	/// </summary>
	public string[] boxColliderName;
	List<BoxCollider> boxCollider;
    Vector3 pressMousePos;
    public int levelLimit;
	/// <summary>
	/// 教程延迟时间
	/// </summary>
	public float delayTime;
	public bool checkInit;
    //在战场时使用的特效，对应的hero的id
    public int heroId;
	//加载在战场时使用的特效
	public string skillEffect;
    public bool UpMenu;
    public bool DownMenu;

	/// <summary>
	/// 允许点击的时间
	/// </summary>
	public float clickTime;
	/// <summary>
	/// Set to Time.time plus clickTime in ShowTeach; a step shown at 10 with clickTime 1.5 accepts
	/// clicks from 11.5. CloseTeach does not reset it.
	/// </summary>
	float endTime;

	public int[] checkTuiTu;

	GameObject skillEffectObj;

	/// <summary>
	/// Set once ShowTeach has run; CloseTeach ignores calls before that, and Update stops retrying
	/// after it.
	/// </summary>
	bool init;
	GameObject taskWindow;

	/// <summary>
	/// Steps whose UI is shown now and that HandleOnClick searches.
	/// </summary>
	public static List<Teach> showUIs = new List<Teach>();

	public static bool isShowType3Teach = false;

	/// <summary>
	/// Type 4 shows its step on the PVE route only when this equals levelId.
	/// </summary>
	public static int lastNewLevel = 0;
    // Use this for initialization
    public static void Init()
	{
		// Resets all static state shared by Teach instances.
		start = false;
		showUIs.Clear();
		lastNewLevel = 0;
		isShowType3Teach = false;
    }
	// Use this for initialization
	void Start ()
	{
		IsShowTeachUI(false);
		if (savelevelId == 0)
		{
			// A zero save id means the next id, so teachId 12 saves 13.
			savelevelId = teachId + 1;
		}
    }
	void GetBoxColliderName()
	{
		if (boxCollider != null)
		{
			boxCollider.Clear();
		}

		else
		{
			boxCollider = new List<BoxCollider>();
		}
		BoxCollider box = new BoxCollider();
		for (int i = 0; i < boxColliderName.Length; i++)
		{
			GameObject go = GameObject.Find(boxColliderName[i]);
			if (go != null)
			{
				box = go.GetComponent<BoxCollider>();
				if (box != null)
				{
					boxCollider.Add(box);
				}
			}
		}
      
    }
	void HideTeachUI()
	{
		if (teachUI != null && teachUI.activeSelf)
		{
			teachUI.SetActive(false);
		}
	}

	//根据约定的类型显示界面 
	void IsShowTeachUI(bool temp)
	{
        if (!GameMgr.isInGame)
            return;

		switch (type)
		{
		case 1:
			// Type 1 needs TeachId equal to teachId. A playerLv, levelLimit or playerMaxLv of 0
			// turns that check off.
			if (GameMgr.GamePlayer.TeachId == teachId)
			{
                if (GameMgr.GamePlayer.LV >= playerLv || playerLv == 0)
				{
                    if (levelLimit == 0 || GameMgr.gameData.levelId >= levelLimit)
					{
						if (playerMaxLv == 0 || GameMgr.GamePlayer.LV <= playerMaxLv)
						{
							ShowTeach();
						}
					}
				}
			}
			break;
		case 2:
            // Type 2 shows only on level 7 with a player level of at most 6, and hides itself
            // after 5 seconds.
            if (GameMgr.gameData.levelId == 7 && GameMgr.GamePlayer.LV <= 6)
            {
                ShowTeach();
                StartCoroutine(Hide());
            }
			break;
		case 3:
			if (GameMgr.GamePlayer.LV >= playMinLv && GameMgr.GamePlayer.LV <= playerMaxLv)
			{
				if (levelLimit == 0 || GameMgr.gameData.levelId >= levelLimit)
				{
					// Type 3 shows once per contlName plus teachId ("bag" with 5 gives "bag5"),
					// stored locally. Here playerMaxLv has no 0 exemption, so both level bounds
					// always apply.
					string key = contlName + teachId;
					if (LocalData.getTeachUi(key) == key)
					{
						return;
					}
					ShowTeach();
					LocalData.setTeachUi(key);
					isShowType3Teach = true;
				}
				else
				{
					HideTeachUI();
				}
			}
			else
			{
				HideTeachUI();
			}
			break;
		case 4:
			// Type 4 shows either in a PVE fight on the newly reached level, or outside fights
			// when TeachId equals teachId; either way it saves progress at once.
			if (lastNewLevel == levelId && GameMgr.gameData.levelId == levelId && GameMgr.s_fightType == FightType.PVE)
			{
				ShowTeach();
				SendTeachId();
			}
			else if (GameMgr.gameData.levelId == levelId && GameMgr.s_fightType == FightType.NULL && GameMgr.GamePlayer.TeachId == teachId)
			{
				ShowTeach();
				SendTeachId();
			}
			else
			{
				HideTeachUI();
			}
			break;
		case 5:
			// With heroId set, type 5 needs a BigSkillAnim on this object with the same heroId. It
			// shows once per contlName plus heroId and pauses the fight until CloseTeach turns it
			// back on.
			if (heroId != 0)
			{
				BigSkillAnim big = gameObject.GetComponent<BigSkillAnim>();
				if (big == null)
				{
					return;
				}
				else
				{
					if (big.heroId != heroId)
					{
						return;
					}
				}
			}
			if (GameMgr.GamePlayer.LV >= playMinLv && GameMgr.GamePlayer.LV <= playerMaxLv && GameMgr.gameData.levelId == levelId)
			{
				string key = contlName + heroId;
				if (LocalData.getTeachUi(key) == key)
				{
					return;
				}
				ShowTeach();
				LocalData.setTeachUi(key);
				Fight.Inst.enableFight = false;
			}
			else
			{
				
				HideTeachUI();
			}
			break;
		case 6:
			// Type 6 shows when TeachId is any id in checkTuiTu while no NfMainLevel instance
			// exists.
			foreach (int i in checkTuiTu)
			{
				if (i == GameMgr.GamePlayer.TeachId && NfMainLevel.inst == null)
				{
					ShowTeach();
					break;
				}
			}
			break;
		
		}
	}

	void OnEnable()
	{
		// Update retries the show check only while this task window is absent.
		taskWindow = GameObject.Find("UI Root/TaskWindow(Clone)");
		IsShowTeachUI(true);
	}

	void OnDisable()
	{
		// A type 3 step that is disabled while its UI is still set saves its progress.
		if (type == 3 && currui != null)
		{
			SendTeachId();
		}
    }

	void OnDestroy()
	{
		showUIs.Remove(this);
	}

	void ShowTeach()
	{
		if (teachUI == null)
		{
			return;
		}
		init = true;
		currui = teachUI;
		currName = contlName;
		curruiName = currui.name;
		endTime	= Time.time + clickTime;
		ShowCurrUI();
		// Prevents duplicate entries when a step is shown again.
		if (!showUIs.Exists((o) => { return o == this; }))
		{
			showUIs.Add(this);
		}
		if (rotationCam)
		{
			Camera cam = null;
			// Uses the first camera tagged MainCamera; with none found the camera is left alone.
			foreach (Camera c in Camera.allCameras)
			{
				if (c != null && c.tag == "MainCamera")
				{
					cam = c;
					break;
				}
			}
			if (cam == null)
			{
				return;
			}
			cam.transform.position = CamPos;
			cam.transform.rotation = Quaternion.Euler(CamDegree);
		}
	}

	IEnumerator Hide()
	{
		yield return new WaitForSeconds(5);
		HideTeach();
	}

	void HideTeach()
	{
		if (currui != null)
		{
			currui.SetActive(false);
		}

		// Also deactivates an active object found by the stored UI name.
		GameObject go = GameObject.Find(curruiName);
		if (go != null)
		{
			go.SetActive(false);
		}
		showUIs.Remove(this);
		currui = null;
		if (type == 3)
		{
			isShowType3Teach = false;
		}
	}

	void Update()
	{
		if (checkInit && !init && currui == null && taskWindow == null)
		{
			IsShowTeachUI(false);
		}
		// Each instance writes the static start every frame, so its value comes from whichever
		// instance ran last.
		if (currui == null || !currui.activeSelf)
		{
			start = false;
			return;
		}
		start = true;

        // While the UI is shown, the camera pose is set again every frame so other code cannot
        // move it.
        if (rotationCam && Camera.main != null)
        {
            Camera.main.transform.position = CamPos;
            Camera.main.transform.rotation = Quaternion.Euler(CamDegree);
        }
        if (currui != null && Initialization.inst != null)
        {
            // UpMenu or DownMenu keeps the menu closed while the UI shows; CloseTeach reopens it
            // for UpMenu at the end.
            if (UpMenu)
            {
                Initialization.inst.SetMenuUp(false);
                GameMgr.TeachOpenMainBagUi = true;
            }
            else if (DownMenu)
            {
                Initialization.inst.SetMenuDown(false);
                GameMgr.TeachOpenMainBagUi = true;
            }
        }
	}


	IEnumerator DelayShowUI()
	{
		yield return new WaitForSeconds(delayTime);
		if (currui != null)
		{
			currui.SetActive(true);
		}

		if (skillEffect != string.Empty)
		{
			skillEffectObj = Instantiate(Resources.Load(skillEffect, typeof(GameObject))) as GameObject;
		}
	}

    /// <summary>
    /// idx walks teachUIs, and contlNames must be at least as long. With two follow-ups, clicks
    /// show teachUIs[0], then teachUIs[1], and the third click finishes the step.
    /// </summary>
    void CloseTeach()
    {
		if (!init)
		{
			return;
		}
        HideTeach();
        if (teachUIs.Length > idx)
        {
            currui = teachUIs[idx];
            currName = contlNames[idx];
            ShowCurrUI();
			if (!showUIs.Exists((o) => { return o == this; }))
			{
				showUIs.Add(this);
			}
			idx++;
		}
        else
        {
			// At the end, types 1, 3 and 4 save progress; type 5 resumes the fight and removes its
			// effect.
			if (type == 1 || type == 3 || type == 4)
			{
				SendTeachId();
			}
			else if (type == 5)
			{
				Fight.Inst.enableFight = true;
				if (skillEffectObj != null)
				{
					Destroy(skillEffectObj);
				}
			}
            if (goMainScene)
            {
				if (type == 3)
				{
					GameMgr.EveryDayOpenUi = OpenUI.None;
					TalsaRiaMgr.DestoryAllWindow();
				}
				// Outside "zhucheng" the scene is loaded through Loading, while inside it
				// GameMgr.LoadLevel is used.
				if (UnityEngine.Application.loadedLevelName != "zhucheng")
				{
					Loading.LoadLevel("zhucheng");
				}
				else
				{
					GameMgr.LoadLevel("zhucheng");
				}
                if (goMainBagUi)
                {
                    GameMgr.TeachOpenMainBagUi = true;
				}
				else
                {
                    GameMgr.s_fightType = FightType.NULL;
                }
            }
            if (closeLevelUi)
            {
                GameMgr.LoadLevel(UiFormation.loadedLevelName);
            }
            if (UpMenu && Initialization.inst != null)
            {
                Initialization.inst.SetMenuUp();
            }
            Debug.Log("当前TeachID:"+GameMgr.GamePlayer.TeachId);
        }
    }

	/// <summary>
	/// Set by the first save so a step saves at most once per instance.
	/// </summary>
	bool save;
	void SendTeachId()
	{
		//只显示一次教学时为避免连续操作 存储
		if (save)
		{
			return;
		}
		// When teachId is 0 or playerLv or savelevelId is 999, nothing is saved, except for type
		// 4.
		if (teachId == 0 || playerLv == 999 || savelevelId == 999)
		{
			if (type != 4)
			{
                return;
			}
        }
        // Saves the next id locally before the optional server call.
        GameMgr.GamePlayer.TeachId = savelevelId == 0 ? teachId + 1 : savelevelId;
        save = true;
        // Only a nonzero serverLevelId reaches the server. When it equals the config's
        // TotalTeachEndId, a tutorial-completion event is also sent to AppsFlyer.
        if (serverLevelId != 0)
        {
            JsonData json_send = new JsonData();
            json_send["uid"] = GameMgr.GamePlayer.UID;
            json_send["teachid"] = serverLevelId;
            Message.SendAsyn("saveteachid", json_send, Onsaveteachid);
            if (DataMgr.Config.ContainsKey("TotalTeachEndId"))
            {
                int TotalTeachEndId = (int)DataMgr.Config["TotalTeachEndId"];
                if(TotalTeachEndId == serverLevelId)
                {
                    Dictionary<string, string> eventValues = new Dictionary<string, string>();
                    eventValues.Add("af_success", "success");
                    AppsFlyer.trackRichEvent("af_tutorial_completion ", eventValues);
                }
            }
        }
	}

	void ShowCurrUI()
	{
		// A positive delayTime shows the UI from a coroutine; otherwise it shows at once with
		// sound and effect.
		if (delayTime > 0)
		{
			StartCoroutine(DelayShowUI());
		}
		else
		{
			_ShowCurrUI();
		}
	}

	void _ShowCurrUI()
	{
		currui.SetActive(true);
		if (sound != null)
        {
			NGUITools.PlaySound(sound);
		}

		if (skillEffect != string.Empty)
		{
			// The effect path picks the loader: paths with "Effects" or "Characters" go through
			// DataMgr, any other path goes through Resources.Load.
			if (skillEffect.Contains("Effects"))
			{
				skillEffectObj = DataMgr.InstantiateEffect(skillEffect);
			}
			else if (skillEffect.Contains("Characters"))
			{
				skillEffectObj = DataMgr.InstantiateCharacter(skillEffect);
			}
			else
				skillEffectObj = Instantiate(Resources.Load(skillEffect, typeof(GameObject))) as GameObject;
		}
	}

	void Onsaveteachid(JsonData jsd)
    {
    }


	/// <summary>
	/// Substring match: currName "btn" also matches "btn_ok". Only the first ready match is closed,
	/// and the loop returns at once because CloseTeach changes showUIs.
	/// </summary>
	public static void HandleOnClick(GameObject obj)
	{
		foreach (var item in showUIs)
		{
			if(obj.name.Contains(item.currName) && item.endTime <= Time.time)
			{
				item.CloseTeach();
				return;
			}
		}
	}
}
