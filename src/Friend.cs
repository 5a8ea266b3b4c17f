using System.Collections.Generic;
using LitJson;

/// <summary>
/// The player's friends, held in one process-wide instance and filled from the friend replies:
/// the friend list, incoming (wait) and sent requests, the block list, the recommended or searched
/// players (rightList) and the stamina gifts waiting to be collected.
/// </summary>
public class Friend
{
    /// <summary>
    /// One player entry: uid, name, headid, lv, attack, vip, and for friends powertype (1 after a
    /// gift was sent today) and pkstate (1 after today's friend PK); reqtype 0 on a recommended
    /// player means an add makes a friend at once.
    /// </summary>
    public class Info
    {
        public int playerUID;
        public string name;
        public int iconId;
        public int lv;
        public int zhandouli;
        public int vip;
        public int reqType;
        public int powerType;
        public bool pkstate;
    }

    static Friend _instance = null;

    public static Friend GetInstance()
    {
        if (_instance == null)
        {
            _instance = new Friend();
        }
        return _instance;
    }

    List<Info> friendList = new List<Info>();
    List<Info> waitAccept = new List<Info>();
    List<Info> sendAccept = new List<Info>();
    List<Info> blackList = new List<Info>();
    public List<Info> rightList = new List<Info>();
    List<JsonData> powerList = new List<JsonData>();

    /// <summary>
    /// 0 takes friend requests, 1 refuses them ("friendset").
    /// </summary>
    public int Type;
    public int FriendNumMax;
    public int UsePowerTime;

    /// <summary>
    /// Fills every list from the "showfriend" reply.
    /// </summary>
    public void InitFriendSomeData(JsonData json)
    {
        InitFriendList(json);
        ParseAcceptData(json);
        ParseSendAcceptData(json);
        ParseData(json["black"], ref blackList);
        InitFriendPowerList(json);
        SetPowerTime(json);
        Type = (int)json["friendtype"];
        FriendNumMax = (int)json["friendmax"];
    }

    /// <summary>
    /// Replaces list with the entries of data; anything but an array leaves it empty.
    /// </summary>
    public void ParseData(JsonData data, ref List<Info> list)
    {
        list = new List<Info>();
        if (!data.IsArray)
        {
            return;
        }
        for (int i = 0; i < data.Count; i++)
        {
            JsonData jsd = data[i];
            Info info = new Info();
            info.playerUID = (int)jsd["uid"];
            info.name = (string)jsd["name"];
            info.iconId = (int)jsd["headid"];
            info.lv = (int)jsd["lv"];
            info.zhandouli = (int)jsd["attack"];
            info.vip = (int)jsd["vip"];
            if (jsd.ContainsKey("reqtype")) info.reqType = (int)jsd["reqtype"];
            if (jsd.ContainsKey("powertype")) info.powerType = (int)jsd["powertype"];
            if (jsd.ContainsKey("pkstate")) info.pkstate = (int)jsd["pkstate"] != 0;
            list.Add(info);
        }
    }

    public void InitFriendList(JsonData json)
    {
        ParseData(json["friend"], ref friendList);
    }

    public void ParseTuiJianData(JsonData json)
    {
        ParseData(json["tuijian"], ref rightList);
    }

    public void ParseAcceptData(JsonData json)
    {
        ParseData(json["accept"], ref waitAccept);
    }

    public void ParseSendAcceptData(JsonData json)
    {
        ParseData(json["sendaccept"], ref sendAccept);
    }

    public void InitFriendPowerList(JsonData json)
    {
        powerList.Clear();
        JsonData list = json["getpower"];
        for (int i = 0; i < list.Count; i++)
        {
            powerList.Add(list[i]);
        }
    }

    /// <summary>
    /// How many gifts may still be collected today.
    /// </summary>
    public void SetPowerTime(JsonData json)
    {
        UsePowerTime = (int)json["getpowertimes"];
    }

    public bool CheckInList(List<Info> list, int uid)
    {
        return list.Exists(info => info.playerUID == uid);
    }

    public List<Info> GetFriendList() { return friendList; }
    public List<Info> GetWaitAccept() { return waitAccept; }
    public List<Info> GetSendAccept() { return sendAccept; }
    public List<Info> GetBlackFriendList() { return blackList; }
    public List<Info> GetRightList() { return rightList; }
    public List<JsonData> GetFriendPowerList() { return powerList; }

    public int FriendListTotalNum() { return friendList.Count; }
    public int FriendPowerListTotalNum() { return powerList.Count; }

    public Info GetFriendListByIndex(int index) { return friendList[index]; }

    public Info GetFriendListByUID(int uid)
    {
        return friendList.Find(info => info.playerUID == uid);
    }

    public void RemoveFriend(int index) { friendList.RemoveAt(index); }
    public void RemoveBlackFriend(int index) { blackList.RemoveAt(index); }
}
