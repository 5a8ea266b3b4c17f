/*
 * Shows the server-connection panel. create records a static message index before loading the
 * panel. Start then uses that index to decide which handler the retry button gets, and the exit
 * button always destroys the panel.
 */
using System;
using UnityEngine;
using LitJson;
/// <summary>
/// 服务请求错误脚本
/// </summary>
public class TalsaRiaServerErrorScript : MonoBehaviour
{
    public delegate void Callback(WWW w);
    public delegate void CallbackNew(JsonData json);
    public struct MyMessage
    {
        public string func;
        public JsonData param;
        public CallbackNew callback;
        public Message.RequestState req;
    }

    public UIButton exitbtn;
    public UIButton againconnect;

    /// <summary>
    /// Read in Start, so create must set it before the panel starts. Values other than 1 or 2 add
    /// no retry handler here.
    /// </summary>
    private static int mess_index;
    /// <summary>
    /// A static struct holding a request's function name, JSON parameters, callback and request
    /// state; it is shared by all panels.
    /// </summary>
    public static MyMessage mymessage = new MyMessage();


    public static GameObject create(int index)
    {
        mess_index = index;
        return TalsaRiaMgr.LoadControl("UIs/MessageBox/ServerConnectPanel");
    }

    void Start()
    {

        EventDelegate.Add(exitbtn.onClick, exit);
        if (mess_index == 1)
        {
            EventDelegate.Add(againconnect.onClick, OnceAgainConnet);
        }
        if (mess_index == 2)
        {
            EventDelegate.Add(againconnect.onClick, OnceAgainHttp);
        }
    }

    void Update()
    {

    }

    private void OnceAgainHttp()
    {
    }

    private void OnceAgainConnet()
    {
    }

    private void exit()
    {
        UnityEngine.Object.Destroy(gameObject);
    }
}
