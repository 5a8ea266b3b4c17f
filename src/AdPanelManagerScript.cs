/*
 * Fetches the list of ads from the server, merges it with the locally saved list, and marks which
 * ads may be shown today. It then shows them one panel at a time from a coroutine. ReqInfo must
 * run first because it creates the shared static instance. ShowAD starts _ShowAD, which polls
 * every 0.1 s and opens the next panel only after script_CloseEvent sets next back to true and
 * advances index. Once index passes the end, the coroutine saves the list, unloads the ad atlas,
 * runs the finish callback and clears the instance, so each showing needs a new ReqInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

public class AdPanelManagerScript
{
    /// <summary>
    /// Shared instance. ReqInfo creates it and the end of _ShowAD sets it back to null.
    /// </summary>
    public static AdPanelManagerScript inst = null;
    /// <summary>
    /// Merged ad list. It stays null when ReqInfo skips the server request, and _ShowAD then leaves
    /// its loop at once.
    /// </summary>
    List<ADStruct> localShow;
    public Action PlayADOverCallback;

    public static void ReqInfo(Action callback)
    {
        // Below adLVLimit no request is sent. The instance is created with localShow null, so a
        // later ShowAD only runs the cleanup and the finish callback.
        if (GameMgr.GamePlayer.LV < DataMgr.data_mainCondition.adLVLimit)
        {
            if (inst == null)
            {
                inst = new AdPanelManagerScript();
            }

            if (callback != null)
            {
                callback();
            }
            return;
        }
        JsonData jsd = Helper.GetNewJsonWithPlayerId();
        Message.Send("showadvert", jsd, delegate(JsonData json) 
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                if (inst == null)
                {
                    inst = new AdPanelManagerScript();
                }

                // The server list decides which ids exist. Saved entries keep their todayshow and
                // checkinDay unless the server name differs, in which case Clone is called with
                // the server entry. Example: saved ids {1,2} and server ids {2,3} give 3 added, 1
                // removed and 2 kept.
                inst.localShow = LocalData.LoadShowAd();
                List<ADStruct> refList = new List<ADStruct>();
                ParseJson(json, ref refList);
                {
                    foreach (ADStruct item in refList)
                    {
                        ADStruct localItem = inst.localShow.Find((ADStruct r) => { return r.id == item.id; });
                        if (localItem == null)
                        {
                            inst.localShow.Add(item);
                        }
                        else if (localItem.name != item.name)
                        {
                            localItem.Clone(item);
                        }
                    }
                }
                // Removals are collected first and applied afterwards, because removing from
                // localShow inside the index loop would shift later entries past i.
                List<ADStruct> deleteList = new List<ADStruct>();
                {
                    for (int i = 0; i < inst.localShow.Count; i++)
                    {
                        ADStruct needDeleteItem = refList.Find((ADStruct r) => { return r.id == inst.localShow[i].id; });
                        if (needDeleteItem == null)
                        {
                            deleteList.Add(inst.localShow[i]);
                        }
                    }
                }
                if (deleteList.Count != 0)
                {
                    foreach (ADStruct item in deleteList)
                    {
                        inst.localShow.Remove(item);
                    }
                }

                inst.CheckAllADShowToday();

                if (callback != null)
                {
                    callback();
                }
            }
            else
            {
                // On a server error the callback is not called; only the error text is shown.
                string tips = DataMgr.GetString(error);
                Dialog.ShowBox(tips);
            }
        });
    }

    /// <summary>
    /// Re-enables ads hidden on an earlier day. The cutoff is today's midnight: a checkinDay of
    /// yesterday 18:00 gives a positive span and the ad shows again, while today 09:00 gives a
    /// negative span and the ad stays hidden. An empty checkinDay always shows. The method never
    /// sets todayshow to false.
    /// </summary>
    void CheckAllADShowToday()
    {
        DateTime currentDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
        foreach (ADStruct item in inst.localShow)
        {
            if (!string.IsNullOrEmpty(item.checkinDay))
            {
                // Parses the string written by DateTime.Now.ToString() in script_CloseEvent, so
                // both sides use the current culture's format.
                DateTime itemDate = DateTime.Parse(item.checkinDay);
                TimeSpan ts = currentDate - itemDate;
                if (ts.TotalMinutes > 0)
                {
                    item.todayshow = true;
                }
            }
            else
            {
                item.todayshow = true;
            }
        }
    }

    /// <summary>
    /// Returns the name of the first ad with todayshow set, or an empty string if none is set.
    /// </summary>
    string GetFirstShowAdName()
    {
        foreach (ADStruct item in inst.localShow)
        {
            if (item.todayshow)
            {
                return item.name;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Does nothing until ReqInfo has created the instance. The coroutine runs on Global.inst
    /// because this class is not a MonoBehaviour.
    /// </summary>
    public void ShowAD(Action PlayADOverCallback)
    {
        if (inst == null)
        {
            return;
        }
        this.PlayADOverCallback = PlayADOverCallback;
        Global.inst.StartCoroutine(inst._ShowAD());
    }

    /// <summary>
    /// True when the coroutine may open the panel at index. It is cleared when a panel opens and
    /// set again by script_CloseEvent.
    /// </summary>
    private bool next = true;
    /// <summary>
    /// Position in localShow of the ad being shown or next to check.
    /// </summary>
    private int index;
    IEnumerator _ShowAD()
    {
        index = 0;
        AdPanelScript script = null;
        while (true)
        {
            if (inst.localShow == null)
            {
                break;
            }
            if (next)
            {
                // Entries not shown today are skipped in one pass, because i and index both
                // advance. Example: [A hidden, B shown] with index 0 moves index to 1 at i=0, and
                // then B opens at i=1.
                for (int i = 0; i < inst.localShow.Count; i++)
                {
                    if (i == index)
                    {
                        if (inst.localShow[i].todayshow)
                        {
                            script = AdPanelScript.Create(inst.localShow[i].id, inst.localShow[i].name, inst.localShow[i].todayshow);
                            if (script == null)
                            {
                                break;
                            }
                            // Removing before adding keeps a single subscription of the handler on
                            // this panel.
                            script.CloseEvent -= new Action<bool, AdPanelScript>(script_CloseEvent);
                            script.CloseEvent += new Action<bool, AdPanelScript>(script_CloseEvent);
                            next = false;
                            break;
                        }
                        else
                        {
                            index++;
                        }
                    }
                }
            }
            // Finishes once every entry has been shown or skipped.
            if (index >= inst.localShow.Count)
            {
                break;
            }

            yield return new WaitForSeconds(0.1f);
        }

        // Saving keeps the "not today" choices, so the next ReqInfo merge and CheckAllADShowToday
        // see them.
        LocalData.SaveADStruct(inst.localShow);
        if (Main.inst != null)
        {
            Main.inst.SetFuhuaState();
        }

        DataMgr.UnloadUIAtlas("AdAtlas");
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        // Unity objects that were already destroyed compare equal to null, so this skips a panel
        // that script_CloseEvent already removed.
        if (script != null && script.gameObject != null)
        {
            GameObject.Destroy(script.gameObject);
        }

        if (PlayADOverCallback != null)
        {
            PlayADOverCallback();
        }
        inst = null;
    }

    /// <summary>
    /// Runs when a panel closes, with todayshow taken from the panel's choice. It sets next so the
    /// coroutine can open the following ad and advances index. When the choice is "not today" it
    /// stamps checkinDay with the current time, so CheckAllADShowToday keeps the ad hidden until
    /// after midnight. The panel is destroyed here when index reaches the end of the list.
    /// </summary>
    private void script_CloseEvent(bool todayshow, AdPanelScript self)
    {
        next = true;
        if (self == null || inst == null || inst.localShow == null || inst.localShow.Count == 0)
        {
            if (inst == null || inst.localShow == null)
            {
                GameObject.Destroy(self.gameObject);
                return;
            }
            if (index >= inst.localShow.Count)
            {
                GameObject.Destroy(self.gameObject);
                return;
            }
            return;
        }
        // The entry is looked up by the panel's id rather than by index.
        ADStruct localItem = inst.localShow.Find((ADStruct r) => { return r.id == self.id; });
        if (localItem == null)
        {
            index++;
            if (index >= inst.localShow.Count)
            {
                GameObject.Destroy(self.gameObject);
                return;
            }
            return;
        }
        index++;
        localItem.todayshow = todayshow;
        if (!localItem.todayshow)
        {
            localItem.checkinDay = DateTime.Now.ToString();
        }
        if (index >= inst.localShow.Count)
        {
            GameObject.Destroy(self.gameObject);
            return;
        }
    }


    /// <summary>
    /// Reads "backinfo", which may arrive as an array or as a JSON string that needs a second
    /// parse. Ids already present in obj are ignored, so the first entry with a given id is kept.
    /// New entries start as shown today with no checkin day. If "backinfo" is missing, obj stays
    /// empty, and the merge in ReqInfo then removes every saved entry.
    /// </summary>
    private static void ParseJson(JsonData jsd, ref List<ADStruct> obj)
    {
        if (jsd.ContainsKey("backinfo"))
        {
            JsonData ja = jsd["backinfo"];
            if (ja.IsString)
            {
                ja = JsonMapper.ToObject(ja.ToString());
            }
            for (int i = 0; i < ja.Count; i++)
            {
                string name = (string)ja[i]["name"];
                int id = (int)ja[i]["id"];
                ADStruct localItem = obj.Find((ADStruct r) => { return r.id == id; });
                if (localItem == null)
                {
                    ADStruct localAd = new ADStruct();
                    localAd.id = id;
                    localAd.name = name;
                    localAd.todayshow = true;
                    localAd.checkinDay = string.Empty;
                    obj.Add(localAd);
                }
            }
        }
    }
}
