/*
 * Keeps a client-side cache of guild mercenaries fetched from the server. Mercenary turns one JSON
 * record into fields. NfMercenaryMgr owns two lists: allMercenary, refilled by ReqMercenaryData
 * from "showguildlansquenet", and myMercenary, refilled by GetMyMercenaryData from
 * "showputlansquenet". The first access to inst creates the single instance and immediately starts
 * the guild request, so allMercenary stays empty until that asynchronous reply arrives.
 * GetSortList, Get and SetUse only read or change the cached records and send nothing to the
 * server.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class Mercenary
{
    public int uid;
    public string name;
    public int coin;
    public int speccoin;
    public int heroId;
    public int lv;
    public int strengthenLv;
    public bool use;	
    public int time;
    public int tempFightValue;
    /// <summary>
    /// Only "id" and "coin" are read without a ContainsKey check. Every other key is optional, and
    /// a missing one leaves its field at its current value, which is the default for a fresh
    /// object.
    /// </summary>
    public void ParseJson(JsonData json)
    {
        if (json.ContainsKey("speccoin"))
        {
            speccoin = (int)json["speccoin"];
        }
        if (json.ContainsKey("time"))
        {
            time = (int)json["time"];
        }
        if (json.ContainsKey("uid"))
        {
            uid = (int)json["uid"];
        }
        if (json.ContainsKey("name"))
        {
            name = (string)json["name"];
        }
        heroId = (int)json["id"];
        coin = (int)json["coin"];
        if (json.ContainsKey("lv"))
        {
            lv = (int)json["lv"];
        }
        if (json.ContainsKey("strengthenLv"))
        {
            strengthenLv = (int)json["strengthenLv"];
        }
        if (json.ContainsKey("state"))
        {
            // use is true only when state is 0; any other state value sets it false.
            use = (int)json["state"] == 0 ? true : false;
        }
        if (json.ContainsKey("attack"))
        {
            tempFightValue = (int)json["attack"];
        }

    }
}

public class NfMercenaryMgr
{

    public static NfMercenaryMgr _inst=null;
    /// <summary>
    /// Creates the instance on first access. The request made here passes no callback and does
    /// nothing when the player has no guild.
    /// </summary>
    public static NfMercenaryMgr inst
    {
        get
        {
            if (_inst==null)
            {
                _inst = new NfMercenaryMgr();
                _inst.ReqMercenaryData(null);
            }
            return _inst;
        }
    }

    /// <summary>
    /// Reading inst forces the manager into existence. Since the getter creates an instance
    /// whenever none exists, this returns true in practice.
    /// </summary>
    public static bool Init()
    {
        if (inst == null)
            return false;
        return true;
    }

    public List<Mercenary> allMercenary = new List<Mercenary>();
    
    public List<Mercenary> myMercenary = new List<Mercenary>();

    public Hero tuiTuMercenary;

    public NfMercenaryMgr()
    {



    }

    public void Add(Mercenary m)
    {
        allMercenary.Add(m);    
    }
    
    /// <summary>
    /// Returns a new list with in-use mercenaries first and the rest after, each group ordered by
    /// coin from highest to lowest. For example, used coins 3 and 8 with an unused 10 give 8, 3,
    /// 10. List.Sort is not stable, so entries with equal coin may come out in any order.
    /// </summary>
    public List<Mercenary> GetSortList()
    {
       List<Mercenary> used = new List<Mercenary>();
        List<Mercenary> unused = new List<Mercenary>();
        foreach(Mercenary m in allMercenary)
        {
            if(m.use)
            {
                used.Add(m);
            }
            else
            {
                unused.Add(m);
            }
        }

        used.Sort((Mercenary v1, Mercenary v2) =>
        {
            if (v1.coin < v2.coin)
            {
                return 1;
            }
            else if (v1.coin > v2.coin)
            {
                return -1;
            }
            return 0;
        });

        unused.Sort((Mercenary v1, Mercenary v2) =>
        {
            if (v1.coin < v2.coin)
            {
                return 1;
            }
            else if (v1.coin > v2.coin)
            {
                return -1;
            }
            return 0;
        });


        used.AddRange(unused);
        return used;
    }

    /// <summary>
    /// Both uid and heroId must match. Returns the first such entry, or null when there is none.
    /// </summary>
    public Mercenary Get(int uid, int heroId)
    {
        Mercenary one = allMercenary.Find((Mercenary r) =>
        {
            return r.uid == uid && r.heroId == heroId;
        });
        return one;
    }

    /// <summary>
    /// Matches on uid alone, so every cached entry with that uid gets the same flag whatever its
    /// heroId.
    /// </summary>
    public void SetUse(int uid, bool use)
    {
        List<Mercenary> needSets = allMercenary.FindAll((Mercenary r) =>
        {
            return r.uid == uid;
        });
        foreach (Mercenary m in needSets)
        {
            m.use = use;
        }
    }

    /// <summary>
    /// Server timestamp from the last successful reply, sent back as updatetime; it is 0 for the
    /// first request.
    /// </summary>
    long reqLastTime = 0;
    /// <summary>
    /// Without a guild it returns at once and fun is never called. fun is also skipped when the
    /// server reports an error, which only shows a dialog.
    /// </summary>
    public void ReqMercenaryData(Action fun)
    {
        if (!GameMgr.GamePlayer.HaveGuild())
        {
            return;
        }

        JsonData client = new JsonData();
        client["uid"] = GameMgr.GamePlayer.UID;
        client["updatetime"] = reqLastTime;
        Message.SendAsyn("showguildlansquenet", client,
        (JsonData recv) =>
        {
            JsonData data = recv["guildlansquenet"];
            reqLastTime = (long)recv["updatetime"];
            // An empty reply leaves the cached list as it was; only a non-empty one clears and
            // replaces it completely.
            if (data.Count > 0)
            {
                allMercenary.Clear();
                for (int i = 0; i < data.Count; i++)
                {
                    JsonData element = data[i];
                    Mercenary one = new Mercenary();
                    one.ParseJson(element);
                    Add(one);
                }
            }

            if (fun != null)
            {
                fun();
            }
        },
(int err) =>
{
    Dialog.ShowBox(DataMgr.GetString(err));
}
);



    }

    public void GetMyMercenaryData(Action fun)
    {
        JsonData client = new JsonData();
        client["uid"] = GameMgr.GamePlayer.UID;
        Message.SendAsyn("showputlansquenet", client,
        (JsonData recv) =>
        {
            InitMyMencenaryData(recv);
            if (fun != null)
            {
                fun();
            }
        },
(int err) =>
{
    Dialog.ShowBox(DataMgr.GetString(err));
}
);
    }

    /// <summary>
    /// Replaces myMercenary with the records in json, whereas AddMyMencenaryData on its own appends
    /// to the existing ones.
    /// </summary>
    public void InitMyMencenaryData(JsonData json)
    {
        myMercenary.Clear();
        AddMyMencenaryData( json);
    }

    public void AddMyMencenaryData(JsonData json)
    {
        JsonData data = json["putlansquenet"];
        if (data.Count > 0)
        {
            for (int i = 0; i < data.Count; i++)
            {
                JsonData element = data[i];
                Mercenary one = new Mercenary();
                one.ParseJson(element);
                myMercenary.Add(one);
            }
        }
    }
}
