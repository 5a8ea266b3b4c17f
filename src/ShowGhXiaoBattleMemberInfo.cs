/*
 * Reads one member entry of a small battle result from server JSON into plain fields; the keys
 * uid, lv, name and attack are required, and the others are optional.
 */
using LitJson;

public class ShowGhXiaoBattleMemberInfo
{
    public int uid;
    public string name;
    public int Lv;
    public int attackNum;
    public TalsaRiaArenaRankCell.smallBattleState showState;
    public int headIconId;
    public bool allDead;

    public void Parse(JsonData jsd)
    {
        uid = (int)jsd["uid"];
        Lv = (int)jsd["lv"];
        name = (string)jsd["name"];
        attackNum = (int)jsd["attack"];
        // A missing attackresult falls back to nor. headIconId and allDead keep their previous
        // values when their keys are absent.
        if (jsd.ContainsKey("attackresult"))
        {
            showState = (TalsaRiaArenaRankCell.smallBattleState)(int)jsd["attackresult"];
        }
        else
        {
            showState = TalsaRiaArenaRankCell.smallBattleState.nor;
        }
        if (jsd.ContainsKey("headid"))
        {
            headIconId = (int)jsd["headid"];
        }
        if (jsd.ContainsKey("alldie"))
        {
            allDead = (int)jsd["alldie"] == 0;
        }
    }
}
