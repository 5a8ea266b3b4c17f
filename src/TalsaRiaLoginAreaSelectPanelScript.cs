/*
 * Runs the server-selection and game-entry step that follows a platform login. Create sends
 * "checklogin" and, on success, stores the token and account id, shows the title window and puts a
 * fresh panel in the static ins, filled with the server the reply suggests. The player may pick
 * another server through the select-area panel, whose reply is parsed the same way. Entering first
 * asks the public URL for the zone state, then sends "entergame" to the chosen server; on success
 * it builds the player, sends statistics and SDK events, plays the login animation and loads the
 * main scene. The static tagObj and titleObj are set in Create and read by the later entry steps.
 */
using System;
using LitJson;
using UnityEngine;

public class TalsaRiaLoginAreaSelectPanelScript : MonoBehaviour
{
    /// <summary>
    /// Status codes as read from "status"; OnTouchEnterBtn blocks entry only on close, so open, hot
    /// and any other value go ahead.
    /// </summary>
    private enum ServerStateEnum
    {
        open = 1,
        close = 2,
        hot = 3
    }

    public UIButton SelectAreaListBtn;
    public UIButton EnterBtn;
    public UILabel lblArea;          
    public UILabel lblAreaName; 

    private static GameObject titleObj;
    /// <summary>
    /// Stops repeated enter taps while a request is outstanding; it is cleared when the zone is
    /// closed or the entergame error callback runs.
    /// </summary>
    private bool isEnterGame = false;

    private string _area;
    public string area { get { return _area; } }
    private string _areaName;
    public string areaName { get { return _areaName; } }
    private string _url;
    private static Login tagObj = null;

    /// <summary>
    /// Holds Message.Url as it was just before ReqEnterGame switched to the game server; it is put
    /// back before the server list is opened.
    /// </summary>
    private string laseSucceedUrl = null;
    /// <summary>
    /// Zone id sent to "serverzonestate"; it stays 0 until a parsed server entry carries "zone".
    /// </summary>
    private int selectZone;

    /// <summary>
    /// Stays DataMgr.invalidValue until ParseInfo reads a "status".
    /// </summary>
    private int _serverState = DataMgr.invalidValue;

    public int serverState { get { return _serverState; } }

    /// <summary>
    /// The one live panel; Create destroys the previous one before loading a new one, and OnDestroy
    /// clears it.
    /// </summary>
    private static TalsaRiaLoginAreaSelectPanelScript ins;
    public static TalsaRiaLoginAreaSelectPanelScript inst { get { return ins; } }

    void OnDestroy()
    {
        ins = null;
    }

    /// <summary>
    /// The sid and uid go to "checklogin". createSucc runs once the panel is loaded but before the
    /// token and suggested server are read. createFail runs before the error box is shown.
    /// </summary>
    public static void Create(string sid, string uid, Action createSucc, Action createFail = null)
    {
        Message.platformAccountUID = uid;
        StatisticsScript.Init();
        StatisticsScript.SetAccount(Message.platformAccountUID, Message.platformAccountUID);
        // The login version is used while talking to the login server; ReqEnterGame switches to
        // DataMgr.gameVer.
        Message.ver = DataMgr.loginVer;
        JsonData jd = new JsonData();
        jd["sid"] = sid; 
        jd["uid"] = uid;
        Message.Send("checklogin", jd, json =>
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                GameMgr.isLogin = true;
                GameObject tempObj = GameObject.Find("Main Camera");
                if (tempObj != null)
                    tagObj = tempObj.GetComponent<Login>();

                TalsaRiaThirdLoginAreaSelectPanelScript.Close();

                titleObj = TalsaRiaMgr.CreateWindow("UIs/Login/LoginTitle");
                titleObj.SetActive(true);

                // The old panel is destroyed at once, so its OnDestroy clears ins before the new
                // panel is stored.
                if (ins != null)
                    DestroyImmediate(ins.gameObject);

                TalsaRiaLoginAreaSelectPanelScript si = TalsaRiaMgr.LoadControl<TalsaRiaLoginAreaSelectPanelScript>(tagObj.ui, "UIs/Login/LoginAreaSelectPanel");
                ins = si;

                if (createSucc != null)
                    createSucc();

                // The token and account uid are sent again in the "entergame" request.
                Message.Token = (string)json["token"];
                Message.accountUID = (int)json["uid"];
                if (json.ContainsKey("chooseserver"))
                {
                    JsonData jsonServer = json["chooseserver"];
                    // ParseInfo runs in the same callback that loaded the panel, before the
                    // panel's Start, so RefreshInfo in Start shows this server.
                    si.ParseInfo(jsonServer);
                }
                if (json.ContainsKey("sid"))
                {
                    Message.platformAccountUID = (string)json["sid"];
                }

            }
            else
            {
                if (createFail != null)
                    createFail();
                Dialog.ShowBox(DataMgr.GetString(error));
                Debug.Log(Message.Url);
            }
        });
        return;
    }

    /// <summary>
    /// Returns without change when info is null or has no "ipaddress", which keeps the previous
    /// choice. "ipname" is split on spaces: "S12 Dawn" gives _area "S12" and _areaName "Dawn".
    /// "istest" 0 enables server choice, and any other value disables it.
    /// </summary>
    void ParseInfo(JsonData info)
    {
        if (info == null || !info.ContainsKey("ipaddress"))
            return;

        _url = (string)info["ipaddress"];
        string s = (string)info["ipname"];
        string[] ss = s.Split(' ');
        _area = ss[0];
        _areaName = ss[1];
        _serverState = (int)info["status"];
        if (info.ContainsKey("zone"))
        {
            selectZone = (int)info["zone"];
        }
        if (info.ContainsKey("istest"))
        {
            int isTest = (int)info["istest"];
            GameMgr.canChooseSever = (isTest == 0 ? true : false);
        }
    }

    void RefreshInfo()
    {
        // Unity's overloaded equality makes this true once the component is destroyed, which
        // matters when the server-list callback arrives late.
        if (this == null)
            return;

        if (!gameObject)
            return;
        lblArea.text = _area;
        lblAreaName.text = _areaName;
    }

    void Start()
    {
        RefreshInfo();
        EventDelegate.Add(EnterBtn.onClick, OnTouchEnterBtn);
        EventDelegate.Add(SelectAreaListBtn.onClick, OnSelectAreaListBtn);
    }

    /// <summary>
    /// Blocks a second server-list request until the callback or EnableSelectArea clears it.
    /// </summary>
    bool reqInfo = false;

    public void EnableSelectArea()
    {
        reqInfo = false;
    }
    void OnSelectAreaListBtn()
    {
        if (reqInfo)
            return;

        if (!GameMgr.canChooseSever)
            return;

        if (laseSucceedUrl != null && laseSucceedUrl != string.Empty)
        {
            Message.Url = laseSucceedUrl;
        }

        reqInfo = true;

        // The callback clears reqInfo, then parses the chosen server and shows it.
        TalsaRiaSelectAreaPanelScript.Create(1, (JsonData id) =>
        {
            reqInfo = false;
            ParseInfo(id);
            RefreshInfo();
        });
    }


    void ReqEnterGame()
    {
        isEnterGame = true;
        laseSucceedUrl = Message.Url;
        Message.Url = "http://" + _url;
        Message.areaName = lblArea.text;
        Message.ver = DataMgr.gameVer;
        JsonData jd = new JsonData();
        jd["uid"] = Message.accountUID;
        jd["token"] = Message.Token;
        Message.SendCompress("entergame", jd, OnEnterGame,
            err =>
            {
                isEnterGame = false;
                // An err of 0 shows the fixed string 5334, and any other value shows the string
                // for that code.
                if(err == 0)
                    Dialog.ShowBox(DataMgr.GetString(5334));
                else
                    Dialog.ShowBox(DataMgr.GetString(err));
            }, true);
    }

    void OnEnterGame(JsonData jsd)
    {
        int error = (int)jsd["error"];
        if (error == 0)
        {
            // Nothing here runs while a level is already loading.
            if (!Application.isLoadingLevel)
            {
                Message.Url = "http://" + _url;
                // 25 * 1000 gives a timeout value of 25000.
                Message.DefaultTimeout = 25 * 1000;

                Debug.Log("登陆成功~");
                try
                {
                    GameMgr.GamePlayer = new Player();
                    GameMgr.GamePlayer.createPlayer((JsonData)jsd);
                }
                catch(Exception  e)
                {
                    Debug.LogException(e);
                }

                GameMgr.GamePlayer.zoneName = areaName;
                LocalData.LoadLocalInfoFromFile();
                LocalData.setUserNamePassword(Message.User, Message.Passwd);
                Chat.LoadChat();

                if (jsd.ContainsKey("teachid"))
                    GameMgr.GamePlayer.TeachId = (int)jsd["teachid"];

                string channel = DataMgr.platform.name;

                // For example, channel "android", zone 3 and UID 1001 give "android_3_1001".
                string playerId = string.Format("{0}_{1}_{2}", channel, GameMgr.GamePlayer.ZoneId, GameMgr.GamePlayer.UID);
                // 统计数据
                StatisticsScript.LogIn(_areaName, playerId, playerId);
                // SDK登陆
                Global.doSdkPlayerLogin();


                Main.fromLoginToMain = true;

                // This treats the account as newly created when its createTime is within 5 of the
                // current timestamp. For example, createTime 1000 and a timestamp of 1004 differ
                // by 4, so the user info is logged.
                if (Math.Abs(Helper.GetTimeStamp(true) - GameMgr.GamePlayer.createTime) <= 5)
                {


                    Log.i("call RaltaVex.RaltaVexSDKCSLog.logUserInfo");
                    RaltaVex.RaltaVexSDKCSSettings.setSignUpTime((int)GameMgr.GamePlayer.createTime);
                    RaltaVex.RaltaVexSDKCSSettings.setUID(GameMgr.GamePlayer.UID.ToString());
                    RaltaVex.RaltaVexSDKCSLog.getInstance().logUserInfo(Message.User, string.Empty, string.Empty, GameMgr.GamePlayer.NAME, string.Empty, string.Empty, GameMgr.GamePlayer.COIN, GameMgr.GamePlayer.CRYSTAL, GameMgr.GamePlayer.LV, GameMgr.GamePlayer.ZoneId);
                }


                // The sign-up time and UID are set on every entry, not only for new accounts.
                RaltaVex.RaltaVexSDKCSSettings.setSignUpTime((int)GameMgr.GamePlayer.createTime);
                RaltaVex.RaltaVexSDKCSSettings.setUID(GameMgr.GamePlayer.UID.ToString());
                Log.i("RaltaVexSDKCSLog logLoadStart");
                RaltaVex.RaltaVexSDKCSLog.getInstance().logLoadStart(GameMgr.GamePlayer.UID.ToString(), 1, GameMgr.GamePlayer.COIN, GameMgr.GamePlayer.CRYSTAL, GameMgr.GamePlayer.LV, GameMgr.GamePlayer.ZoneId);
                RaltaVex.RaltaVexSDKCSLog.getInstance().logExplorer(GameMgr.GamePlayer.COIN, GameMgr.GamePlayer.CRYSTAL, GameMgr.GamePlayer.LV, GameMgr.GamePlayer.ZoneId);
                RaltaVex.RaltaVexSDKCSLog.getInstance().logIPParser(GameMgr.GamePlayer.COIN, GameMgr.GamePlayer.CRYSTAL, GameMgr.GamePlayer.LV, GameMgr.GamePlayer.ZoneId);

                // This starts the fade tweens and hides the model; LoadScene then runs after a 1
                // second delay.
                tagObj.ui.GetComponent<TweenAlpha>().enabled = true;
                tagObj.model.SetActive(false);
                titleObj.GetComponentInChildren<TweenAlpha>().enabled = true;

                StartCoroutine(LoadScene(1));
            }
        }
        else
        {
            Debug.Log("error error=====>>>" + DataMgr.GetString(error));
            Dialog.ShowBox(DataMgr.GetString(error));
        }
    }

    /// <summary>
    /// Waits for delay, starts the camera blur, animator, animation and sound, then waits 1.66 s
    /// more. A TeachId of 0 is set to 1, local data is wiped and "saveteachid" is sent without
    /// waiting for the reply. After that, Teach.Init runs, the main scene loads and tagObj is
    /// cleared.
    /// </summary>
    System.Collections.IEnumerator LoadScene(float delay)
    {
        yield return new WaitForSeconds(delay);

        tagObj.cameraObj.GetComponent<MotionBlur>().enabled = true;
        tagObj.cameraObj.GetComponent<Animator>().enabled = true;
        tagObj.menObj.animation.Play("dengru");
        NGUITools.PlaySound(tagObj.menSound);

        yield return new WaitForSeconds(1.66f);


        if (GameMgr.GamePlayer.TeachId == 0)
        {
            GameMgr.GamePlayer.TeachId = 1;
            LocalData.DeleteAllData();
            JsonData jd = new JsonData();
            jd["uid"] = GameMgr.GamePlayer.UID;
            jd["teachid"] = 1;
            Message.SendAsyn("saveteachid", jd, (JsonData jsd) => { });
        }

        Teach.Init();

        Loading.LoadLevel("zhucheng");
        tagObj = null;
    }

    public void OnTouchEnterBtn()
    {
        // 显示强制维护弹板
        if (Global.IsNeedUpdate())
        {
            // The update check comes before the isEnterGame guard, so it runs on every tap.
            Global.CheckUpdate();
            return;
        }
        if (isEnterGame)
            return;

        isEnterGame = true;
        Message.ver = DataMgr.loginVer;
        // The zone state is asked of the public URL with the login version, not of the game
        // server.
        Message.Url = Helper.GetPublicUrl();
        JsonData jsst = new JsonData();
        jsst["zone"] = selectZone;
        Message.Send("serverzonestate", jsst, json =>
        {
            int state = (int)json["status"];
            if (state != (int)ServerStateEnum.close)
            {
                ReqEnterGame();
            }
            else
            {
                isEnterGame = false;
                // A "msg" in the reply is shown as is; without one, string 20020 is shown.
                if (json.ContainsKey("msg"))
                {
                    Dialog.ShowBox((string)json["msg"]);
                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(20020));
                }
            }
        });
    }
}
