/*
 * One selectable donation option. Create stores the option's JSON and its position, and Start
 * reads its id, coin cost and guild points into fields, fills the label and listens for toggle
 * changes. The toggle belongs to a group, and only the toggle that has just become active reports
 * its option id and index to the owning window.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiDonateCell : MonoBehaviour 
{
    public UILabel info;
    public UIToggle toggle;
    public delegate void toggleChangeDelegate(int id,int index);
    public event toggleChangeDelegate toggleChangeEvent;
    private int id;
    private int index;
    private int coin;
    private int gongHuiDonate;
    private JsonData dJson;

    #region CreateUi
    public static TalsaRiaGongHuiDonateCell Create(GameObject parent, JsonData json, int index)
    {
        TalsaRiaGongHuiDonateCell script = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiDonateCell>(parent, "UIs/gonghui/GongHuiDonateCell");
        script.dJson = json;
        script.index = index;
        return script;
    }
    #endregion

    void Start()
    {
        getValues();
        initData();
        EventDelegate.Add(toggle.onChange, toggleStateEvent);
    }

    /// <summary>
    /// Reads "presentid", "gamecoin" and "guildtotalpoint" as ints.
    /// </summary>
    void getValues()
    {
        id = (int)dJson["presentid"];
        coin = (int)dJson["gamecoin"];
        gongHuiDonate = (int)dJson["guildtotalpoint"];
    }


    void toggleStateEvent()
    {
        // onChange fires for the toggle turning off as well as the one turning on; checking the
        // group's active toggle limits this to one report per selection.
        if (toggleChangeEvent != null)
        {
            UIToggle activeToggle = UIToggle.GetActiveToggle(toggle.group);
            if (activeToggle != null && activeToggle == toggle)
            {
                // The id is read from the TalsaRiaGongHuiDonateCell on the toggle's parent object,
                // so the toggle must sit directly under its cell; since activeToggle is this
                // toggle, the id is this cell's own.
                toggleChangeEvent(activeToggle.gameObject.transform.parent.gameObject.GetComponent<TalsaRiaGongHuiDonateCell>().id, index);
            }
        }
    }

    void initData()
    {
        info.text=string.Format(DataMgr.GetString(-2105), coin, gongHuiDonate);
    }
}
