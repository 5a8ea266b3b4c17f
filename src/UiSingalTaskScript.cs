/*
 * One row of the task list. init fills the row from the task config for a GameTask, spawns its
 * reward items, and shows either the progress count with an optional go button (state 0) or the
 * finished colour (state 1). Clicking the background claims a finished task with a "task" message.
 * On success it shows the reward popup, updates the player's tasks, bags and icons, and refreshes
 * the owning list. Go reads the task's go field to open a system or a specific level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class UiSingalTaskScript : MonoBehaviour
{
	public GameObject parentObj;
	private GameTask	_tgametask = new GameTask();
	public UIButton		uibutton_background;
	public UILabel		uilabel;
	public UISprite		uibtn_sprite;
	public UISprite		uibutton_sprite;
	public UISprite		uisprite_icon;
	public UISprite		uisprite_bg;
	public UILabel		uilabel_info;
	public UILabel		uilabel_result;

	private List<ItemReward> listRewards;

	public Color finishColor;
	UiTaskScript _taskScript;

	public UIButton goBtn;
	void Start ()
	{
		EventDelegate.Add(uibutton_background.onClick,new EventDelegate.Callback(recevie));

		EventDelegate.Add(goBtn.onClick,new EventDelegate.Callback(Go));
	}

	public void init (GameTask t_gametask, UiTaskScript taskScript)
	{
		showRewards(t_gametask.t_id);
		TaskData nfcfd_tasks = DataMgr.jsd_tasks[t_gametask.t_id];

		uilabel.text = nfcfd_tasks.taskname;

		string icon = DataMgr.GetIcon(nfcfd_tasks.icon);
		IconData iconData = Helper.GetIconSprite (icon);
		uisprite_icon.atlas = iconData.atlas;
		uisprite_icon.spriteName = iconData.name;
		
		uilabel_info.text = nfcfd_tasks.taskinfor;

		_tgametask = t_gametask;

		_taskScript = taskScript;

		// State 0 means in progress and state 1 means finished. A go value equal to the string
		// "null" means there is no destination, so the go button is not switched on.
		if (t_gametask.t_state == 0)
		{
			uilabel_result.text = t_gametask.count;


			if (!nfcfd_tasks.go.Equals("null"))
			{
				goBtn.transform.gameObject.SetActive(true);
			}
		}

		if (_tgametask.t_state == 1) 
		{
			uibutton_sprite.color = finishColor;
		}
	}

	void showRewards(int taskid)
	{
		if (!DataMgr.jsd_tasks.ContainsKey(taskid))
		{
			Log.d("NoFind Taskid In jsd_tasks : taskid = "+taskid);
			return ;
		}
		// Each reward from the task's config becomes a child of parentObj. listRewards is kept so
		// the claim popup can show the same rewards.
		listRewards = DataMgr.GetRewardDataFromJson(DataMgr.jsd_tasks[taskid],true);

		for (int i = 0; i < listRewards.Count; i ++)
		{
			TalsaRiaEveryDayRewardScript.CreateTask(parentObj,listRewards[i]);
		}

	}

	IEnumerator delayDelete(GameObject obj)
	{
		yield return new WaitForSeconds(0.5f);
		Destroy (obj);
	}


	//接受任务的奖励（如果完成任务）
	public void recevie ()
	{
		// Only finished tasks send a claim; clicks on any other task do nothing.
		if (_tgametask.t_state == 1) 
		{
			JsonData _jd = new JsonData();
			_jd["uid"] = GameMgr.GamePlayer.UID;
			_jd["taskid"] = _tgametask.t_id;
			Message.Send("task",_jd,OnFunction);//调用接口
		}
	}


	void OnFunction (JsonData jsd)
	{
		int error = (int)jsd["error"];
		if (error == 0)
		{	//Get your reward

			Debug.Log("task 接口 successful");
			TalsaRiaIsGetTaskRewardScript obj = TalsaRiaIsGetTaskRewardScript.CreateTask(listRewards,this);
			// The popup callback records the coins and crystals from this reply for statistics,
			// then calls the popup's own continuation if one is given.
			obj.callback+=p =>{ 

				StatisticsScript.GetMoney((int)jsd["getgamecoin"], StatisticsScript.GetMoneyType.Task);
				StatisticsScript.GetCrystal((int)jsd["getcrystal"], StatisticsScript.GetCrystalType.Task);
				if (p != null) p();};
			obj.title.text = string.Format(DataMgr.GetString (-2059),DataMgr.jsd_tasks[_tgametask.t_id].taskname);
			// The claimed task is removed locally first, then the server's task data is applied,
			// and only then is the list rebuilt.
			GameMgr.GamePlayer.RemoveTask(_tgametask.t_id);
			GameMgr.GamePlayer.UpdateTask(jsd);
			if (_taskScript != null)
			{
				_taskScript.RefreshTask();
			}


			TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			GameMgr.GamePlayer.UpdatePlayerBags(jsd);

			Initialization.inst.UpdateTaskHongDian();
		}
		else if(error == 16)
		{
			GameMgr.GamePlayer.ReqTask(delegate 
			                           {
				if (_taskScript != null)
				{
					_taskScript.RefreshTask();
				}
			});
		}
	}
	public void Refresh ()
	{
		_taskScript.RefreshTask();
	}

	void Go ()
	{
		//通过taskid 获取 go字段   判断要调转到那个界面

		string go = DataMgr.jsd_tasks[_tgametask.t_id].go;

		// go holds either a system number or a JSON array of [type, levelId], and the first
		// character tells which.
		if (go.Equals ("null")) 
		{
			return ;
		}


		//一位判断， 如果是数字   执行以前操作  switch
		if (go [0] != '[') 
		{
			// A non-array value is parsed as an OpenUI value and that system is opened.
			int _go = int.Parse (go);
			GameMgr.EveryDayOpenUi = (OpenUI)_go;
			Helper.OpenSystem(GameMgr.EveryDayOpenUi);
		} 
		else //数组，表示 具体哪个关卡
		{
			JsonData jsd = JsonMapper.ToObject (go);
			if (jsd.IsArray) 
			{
				int levelId = (int)jsd [1];
				switch ((GameMgr.GoType)(int)jsd [0])
				{
				// Hard is allowed when levelInfos has the level or the level equals
				// EasyNewLevelId. Easy checks levelId-1 or HardNewLevelId instead. A refusal shows
				// a message and returns before the window is hidden.
				case GameMgr.GoType.Hard:

					if (GameMgr.levelInfos.ContainsKey(levelId) || GameMgr.GamePlayer.EasyNewLevelId == levelId) 
					{
						GameMgr.EveryDayOpenUi = OpenUI.task;
						GameMgr.Go(GameMgr.GoType.Hard, levelId);
					}
					else
					{
						Dialog.ShowBox(DataMgr.GetString(-2085));
						return ;
					}
					break;
				case GameMgr.GoType.Easy:

					if (GameMgr.levelInfos.ContainsKey(levelId - 1) || GameMgr.GamePlayer.HardNewLevelId == levelId) 
					{
						GameMgr.EveryDayOpenUi = OpenUI.task;
						GameMgr.Go(GameMgr.GoType.Easy, levelId);
					}
					else
					{
						Dialog.ShowBox(DataMgr.GetString(-2085));
						return ;
					}
					break;
				// A Fuben level can be reached once it is passed, or when it is the newest level
				// of its chapter.
				case GameMgr.GoType.Fuben:
					int chapterId = DataMgr.GetChapterIdOfLevel(levelId);
					if (GameMgr.GamePlayer.IsPassFubenLevel(levelId) || GameMgr.GamePlayer.GetNewFubenLevel(chapterId).id == levelId)
					{
						GameMgr.EveryDayOpenUi = OpenUI.task;
						GameMgr.Go(GameMgr.GoType.Fuben, levelId);
					}
					else
					{
						Dialog.ShowBox(DataMgr.GetString(-2085));
						return ;
					}
					break;
				}
			}
		}
		
		// After a successful jump, the task window is hidden on the next frame.
		Helper.NextFrameExecute(this, ()=>{
			GameMgr.GameObjectUIDic[OpenUI.task].SetActive(false);
		});
		
	}
}
