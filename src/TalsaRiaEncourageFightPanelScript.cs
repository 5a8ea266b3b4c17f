/*
 * Shows the boosts currently on another player in the guild battle and opens the purchase window
 * for gold, power or crystal. Create stores the parent, the target's record and a shared counter
 * record; Start binds the buttons and draws the values. After a purchase the purchase window calls
 * RefreshInfo and CheckAddFullExit. Once ownsupport reaches the guild war limit the panel closes
 * itself and refreshes the parent's info panel.
 */
using UnityEngine;
using JsonExSerializableClass;
using LitJson;
using NG;

public class TalsaRiaEncourageFightPanelScript : MonoBehaviour
{
    public UILabel text;
    public UIButton glodGuWUBtn;
    public UIButton powerGuWUBtn;
    public UIButton shuijGuWUBtn;
    public UIButton closeBtn;
    public UILabel addAttack;
    public UILabel addHp;
    public UILabel addDef;
    public UILabel addAttackCount;
    public UILabel addHpCount;
    public UILabel addDefCount;

    private GameObject parent;
    private GameObject childpanel;
    private JsonData data;
    private JsonData guwuData;

    void OnDestroy()
    {
        // Also destroys the purchase window last opened from this panel.
        if (childpanel != null)
        {
            Destroy(childpanel);
            childpanel = null;
        }
    }
    void OnEnable()
    {

        RefreshInfo();
        // On the first activation Create has not yet stored the records, so RefreshInfo returns on
        // null data and this check is skipped; later activations close the panel once the limit is
        // reached.
        if (this.guwuData !=null && (int)guwuData["ownsupport"] == DataMgr.GetGuildWarGuWuCount())
        {
            OnClose();
            return;
        }
    }

    /// <summary>
    /// 内部检测加满退出
    /// </summary>
    public void CheckAddFullExit()
    {
        if (this.guwuData != null && (int)guwuData["ownsupport"] == DataMgr.GetGuildWarGuWuCount())
            {
                OnClose();
                return;
            }
    }
    public static TalsaRiaEncourageFightPanelScript Create(GameObject parent, JsonData data,JsonData guwuData)
    {
        TalsaRiaEncourageFightPanelScript encouroge = TalsaRiaMgr.CreateWindow<TalsaRiaEncourageFightPanelScript>("UIs/gonghui/gongHuiBattle/EncourageFightPanel");
        encouroge.parent = parent;
        encouroge.data = data;
        encouroge.guwuData = guwuData;
        return encouroge;
    }

    /// <summary>
    /// The parent must carry TalsaRiaSingleInfoUIPanel. Destroy is deferred, so the refresh still runs.
    /// </summary>
    private void OnClose()
    {
        Destroy(this.gameObject);
        parent.GetComponent<TalsaRiaSingleInfoUIPanel>().RefreshInfo();
    }

    void Start()
    {
        EventDelegate.Add(this.closeBtn.onClick, OnClose);
        EventDelegate.Add(this.glodGuWUBtn.onClick, OnTouchGlodGuWUBtn);
        EventDelegate.Add(this.powerGuWUBtn.onClick, OnTouchPowerGuWUBtn);
        EventDelegate.Add(this.shuijGuWUBtn.onClick, OnTouchShuijGuWUBtn);
        RefreshInfo();
    }

    public void RefreshInfo()
    {
        if (data == null)
            return;

        // Stored boosts are counted in units of ten: an addattack of 35 shows as 3, since integer
        // division drops the remainder.
        const int value = 10;
        this.addAttackCount.text = ((int)data["addattack"] / value).ToString();
        this.addDefCount.text = ((int)data["adddef"] / value).ToString();
        this.addHpCount.text = ((int)data["addblood"] / value).ToString();

        this.addAttack.text = string.Format(DataMgr.GetString(-2273),((int)data["addattack"]/value));
        this.addDef.text = string.Format(DataMgr.GetString(-2273), ((int)data["adddef"] / value));
        this.addHp.text = string.Format(DataMgr.GetString(-2273), ((int)data["addblood"] / value));

        // Shows how often the target has been boosted against the cap for the current guild level;
        // guwuData must be set whenever data is.
        this.text.text = string.Format(DataMgr.GetString(-2200), (int)guwuData["otherbesupport"],
                              DataMgr.GetGuildWarBeiGuWuMaxCount(GuildManager.GetInstance().guildLv));
    }

    private void OnTouchGlodGuWUBtn()
    {
        // Each button opens the purchase window for its currency; childpanel keeps only the latest
        // one.
        childpanel = TalsaRiaEncourageFightPanelAddScript.Create(this.gameObject, data, TalsaRiaEncourageFightPanelAddScript.showTypeEnum.gold, guwuData).gameObject;
    }
    private void OnTouchPowerGuWUBtn()
    {
        childpanel = TalsaRiaEncourageFightPanelAddScript.Create(this.gameObject, data, TalsaRiaEncourageFightPanelAddScript.showTypeEnum.power, guwuData).gameObject;
    }
    private void OnTouchShuijGuWUBtn()
    {
        childpanel = TalsaRiaEncourageFightPanelAddScript.Create(this.gameObject, data, TalsaRiaEncourageFightPanelAddScript.showTypeEnum.shuijin, guwuData).gameObject;
    }
}
