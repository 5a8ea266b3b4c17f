using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// World chat. LoadChat fetches the recent messages right after login ("getchat"); the window shows
/// them, one "name: text" line each, and sends the typed text ("sendchat"), whose reply is the
/// updated list.
/// </summary>
public class Chat : MonoBehaviour
{
    public UILabel chatLbl;
    public UIInput input;
    public UIButton sendBtn;
    public UIButton closeBtn;

    static List<string> lines = new List<string>();
    static Chat inst = null;

    public static void LoadChat()
    {
        lines.Clear();
        Message.SendAsyn("getchat", Helper.GetNewJsonWithPlayerId(), ParseChat);
    }

    public static Chat Create()
    {
        return TalsaRiaMgr.CreateWindow<Chat>("UIs/Chat/ChatPanel");
    }

    static void ParseChat(JsonData jsd)
    {
        int error = (int)jsd["error"];
        if (error != 0)
        {
            Dialog.ShowBox(DataMgr.GetString(error));
            return;
        }
        lines.Clear();
        JsonData chat = jsd["chat"];
        for (int i = 0; i < chat.Count; i++)
        {
            lines.Add(chat[i]["name"] + ": " + chat[i]["msg"]);
        }
        if (inst != null)
        {
            inst.chatLbl.text = string.Join("\n", lines.ToArray());
        }
    }

    void Start()
    {
        inst = this;
        EventDelegate.Add(sendBtn.onClick, OnSend);
        EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
        chatLbl.text = string.Join("\n", lines.ToArray());
    }

    void OnDestroy()
    {
        inst = null;
    }

    /// <summary>
    /// Empty text sends nothing.
    /// </summary>
    void OnSend()
    {
        if (string.IsNullOrEmpty(input.value))
        {
            return;
        }
        JsonData send = Helper.GetNewJsonWithPlayerId();
        send["msg"] = input.value;
        input.value = string.Empty;
        Message.Send("sendchat", send, ParseChat);
    }
}
