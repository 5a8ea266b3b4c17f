using LitJson;

/// <summary>
/// One guild member, parsed from a "guildmember" entry of the guild replies, or made from a friend
/// entry so the mail window can address a friend.
/// </summary>
public class GuildMember
{
    public GuildManager.Permissions type = GuildManager.Permissions.Permissions_normal;
    public int playerId;
    public string memberName;
    public int iconId;
    public int lv;
    public int lastTime;
    public int gongXianValue;
    public bool isFriend;
    public bool isAddGuildFight;

    public void ParseJson(JsonData json)
    {
        playerId = (int)json["uid"];
        memberName = (string)json["name"];
        iconId = (int)json["headid"];
        lv = (int)json["lv"];
        type = (GuildManager.Permissions)(int)json["type"];
        lastTime = (int)json["logintime"];
        gongXianValue = (int)json["guildpoint"];
        isFriend = (int)json["isfriend"] != 0;
        isAddGuildFight = (int)json["guildfight"] != 0;
    }

    public void InitWithFriendInfo(Friend.Info info)
    {
        playerId = info.playerUID;
        memberName = info.name;
        iconId = info.iconId;
        lv = info.lv;
        isFriend = true;
    }

    public bool IsMaster()
    {
        return type == GuildManager.Permissions.Permissions_Master;
    }
}
