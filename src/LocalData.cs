/*
 * Persists small per-player settings and flags as string key/value pairs in an in-memory
 * dictionary, and writes the whole dictionary to a binary file under the player's zone and UID
 * after every change. LoadLocalInfoFromFile must run first; until then SetString ignores writes
 * and GetString falls back to defaults. GetString also merges a legacy JSON blob, stored in
 * PlayerPrefs under the player's UID, into the dictionary; it then saves the file and trims the
 * blob. Typed helpers wrap SetString/GetString with fixed keys and encodings. Install info, login
 * credentials and the sound switch go straight to PlayerPrefs instead, so every player on the
 * device shares them.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using LitJson;
using System;

public sealed class LocalData
{
    #region 东

    /// <summary>
    /// Shared store behind SetString/GetString. It stays null until LoadLocalInfoFromFile runs, and
    /// that method replaces it with a fresh dictionary each time.
    /// </summary>
    private static Dictionary<string, string> saveFile = null;

    /// <summary>
    /// Read straight from PlayerPrefs, so the value is device-wide rather than per player; it is
    /// empty when never set.
    /// </summary>
    public static string GetLocalInstallInfo()
    {
        return PlayerPrefs.GetString("LoacalInstallInfo", string.Empty);
    }

    public static void SetLocalInstallInfo(string s)
    {
        // Empty or null input is ignored, so this setter can't clear the stored value.
        if (!string.IsNullOrEmpty(s))
        {
            PlayerPrefs.SetString("LoacalInstallInfo", s);
        }
    }

    public static void SaveOpenEnterSoulShop(bool enter)
    {
        LocalData.SetInt("EnterSoulShop", enter ? 1 : 0);
    }

    public static int LoadOpenEnterSoulShop()
    {
        // Returns 1 or 0 once saved and DataMgr.invalidValue before that, so callers can tell
        // "never saved" apart from false.
        return LocalData.GetInt("EnterSoulShop", DataMgr.invalidValue);
    }

    public static void SaveOpenAdvancedVipShop(bool enter)
    {
        LocalData.SetInt("OpenAdvancedVipShop", enter ? 1 : 0);
    }

    public static int LoadOpenAdvancedVipShop()
    {
        return LocalData.GetInt("OpenAdvancedVipShop", DataMgr.invalidValue);
    }

    public static void SaveDayData()
    {
        DateTime time = DateTime.Now;
        // Only the day of the month (1–31) is kept, so the same day in a different month reads
        // back as equal.
        LocalData.SetInt("DayData", time.Day);
    }

    public static int LoadDayData()
    {
        return LocalData.GetInt("DayData", DataMgr.invalidValue);
    }

    /// <summary>
    /// Removes the PlayerPrefs entry keyed by the UID, which is the legacy JSON blob that GetString
    /// migrates. The binary save file is not touched.
    /// </summary>
    public static void ClearData(int uid)
    {
        string uidstr = uid.ToString();

        PlayerPrefs.DeleteKey(uidstr);
    }

    ///////////////////////////////////////////////////////////////////////
    public static void SetString(string key, string data)
    {
        // Writes are dropped outside a game session or before the dictionary is loaded. Nothing is
        // queued for later.
        if(!GameMgr.isInGame)
        {
            return;
        }
        if (saveFile == null)
        {
            return;
        }

        if (!saveFile.ContainsKey(key))
        {
            saveFile.Add(key, data);
        }
        else
        {
            saveFile[key] = data;
        }

        // Every set rewrites the whole file, so each call in a burst of sets costs a full write.
        SaveLocalInfoToFile();
    }

    /// <summary>
    /// key:关键字///defaultStr:默认值
    /// </summary>
    public static string GetString(string key, string defaultStr)
    {
        // Before the lookup, a JSON object stored in PlayerPrefs under the player's UID is merged
        // in. Keys the dictionary lacks are copied (strings as they are, ints via ToString) and
        // the file is saved. Every key seen is then removed from the blob, so keys already in the
        // dictionary keep their file value.
        string uid = GameMgr.GamePlayer.UID.ToString();
        if (PlayerPrefs.HasKey(uid))
        {
            string curstring = PlayerPrefs.GetString(uid, string.Empty);
            try
            {
                // A blob of "{}" is empty, so parsing is skipped.
                if (!string.IsNullOrEmpty(curstring) && curstring != "{}")
                {
                    JsonData jsonData = JsonMapper.ToObject(curstring);
                    bool needSave = false;
                    bool needDel = false;
                    // Removals are collected here and done after the loop, because the JSON object
                    // is being enumerated.
                    List<string> list = new List<string>();
                    foreach (KeyValuePair<string, JsonData> pair in jsonData)
                    {
                        if (!saveFile.ContainsKey(pair.Key))
                        {
                            if (pair.Value.IsString)
                            {
                                saveFile.Add(pair.Key, (string)pair.Value);
                            }

                            // Values that are neither string nor int are not copied, yet they
                            // still trigger a save and are removed from the blob below.
                            if (pair.Value.IsInt)
                            {
                                saveFile.Add(pair.Key, ((int)pair.Value).ToString());
                            }
                            needSave = true;
                        }

                        if (jsonData.ContainsKey(pair.Key))
                        {
                            list.Add(pair.Key);
                            needDel = true;
                        }
                    }

                    if (needSave)
                    {
                        SaveLocalInfoToFile();
                    }

                    if (needDel)
                    {
                        foreach (var v in list)
                        {
                            jsonData.Remove(v);
                        }
                        // Writes back what is left of the blob, normally "{}" once every key has
                        // been queued, so later calls skip the merge.
                        PlayerPrefs.SetString(uid, jsonData.ToJson());
                    }
                }
            }
            catch (Exception)
            {
                // Parse or merge failures land here. Only when the dictionary was never loaded
                // does this load the file and blank the blob, so the merge is not tried again;
                // otherwise the blob is left as it was.
                if (saveFile == null)
                {
                    LoadLocalInfoFromFile();
                    PlayerPrefs.SetString(uid, string.Empty);
                }
            }
        }

        // A missing key and an unloaded dictionary both return the caller's default, which may be
        // null.
        if (saveFile != null && saveFile.ContainsKey(key))
        {
            return saveFile[key];
        }

        return defaultStr;
    }

    public static void SetInt(string key, int data)
    {
        SetString(key, data.ToString());
    }

    public static int GetInt(string key, int defaultInt)
    {
        string data = GetString(key, defaultInt.ToString());
        // Throws FormatException if the stored text isn't an integer. The default goes through
        // ToString, so it always parses back.
        return int.Parse(data);
    }
    /// <summary>
    ///  精英导航提示红点
    /// </summary>
    public static void SetEliteTip()
    {
        SetInt("tip", 0);
    }

    public static bool GetEliteTip()
    {
     // True only after SetEliteTip has run; the default of -1 makes an unset key read as false.
     return  GetInt("tip",-1)==0;
    }
    /// <summary>
    /// 把不合法的信息处理掉
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string TuanceString(string str)
    {
        // Cuts at the last '^' only when it isn't the first character. "abc^1" gives "abc", while
        // "^abc" and "abc" come back unchanged.
        int index = str.LastIndexOf('^');
        if (index > 0)
        {
            return str.Substring(0, index);
        }
        return str;
    }

    /// <summary>
    /// 加载上一次轮播过的广告活动
    /// </summary>
    /// <returns></returns>
    public static List<ADStruct> LoadShowAd()
    {
        List<ADStruct> list = new List<ADStruct>();
        string str = GetString("AdStruct", string.Empty);
        if (string.IsNullOrEmpty(str))
        {
            return list;
        }

        // Records are joined by '&', and each record has four '*'-separated fields:
        // name*todayshow*checkinDay*id. For example, "a*1*5*3&b*0*6*4" gives two entries, and the
        // first is shown today with id 3.
        string[] arr = str.Split('&');
        foreach (string s in arr)
        {
            string[] attr = s.Split('*');
            if (attr == null || attr.Length == 0 || attr.Length != 4)
            {
                // A record without exactly four fields wipes the stored list, and the method
                // returns only the entries parsed before it.
                SaveADStruct(new List<ADStruct>());
                return list;
            }
            ADStruct s1 = new ADStruct();
            s1.name = TuanceString(attr[0]);
            // Only 1 means shown today. int.Parse throws on non-numeric text, both here and for
            // the id.
            s1.todayshow = int.Parse(TuanceString(attr[1])) == 1 ? true : false;
            s1.checkinDay = TuanceString(attr[2]);
            s1.id = int.Parse(TuanceString(attr[3]));
            list.Add(s1);
        }

        return list;
    }

    /// <summary>
    /// 保存轮播过的广告
    /// </summary>
    /// <returns></returns>
    public static void SaveADStruct(List<ADStruct> obj)
    {
        if (obj == null)
        {
            return;
        }

        string split1 = "*";
        string split2 = string.Empty;
        foreach (var v in obj)
        {
            // Builds one record in the layout LoadShowAd reads, followed by a trailing '&'.
            string one = v.name + split1 + (v.todayshow ? "1" : "0") + split1 + v.checkinDay + split1 + v.id;
            string temp = one + "&";
            split2 = split2 + temp;
        }

        // Drops the final '&'. For an empty list the index is -1, so an empty string is stored,
        // which LoadShowAd reads as no entries.
        int index = split2.LastIndexOf('&');
        split2 = split2.Substring(0, index < 0 ? 0 : index);

        SetString("AdStruct", split2);

    }
    /// <summary>
    /// 设置登录账号密码
    /// </summary>
    /// <param name="userName"></param>
    /// <param name="passWd"></param>
    public static void setUserNamePassword(string userName, string passWd)
    {
        // Stored in PlayerPrefs rather than the per-player file, so the last login survives a
        // change of player.
        PlayerPrefs.SetString("userName", userName);
        PlayerPrefs.SetString("password", passWd);
    }

    public static void setUserName(string userName)
    {
        PlayerPrefs.SetString("userName", userName);
    }

    public static void setPassword(string passWd)
    {
        PlayerPrefs.SetString("password", passWd);
    }

    /// <summary>
    /// 获得登录的账号
    /// </summary>
    public static string getUserName()
    {
        if (!PlayerPrefs.HasKey("userName"))
        {
            return string.Empty;
        }
        return PlayerPrefs.GetString("userName");
    }
    /// <summary>
    /// 获得登录的账号的密码
    /// </summary>
    public static string getPassword()
    {
        if (!PlayerPrefs.HasKey("password"))
        {
            return string.Empty;
        }
        return PlayerPrefs.GetString("password");
    }

    /// <summary>
    /// 设置阵型数据
    /// </summary>
    /// <param name="formationSeq"></param>
    /// <param name="type"></param>
    public static void setFormation(string formationSeq, int type)
    {
        // One entry per formation type; for example, type 2 uses the key "zhenxing_2".
        // getFormation returns null for a type that was never saved.
        string key = string.Format("zhenxing_{0}", type);
        SetString(key, formationSeq);
    }

    public static string getFormation(int type)
    {
        string key = string.Format("zhenxing_{0}", type);
        return GetString(key, null);
    }

    public static void setTeachUi(string str)
    {
        // Uses the string as both key and value, so getTeachUi returns it once set and null before
        // that.
        SetString(str, str);
    }

    public static string getTeachUi(string str)
    {
        return GetString(str, null);
    }

    public static void DeleteAllData()
    {
        // Deleting the file and then reloading leaves an empty dictionary, so later gets return
        // their defaults. PlayerPrefs entries are untouched.
        string file = GetSaveFilePathAndFile();
        if (File.Exists(file))
        {
            File.Delete(file);
        }
        LoadLocalInfoFromFile();
    }

    #endregion

    //每日签到数据版本号
    public static void SaveCheckinDataVersion(int str)
    {
        SetInt("CheckinDataVersion", str);
    }

    public static int LoadCheckinDataVersion()
    {
        return GetInt("CheckinDataVersion", 0);
    }

    //月度签到
    public static void SaveCheckinData(string str)
    {
        SetString("CheckinData", str);
    }

    public static string LoadCheckinData()
    {
        return GetString("CheckinData", string.Empty);
    }

    //签到月份
    public static void SaveCheckinDataMonth(int month)
    {
        SetInt("CheckinDataMonth", month);
    }

    public static int LoadCheckinDataMonth()
    {
        return GetInt("CheckinDataMonth", 0);
    }

    public static bool GetShowBlackShopFlag()
    {
        // Reads true while the flag is unset or was last set to false; setting it to true makes
        // this return false.
        return GetInt("showBlackShop", 0) == 0;
    }

    public static void SetShowBlackShopFlag(bool flag)
    {
        SetInt("showBlackShop", flag ? 1 : 0);
    }

    public static void SetFuDanWanFlag(bool flag)
    {
        SetInt("fuhuaWang", flag ? 1 : 0);
    }

    public static bool GetFuDanWanFlag()
    {
        // Same inverted reading as GetShowBlackShopFlag: unset or false gives true.
        return GetInt("fuhuaWang", 0) == 0;
    }

    public static void SetShowFuDanBeHijackFlag(bool show)
    {
        SetInt("ShowFuDanBeHijackFlag", show ? 1 : 0);
    }

    public static bool GetShowFuDanBeHijackFlag()
    {
        return GetInt("ShowFuDanBeHijackFlag", 0) == 0;
    }

    //签到时间
    public static void SaveCheckinDataTime(string time)
    {
        SetString("CheckinDataTime", time);
    }

    public static string LoadCheckinDataTime()
    {
        return GetString("CheckinDataTime", string.Empty);
    }
    //保存是否阅读竞技场教程
    public static void SaveJYPkTeachReadTimes(bool isRead)
    {
        SetInt("SaveJYPkTeachReadTimes", isRead ? 1 : 0);
    }

    //读取是否阅读竞技场教程
    public static bool LoadJYPkTeachReadTimes()
    {
        // True only when 1 was stored; an unset key reads as false.
        return GetInt("SaveJYPkTeachReadTimes", 0) == 0 ? false : true;
    }
    //保存是否阅读当程教程
    public static void SaveDanChouTimes(bool isRead)
    {
        SetInt("SaveDanChouTimes", isRead ? 1 : 0);
    }

    //读取是否阅读当程教程
    public static bool LoadDanChouTimes()
    {
        return GetInt("SaveDanChouTimes", 0) == 0 ? false : true;
    }
    //保存是否阅读机当程教程
    public static void SaveJidanChouTimes(bool isRead)
    {
        SetInt("SaveJidanChouTimes", isRead ? 1 : 0);
    }

    //读取是否阅读机当程教程
    public static bool LoadJidanChouTimes()
    {
        return GetInt("SaveJidanChouTimes", 0) == 0 ? false : true;
    }


    //保存声音开关状态
    public static void SaveSoundState(int str)
    {
        // Kept as a raw PlayerPrefs int outside the per-player file, so it is available before
        // login, when Login.Awake reads it.
        if (PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.DeleteKey("sound");
        }
        PlayerPrefs.SetInt("sound", str);
    }

    public static bool GetSoundState()
    {
        if (PlayerPrefs.HasKey("sound"))
        {
            // Only a stored 1 means on; with no key at all, sound defaults to on.
            return PlayerPrefs.GetInt("sound") == 1;
        }
        return true;
    }



    private static string GetSaveFilePath()
    {
        // For zone 3 and UID 1001 the file is <persistentDataPath>/LocalData/3/1001.bytes. Both
        // ids come from GameMgr.GamePlayer, so the player must be set before any load or save.
        return Application.persistentDataPath + "/LocalData/" + GameMgr.GamePlayer.ZoneId.ToString() + "/";
    }

    private static string GetSaveFilePathAndFile()
    {
        return GetSaveFilePath() + GameMgr.GamePlayer.UID + ".bytes";
    }

    private static void SaveLocalInfoToFile()
    {
        if (saveFile == null)
        {
            return;
        }

        try
        {
            if (!Directory.Exists(GetSaveFilePath()))
            {
                Directory.CreateDirectory(GetSaveFilePath());
            }
            string pathAndFile = GetSaveFilePathAndFile();

            // FileMode.Create truncates the file. The layout is an Int32 count followed by
            // key/value pairs as length-prefixed strings, which is the format
            // LoadLocalInfoFromFile reads back.
            using (FileStream fileStream = new FileStream(pathAndFile, FileMode.Create))
            {
                using (BinaryWriter writer = new BinaryWriter(fileStream))
                {
                    writer.Write(saveFile.Count);
                    foreach (var v in saveFile)
                    {
                        writer.Write(v.Key);
                        writer.Write(v.Value);
                    }
                }
            }
        }
        catch (Exception e)
        {
            // IO errors are logged and swallowed, so the dictionary keeps the change even when the
            // file write failed.
            Debug.LogException(e);
        }
    }

    public static void LoadLocalInfoFromFile()
    {
        try
        {
            // The dictionary is replaced before the file is read. After a missing file, a read
            // error or a duplicate key, it is empty or partly filled, but never null.
            saveFile = new Dictionary<string, string>();
            string pathAndFile = GetSaveFilePathAndFile();
            if (File.Exists(pathAndFile))
            {
                using (FileStream fileStream = new FileStream(pathAndFile, FileMode.Open))
                {
                    using (BinaryReader reader = new BinaryReader(fileStream))
                    {
                        int count = reader.ReadInt32();
                        for (int i = 0; i < count; i++)
                        {
                            saveFile.Add(reader.ReadString(), reader.ReadString());
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

}
