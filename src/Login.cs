/*
 * Runs the login scene. Awake frees memory, applies the saved sound switch and installs global
 * click hooks, and Start initialises messaging, globals and the SDK before calling Show. Show
 * points messaging at the public URL and login version. On its first pass it also sets the frame
 * rate, screen sleep and touch mode and opens the public info panel, then sets
 * LoginGlobalParam.relogin so later passes go straight to the login user window.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System;
using PathologicalGames;
using ICSharpCode.SharpZipLib.Zip;
using MsgPack;
using MsgPack.Serialization;
using LitJson;
using Sys;


public static class LoginGlobalParam
{
    /// <summary>
    /// Static, so it survives scene reloads; Show sets it to true at the end of its first full run.
    /// </summary>
    public static bool relogin = false;
    public static string subGuid = "0";
    public static string subToken = string.Empty;
}

public class Login : MonoBehaviour
{

    public UILabel versionLbl;

    public GameObject cameraObj;
    public GameObject menObj;
    public GameObject ui;

    public AudioClip menSound;

    public GameObject model
    {
        get
        {
            // Looked up on every access; returns null when the scene has no "UI Root".
            var uiRoot = GameObject.Find("UI Root");
            if (uiRoot == null)
            {
                return null;
            }
            return Helper.FindObject(uiRoot, "dengruxiaoyurenFBX", true);
        }
    }

    void Awake()
    {
        Resources.UnloadUnusedAssets();

        System.GC.Collect();

        if (LocalData.GetSoundState())
        {
            AudioListener.volume = 1f;
        }
        else
        {
            AudioListener.volume = 0f;
        }


        UIEventTrigger.onGlobalClick = Teach.HandleOnClick;
        // Buttons go through HandleButtonClick to get the click sound, while other triggers call
        // the tutorial handler directly; both paths reach Teach.HandleOnClick.
        UIButton.onGlobalClick = HandleButtonClick;
    }
    public class HeroEntry
    {
        public long id { get; set; }
        public string name { get; set; }
    }

    public class PhotoEntry : MsgHeader
    {
        //1登录 2创角 3跳过 4引导开始5引导结束6副本结束 7升级
        public int a;
        //游戏币
        public long b;
        public int[][] c;
        public string name;
        public HeroEntry[] heros;
    }


    static void HandleButtonClick(GameObject obj)
    {
        AudioMgr.Inst.PlayBtnSound();
        Teach.HandleOnClick(obj);

    }

    void Start()
    {
        Message.Init();
        Global.Init();
        Global.InitSDK("Global");
        // The format string from DataMgr.GetString(5094) receives "version(patcherVer)", for
        // example "1.2(7)". Show sets it again, so returning to this screen refreshes it.
        versionLbl.text = string.Format(DataMgr.GetString(5094), DataMgr.version + "(" + DataMgr.patcherVer + ")");
        Show();
    }
    public void Show()
    {

        GameMgr.isLogin = false;
        LoadUIRes();
        versionLbl.text = string.Format(DataMgr.GetString(5094), DataMgr.version + "(" + DataMgr.patcherVer + ")");
        Message.Url = Helper.GetPublicUrl();
        Message.ver = DataMgr.loginVer;

        if (LoginGlobalParam.relogin)
        {
            TalsaRiaLoginUserScript.Create();
            return;
        }


        Application.targetFrameRate = 30;
        // -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on.
        Screen.sleepTimeout = -1;

        //任意一个非PC平台下
        if (Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.WP8Player
            || Application.platform == RuntimePlatform.BB10Player
            )
        {
            GameMgr.useTouch = true;
        }
        else
        {
            GameMgr.useTouch = false;
        }

        if (GameObject.Find("PublicInfoPanel(Clone)") == null)
        {
            TalsaRiaLoginPublicInfoScript.Create();
        }


        LoginGlobalParam.relogin = true;
    }

    void LoadUIRes()
    {
        TalsaRiaMgr.MainAltas = DataMgr.GetUIAtlas("MainAtlas");
        TalsaRiaMgr.HeroAltas = DataMgr.GetUIAtlas("HeroHeadAtlas");
        TalsaRiaMgr.OtherIconAltas = DataMgr.GetUIAtlas("OtherIconAtlas");
    }

}
