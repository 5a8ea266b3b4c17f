using UnityEngine;
using LitJson;

/// <summary>
/// Changes the account password ("changepasswd" with the account, the old and the new password)
/// and keeps the new one for the next login.
/// </summary>
public class TalsaRiaChangePasswordPanel : MonoBehaviour
{
    public UIInput oldInput;
    public UIInput newInput;
    public UIButton sureBtn;
    public UIButton closeBtn;

    public static TalsaRiaChangePasswordPanel Create()
    {
        return TalsaRiaMgr.CreateWindow<TalsaRiaChangePasswordPanel>("UIs/MainScreen/ChangePassword");
    }

    void Start()
    {
        EventDelegate.Add(sureBtn.onClick, OnSure);
        EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
    }

    void OnSure()
    {
        string passwd = newInput.value;
        JsonData send = Helper.GetNewJsonWithPlayerId();
        send["user"] = Message.User;
        send["passwd"] = oldInput.value;
        send["newpasswd"] = passwd;
        Message.Send("changepasswd", send, (JsonData jsd) =>
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                Message.Passwd = passwd;
                LocalData.setUserNamePassword(Message.User, passwd);
                Destroy(gameObject);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(Helper.GetErrorId(jsd)));
            }
        });
    }
}
