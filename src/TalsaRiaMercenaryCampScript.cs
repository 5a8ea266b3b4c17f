/*
 * Camp window with two tabs that swap a single child panel under parent: the my-mercenary panel or
 * the all-mercenary panel. OnTabChanged destroys the current child before creating the other, so
 * one panel is open at a time. GetDataFromServer wraps Message.Send. It runs the callback only
 * when the reply's error is 0, and it shows a localized message on a failed send. Close destroys
 * the whole window.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaMercenaryCampScript : MonoBehaviour {

    public UIButton myMercenary;
    public UIButton allMercenary;
    UIButton selTab;
    public UIButton closeBtn;
    public GameObject parent;
    GameObject child;

    public static TalsaRiaMercenaryCampScript Create()
    {
        return TalsaRiaMgr.CreateWindow<TalsaRiaMercenaryCampScript>("UIs/gonghui/mercenary/MercenaryCampPanel");
    }

    void Start ()
    {
        EventDelegate.Add(closeBtn.onClick, CloseEvent);
    }

    void OnTabChanged(UIButton tab)
    {
        // Picking the tab that is already selected still destroys and rebuilds its panel.
        selTab = tab;

        if(selTab == myMercenary)
        {
            if(child != null)
            {
                Destroy(child);
                child = null;
            }
            child = NfUimyMercenaryScript.Create(parent);
        }
        else if(selTab == allMercenary )
        {
            if(child !=null )
            {
                Destroy(child);
                child = null;
            }
            child = NfUiallMercenaryScript.Create(parent);
        }
    }

    delegate void CallBack(JsonData json);
    void GetDataFromServer(string func, JsonData param, CallBack callback)
    {
        Message.Send(func, param, (json) =>
        {
            // A reply with a nonzero error runs no callback and shows no message.
            int error = (int)json["error"];
            if (error == 0)
                callback(json);
        }, (err) =>
        {
            Dialog.ShowBox(DataMgr.GetString(err));
        });
    }

    void CloseEvent()
    {
       Destroy(gameObject);
    }
}
