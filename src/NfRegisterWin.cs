/*
 * Runs the registration window opened from the login script. Create builds it and stores that
 * script, and Start wires the three buttons. Each register path sends one request; on success it
 * hands the account to the login script and closes, and on failure it stays open and shows the
 * server's error text.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// Account registration on the login screen: registers the typed account ("ownnerregister") or a
/// guest account the server names ("guestregister"), then puts it into the login fields.
/// </summary>
public class NfRegisterWin : MonoBehaviour
{
    public UIInput user;
    public UIInput passwd;
    public UIButton registerBtn;
    public UIButton guestBtn;
    public UIButton closeBtn;

    private TalsaRiaLoginUserScript login;

    public static NfRegisterWin Create(TalsaRiaLoginUserScript login)
    {
        NfRegisterWin win = TalsaRiaMgr.CreateWindow<NfRegisterWin>("UIs/Login/RegisterWin");
        win.login = login;
        return win;
    }

    void Start()
    {
        EventDelegate.Add(registerBtn.onClick, OnRegister);
        EventDelegate.Add(guestBtn.onClick, OnGuest);
        EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
    }

    void OnRegister()
    {
        // The typed values are captured now, so the login fields receive exactly what was sent,
        // even if the inputs change before the reply arrives.
        string usr = user.value;
        string pw = passwd.value;
        JsonData send = new JsonData();
        send["user"] = usr;
        send["passwd"] = pw;
        Message.Send("ownnerregister", send, (JsonData jsd) =>
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                login.SetUser(usr, pw);
                Destroy(gameObject);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(Helper.GetErrorId(jsd)));
            }
        });
    }

    void OnGuest()
    {
        JsonData send = new JsonData();
        // The device's unique identifier is the only data sent; the account name and password come
        // back in the reply and are cast to string.
        send["deviceid"] = SystemInfo.deviceUniqueIdentifier;
        Message.Send("guestregister", send, (JsonData jsd) =>
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                login.GuestLogin((string)jsd["user"], (string)jsd["passwd"]);
                Destroy(gameObject);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(Helper.GetErrorId(jsd)));
            }
        });
    }
}
