/*
 * Fetches new mail from the server, merges it into the player's cached JsonMailData, and then
 * opens a scrolling mail window. On success, each returned mail replaces any cached entry with the
 * same id. Unread mail goes to the front and read mail to the back, and then the window prefab is
 * created. Start builds one row per cached mail and marks mail as opened. Closing requests
 * notices, destroys the window and rechecks mail.
 */
using LitJson;
using UnityEngine;

public class TalsaRiaMailScript : MonoBehaviour
{
	public UIButton closeButton;

	public GameObject parent_singalshop;

	public UIScrollView mailScrollView;

	public UIGrid mailGrid;

	/// <summary>
	/// Rows made by create_allMailInfo, kept so MailHandleClear can destroy them before a rebuild.
	/// </summary>
	public System.Collections.Generic.List<GameObject> allmails = new System.Collections.Generic.List<GameObject>();

	public static void Create()
	{
		JsonData request = new JsonData();
		request["uid"] = GameMgr.GamePlayer.UID;
		request["firstopen"] = 1;
		Message.SendCompress("getnewmail", request, delegate(JsonData jsd)
		{
			int error = (int)jsd["error"];
			if (error == 0)
			{
				if (jsd.ContainsKey("havenewmail"))
				{
					Main.HasNewMail = (bool)jsd["havenewmail"];
				}
				if (jsd.ContainsKey("mail"))
				{
					if (jsd["mail"].IsArray)
					{
						for (int i = 0; i < jsd["mail"].Count; i++)
						{
							int j_id = (int)jsd["mail"][i]["id"];
							// Removing the cached copy first keeps a resent mail from appearing
							// twice.
							JsonData mail = GameMgr.GamePlayer.JsonMailData.Find((JsonData j) => (int)j["id"] == j_id);
							if (mail != null)
							{
								GameMgr.GamePlayer.JsonMailData.Remove(mail);
							}
							mail = jsd["mail"][i];
							// A mail whose isread is neither 0 nor 1 is left out of the cache
							// after its old copy is removed.
							if ((int)mail["isread"] == 0)
							{
								GameMgr.GamePlayer.JsonMailData.Insert(0, jsd["mail"][i]);
							}
							if ((int)mail["isread"] == 1)
							{
								GameMgr.GamePlayer.JsonMailData.Add(jsd["mail"][i]);
							}
						}
						// The window opens only when "mail" is an array; an error code or a
						// missing field opens nothing.
						TalsaRiaMgr.CreateWindow("UIs/task/mail/mail_scroll");
					}
					else
					{
						UnityEngine.Debug.LogError("接收数据不对~");
					}
				}
			}
		});
	}

	private void Start()
	{
		EventDelegate.Add(closeButton.onClick, onClose);
		create_allMailInfo();
		GameMgr.GamePlayer.OpenMail();
	}

	public void create_allMailInfo()
	{
		MailHandleClear();
		GameObject original = Resources.Load("UIs/task/mail/MailSprite") as GameObject;
		if (GameMgr.GamePlayer.JsonMailData.Count > 0)
		{
			for (int i = 0; i < GameMgr.GamePlayer.JsonMailData.Count; i++)
			{
				GameObject mailObject = NGUITools.AddChild(mailGrid.gameObject, original);
				// Each row receives its index into JsonMailData, so rows follow cache order, with
				// unread mail first.
				mailObject.GetComponent<TalsaRiaSingalMailScript>().initsingalmailinfo(i);
				allmails.Add(mailObject);
			}
		}
		mailScrollView.ResetPosition();
		mailGrid.repositionNow = true;
	}

	public void MailHandleClear()
	{
		for (int i = 0; i < allmails.Count; i++)
		{
			// DestroyImmediate removes old rows now rather than at frame end, so they are gone
			// before new rows are added.
			Object.DestroyImmediate(allmails[i]);
		}
		allmails.Clear();
	}

	private void onClose()
	{
		GameMgr.GamePlayer.ReqNotice();
		Object.Destroy(base.gameObject);
		Main.inst.CheckMail();
	}
}
