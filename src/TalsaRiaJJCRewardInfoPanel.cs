/*
 * Shows the arena rank reward table in pages. Create opens the window with page 0 and the player's
 * rank, and Start wires the buttons and fills the rows. RefreshInfo maps each row under list to an
 * entry of DataMgr.jsd_rankrewards and formats it through RefreshSingleCell. The front and next
 * buttons move only between pages 0 and 2.
 */
using LitJson;
using UnityEngine;

public class TalsaRiaJJCRewardInfoPanel : MonoBehaviour
{
    public UIButton frontBtn;
    public UIButton nextBtn;
    public UIButton closeBtn;
    public UILabel lbl_paiming;
    public Transform list;

    private int page;
    private int paiming;

    public static TalsaRiaJJCRewardInfoPanel Create(int Paiming)
    {
        TalsaRiaJJCRewardInfoPanel _obj = TalsaRiaMgr.CreateWindow<TalsaRiaJJCRewardInfoPanel>("UIs/Arena/Prefabs/JJCRewardInfoPanel");
        // Start reads the page and rank stored here.
        _obj.page = 0;
        _obj.paiming = Paiming;

        return _obj;
    }

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, delegate ()
        {
            Destroy(gameObject);
        });

        EventDelegate.Add(frontBtn.onClick, OnHandleFrontBtn);
        EventDelegate.Add(nextBtn.onClick, OnHandleNextBtn);

        lbl_paiming.text = paiming.ToString();
        RefreshInfo();
    }

    private void RefreshSingleCell(GameObject obj, JsonData jsd)
    {
        JsonData _rank = null;
        // "rank" is either a JSON string holding an array or an array itself; either way it yields
        // a lower and an upper bound.
        if (jsd["rank"].IsString)
        {
            _rank = JsonMapper.ToObject(jsd["rank"].ToString());
        }
        else if (jsd["rank"].IsArray)
        {
            _rank = jsd["rank"];
        }

        int rankRow_0 = (int)_rank[0];
        int rankRow_1 = (int)_rank[1];

        // Equal bounds use the single-rank text; otherwise the range text takes both bounds, e.g.
        // [4,10] fills both placeholders.
        if (rankRow_0 == rankRow_1)
        {
            obj.GetComponent<UILabel>().text = string.Format(DataMgr.GetString(-2267), rankRow_0);
        }
        else
        {
            obj.GetComponent<UILabel>().text = string.Format(DataMgr.GetString(-2266), rankRow_0, rankRow_1);
        }

        // Finds a child by name and writes the value into its first label; a missing child or
        // label is skipped.
        System.Action<string, int> RefreshValueFunc = delegate (string key, int value)
        {
            GameObject FindObj = Helper.FindFirstAllItemByName(obj, key);
            if (FindObj != null)
            {
                UILabel _lbl = FindObj.GetComponentInChildren<UILabel>();
                if (_lbl != null)
                {
                    _lbl.text = value.ToString();
                }
            }
        };

        RefreshValueFunc("cion", (int)jsd["gamecoin"]);
        RefreshValueFunc("crystal", (int)jsd["crystal"]);
        RefreshValueFunc("exp", (int)jsd["addexp"]);
        RefreshValueFunc("fire", (int)jsd["pvppopularity"]);
    }

    private void RefreshInfo()
    {
        for (int i = 0; i < list.childCount; i++)
        {
            Transform item = list.GetChild(i);

            // Keys are 1-based and continue across pages: with 5 rows, page 1 asks for keys 6 to
            // 10, and rows whose key is missing are hidden.
            int value = (page * list.childCount) + (i + 1);
            if (DataMgr.jsd_rankrewards.ContainsKey(value))
            {
                item.gameObject.SetActive(true);

                JsonData jsd = DataMgr.jsd_rankrewards[value];
                RefreshSingleCell(item.gameObject, jsd);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    private void OnHandleFrontBtn()
    {
        if (page <= 0)
        {
            return;
        }

        page--;
        RefreshInfo();
    }

    private void OnHandleNextBtn()
    {
        // Page 2 is the last page reachable, whatever the table holds.
        if (page >= 2)
        {
            return;
        }

        page++;
        RefreshInfo();
    }
}
