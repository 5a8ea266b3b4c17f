/*
 * Task list window. create destroys any existing instance, requests tasks from the server and
 * opens a new window once they arrive. Each enable rebuilds the rows from
 * GameMgr.GamePlayer.taskGameTask, and the static inst lets other code refresh the open window.
 * The window registers itself in GameObjectUIDic under OpenUI.task and removes that entry, clears
 * inst and resets EveryDayOpenUi when destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UiTaskScript : HttpClient
{

	List<GameObject> list_task ;
	UiSingalTaskScript uisingaltaskscript;
	public GameObject parentgamobject;
	public UIButton closeButton;

	List<GameTask> taskGameTask;
	private Transform gridTran;

	public static UiTaskScript inst;

	public static void create ()
	{
		if (inst != null)
			DestroyImmediate(inst.gameObject);
		GameMgr.GamePlayer.ReqTask(delegate 
		           { 
			TalsaRiaMgr.CreateWindow<UiTaskScript>("UIs/task/TaskWindow");
		});
	}

	public static void UpdateUI()
	{
		if (inst != null)
			inst.RefreshTask();
	}

	void OnEnable ()
	{
		RefreshTask();
	}

	void Start ()
	{
		GameMgr.GameObjectUIDic.Add(OpenUI.task, gameObject);
	}

	void Awake ()
	{
		inst = this;

		// Awake runs before OnEnable, so inst and the grid, found here by path, are ready when
		// RefreshTask first runs.
		gridTran = GameObject.Find ("Sprite/Scroll View/Grid").transform;
		EventDelegate.Add (closeButton.onClick,new EventDelegate.Callback(close));
	}

	void destroyCell ()
	{
		if (list_task == null) 
		{
			list_task = new List<GameObject> ();
		} 
		else 
		{
			for (int i = 0; i < list_task.Count; i ++) 
			{
				DestroyImmediate (list_task [i]);
			}
			list_task.Clear ();

		}
	}

	int GetTaskDoneNum ()
	{
		int num = 0;
		foreach(var t in taskGameTask)
		{
			if (t.t_state == 1)
			{
				num++;
			}
		}
		return num;
	}

	public void RefreshTask ()
	{
		if (gameObject == null)
			return;

		GameObject task = Resources.Load ("UIs/task/singleTaskCell") as GameObject;
		// Old rows are destroyed immediately, before the new ones are added to the same grid.
		destroyCell ();
			
		taskGameTask = GameMgr.GamePlayer.taskGameTask;
		int control = taskGameTask.Count;
		for(int i = 0; i < control; i ++)
		{
			GameObject obj = NGUITools.AddChild (gridTran.gameObject,task);
			list_task.Add (obj);
			// With two or fewer rows, dragging is switched off on each row, so a short list cannot
			// be scrolled.
			if (control <= 2)
			{
				obj.GetComponent<UIDragScrollView>().enabled = false;
			}
			uisingaltaskscript = obj.GetComponent<UiSingalTaskScript>();
			uisingaltaskscript.init(taskGameTask[i], this);

		}

		gridTran.GetComponent<UIGrid> ().repositionNow = true;
	}

	void close ()
	{
		GameMgr.EveryDayOpenUi = OpenUI.None;
		//发送消息给服务器， 记录领取时间

		GameMgr.GamePlayer.ReqNotice();

		if (parentgamobject)
		{
			Destroy (parentgamobject);
		}

	}

	void OnDestroy()
	{
		GameMgr.GameObjectUIDic.Remove(OpenUI.task);
		GameMgr.EveryDayOpenUi = OpenUI.None;
		inst = null;
	}
}
