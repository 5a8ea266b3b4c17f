/*
 * Drives a seven-day event window built from one "sevendayinfo" server reply. Create, and OnEnable
 * when the panel is shown again, send that request and parse the reply into per-day task
 * dictionaries, per-day free, chongzhi and buy states, one hero-reward state and two countdowns.
 * RefreshUi then tints the day buttons, sets the indicator objects, picks a day on the next frame
 * and starts a one-second timer. Picking a day and tab fills gridView with SevenDayCellScript
 * cells, each bound to a TaskRunInfo. The cell handlers send claim or buy requests and, on
 * success, set the entry to unshow and recompute the indicators; a 3D model preview is shown for
 * some day-1-tab items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

public class SvenDayPanelScript : MonoBehaviour {

	/// <summary>
	/// Holds one server entry's id, text and state; the state setter keeps SortedList in step so
	/// the grid sort can read it.
	/// </summary>
	public class TaskRunInfo
	{
		public int id;
		public string items;
		private runState selfState;
		/// <summary>
		/// Sort key read by the grid comparator built in Awake: getreward 0, weichongzhi 1,
		/// saleDone 2, unshow 3, so claimable cells come first. It keeps its previous value (0 when
		/// new) if the state is outside these four.
		/// </summary>
		public int SortedList;
		public TaskRunInfo()
		{
		}
		
		public void Log(int day)
		{
			Debug.Log ("day =" + day + " id = " + id + " items = " + items + " selfState = " + selfState);;
		}
		
		public runState state
		{
			get{
				return selfState;
			}
			
			// Setting any state recomputes SortedList, so code that changes state must go through
			// this property for the grid order to follow.
			set{
				selfState = value;
				if(selfState == runState.getreward)
				{
					SortedList = 0;
				}
				else if(selfState == runState.weichongzhi)
				{
					SortedList = 1;
				}
				else if(selfState == runState.saleDone)
				{
					SortedList = 2;
				}
				else if(selfState == runState.unshow)
				{
					SortedList = 3;
				}
			}
		}
		
		
		/// <summary>
		/// Reads "id", "times" into items, and an integer "state" cast to runState. The cast does
		/// not check the range, so a server value outside 0–3 gives a runState with no name and
		/// leaves SortedList unchanged.
		/// </summary>
		public void ParseJson(JsonData info)
		{
			id = (int)info["id"];
			items = (string)info["times"];
			state = (runState)(int)info["state"];
		}
	}
	
	/// <summary>
	/// The integer values match the server's state numbers, which are cast straight to this enum
	/// throughout the file.
	/// </summary>
	public enum runState
	{
		weichongzhi = 0,
		getreward = 1,
		unshow = 2,
		saleDone = 3,
	}
	
	public Color sevenDaySelectBtnColor;
	public UILabel lbl_taskclosetime;
	public UILabel lbl_rewardclosetime;
	/// <summary>
	/// One object per day, index day-1, shown or hidden by CheckDayHongDian and CheckTabHongDian.
	/// </summary>
	public GameObject[] sevenDayHongDian;
	/// <summary>
	/// Four objects, one per tab, indexed like tabBtns; set by CheckTabHongDian.
	/// </summary>
	public GameObject[] tableHongDian;
	/// <summary>
	/// One object per day; Select activates only the one at index select-1.
	/// </summary>
	public GameObject[] selects;
	public UIButton closeBtn;
	public UIButton tab_1Btn;
	public UIButton tab_2Btn;
	public UIButton tab_3Btn;
	public UIButton tab_4Btn;
	public UIScrollView scrollView;
	public UIGrid gridView;
	
	public UIProgressBar viewBar;
	
	public UIButton day1Btn;
	public UIButton day2Btn;
	public UIButton day3Btn;
	public UIButton day4Btn;
	public UIButton day5Btn;
	public UIButton day6Btn;
	public UIButton day7Btn;
	
	
	/// <summary>
	/// Filled in Awake in day order, so index i is the button for day i+1.
	/// </summary>
	private UIButton[] arrayBtns = new UIButton[7];
	private UIButton[] tabBtns = new UIButton[4];
	
	/// <summary>
	/// Seven dictionaries, index day-1, each keyed by task id; rebuilt on every reply.
	/// </summary>
	private Dictionary<int, TaskRunInfo>[] taskRunInfo;
	/// <summary>
	/// The next three dictionaries are keyed by day number 1 to 7, not day-1, and are read with
	/// select directly.
	/// </summary>
	private Dictionary<int, TaskRunInfo> getfreeRewardRunInfo;
	private Dictionary<int, TaskRunInfo> getChongZhiRunInfo;
	private Dictionary<int, TaskRunInfo> getBuyItemRunInfo;
	private TaskRunInfo getHeroRunInfo;
	
	/// <summary>
	/// Seconds left, counted down by one on each RefreshTime call.
	/// </summary>
	private double taskclosetime;
	private double rewardclosetime;
	
	/// <summary>
	/// False until Start runs, so the OnEnable that fires during the window's creation skips the
	/// request Create has already made; later re-enables, such as after HandleTaskTouchGoBtn hides
	/// the panel, fetch fresh data.
	/// </summary>
	private bool needRefresh;
	
	/// <summary>
	/// Replaces all task data: reply element i becomes day i+1's dictionary. A reply with more than
	/// seven days overruns the array, and a duplicate task id within a day throws from
	/// Dictionary.Add.
	/// </summary>
	private void ParseJson2RunList(JsonData jsd)
	{
		taskRunInfo = new Dictionary<int, TaskRunInfo>[7];
		for (int i = 0; i < jsd.Count; i++) {
			JsonData day = jsd[i];
			taskRunInfo[i] = new Dictionary<int, TaskRunInfo>();
			for (int j = 0; j < day.Count; j++) {
				JsonData taskJsonData = day[j];
				TaskRunInfo taskInfo = new TaskRunInfo();
				taskInfo.ParseJson(taskJsonData);
				taskRunInfo[i].Add(taskInfo.id, taskInfo);
			}			
		}
	}
	
	
	/// <summary>
	/// Each array is positional: element i describes day i+1, so keys start at 1. Example:
	/// sevenlogin [1,0] gives day 1 getreward and day 2 weichongzhi.
	/// </summary>
	private void ParseInfo(JsonData jsd)
	{
		//加入已领取的状态
		JsonData sevenLogin = jsd["sevenlogin"];
		getfreeRewardRunInfo = new Dictionary<int, TaskRunInfo>();
		for (int i = 0; i < sevenLogin.Count; i++) {
			TaskRunInfo taskInfo = new TaskRunInfo();
			taskInfo.state = (runState)(int)sevenLogin[i];
			getfreeRewardRunInfo.Add(i+1, taskInfo);
		}
		
		
		JsonData buycrystal = jsd["buycrystal"];
		getChongZhiRunInfo = new Dictionary<int, TaskRunInfo>();
		for (int i = 0; i < buycrystal.Count; i++) {
			TaskRunInfo taskInfo = new TaskRunInfo();
			taskInfo.state = (runState)(int)buycrystal[i];
			getChongZhiRunInfo.Add(i+1, taskInfo);
		}
		
		JsonData buyitem = jsd["buyitem"];
		getBuyItemRunInfo = new Dictionary<int, TaskRunInfo>();
		// Each buyitem entry is a pair [id, state]; the id also fills the label text together with
		// the limit of day i+1's promotion data.
		for (int i = 0; i < buyitem.Count; i++) {
			TaskRunInfo taskInfo = new TaskRunInfo();
			taskInfo.id = (int)buyitem[i][0];
			taskInfo.items = string.Format(DataMgr.GetString(-2176), (int)buyitem[i][0], DataMgr.promotionDataList[i+1].limit);
			taskInfo.state = (runState)(int)buyitem[i][1];
			getBuyItemRunInfo.Add(i+1, taskInfo);
		}
		
		getHeroRunInfo = new TaskRunInfo();
		// There is a single hero reward state, not one per day; clickTab_1 only uses it on day 7.
		getHeroRunInfo.state = (runState)(int)jsd["heroreward"];
	}
	
	/// <summary>
	/// Opens the window only when the reply's error is 0, then fills the new instance. Start, which
	/// calls RefreshUi, runs later than this callback, so the UI is built from data parsed here. A
	/// non-zero error shows the matching text and no window is made.
	/// </summary>
	public static void Create()
	{
		JsonData jsd = Helper.GetNewJsonWithPlayerId();
		Message.Send("sevendayinfo", jsd,(json)=>{
			int error = (int)json["error"];
			if(error == 0)
			{
				SvenDayPanelScript sds = TalsaRiaMgr.CreateWindow<SvenDayPanelScript>("UIs/task/GiftBag/SevenDayPanel");
				sds.ParseJson2RunList(json["seventask"]);
				sds.ParseInfo(json);
				sds.taskclosetime = (double)json["taskclosetime"];
				sds.rewardclosetime = (double)json["rewardclosetime"];
				GameMgr.GamePlayer.openserverday = (int)json["openserverday"];
			}
			else
			{
				Dialog.ShowBox(DataMgr.GetString(error));
			}
		});
	}
	
	/// <summary>
	/// Tabs 2 and 3 are labelled from the same DataMgr lookup, with the false flag for tab 3,
	/// matching the lists clickTab_2 and clickTab_3 load.
	/// </summary>
	private void SetTableName()
	{
		string fs = DataMgr.GetDayDataFitstNameBayDay(select);
		string bs = DataMgr.GetDayDataFitstNameBayDay(select, false);
		tab_2Btn.GetComponentInChildren<UILabel>().text = fs;
		tab_3Btn.GetComponentInChildren<UILabel>().text = bs;
	}
	
	private void OnTouchBtnDay1()
	{
		select = 1;
		Select(select);
	}
	
	private void OnTouchBtnDay2()
	{
		select = 2;
		Select(select);
	}
	
	private void OnTouchBtnDay3()
	{
		select = 3;
		Select(select);
	}
	
	private void OnTouchBtnDay4()
	{
		select = 4;
		Select(select);
	}
	
	private void OnTouchBtnDay5()
	{
		select = 5;
		Select(select);
	}
	
	private void OnTouchBtnDay6()
	{
		select = 6;
		Select(select);
	}
	
	private void OnTouchBtnDay7()
	{
		select = 7;
		Select(select);
	}
	
	/// <summary>
	/// Selected day, 1 to 7; stays 0 until a day is picked, which clickTab_1 checks for.
	/// </summary>
	private int select; 
	
	/// <summary>
	/// Refreshes the tab indicators, day button sprites and tab names for the day, then re-clicks
	/// the current tab (tab 1 on first use) so the grid shows the new day. The last call always
	/// clicks tab_1Btn's UiTabLabel after that.
	/// </summary>
	private void Select(int select)
	{
		CheckTabHongDian(select);
		
		SetAllBtnBackGroupSelfRed(select-1);
		
		SetTableName();
		//UI控制
		if(currentTableBtn == null)
			tab_1Btn.gameObject.GetComponent<UiTabLabel>().OnClick();
		else
			currentTableBtn.gameObject.GetComponent<UiTabLabel>().OnClick();
		
		for(int i=0; i<selects.Length; ++i)
		{
			selects[i].SetActive((i == (select-1)));
		}
		
		
		tabBtns[0].gameObject.GetComponent<UiTabLabel>().OnClick();
	}
	
	/// <summary>
	/// DestroyImmediate, not Destroy, so the old cells are gone before new ones are added and
	/// before Reposition lays out the grid.
	/// </summary>
	private void ClearAllGridChildGameObject()
	{
		List<Transform> childs = gridView.GetChildList();
		foreach(var item in childs)
		{
			DestroyImmediate(item.gameObject);
		}
	}
	
	/// <summary>
	/// Writes the SortedList of each grid cell in child order to the log.
	/// </summary>
	private void PrintSort()
	{
		string info = "PrintSort ";
		foreach(var item in gridView.GetChildList())
		{
			info += "index = " + item.gameObject.GetComponent<SevenDayCellScript>().runScript.SortedList + " ";
		}
		Debug.Log(info);
	}
	
	private void clickTab_1()
	{
		// Guards the period before any day is picked, when select is still 0.
		if(select == 0) return;
		PromotionData promotionData = DataMgr.promotionDataList[select];
		// Only in the weichongzhi state is a preview shown: the first Hero or Pet item in the
		// promotion's item list (each entry's element 0 is an item id) gets a 3D model, and with
		// none the preview is hidden.
		if(getfreeRewardRunInfo[select].state == runState.weichongzhi)
		{
			Set3dInfoShow(true);
			int heroId = DataMgr.invalidValue;
			JsonData itemListJson = JsonMapper.ToObject(promotionData.item);
			for (int i = 0; i < itemListJson.Count; i++) {
				int id = (int)itemListJson[i][0];
				ItemType type = DataMgr.GetItemType(id);
				if (type == ItemType.Hero || type == ItemType.Pet) {
					heroId = id;
					break;
				}
			}
			if (heroId != DataMgr.invalidValue) {
				Refresh3dInfo(heroId);
			} else {
				Set3dInfoShow(false);
			}
		}
		else
		{
			Set3dInfoShow(false);
			DestroyModel();
        }
		
		ClearAllGridChildGameObject();
		SetTableBtnBackImage(0);
		// Every tab-1 view has a free-reward cell and a chongzhi cell; the subscriptions route
		// their buttons to the matching handlers.
		SevenDayCellScript.CreateGetRewardCell(gridView.gameObject, promotionData, getfreeRewardRunInfo[select]).touchGobtnEvent += HandleFreeGetTouchGoBtn;
		SevenDayCellScript.CreateChongZhiCell(gridView.gameObject, promotionData, getChongZhiRunInfo[select]).touchGobtnEvent += HandleChongZhiTouchGoBtn;
		
		// Day 7 alone adds the hero-selection cell, and only when its Hero JSON is a non-empty
		// array.
		if(select == 7)
		{
			if(promotionData.Hero != null)
			{
				JsonData jd = JsonMapper.ToObject(promotionData.Hero);
				if(jd != null && jd.Count != 0)
					SevenDayCellScript.CreateHeroCell(gridView.gameObject, promotionData, getHeroRunInfo).touchGobtnEvent += HandleSelectHeroTouchGoBtn;
			}
		}
		// Reposition lays out now and repositionNow asks for another pass, so the custom sort also
		// applies once the new cells are set up.
		gridView.Reposition();
		gridView.repositionNow = true;
		scrollView.ResetPosition();
	}
	
	private void clickTab_2()
	{
		Set3dInfoShow(false);
        ClearAllGridChildGameObject();
		List<SevendayData> datas = DataMgr.GetDayDataBayDay(select);
		
		SetTableBtnBackImage(1);
		
		foreach(var item in datas)
		{
			Dictionary<int, TaskRunInfo> trs = taskRunInfo[select-1];
			// When a configured task has no server entry, the log lists the keys the day does
			// have; the trs[item.id] lookup below then throws KeyNotFoundException.
			if(!trs.ContainsKey(item.id))
			{
				Debug.Log("find " + item.id);
				string str = string.Empty;
				foreach(var t in trs)
				{
					str += "Id = " + t.Key + "\n";
				}
				Debug.Log(str);
			}
			
			
			SevenDayCellScript.CreateTaskCell(gridView.gameObject, item, trs[item.id], select).touchGobtnEvent += HandleTaskTouchGoBtn;
		}
		
		gridView.Reposition();
		gridView.repositionNow = true;
		scrollView.ResetPosition();
	}
	
	private void clickTab_3()
	{
		Set3dInfoShow(false);
        ClearAllGridChildGameObject();
		// Same as tab 2 but with the list loaded with the false flag.
		List<SevendayData> datas = DataMgr.GetDayDataBayDay(select, false);
		
		foreach(var item in datas)
		{
			Dictionary<int, TaskRunInfo> trs = taskRunInfo[select-1];
			if(!trs.ContainsKey(item.id))
			{
				Debug.Log("find " + item.id);
				string str = string.Empty;
				foreach(var t in trs)
				{
					str += "Id = " + t.Key + "\n";
				}
				Debug.Log(str);
			}
			
			SevenDayCellScript.CreateTaskCell(gridView.gameObject, item, trs[item.id], select).touchGobtnEvent += HandleTaskTouchGoBtn;
		}
		SetTableBtnBackImage(2);
		
		gridView.Reposition();
		gridView.repositionNow = true;
		scrollView.ResetPosition();
	}
	
	private void clickTab_4()
	{
		Set3dInfoShow(false);
        ClearAllGridChildGameObject();
        PromotionData promotionData = DataMgr.promotionDataList[select];
		// One buy cell per day, bound to that day's entry in getBuyItemRunInfo.
		SevenDayCellScript.CreateBuyCell(gridView.gameObject, promotionData, getBuyItemRunInfo[select]).touchGobtnEvent += HandleTouchHalfBuyBtn;
		SetTableBtnBackImage(3);
		gridView.Reposition();
		gridView.repositionNow = true;
		scrollView.ResetPosition();
	}
	
	/// <summary>
	/// 处理切换tab
	/// </summary>
	/// <param name="btn">Button.</param>
	public void OnTabChanged(UIButton btn)
	{
		if(btn == tab_1Btn)
		{
			clickTab_1();
		}
		else if(btn == tab_2Btn)
		{
			clickTab_2();
		}
		else if(btn == tab_3Btn)
		{
			clickTab_3();
		}
		else if(btn == tab_4Btn)
		{
			clickTab_4();
		}
		
		// Remembered so Select can show the same tab again when the day changes.
		currentTableBtn = btn;
	}
	
	/// <summary>
	/// The 3D model now on screen, or null; owned by DestroyModel.
	/// </summary>
	private GameObject hero;
	
	
	
	/// <summary>
	/// Resets every day button to one sprite and gives day 7 the inspector colour; RefreshUi uses
	/// this once openserverday is over 6.
	/// </summary>
	private void SetAllBtnBackGroup()
	{
		foreach(var item in arrayBtns)
		{
			Helper.SetButtonBackGropuImageName(item, "an2_a");
		}
		Helper.SetButtonBackGropuImageColor(day7Btn, sevenDaySelectBtnColor);
	}
	
	/// <summary>
	/// Gives the button at index (day-1) a different sprite from the others and puts day 7's colour
	/// back to white.
	/// </summary>
	private void SetAllBtnBackGroupSelfRed(int index)
	{
		int i=0;
		foreach(var item in arrayBtns)
		{
			if(i == index)
			{
				Helper.SetButtonBackGropuImageName(item, "an5");
			}
			else
			{
				Helper.SetButtonBackGropuImageName(item, "an2_a");
			}
			++i;
		}
		Helper.SetButtonBackGropuImageColor(day7Btn, Color.white);
	}
	
	/// <summary>
	/// Clears the shared UI dictionary and EveryDayOpenUi that HandleTaskTouchGoBtn may have set,
	/// so nothing keeps pointing at this destroyed panel.
	/// </summary>
	void OnDestroy()
	{
		GameMgr.GameObjectUIDic.Clear();
		GameMgr.EveryDayOpenUi = OpenUI.None;
		Tip.Close();
	
		DestroyModel();
	}
	
	/// <summary>
	/// Same request and parsing as Create, on the existing instance, followed by a full RefreshUi.
	/// </summary>
	private void OnEnable()
	{
		if(!needRefresh)return;
		JsonData jsd = Helper.GetNewJsonWithPlayerId();
		Message.Send("sevendayinfo", jsd,(json)=>{
			int error = (int)json["error"];
			if(error == 0)
			{
				ParseJson2RunList(json["seventask"]);
				ParseInfo(json);
				taskclosetime = (double)json["taskclosetime"];
				rewardclosetime = (double)json["rewardclosetime"];
				GameMgr.GamePlayer.openserverday = (int)json["openserverday"];
				RefreshUi();
			}
			else
			{
				Dialog.ShowBox(DataMgr.GetString(error));
			}
		});
	}
	
	/// <summary>
	/// Builds the button arrays before OnEnable or Start use them, hides every indicator and
	/// installs the grid comparator.
	/// </summary>
	private void Awake()
	{
		arrayBtns[0] = day1Btn;
		arrayBtns[1] = day2Btn;
		arrayBtns[2] = day3Btn;
		arrayBtns[3] = day4Btn;
		arrayBtns[4] = day5Btn;
		arrayBtns[5] = day6Btn;
		arrayBtns[6] = day7Btn;
		
		tabBtns[0] = tab_1Btn;
		tabBtns[1] = tab_2Btn;
		tabBtns[2] = tab_3Btn;
		tabBtns[3] = tab_4Btn;
		
		foreach(var item in sevenDayHongDian)
		{
			item.SetActive(false);
		}
		
		foreach(var item in tableHongDian)
		{
			item.SetActive(false);
		}
		
		
		
		gridView.sorting = UIGrid.Sorting.Custom;
		// Lower SortedList goes first. On equal keys, when both cells have data, each branch
		// compares data.id the same way, so order is by ascending id whatever OpenSystemType is.
		// Example: keys 0 and 1 give -2; equal keys with ids 105 and 103 give 1. Cells without
		// data, such as the day-1-tab cells, tie at 0.
		gridView.onCustomSort = delegate(Transform x, Transform y) 
		{
			SevenDayCellScript xx = x.gameObject.GetComponent<SevenDayCellScript>();
			SevenDayCellScript yy = y.gameObject.GetComponent<SevenDayCellScript>();
			
			if(xx == yy) return 0;
			if(xx.runScript.SortedList < yy.runScript.SortedList)
			{
				return -2;
			}		
			else if(xx.runScript.SortedList > yy.runScript.SortedList)
			{
				return 2;
			}			
			else
			{
				if(xx.data != null && yy.data != null)
				{
					if(xx.data.OpenSystemType == yy.data.OpenSystemType)
					{
						if(xx.data.id < yy.data.id)
						{
							return -1;
						}
						else if(xx.data.id > yy.data.id)
						{
							return 1;
						}
							
					}
					else
					{
						if(xx.data.OpenSystemType < yy.data.OpenSystemType)
						{
							if(xx.data.id < yy.data.id)
							{
								return -1;
							}
							else if(xx.data.id > yy.data.id)
							{
								return 1;
							}
						}
						else
						{
							if(xx.data.OpenSystemType > yy.data.OpenSystemType)
							{
								if(xx.data.id < yy.data.id)
								{
									return -1;
								}
								else if(xx.data.id > yy.data.id)
								{
									return 1;
								}
							}
						}
					}
					
					
				}
			}
			
			return 0;
		};
		
	}
	
	/// <summary>
	/// Only opened days are checked: with openserverday 3 and seven objects, days 1 to 3 are
	/// evaluated and days 4 to 7 stay hidden. A day is marked when any of its tasks, or its free,
	/// chongzhi or buy entry, is getreward.
	/// </summary>
	private void CheckDayHongDian()
	{
		foreach(var item in sevenDayHongDian)
		{
			item.SetActive(false);
		}
		
		int max = Math.Min(sevenDayHongDian.Length,GameMgr.GamePlayer.openserverday);
		for(int i=1; i<= max; ++i)
		{
			bool isNeedHongDian = false;
			Dictionary<int, TaskRunInfo> dics = taskRunInfo[i-1];
			foreach(var item in dics.Values)
			{
				if(item.state == runState.getreward)
				{
					isNeedHongDian = true;
					break;
				}
			}
			
			if(!isNeedHongDian)
			{
				isNeedHongDian = getfreeRewardRunInfo[i].state == runState.getreward;
			}
			
			if(!isNeedHongDian)
			{
				isNeedHongDian = getChongZhiRunInfo[i].state == runState.getreward;
			}
			
			if(!isNeedHongDian)
			{
				isNeedHongDian = getBuyItemRunInfo[i].state == runState.getreward;
			}
			
			sevenDayHongDian[i-1].SetActive(isNeedHongDian);
		}
		
	}
	
	/// <summary>
	/// Unlike CheckDayHongDian this only turns the day's indicator on, never off. A claimable task
	/// picks tab 1 or tab 2's indicator by its id minus day*100: on day 3, id 305 gives 5, below
	/// 50, so index 1; id 352 gives 52, so index 2.
	/// </summary>
	private void CheckTabHongDian(int iDay)
	{
		foreach(var item in tableHongDian)
		{
			item.SetActive(false);
		}
		Dictionary<int, TaskRunInfo> dics = taskRunInfo[iDay-1];
		foreach(var item in dics.Values)
		{
			if(item.state == runState.getreward)
			{
				sevenDayHongDian[iDay-1].SetActive(true);
				int id = item.id - iDay * 100;
				if( id < 50)
				{
					tableHongDian[1].SetActive(true);
				}
				else
				{
					tableHongDian[2].SetActive(true);
				}
			}
		}
		
		tableHongDian[0].SetActive(getChongZhiRunInfo[iDay].state == runState.getreward || getfreeRewardRunInfo[iDay].state == runState.getreward);
				
		tableHongDian[3].SetActive(getBuyItemRunInfo[iDay].state == runState.getreward);
	}
	
	private void RefreshUi()
	{
		int openDay = GameMgr.GamePlayer.openserverday;
		if(openDay > 0)
		{
			// Example: openserverday 6 gives (6-3)/3 = 1, and 4 gives about 0.33.
			viewBar.value = (openDay - 3) / 3f;
		}
		else
		{
			viewBar.value = 0;
		}
		//刷新是否开启
		for(int i=0; i<arrayBtns.Length; ++i)
		{
			UIButton btn = arrayBtns[i].GetComponent<UIButton>();
			// Days after openserverday are tinted black for normal, hover and pressed colours;
			// this is tint only, their click handlers stay attached.
			if(i+1 > GameMgr.GamePlayer.openserverday)
			{
				arrayBtns[i].GetComponent<UISprite>().color = Color.black;
				btn.hover = Color.black;
				btn.pressed = Color.black;
			}
			else
			{
				arrayBtns[i].GetComponent<UISprite>().color = Color.white;
				btn.hover = Color.white;
				btn.pressed = Color.white;
			}
		}
		
		CheckDayHongDian();
		if(GameMgr.GamePlayer.openserverday > 6)
		{
			SetAllBtnBackGroup();
		}
		
		// Deferred a frame, then opens the day equal to openserverday; 0 or anything over 6 falls
		// to the default and opens day 7.
		Helper.NextFrameExecute(this, ()=>{
			switch (GameMgr.GamePlayer.openserverday)
			{
				case 1:OnTouchBtnDay1();
					break;
				case 2:OnTouchBtnDay2();
					break;
				case 3:OnTouchBtnDay3();
					break;
	            case 4:OnTouchBtnDay4();
		            break;
	            case 5:OnTouchBtnDay5();
		            break;
	            case 6:OnTouchBtnDay6();
		            break;
	            default:OnTouchBtnDay7();
					break;
			}
		});
	
		// Cancelling first keeps a single repeating timer when RefreshUi runs again from OnEnable.
		CancelInvoke("RefreshTime");
		InvokeRepeating("RefreshTime", 0, 1);
	}
	
	private void Close()
	{
		Destroy(gameObject);
	}
	
	// Use this for initialization
	void Start () 
	{
		EventDelegate.Add(closeBtn.onClick, Close);
		EventDelegate.Add(day1Btn.onClick, OnTouchBtnDay1);
		EventDelegate.Add(day2Btn.onClick, OnTouchBtnDay2);
		EventDelegate.Add(day3Btn.onClick, OnTouchBtnDay3);
		EventDelegate.Add(day4Btn.onClick, OnTouchBtnDay4);
		EventDelegate.Add(day5Btn.onClick, OnTouchBtnDay5);
		EventDelegate.Add(day6Btn.onClick, OnTouchBtnDay6);
		EventDelegate.Add(day7Btn.onClick, OnTouchBtnDay7);
        	
		EventDelegate.Add(modelBtn.onClick, OnClickModel);
		
		// The camera is found by its hierarchy path and later used by Update to raycast the model
		// drag.
		m_camera = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
		needRefresh = true; 
		RefreshUi();
	}
	
	/// <summary>
	/// weichongzhi opens the system named by the cell's OpenSystemType, records this panel in the
	/// shared dictionary and hides it, so OnEnable refetches when it is shown again. unshow shows
	/// text 247. getreward claims the task by id; on success the cell becomes unshow, which moves
	/// it to the end of the next sort.
	/// </summary>
	private void HandleTaskTouchGoBtn(SevenDayCellScript script)
	{
		if(script.runScript.state == runState.weichongzhi)
		{
			if(script.data != null){
				GameMgr.EveryDayOpenUi = (OpenUI)(script.data.OpenSystemType);
				//记录到基础界面由UiextraScript关闭
				if(!GameMgr.GameObjectUIDic.ContainsKey(GameMgr.EveryDayOpenUi))
				{
					GameMgr.GameObjectUIDic.Add(GameMgr.EveryDayOpenUi, gameObject);
				}
				Helper.OpenSystem(GameMgr.EveryDayOpenUi);
				gameObject.SetActive(false);
			}
		}
		else if(script.runScript.state == runState.unshow)
		{
			Dialog.ShowBox(247);
		}
		else if(script.runScript.state == runState.getreward)
		{
			JsonData jd = Helper.GetNewJsonWithPlayerId();
			jd["taskid"] = script.runScript.id;
			// Read before the request so the reward window is given this panel's depth.
			int depth = GetComponent<UIPanel>().depth;
			Message.Send("sevendayreward", jd,(jsd)=>{
				int error = (int)jsd["error"];
                if (error == 0) {
                    script.runScript.state = runState.unshow;
                    script.RefreshTaskBtn();
                    
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                    GameMgr.GamePlayer.UpdatePlayerBags(jsd);
                    
                    List<ItemReward> items = DataMgr.GetRewardDataFromJsonGetVersion(jsd, false);
                    SevendayData data = DataMgr.sevendayDataList[script.runScript.id];
                    Helper.CheckRewardItemCallOHero(items, null, false);
                    // Go2JiTan runs only after the reward window's callback, and only acts when
                    // the reply has "usereward".
                    TalsaRiaIsGetTaskRewardScript.CreateRewardSetNorTile(items, data.name, depth).callback += (TalsaRiaIsGetTaskRewardScript.Parameter p) => {
                        p.Invoke();
                        Go2JiTan(jsd);
                    };

                    gridView.repositionNow = true;
                    CheckDayHongDian();
                    CheckTabHongDian(select);

                    Helper.StatisticsScriptList(items, StatisticsScript.GetMoneyType.sevenDay, StatisticsScript.GetCrystalType.sevenDay);

                } else {
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
		}
	}
	
	/// <summary>
	/// Claims the free reward of the selected day with "getsevenreward"; the other states only show
	/// a text.
	/// </summary>
	private void HandleFreeGetTouchGoBtn(SevenDayCellScript script)
	{
		if(script.runScript.state == runState.weichongzhi)
		{
			Dialog.ShowBox(246);
		}
		else if(script.runScript.state == runState.unshow)
		{
			Dialog.ShowBox(247);
		}
		else if(script.runScript.state == runState.getreward)
		{
			JsonData jd = Helper.GetNewJsonWithPlayerId();
			jd["day"] = select;
			int depth = GetComponent<UIPanel>().depth;
			Message.Send("getsevenreward", jd,(jsd)=>{
				int error = (int)jsd["error"];
                if (error == 0) {
                    script.runScript.state = runState.unshow;
                    script.RefreshFreeGetBtn();
                    
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                    GameMgr.GamePlayer.UpdatePlayerBags(jsd);
                    
                    List<ItemReward> items = DataMgr.GetRewardDataFromJsonGetVersion(jsd, false);
                    Helper.CheckRewardItemCallOHero(items, null, false);
                    TalsaRiaIsGetTaskRewardScript.CreateRewardSetNorTile(items, DataMgr.GetString(5258), depth).callback += (TalsaRiaIsGetTaskRewardScript.Parameter p) => {
                        p.Invoke();
                        Go2JiTan(jsd);
                    };

                    gridView.repositionNow = true;
                    CheckDayHongDian();
                    CheckTabHongDian(select);

                    Helper.StatisticsScriptList(items, StatisticsScript.GetMoneyType.sevenDay, StatisticsScript.GetCrystalType.sevenDay);

                } else {
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
		}
	}
	
	/// <summary>
	/// Returns null when the day's Hero JSON is null or empty, else one ItemReward with count 1 per
	/// id in that array, in array order.
	/// </summary>
	private List<ItemReward> GetSevenDayHeroList()
	{
		
		if(string.IsNullOrEmpty(DataMgr.promotionDataList[select].Hero)){
			return null;
		}
		
		JsonData info = JsonMapper.ToObject( DataMgr.promotionDataList[select].Hero);
		
		List<ItemReward> temp = new List<ItemReward>();
		for (int i = 0; i < info.Count; i++) {
			ItemReward data = new ItemReward();
			data.itemid = (int)info[i];
			data.num = 1;
			temp.Add(data);
		}
		return temp;
	}
	
	/// <summary>
	/// Any state other than weichongzhi and unshow opens the selection window. The chosen index
	/// picks an entry in showList, whose item id is mapped through GetHeroId for the request.
	/// </summary>
	private void HandleSelectHeroTouchGoBtn(SevenDayCellScript script)
	{
		if(script.runScript.state == runState.weichongzhi)
		{
			Dialog.ShowBox(249);
		}
		else if(script.runScript.state == runState.unshow)
		{
			Dialog.ShowBox(250);
		}
		else
		{
			List<ItemReward> showList = GetSevenDayHeroList ();
			if(showList == null)
			{
				Debug.LogError("GetSevenDayHeroList Empty!");
				return;
			}
			LiBaoSelWin win = LiBaoSelWin.Create(showList);
			win.OnSevenDaySel += (obj)=>{
				JsonData jd = Helper.GetNewJsonWithPlayerId();
				jd["day"] = select;
				jd["heroid"] = DataMgr.GetHeroId(showList[obj].itemid);
				Message.Send("getsevenreward", jd,(jsd)=>{
					int error = (int)jsd["error"];
                    if (error == 0) {
                        script.runScript.state = runState.unshow;
                        script.RefreshFreeGetBtn();
                        
                        // The reply holds a hero, a chip or a pet, checked in that order; chip
                        // count defaults to 1 and is only read from a chip reply. When none is
                        // present, 0 is passed on.
                        int selectedid = 0;
                        int selectedChipNum = 1;
                        if (jsd.ContainsKey("hero")) {
                            selectedid = (int)jsd["hero"][0]["id"];
                        }
                        else if (jsd.ContainsKey("chip")) {
                            selectedid = (int)jsd["chip"][0]["id"];
                            selectedChipNum = (int)jsd["chip"][0]["num"];
                        }
                        else if (jsd.ContainsKey("pet")) {
                            selectedid = (int)jsd["pet"][0]["id"];
                        }
                        else {
                            Debug.LogError("No Find hero or chip or pet");
                        }
                        
                        GameMgr.GamePlayer.UpdatePlayerBags(jsd);
                        // The main icons and indicators are refreshed only when ObtainHero calls
                        // back, not when the reply arrives.
                        ObtainHero.Create(selectedid, delegate() {
                            TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                            CheckDayHongDian();
                            CheckTabHongDian(select);
                            gridView.repositionNow = true;
                        }, selectedChipNum);
                    } else {
                        Dialog.ShowBox(DataMgr.GetString(error));
                    }
                });
			};
		}
	}
	
	/// <summary>
	/// weichongzhi opens the VIP window instead of sending a request; getreward claims with
	/// "getbuycrystalreward".
	/// </summary>
	private void HandleChongZhiTouchGoBtn(SevenDayCellScript script)
	{
		if(script.runScript.state == runState.weichongzhi)
		{
			VipInfoWin.Create (true);
		}
		else if(script.runScript.state == runState.unshow)
		{
			Dialog.ShowBox(250);
		}
		else if(script.runScript.state == runState.getreward)
		{
			JsonData jd = Helper.GetNewJsonWithPlayerId();
			jd["day"] = select;
			int depth = GetComponent<UIPanel>().depth;
			Message.Send("getbuycrystalreward", jd,(jsd)=>{
				int error = (int)jsd["error"];
                if (error == 0) {
                    script.runScript.state = runState.unshow;			
                    script.RefreshChongZhiBtn();
                    
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                    GameMgr.GamePlayer.UpdatePlayerBags(jsd);
                    
                    
                    List<ItemReward> items = DataMgr.GetRewardDataFromJsonGetVersion(jsd, false);
                    Helper.CheckRewardItemCallOHero(items, null, false);
                    TalsaRiaIsGetTaskRewardScript.CreateRewardSetNorTile(items, DataMgr.GetString(5258), depth).callback += (TalsaRiaIsGetTaskRewardScript.Parameter p) => {
                        p.Invoke();
                        Go2JiTan(jsd);
                    };

                    gridView.repositionNow = true;
                    CheckDayHongDian();
                    CheckTabHongDian(select);
                    Helper.StatisticsScriptList(items, StatisticsScript.GetMoneyType.sevenDay, StatisticsScript.GetCrystalType.sevenDay);
                } else {
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
		}
	}
	
	/// <summary>
	/// getreward first shows a confirmation built from the day's HalfPriceBuy and the first
	/// [itemId, count] pair of HPitem; the purchase request is sent only when it is confirmed.
	/// </summary>
	private void HandleTouchHalfBuyBtn(SevenDayCellScript script)
	{
		if(script.runScript.state == runState.weichongzhi)
		{
			Dialog.ShowBox(254);
		}
		else if(script.runScript.state == runState.unshow)
		{
			Dialog.ShowBox(253);
		}
		else if(script.runScript.state == runState.getreward)
		{
			int depth = GetComponent<UIPanel>().depth;
			PromotionData showData = DataMgr.promotionDataList[select];
			JsonData itemsJd = JsonMapper.ToObject(showData.HPitem);
			string content = string.Format(DataMgr.GetString(5256),
			                                               showData.HalfPriceBuy,
			                                               DataMgr.GetItemName((int)itemsJd[0][0]) ,
			                                               (int)itemsJd[0][1]);
			TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.HalfBuy, content).OnClickSureDelegateEvent += (TalsaRiaShopRefeshScript obj) => {
				JsonData jd = Helper.GetNewJsonWithPlayerId();
				jd["day"] = select;
			Message.Send("buysevenitems", jd,(jsd)=>{	
				int error = (int)jsd["error"];
                if (error == 0) {
                    script.runScript.state = runState.unshow;
                    script.RefreshBuyCellBtn();
                    // After the state change the id is lowered by one and the cell redraws its UI
                    // from the changed entry.
                    script.runScript.id--;
                    script.RefreshUI();
                    
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                    GameMgr.GamePlayer.UpdatePlayerBags(jsd);
                    
                    
                    List<ItemReward> items = DataMgr.GetRewardDataFromJsonGetVersion(jsd, false);
                    Helper.CheckRewardItemCallOHero(items, null, false);
                    TalsaRiaIsGetTaskRewardScript.CreateRewardSetNorTile(items, DataMgr.GetString(5265), depth).callback += (TalsaRiaIsGetTaskRewardScript.Parameter p) => {
                        p.Invoke();
                        Go2JiTan(jsd);
                    };

                    gridView.repositionNow = true;
                    CheckDayHongDian();
                    CheckTabHongDian(select);
                    Helper.StatisticsScriptList(items, StatisticsScript.GetMoneyType.sevenDay, StatisticsScript.GetCrystalType.sevenDay);
                    StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.halfUse, showData.HalfPriceBuy);
                } else {
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
			};
		}
	}
	
	/// <summary>
	/// Called once per second. Each label shows the formatted remaining time and its counter then
	/// drops by 1, or the fixed text once the counter is at or below 0; when both are there the
	/// timer cancels itself. Example: 2 then 1 are shown, then the fixed text on the third call.
	/// </summary>
	private void RefreshTime()
	{
		if(taskclosetime <= 0 && rewardclosetime <= 0)
		{
			lbl_taskclosetime.text = string.Format(DataMgr.GetString(5262), DataMgr.GetString(5260));
			lbl_rewardclosetime.text = string.Format(DataMgr.GetString(5263),DataMgr.GetString(5260));
			CancelInvoke("RefreshTime");
		}
		else
		{
			if(taskclosetime <= 0)
			{
				lbl_taskclosetime.text = string.Format(DataMgr.GetString(5262), DataMgr.GetString(5260));
			}
			else
			{
				lbl_taskclosetime.text = string.Format(DataMgr.GetString(5262), Helper.FormatSecondTimeToDayString(taskclosetime));
				taskclosetime--;
			}
			
			if(rewardclosetime <= 0)
			{
				lbl_rewardclosetime.text = string.Format(DataMgr.GetString(5263),DataMgr.GetString(5260));
			}
			else
			{
				lbl_rewardclosetime.text = string.Format(DataMgr.GetString(5263),Helper.FormatSecondTimeToDayString(rewardclosetime));
				rewardclosetime--;
			}
		}
		
		
	}
	
	/// <summary>
	/// The tab at index gets one sprite name and the other three the second name.
	/// </summary>
	private void SetTableBtnBackImage(int index)
	{
		for(int i=0; i<tabBtns.Length; ++i)
		{
			UISprite sp = tabBtns[i].GetComponentInChildren<UISprite>();
			if(i == index)
			{
				sp.spriteName = "9gg_lan_b";
			}
			else
			{
				sp.spriteName = "9gg_lan_a";
			}
		}
	}	
	
	#region 奖励引导抽卡
	
	/// <summary>
	/// Close destroys this panel, so the delayed work is scheduled on Main.inst instead, and it is
	/// skipped when Main.inst is null. The reply's "usereward" is stored in Main.heishiRewardJson
	/// before it is passed on.
	/// </summary>
	private void Go2JiTan (JsonData jd)
    {
        if (jd.ContainsKey("usereward")) {
            //close sevenDayPanel
            Close();
            if (Main.inst != null) {
                Helper.NextFrameExecute(Main.inst, () => {
                    Main.heishiRewardJson = jd["usereward"];

                    Initialization.DestroyHongDian();
                    Main.inst.OnAutoEnterHerGambleAndAutoCystalType(Main.heishiRewardJson);
                });
            }
        }
	}
	
	#endregion
	#region for spine model
	/// <summary>
	/// Id of the shown model, used for its sound; reset to 0 by DestroyModel.
	/// </summary>
	private int heroId = 0;
	/// <summary>
	/// True while "specialidle" plays, so clicks during it are ignored.
	/// </summary>
	private bool isClickModel = false;
	
	private Camera m_camera = null;
	
	
	/// <summary>
	/// The only place the model is destroyed; clears heroId with it.
	/// </summary>
	private void DestroyModel()
	{
		if (hero != null) {
			Destroy(hero);
			hero = null;
			heroId = 0;
		}
	}
	
	public UIButton modelBtn;
	public GameObject hero3dViewPoint;
	public GameObject scrollviewObj;
	
	public UIGrid skillGrid;
	public UILabel heroDes;
	
	public GameObject skillIconPrefabs;
	public UILabel skillDesc;
	
	/// <summary>
	/// Id whose model is being loaded; Refresh3dInfo ignores a repeat request for it until
	/// CreateModel resets it to 0.
	/// </summary>
	private int LastId = 0;
	
	/// <summary>
	/// Starts the asynchronous model load, fills the description and rebuilds the skill icons
	/// straight away, so the text can appear before the model does.
	/// </summary>
	private void Refresh3dInfo(int id)
	{	
		if(id == LastId)
			return;
		LastId = id;
		DestroyModel();
		HeroData hero_data = DataMgr.GetHero(id);
		heroId = id;
		IEnumerator corout = CreateModel(hero_data);
		StartCoroutine(corout);

		heroDes.text = hero_data.info;
		
		List<Transform> childs = skillGrid.GetChildList();
		
		foreach(var item in childs)
		{
			DestroyImmediate(item.gameObject);
		}
		
		
		
		int bigSkill =  hero_data.BigSkill;
		// Hero Skills is a JSON array of skill ids; each gets an icon, flagged when it equals
		// BigSkill and shown at level 1.
		JsonData[] skillArr = LitJson.JsonMapper.ToObject<JsonData[]>(hero_data.Skills);
		for(int i=0; i<skillArr.Length; ++i)
		{
			GameObject item = NGUITools.AddChild(skillGrid.gameObject, skillIconPrefabs);
			GallerySkill skill = item.GetComponent<GallerySkill>();
			skill.id = (int)skillArr[i];
			skill.isBigSkill = (bigSkill == skill.id);
			skill.skillLv = 1;
			skill.sdps = this;

		}
		skillGrid.repositionNow = true;
	}
	
	
	
	/// <summary>
	/// Clears any model again at start, since an earlier preview could have been placed meanwhile.
	/// After the bundle request finishes, the asset is instantiated at the origin, scaled by
	/// BagScale, moved to the "ViewPort" layer and re-textured.
	/// </summary>
	private IEnumerator CreateModel(HeroData heroJsd){
		DestroyModel ();
		
		AssetBundleRequest resq = DataMgr.LoadCharacterResAsync(heroJsd.Model);
		yield return resq;
		
		hero = Instantiate (resq.asset) as GameObject;
		
		hero.animation.Play("idle");
        float scale = heroJsd.BagScale;
		hero.transform.localScale = new Vector3(scale, scale, scale);
        hero.transform.position = Vector3.zero ;
		Helper.SetLayer (hero, "ViewPort");
		
		Helper.ChangeTexture(hero, heroJsd.Tex);
		
		// Clearing LastId after loading means a later Refresh3dInfo with the same id loads the
		// model again.
		LastId = 0;
	}

	/// <summary>
	/// Plays "specialidle" only when the model has that clip, and schedules the return to "idle"
	/// after the clip's length.
	/// </summary>
	private void OnClickModel()
	{
		if (hero != null && isClickModel == false) {
			AnimationClip ac = hero.animation.GetClip("specialidle");
			if (ac != null) {
				isClickModel = true;
				hero.animation.Play("specialidle");
				StartCoroutine(stopSpecialidle(ac.length));
				PlayHeroSound();
			}
		}
	}
	
	private void PlayHeroSound()
	{
		AudioMgr.Inst.PlayHeroSound(hero, heroId);
	}
	
	/// <summary>
	/// Checks for null because the model can be destroyed during the wait; the click lock is
	/// released either way.
	/// </summary>
	private IEnumerator stopSpecialidle(float time){
		yield return new WaitForSeconds(time);
		
		if(hero!= null)
			hero.animation.Play("idle");
		
		isClickModel = false;
	}
	
	
	/// <summary>
	/// Rotates the model while the pointer is held over modelBtn's UI collider. The delta is
	/// measured from the previous frame's position, which is stored each held frame. Example: a 10
	/// pixel move at deltaTime 0.016 turns it -3.2 degrees about the up axis.
	/// </summary>
	void Update()
	{
		if(hero != null && modelBtn != null && modelBtn.gameObject.activeSelf)
		{
			if (Input.GetMouseButtonDown(0)) {
				mMouseDownPos = Input.mousePosition;
			} else if (Input.GetMouseButton(0)) {
				Ray ray = m_camera.ScreenPointToRay(Input.mousePosition);
				RaycastHit[] hits = Physics.RaycastAll(ray); // 3D
				for (int i = 0; i < hits.Length; i++) {
					if ((hits[i].collider.gameObject.layer == LayerMask.NameToLayer("UI")) && hits[i].collider.gameObject.name.Equals(modelBtn.name)) {
						
						float d = Input.mousePosition.x - mMouseDownPos.x;
						hero.transform.Rotate(Vector3.up * Time.deltaTime * -20 * d);
						
						break;
					}
				}
				mMouseDownPos = Input.mousePosition;
			}
		}
	}
	
	private Vector3 mMouseDownPos;
	
	/// <summary>
	/// Shows either the 3D preview or the scroll view, never both; hiding also destroys the model.
	/// </summary>
	private void Set3dInfoShow(bool show)
	{
		hero3dViewPoint.SetActive(show);
		scrollviewObj.SetActive(!show);
		if(!show)
			DestroyModel();
	}
	
	/// <summary>
	/// The description's parent object holds the label, so showing or hiding the parent shows or
	/// hides the text.
	/// </summary>
	public void ShowSkillDesc(string desc)
	{
		skillDesc.transform.parent.gameObject.SetActive(true);
		skillDesc.text = desc;
	}
	
	public void HideSkillDesc()
	{
		skillDesc.transform.parent.gameObject.SetActive(false);
	}
	
	
	
	#endregion
	
	/// <summary>
	/// Last tab passed to OnTabChanged; null until the first tab click.
	/// </summary>
	private UIButton currentTableBtn;
}
