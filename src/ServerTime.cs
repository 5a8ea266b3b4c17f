/*
 * Lazily created singleton holding a time parsed from a server string; init needs at least two
 * space-separated parts, and dashes in the second become colons, so 10-20-30 parses as 10:20:30.
 */
using System;
/// <summary>
/// 功能描述：获取服务器时间 
/// </summary>
class ServerTime
{

    private DateTime time; 

    private static ServerTime obj;

    private ServerTime() { obj = null; }

    private ServerTime(ServerTime obj) { }

    public static ServerTime ShareServerTime()
    {
        if (obj == null)
        {
            obj = new ServerTime();
        }
        return obj;
    }

    public void init(string str)
    {
        String[] strArr = str.Split(' ');
        strArr[1] = strArr[1].Replace('-', ':');
        this.time = DateTime.Parse(strArr[0] + " " + strArr[1]);
    }
    public DateTime getTime()
    {
        return this.time;
    }

}
