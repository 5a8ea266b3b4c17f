/*
 * Schedules and cancels local notifications on Android through a static Java receiver, and records
 * each id it sends in a dictionary so it can be cancelled later; the iOS branches do nothing.
 */
using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;


public class LocalNotify
{

    public enum NotifyType
    {
        TiliFull = 0, //送体力
        SkillPointFull, //技点
    }
    /// <summary>
    /// Held only in memory, so it knows only about notifications sent during this run. The stored
    /// id is always the enum value itself.
    /// </summary>
    static Dictionary<NotifyType, int> notifyDict = new Dictionary<NotifyType, int>();

    static void DeleteSameNotificationMessage(string message)
    {
    }

    static void NotificationMessage(string message, DateTime newDate, bool isRepeatDay)
    {
    }

    /// <summary>
    /// 清除所有本地推送
    /// </summary>
    public static void CleanAllNotification()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            foreach (var v in notifyDict)
            {
                DataMgr.PushReceiverJavaObject.CallStatic("cancelNotification",
                    v.Value);
            }

            // Cleared after the loop, because the dictionary can't change while it is being
            // enumerated.
            notifyDict.Clear();

        }
    }
    public static void CleanNotification(NotifyType type)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (notifyDict.ContainsKey(type))
            {
                DataMgr.PushReceiverJavaObject.CallStatic("cancelNotification",
                    notifyDict[type]);
                notifyDict.Remove(type);
            }
        }
    }
    /// <summary>
    /// 实施推送
    /// </summary>
    /// <param name="type">推送类型</param>
    /// <param name="message">推送内容</param>
    /// <param name="delaySecond">时间</param>
    public static void NotificationMessage(NotifyType type, string message, int delaySecond)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // The arguments are the id, a title from DataMgr.GetString(5080), the message twice
            // and the delay in seconds. Because the type's number doubles as the id, a new send
            // for a type reuses that type's previous id.
            DataMgr.PushReceiverJavaObject.CallStatic("sendNotification", (int)type,
                DataMgr.GetString(5080), message, message, delaySecond);

            if (notifyDict.ContainsKey(type))
            {
                notifyDict[type] = (int)type;
            }
            else
            {
                notifyDict.Add(type, (int)type);
            }
        }

    }



}
