/*
 * Fetches the notice with "getnotice" and creates the notice panel only on success. On the first
 * run it also records an install event for statistics. Start copies the text into the label and
 * grows the label's height by an estimate of its line count. The close button destroys the panel
 * and opens the account login panel.
 */
using System;
using LitJson;
using UnityEngine;

public class TalsaRiaLoginPublicInfoScript : MonoBehaviour
{
    public UILabel titleContext;
    public UILabel lblContext;
    public UIButton goBtn;

    private string info;
    static Message.CallbackNew ajc;

    public static void Create()
    {
        Create(1);
    }

    /// <summary>
    /// ServerId is sent as "gameid". The parameterless Create uses 1.
    /// </summary>
    public static void Create(int ServerId)
    {
        Message.ver = DataMgr.loginVer;
        JsonData jsd = new JsonData();
        jsd["gameid"] = ServerId;
        Message.Send("getnotice", jsd, json =>
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                TalsaRiaLoginPublicInfoScript publicInfo = TalsaRiaMgr.CreateWindow<TalsaRiaLoginPublicInfoScript>("UIs/Login/PublicInfoPanel");
                // info is set here after the window is created. Start reads it later, when it
                // fills the label.
                publicInfo.info = (string)json["info"];

                // 初始化统计sdk数据
                if (string.IsNullOrEmpty(LocalData.GetLocalInstallInfo()) && json.ContainsKey("servertime"))
                {
                    Log.i("call RaltaVex.RaltaVexSDKCSLog.logInstall");
                    RaltaVex.RaltaVexSDKCSSettings.setSignUpTime((int)json["servertime"]);
                    RaltaVex.RaltaVexSDKCSLog.getInstance().logInstall(0, 0, 1, String.Empty, 1);
                    // The device identifier is stored as the install marker, so the install event
                    // is logged only while LocalData has no marker.
                    LocalData.SetLocalInstallInfo(SystemInfo.deviceUniqueIdentifier);
                }
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    Vector2 rect_info = new Vector2();

    void Start()
    {
        EventDelegate.Add(goBtn.onClick, OnTouchCloseBtn);
        lblContext.text = info;

        GUIStyle _style = new GUIStyle();
        _style.font = lblContext.trueTypeFont;
        _style.fontSize = lblContext.fontSize;
      
        // The estimate starts at 3 lines and adds 1 for each segment that ends in "\r\n". It adds
        // one more for a segment over 25 characters that measures wider than the label, unless the
        // segment contains the dash rule. Text after the last "\r\n" is not counted. For example,
        // "ab\r\ncd\r\nef" has two breaks, which gives 5 lines and a height of 5 × fontSize.
        int lines = 3;
        string split = "\r\n";
        int start = 0;
        while (start < lblContext.text.Length)
        {
            int index = lblContext.text.IndexOf(split, start);
            if (index == -1)
                break;
            string dataStr = lblContext.text.Substring(start, index - start);
            if (dataStr.Length > 25)
            {
                rect_info = _style.CalcSize(new GUIContent(dataStr));
                if (rect_info.x > lblContext.width && dataStr.IndexOf("---------------") == -1)
                {
                    lines++;
                }   
            }
            start = index + split.Length;
            lines++;
        }
        lblContext.height = lblContext.fontSize * lines;
    }

    void OnTouchCloseBtn()
    {
        Destroy(gameObject);
        TalsaRiaLoginUserScript.Create();
    }
}
