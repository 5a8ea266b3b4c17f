/*
 * Selection window listing the bag's heroes and then its pets, each group sorted by level from
 * high to low, leaving out any id already dispatched. Each entry becomes a
 * TalsaRiaMencenaryIconScript. Start builds the lists before AddCell, which reads them.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class TalsaRiaMencenarySelectScript : MonoBehaviour {

    public UIScrollView scrollview;
    public UIGrid grid;
    public UIButton closeBtn;

    List<Hero> Herovalues;
    List<Pet> Petvalues;

    public static void Create()
    {
        TalsaRiaMgr.CreateWindow("UIs/gonghui/mercenary/MencenarySelect");
    }

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, () => {
            Destroy(gameObject);
        });
        GetMencenaryList();
        AddCell();
    }

    void AddCell()
    {
        Helper.DestroyImmediateChildren(grid.gameObject);
        for (var i = 0; i < Herovalues.Count; i++)
        {
            if (CheckIsMencenary(Herovalues[i].ID))
            TalsaRiaMencenaryIconScript.Create(grid.gameObject, Herovalues[i]);
        }

        for (var i = 0; i < Petvalues.Count; i++)
        {
            if (CheckIsMencenary(Petvalues[i].ID))
            TalsaRiaMencenaryIconScript.Create(grid.gameObject, Petvalues[i]);
        }
        scrollview.ResetPosition();
        grid.repositionNow = true;
    }


    void GetMencenaryList()
    {
        Herovalues = new List<Hero>(GameMgr.GamePlayer.Bag_heroes.Values);
        // The comparator returns 1 when v1 is lower, so higher levels come first, e.g. levels 10,
        // 30, 20 end as 30, 20, 10; List.Sort is unstable, so equal levels keep no set order.
        Herovalues.Sort((v1, v2) =>
        {
            if (v1.LV < v2.LV) return 1;
            else if (v1.LV > v2.LV) return -1;
            else return 0;
        });
        Petvalues = new List<Pet>(GameMgr.GamePlayer.Bag_pets.Values);
        Petvalues.Sort((v1, v2) =>
        {
            if (v1.LV < v2.LV) return 1;
            else if (v1.LV > v2.LV) return -1;
            else return 0;
        });
    }

    /// <summary>
    /// Scans every dispatched record and returns true only when none has this heroId, meaning the
    /// hero or pet may still be sent.
    /// </summary>
    bool CheckIsMencenary(int id)
    {
        for (var i = 0; i < NfMercenaryMgr.inst.myMercenary.Count; i++)
        {
            if (NfMercenaryMgr.inst.myMercenary[i].heroId == id)
            {
                return false;
            }
        }
        return true;
    }
}
