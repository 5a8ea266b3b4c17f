/*
 * Builds one row of a rank-reward list. Create loads the row prefab once into a static cache,
 * parents a copy under the given object and fills it through RefreshInfo. Both RefreshInfo
 * overloads write a rank label and three reward slots. Each slot is an [itemId, count] pair: the
 * count goes to a label and the item's icon is looked up through DataMgr and Helper. The JsonData
 * overload reads an optional rank and an optional rewardid.cardid list, while the
 * LadderPVPrewardData overload parses JSON strings for a rank range and the rewards.
 */
using UnityEngine;
using LitJson;

public class RankRewardsCellScript : MonoBehaviour {

    public UILabel rankLabel;
    public UILabel cystalNum;
    public UILabel secondNum;
    public UILabel thirdNum;

    public UISprite back;

    public UISprite Icon1;
    public UISprite Icon2;
    public UISprite Icon3;

    /// <summary>
    /// Prefab shared by every cell; loaded on the first Create and cleared again in OnDestroy.
    /// </summary>
    static GameObject res = null;
    public static RankRewardsCellScript Create(GameObject obj, LadderPVPrewardData info)
    {
        if (res == null)
        {
            res = Resources.Load("UIs/ZhanChang/Prefabs/RankRewardsCell") as GameObject;
        }

        GameObject game=Instantiate(res) as GameObject;
        // Assigning transform.parent keeps the world-space scale, so the local scale is reset to
        // one afterwards and the cell takes on its parent's scale.
        game.transform.parent = obj.transform;
        game.transform.localScale = Vector3.one;
        RankRewardsCellScript script = game.GetComponent<RankRewardsCellScript>();

        // Always called with CheckIdSingle true, so the back sprite follows the parity of info.id.
        script.RefreshInfo(info,true);

        return script;
    }

    /// <summary>
    /// Destroying any cell drops the shared prefab reference, so the next Create loads it from
    /// Resources again.
    /// </summary>
    void OnDestroy()
    {
        if (res != null)
        {
            res = null;
        }
    }

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Every part is optional: without a rank key the label keeps its text, and without
    /// rewardid.cardid the counts and icons keep their earlier values. When cardid is present it
    /// has to hold at least three [itemId, count] arrays, because indexes 0 to 2 are read.
    /// </summary>
    public void RefreshInfo(JsonData info, bool CheckIdSingle)
    {
        int rank = 0;

        if (info.ContainsKey("rank"))
        {
            rank = (int)info["rank"];
            rankLabel.text = string.Format(DataMgr.GetString(-2267), rank)  ;
        }

        if (info.ContainsKey("rewardid"))
        {
            JsonData rewardid = info["rewardid"];

            if (rewardid.ContainsKey("cardid"))
            {
                JsonData cardid = rewardid["cardid"];
                // cardid may arrive as JSON text rather than an array, so its string form is
                // parsed again into an array.
                if (!cardid.IsArray)
                {
                    cardid = JsonMapper.ToObject(cardid.ToString());
                }

                // Example: cardid [[101,5],[102,2],[103,1]] gives counts 5, 2 and 1 and icons for
                // items 101, 102 and 103.
                JsonData one = cardid[0];
                int one1 = (int)one[0];
                int one2 = (int)one[1];

                cystalNum.text = one2.ToString();
                

                JsonData two = cardid[1];
                int two1 = (int)two[0];
                int two2 = (int)two[1];
                secondNum.text = two2.ToString();
                JsonData three = cardid[2];
                int three1 = (int)three[0];
                int three2 = (int)three[1];
                thirdNum.text = three2.ToString();

                IconData icond = Helper.GetIconSprite(DataMgr.GetItem(one1).icon);
                Icon1.atlas = icond.atlas;
                Icon1.spriteName = icond.name;

                icond = Helper.GetIconSprite(DataMgr.GetItem(two1).icon);
                Icon2.atlas = icond.atlas;
                Icon2.spriteName = icond.name;

                icond = Helper.GetIconSprite(DataMgr.GetItem(three1).icon);
                Icon3.atlas = icond.atlas;
                Icon3.spriteName = icond.name;
            }
        }
        // In this overload the flag sets the back sprite's visibility directly.
        back.gameObject.SetActive(CheckIdSingle);
    }

    /// <summary>
    /// info.rank and info.reward are JSON strings: rank is [low, high] and reward holds three
    /// [itemId, count] pairs.
    /// </summary>
    public void RefreshInfo(LadderPVPrewardData info,bool CheckIdSingle)
    {
        JsonData rankdata = JsonMapper.ToObject(info.rank);

        int one0 = (int)rankdata[0];
        int one1 = (int)rankdata[1];
        // Equal bounds show one rank with a single format argument. Otherwise the range format
        // gets both bounds, e.g. [4,10] passes 4 and 10.
        if (one0 == one1)
        {
            rankLabel.text = string.Format(DataMgr.GetString(-2267), one0);
        }
        else
        {
            rankLabel.text = string.Format(DataMgr.GetString(-2266), one0,one1);
        }

        JsonData card = JsonMapper.ToObject(info.reward)  ;

        cystalNum.text = ((int)card[0][1]).ToString();
        secondNum.text = ((int)card[1][1]).ToString();
        thirdNum.text = ((int)card[2][1]).ToString();

        int card0=(int)card[0][0];
        int card1=(int)card[1][0];
        int card2=(int)card[2][0];

        IconData icond = Helper.GetIconSprite(DataMgr.GetItem(card0).icon);
        Icon1.atlas = icond.atlas;
        Icon1.spriteName = icond.name;

        icond = Helper.GetIconSprite(DataMgr.GetItem(card1).icon);
        Icon2.atlas = icond.atlas;
        Icon2.spriteName = icond.name;

        icond = Helper.GetIconSprite(DataMgr.GetItem(card2).icon);
        Icon3.atlas = icond.atlas;
        Icon3.spriteName = icond.name;

        // With the flag set, only even ids show the back sprite, e.g. id 3 hides it and id 4 shows
        // it. With the flag clear, the sprite keeps whatever state it had.
        if (CheckIdSingle)
        {
            bool b_s = (info.id % 2 == 0) ? true : false;
            back.gameObject.SetActive(b_s);
        }
    }
}
