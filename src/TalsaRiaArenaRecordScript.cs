/*
 * Opens the battle-record window for one of three record kinds and fills it with one cell per
 * record. Each static creator sends the player's UID in a server message. Only on a zero error
 * does it create the window and hand it the record array and display type; other errors are logged
 * and shown in a dialog. Start runs after that callback has set the fields, creates the cells
 * through the matching cell factory and then resets the list layout.
 */
using LitJson;
using UnityEngine;

public class TalsaRiaArenaRecordScript : MonoBehaviour
{
	/// <summary>
	/// The title.
	/// </summary>
	public UILabel Lbl_Title;
	public UIScrollView showScrollView;
	public UIGrid showGrid;
	private JsonData jsdDataRecord;
	/// <summary>
	/// Create leaves this at nor; the other two creators overwrite it right after the window is
	/// made.
	/// </summary>
	TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType showType = TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType.nor;

	public enum TalsaRiaArenaRecordScriptType
	{
		nor = 0,
		firend = 1,
		pvpTianTi = 2,
	}

	public static void CreateTianTiPk()
	{
		JsonData aJson = new JsonData();
		aJson["uid"] = GameMgr.GamePlayer.UID;
		Message.Send("getpvpworldrecord", aJson, (JsonData jsd) =>
		{
			int error = (int)jsd["error"];
			if (error == 0)
			{
				// 创建界面
				TalsaRiaArenaRecordScript recordScript = TalsaRiaMgr.CreateWindow<TalsaRiaArenaRecordScript>("UIs/ArenaRecord/ArenaRecord");
				recordScript.Lbl_Title.text = DataMgr.GetString(5586);
				// Ladder records and ordinary records are both read from the pvprecord key, but
				// they come from different messages.
				recordScript.jsdDataRecord = jsd["pvprecord"];
				recordScript.showType = TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType.pvpTianTi;
			}
			else
			{
				Debug.LogError("登陆失败~" + error);
				Debug.Log("error error=====>>>" + DataMgr.GetString(error));
				Dialog.ShowBox(DataMgr.GetString(error));
			}
		});
	}
	public static void CreateFirendPk()
	{
		JsonData aJson = new JsonData();
		aJson["uid"] = GameMgr.GamePlayer.UID;
		Message.Send("getfriendpkrecord", aJson, (JsonData jsd) =>
		{
			int error = (int)jsd["error"];
			if (error == 0)
			{
				// 创建界面
				TalsaRiaArenaRecordScript recordScript = TalsaRiaMgr.CreateWindow<TalsaRiaArenaRecordScript>("UIs/ArenaRecord/ArenaRecord");
				recordScript.Lbl_Title.text = DataMgr.GetString(5076);
				recordScript.jsdDataRecord = jsd["friendpkrecord"];
				recordScript.showType = TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType.firend;
			}
			else
			{
				Debug.LogError("登陆失败~" + error);
				Debug.Log("error error=====>>>" + DataMgr.GetString(error));
				Dialog.ShowBox(DataMgr.GetString(error));
			}
		});
	}

	public static void Create()
	{
		JsonData aJson = new JsonData();
		aJson["uid"] = GameMgr.GamePlayer.UID;
		Message.Send("getpvprecord", aJson, (JsonData jsd) =>
		{
			int error = (int)jsd["error"];
			if (error == 0)
			{
				// 创建界面
				TalsaRiaArenaRecordScript recordScript = TalsaRiaMgr.CreateWindow<TalsaRiaArenaRecordScript>("UIs/ArenaRecord/ArenaRecord");

				// Create keeps the prefab's title and the default nor type.
				recordScript.jsdDataRecord = jsd["pvprecord"];
			}
			else
			{
				Debug.LogError("登陆失败~" + error);
				Debug.Log("error error=====>>>" + DataMgr.GetString(error));
				Dialog.ShowBox(DataMgr.GetString(error));
			}
		});
	}

	//重写Start方法
	void Start()
	{
		// Anything other than an array, including a missing key, leaves the window empty and skips
		// the layout reset.
		if (jsdDataRecord != null && jsdDataRecord.IsArray)
		{
			switch (showType)
			{
				case TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType.firend:
					// Cells are created from the last array element to the first.
					for (int index = jsdDataRecord.Count - 1; index >= 0; index--)
					{
						TalsaRiaArenaRecordCellScript.CreateFirendPK(gameObject, jsdDataRecord[index]);
					}
					break;
				case TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType.nor:
					// 创建子界面
					for (int index = jsdDataRecord.Count - 1; index >= 0; index--)
					{
						TalsaRiaArenaRecordCellScript.Create(gameObject, jsdDataRecord[index]);
					}
					break;
				case TalsaRiaArenaRecordScript.TalsaRiaArenaRecordScriptType.pvpTianTi:
					for (int index = jsdDataRecord.Count - 1; index >= 0; index--)
					{
						TalsaRiaArenaRecordCellScript.CreateTianTiPK(gameObject, jsdDataRecord[index]);
					}
					break;
				default:
					break;
			}
			//重置展示列表
			showScrollView.ResetPosition();
			showGrid.repositionNow = true;
			//设置是否刷新滚动条
			if (jsdDataRecord.Count < 5) Helper.SetScrollViewState(gameObject, false);

		}
	}
}
