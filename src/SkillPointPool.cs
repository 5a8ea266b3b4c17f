using System;

/// <summary>
/// The skill points the skill panels spend. The server tells the count and the seconds until the
/// next point (init); from then one point comes back every restoreTime seconds, counted from
/// useTime, until maxPoint, which follows the player's VIP level.
/// </summary>
public class SkillPointPool
{
	public static int maxPoint = 0;
	private static SkillPointPool _instance;

	// Seconds one point takes to come back (Config "skillpointtime").
	public int restoreTime = 0;
	// Start of the period of the point now coming back.
	public DateTime useTime;
	public bool isInit = false;
	private int _point = 0;

	public static SkillPointPool GetInstance()
	{
		if (_instance == null)
			_instance = new SkillPointPool();
		return _instance;
	}

	public int point
	{
		get
		{
			Restore();
			return _point;
		}
	}

	private void Restore()
	{
		while (_point < maxPoint && (DateTime.Now - useTime).TotalSeconds >= restoreTime)
		{
			_point++;
			useTime = useTime.AddSeconds(restoreTime);
		}
	}

	public void init(int point, int needskillsecond)
	{
		restoreTime = (int)DataMgr.Config["skillpointtime"];
		RefreshMaxCount(GameMgr.GamePlayer.VIP);
		_point = point;
		useTime = DateTime.Now.AddSeconds(needskillsecond - restoreTime);
		isInit = true;
	}

	public void RefreshMaxCount(int vip)
	{
		VipinfoData data = DataMgr.GetVipinfoData(vip);
		if (data != null)
			maxPoint = data.skp;
	}

	/// <summary>
	/// point is the count left; restoreSecond the seconds until the next point. A full pool starts
	/// a whole period when a point is spent.
	/// </summary>
	public void UseSkillPoint(int point, int restoreSecond)
	{
		bool wasFull = Full();
		_point = point;
		if (wasFull)
			useTime = DateTime.Now;
		else if (restoreSecond > 0 && restoreSecond <= restoreTime)
			useTime = DateTime.Now.AddSeconds(restoreSecond - restoreTime);
	}

	public bool Empty()
	{
		return point <= 0;
	}

	public bool Full()
	{
		return point >= maxPoint;
	}
}
