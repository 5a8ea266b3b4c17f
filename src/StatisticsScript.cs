/*
 * Writes one tab-separated line per game event to a text file in the persistent data folder, led
 * by the local time and the current account. Three static fields hold the shared state: the
 * account set by SetAccount or LogIn, the start times of open levels, and the details of pending
 * charge requests. A level's duration needs BeginLevel before WinLevel or LoseLevel, and a
 * charge's details need ReqUseRmbBuyCrystal before UseRmbBuyCrystalSucceed. Init empties all
 * three.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's event statistics: each call appends one line (time, account, event, values) to
/// statistics.txt in the persistent data folder, where the records are kept. Level events carry
/// the seconds since BeginLevel; a charge's success carries the order made by its request.
/// </summary>
public class StatisticsScript
{
	public enum GetCrystalType { Purshase, Task, MonthEvent, EveryActiveEvent, TuiTuStar, GuildSign, JJCMailReward, SystemEvent, GoblinManagerMoney, kaiFuJiJing, leiJiChongZhi, newDayActive, sevenDay }
	public enum GetMoneyType { FuBen, TuiTu, Task, EveryDayActivity, ZhangChang, GuildSign, JJCMail, SystemEvent, jiJin, leijiDengLu, sevenDay }
	public enum UseCrystalType { BuyPower, BuySkillPoint, CreateGuild, EggCount, EggOnceChou, EggTenChou, FuBenCount, GoblinManagerMoney, GuildGuWu, JJCAttackCount, JJCAttackTime, JiTanOnceChou, JiTanShiChou, RongLianHero, ShopRefresh, Shopping, TollGetCount, buyTeQuan, halfUse, kaiFuJiJing }
	public enum UseMoneyType { EquipUp, GuildDonator, JiTanOnceChou, JiTanShiChou, RoleUp, RongLianSoul, SearchEgg, Shopping, SkillUp }

	private static string account = string.Empty;
	private static Dictionary<string, float> levelStart = new Dictionary<string, float>();
	private static Dictionary<string, string> orders = new Dictionary<string, string>();

	private static void Record(string evt, params object[] values)
	{
		// The file is opened, appended and closed on every call; the "s" format gives a sortable
		// time, and each value becomes its own tab field, so Record("winLevel", "1-3", 42.5f) adds
		// time, account, winLevel, 1-3 and 42.5.
		File.AppendAllText(Application.persistentDataPath + "/statistics.txt",
			DateTime.Now.ToString("s") + "\t" + account + "\t" + evt + "\t" + string.Join("\t", values) + "\n");
	}

	// A new session: the account and the open levels and orders of the last one are dropped.
	public static void Init()
	{
		account = string.Empty;
		levelStart.Clear();
		orders.Clear();
		Record("init");
	}

	public static void SetAccount(string accountId, string name)
	{
		account = accountId;
		Record("account", name);
	}

	public static void LogIn(string area, string playerId, string name)
	{
		account = playerId;
		Record("login", area, name);
	}

	public static void LogOut()
	{
		Record("logout");
	}

	public static void BeginLevel(string level)
	{
		// A null level is keyed as "", as in LevelTime, so null names still pair up; beginning the
		// same level again overwrites its start.
		levelStart[level ?? ""] = Time.realtimeSinceStartup;
		Record("beginLevel", level);
	}

	private static float LevelTime(string level)
	{
		float start;
		// With no recorded start the time is 0, and removing the entry makes a second win or loss
		// of the same run report 0 too; a start at 100.0 and a win at 142.5 give 42.5.
		if (!levelStart.TryGetValue(level ?? "", out start))
			return 0f;
		levelStart.Remove(level ?? "");
		return Time.realtimeSinceStartup - start;
	}

	public static void WinLevel(string level)
	{
		Record("winLevel", level, LevelTime(level));
	}

	public static void LoseLevel(string level, string cause)
	{
		Record("loseLevel", level, cause, LevelTime(level));
	}

	public static void GetCrystal(int crystal, GetCrystalType type)
	{
		Record("getCrystal", type, crystal);
	}

	public static void GetMoney(int money, GetMoneyType type)
	{
		Record("getMoney", type, money);
	}

	// item names what was bought, or how many times/which level it was.
	public static void UseCrystalOnce(UseCrystalType type, int crystal, object item = null)
	{
		Record("useCrystal", type, crystal, 1, item);
	}

	public static void UseCrystal(int count, UseCrystalType type, int price)
	{
		// Logs the total as count times price, so 3 buys at 50 give 150 with count 3, in the same
		// field order as UseCrystalOnce.
		Record("useCrystal", type, count * price, count, null);
	}

	public static void UseMoney(int money, UseMoneyType type, string item = null)
	{
		Record("useMoney", type, money, item);
	}

	public static void GetItem(string item, int count)
	{
		Record("getItem", item, count);
	}

	public static void GetOneItem(string item)
	{
		GetItem(item, 1);
	}

	public static void UseItem(string item, int count)
	{
		Record("useItem", item, count);
	}

	public static void ReqUseRmbBuyCrystal(string orderId, string iapId, float rmb, int crystal)
	{
		// The details are stored tab-joined so they land as three fields of the log line;
		// repeating an order id overwrites them.
		orders[orderId] = iapId + "\t" + rmb + "\t" + crystal;
		Record("chargeRequest", orderId, orders[orderId]);
	}

	public static void UseRmbBuyCrystalSucceed(string orderId)
	{
		string order;
		// An unknown order id still logs the success, without stored details.
		if (orders.TryGetValue(orderId, out order))
			orders.Remove(orderId);
		Record("chargeSuccess", orderId, order);
	}
}
