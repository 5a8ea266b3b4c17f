using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The connection of Message.SendSocket. Requests wait in a queue and go to the server one at a
/// time; Global.Update pumps it every frame, so each reply is handled on the main thread as
/// Message's polling code expects (Finish, then HandleHttpPost with the request's postHandler).
/// </summary>
public class ClientSocket
{
	public static ClientSocket main = new ClientSocket();

	private Queue<Message.HttpReq> queue = new Queue<Message.HttpReq>();
	private Message.HttpReq current;

	public void Send(Message.HttpReq req)
	{
		queue.Enqueue(req);
	}

	public static void Update()
	{
		if (main.current == null)
		{
			if (main.queue.Count == 0)
				return;
			main.current = main.queue.Dequeue();
			Message.HttpPost(main.current, Message.DefaultTimeout);
		}
		// Reading Finish also refreshes IsOK, which HandleHttpPost reads.
		if (main.current.Finish)
		{
			Message.HttpReq req = main.current;
			main.current = null;
			Message.HandleHttpPost(req);
		}
	}

	/// <summary>
	/// Drops the request in flight and every waiting one, with their waiting windows; no callback
	/// runs.
	/// </summary>
	public static void Close()
	{
		if (main.current != null)
		{
			main.queue.Enqueue(main.current);
			main.current.myRequestState.Close();
			main.current = null;
		}
		foreach (Message.HttpReq req in main.queue)
		{
			if (req.uw != null)
				Object.DestroyImmediate(req.uw);
		}
		main.queue.Clear();
	}
}
