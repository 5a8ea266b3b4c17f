using UnityEngine;

/// <summary>
/// Quest record mirrored field by field in Lua_TaskData. Adding or renaming a field here needs the
/// matching getter, setter and addMember line there.
/// </summary>
public class TaskData {

    //任务id
    public int id = 0;

    //任务名
    public string taskname = "";

    //任务介绍
    public string taskinfor = "";

    //开启等级
    public int showlv = 0;

    //连接方式
    public int method = 0;

    //等级奖励
    public int tasklv = 0;

    //前置任务
    public int firstid = 0;

    //衍生任务
    public int nextid = 0;

    //主线
    public int main = 1;

    //任务类型
    public int type = 0;

    //任务目标
    public int target = 0;

    //金币奖励
    public int gamecoin = 0;

    //武将经验奖励
    public int teamexp = 0;

    //水晶奖励
    public int crystal = 0;

    //卡片奖励
    public string cardid = "";

    //icon
    public int icon = 0;

    //经验奖励
    public int addexp = 0;

    //pve
    public int pvetimes = 0;

    //go
    public string go = "";



    public TaskData()
    {

    }

   
}
