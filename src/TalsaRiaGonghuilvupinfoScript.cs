/*
 * Fills one side of the guild level-up comparison from a GhlvupData row. Each level shows two
 * values, and each value label's parent UILabel carries its title. Levels 2 to 5 switch between
 * two layouts depending on whether the row is the next level (guildLv + 1). One layout shows a
 * discount and the signgh value; the other shows an income percentage and the inspire value. Level
 * and member count are written for every row.
 */
using UnityEngine;

public class TalsaRiaGonghuiLvupInfoScript : MonoBehaviour
{

    public UILabel lblLv;
    public UILabel lblPeople;
    public UILabel lblAddNum1;
    public UILabel lblAddNum2;

    public void RefreshInfo(GhlvupData info)
    {
        // A null row or an unassigned lblLv leaves every label as it was.
        if (null == info)
            return;
        
        if (null == lblLv)
            return;

        // curlv is the level after the current one, so it equals info.gonghuiLv only for the row
        // that TalsaRiaGonghuiLvUpPanel passes to rightInfo.
        int curlv = GuildManager.GetInstance().guildLv + 1;
        
        switch (info.gonghuiLv)
        {
            // Level 1 always uses the discount titles, with a fixed text for the first value
            // instead of a discount.
            case 1:
                //第一级信息
                lblAddNum1.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2269);
                lblAddNum1.text = DataMgr.GetString(-2270);

                lblAddNum2.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2275);
                lblAddNum2.text = string.Format(DataMgr.GetString(-2276),info.signgh);
                break;
            case 2:
                // As the next level, level 2 shows the discount layout; otherwise, as the current
                // level, it shows the income layout. Level 4 makes the same choice, and levels 3
                // and 5 make the opposite one.
                if (curlv == info.gonghuiLv)
                {
                    lblAddNum1.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2269);
                    lblAddNum1.text = string.Format(DataMgr.GetString(-2271),DataMgr.GetGonghuiZheKouStr(info.gonghuiLv));

                    lblAddNum2.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2275);
                    lblAddNum2.text = string.Format(DataMgr.GetString(-2276), info.signgh);
                }
                else
                {
                    lblAddNum1.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2272);
                    float income = info.income;
                    income -= 1;
                    // Shows income's excess over 1 as a percentage: 1.15 becomes 0.15 and then 15.
                    // Convert.ToInt32 rounds to the nearest whole number, so float error such as
                    // 14.999998 still gives 15.
                    int num = System.Convert.ToInt32(income * 100);
                    lblAddNum1.text = string.Format(DataMgr.GetString(-2273),num.ToString());

                    lblAddNum2.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2274);
                    lblAddNum2.text =  string.Format(DataMgr.GetString(-2190),info.inspire);
                }
                
                break;
            case 3:
                // Opposite of levels 2 and 4: as the next level this row shows the income layout,
                // otherwise the discount layout.
                if (curlv == info.gonghuiLv)
                {
                    lblAddNum1.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2272);
                    float income = info.income;
                    income -= 1;
                    int num = System.Convert.ToInt32(income * 100);
                    lblAddNum1.text = string.Format(DataMgr.GetString(-2273), num.ToString());

                    lblAddNum2.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2274);
                    lblAddNum2.text = string.Format(DataMgr.GetString(-2190), info.inspire);
                }
                else
                {
                    lblAddNum1.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2269);
                    lblAddNum1.text = string.Format(DataMgr.GetString(-2271), DataMgr.GetGonghuiZheKouStr(info.gonghuiLv));

                    lblAddNum2.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2275);
                    lblAddNum2.text = string.Format(DataMgr.GetString(-2276), info.signgh);
                }
                
                break;
            case 4:
                if (curlv == info.gonghuiLv)
                {
                    lblAddNum1.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2269);
                    lblAddNum1.text = string.Format(DataMgr.GetString(-2271), DataMgr.GetGonghuiZheKouStr(info.gonghuiLv));

                    lblAddNum2.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2275);
                    lblAddNum2.text = string.Format(DataMgr.GetString(-2276), info.signgh);
                }
                else
                {
                    lblAddNum1.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2272);
                    float income = info.income;
                    income -= 1;
                    int num = System.Convert.ToInt32(income * 100);
                    lblAddNum1.text = string.Format(DataMgr.GetString(-2273), num.ToString());

                    lblAddNum2.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2274);
                    lblAddNum2.text = string.Format(DataMgr.GetString(-2190), info.inspire);
                }
                
                break;
            case 5:
                if (curlv == info.gonghuiLv)
                {
                    lblAddNum1.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2272);
                    float income = info.income;
                    income -= 1;
                    int num = System.Convert.ToInt32(income * 100);
                    lblAddNum1.text = string.Format(DataMgr.GetString(-2273), num.ToString());

                    lblAddNum2.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2274);
                    lblAddNum2.text = string.Format(DataMgr.GetString(-2190), info.inspire);
                }
                else
                {
                    lblAddNum1.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2269);
                    lblAddNum1.text = string.Format(DataMgr.GetString(-2271), DataMgr.GetGonghuiZheKouStr(info.gonghuiLv));

                    lblAddNum2.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2275);
                    lblAddNum2.text = string.Format(DataMgr.GetString(-2276), info.signgh);
                }

                break;
            // Level 6 always uses the discount layout, whatever curlv is.
            case 6:
                    lblAddNum1.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2269);
                    lblAddNum1.text = string.Format(DataMgr.GetString(-2271), DataMgr.GetGonghuiZheKouStr(info.gonghuiLv));

                    lblAddNum2.transform.parent.GetComponent<UILabel>().text = DataMgr.GetString(-2275);
                    lblAddNum2.text = string.Format(DataMgr.GetString(-2276), info.signgh);
                break;
        }
            
        // Levels outside 1 to 6 skip the switch and update only these two labels, keeping the
        // previous value texts.
        lblLv.text = info.gonghuiLv.ToString();
        lblPeople.text = info.people.ToString();
    }

    void Start()
    {
    }
}
