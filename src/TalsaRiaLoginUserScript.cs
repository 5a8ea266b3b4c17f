/*
 * Shows the account and password login panel. Create loads the panel under the Login UI found on
 * "Main Camera" and makes the title window, which Start then shows, so Start expects Create to
 * have run. Enter sends "ownnerlogin" and, on success, passes the returned sid to the area-select
 * panel. The register window gets this panel and can fill in the credentials.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public class TalsaRiaLoginUserScript : MonoBehaviour
{
    public UIInput user;
    public UIInput passwd;
    public UIButton enterBtn;
    public UIButton registerBtn;
    /// <summary>
    /// Set only after a successful "ownnerlogin" reply; the area-select failure callback resets it.
    /// </summary>
    private bool enterGame = false;

    private GameObject titleObj;

    public static TalsaRiaLoginUserScript Create()
    {
        Login tagObj = null;
        GameObject tempObj = GameObject.Find("Main Camera");
        if (tempObj != null)
            tagObj = tempObj.GetComponent<Login>();

        TalsaRiaLoginUserScript loginUser = TalsaRiaMgr.LoadControl<TalsaRiaLoginUserScript>(tagObj.ui, "UIs/Login/LoginUserPanel");
        loginUser.titleObj = TalsaRiaMgr.CreateWindow("UIs/Login/LoginTitle");
        return loginUser;
    }

    void Start()
    {
        this.gameObject.SetActive(true);
        titleObj.gameObject.SetActive(true);
        EventDelegate.Add(enterBtn.onClick, OnEnterClick);
        EventDelegate.Add(registerBtn.onClick, OnRegisterClick);
        user.value = LocalData.getUserName();
        passwd.value = LocalData.getPassword();
        enterGame = false;
    }

    void OnEnterClick()
    {
        if (enterGame)
            return;

        // The area-select panel later saves these to local data after a successful entry.
        Message.User = user.value;
        Message.Passwd = passwd.value;
        JsonData jd = new JsonData();
        jd["user"] = user.value;
        jd["passwd"] = passwd.value;
        Message.Send("ownnerlogin", jd, OnEnterGame);
    }

    void OnEnterGame(JsonData jsd)
    {
        int error = (int)jsd["error"];
        if (error == 0)
        {
            enterGame = true;
            if (!Application.isLoadingLevel)
            {
                // Passes uid "0". The success callback destroys this panel, and the failure
                // callback allows another enter.
                TalsaRiaLoginAreaSelectPanelScript.Create((string)jsd["sid"], "0", () =>
                {
                    Destroy(this.gameObject);
                }, () =>
                {
                    enterGame = false;
                });
                Dictionary<string, string> dic = new Dictionary<string, string>();
          
                AppsFlyer.trackRichEvent("af_login ", dic);
                string key = "servertime";
                // "servertime" is optional; when present it is given to the SDK settings as the
                // timestamp.
                if (jsd.ContainsKey(key))
                {
                    RaltaVex.RaltaVexSDKCSSettings.setTimestamp((int)jsd[key]);
                }

            }
        }
        else
        {
            Debug.Log("error error=====>>>" + DataMgr.GetString(error));
            Dialog.ShowBox(DataMgr.GetString(error));
        }
    }

    void OnRegisterClick()
    {
        NfRegisterWin.Create(this);
    }

    /// <summary>
    /// Fills the inputs and saves the pair to local data, so Start shows them next time.
    /// </summary>
    public void SetUser(string usr, string password)
    {
        user.value = usr;
        passwd.value = password;

        LocalData.setUserNamePassword(usr, password);
    }

    /// <summary>
    /// Does the same as SetUser: it fills the inputs and saves the pair.
    /// </summary>
    public void GuestLogin(string usr, string password)
    {
        user.value = usr;
        passwd.value = password;

        LocalData.setUserNamePassword(usr, password);
    }
}
