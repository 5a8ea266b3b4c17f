/*
 * Fills one side's summary panel of a guild battle, own guild or enemy, from a server JSON object:
 * icon, name, attack count text and a score bar. Init picks the side and then sets the shared
 * title label. The side methods return early on null JSON, so Init(null, …) only sets the title.
 */
using LitJson;
using UnityEngine;

public class TalsaRiaFightMemberInfo : MonoBehaviour
{
    public UISprite gIcon;
    public UILabel gName;
    public UILabel AttackTitleStr;
    public UILabel num;
    public UILabel score;
    public UISlider value;
    private int scorce = 15;

    /// <summary>
    /// 是否显示战力值..活动状态改变显示的块
    /// </summary>
    /// <param name="show"></param>
    public void ShowDetail(bool show)
    {
        score.transform.parent.gameObject.SetActive(show);
    }

    public void Init(JsonData json, bool self)
    {
        if (self)
        {
            InitSelf(json);    
        }
        else
        {
            InitEnemy(json);
        }
        AttackTitleStr.text = DataMgr.GetString(-2217);
    }
    public void InitEnemy(JsonData json)
    {
        if (json == null)
        {
            return;
        }
        gIcon.spriteName = ((int)json["enemyguildicon"]).ToString();
        gName.text = (string)json["enemyguildname"];
        num.text = string.Format(DataMgr.GetString(-2176), (int)json["enemyattacktimes"], (int)json["enemymaxattacktimes"]);
        score.text = ((int)json["enemyscore"]).ToString();
        // Bar fill is score divided by fight members times scorce; e.g. score 45 with 5 members
        // gives 45 / 75 = 0.6.
        value.value = (float)((int)json["enemyscore"]) / (json["enemyfightmember"].Count * scorce);
        Debug.Log("enemy value.value =" + value.value);
    }
    public void InitSelf(JsonData json)
    {
        if (json == null)
        {
            return;
        }
        // The own guild's icon and name come from GuildManager rather than the JSON; only counts
        // and score are read from it.
        gIcon.spriteName = GuildManager.GetInstance().guildIconId.ToString();
        gName.text = GuildManager.GetInstance().guildName;
        num.text = string.Format(DataMgr.GetString(-2176), (int)json["ownattacktimes"], (int)json["ownmaxattacktimes"]);
        score.text = ((int)json["ownscore"]).ToString();
        value.value = (float)((int)json["ownscore"]) / (json["ownfightmember"].Count * scorce);
        Debug.Log("Self value.value =" + value.value);
    }
}
