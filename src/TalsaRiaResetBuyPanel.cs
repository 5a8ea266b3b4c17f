/*
 * Confirms buying extra challenge attempts. initHandle stores the cost, currency type and feature,
 * and builds the prompt. The reset button sends buypvptimes, and on success OnFunction deducts the
 * cost locally, updates the attempt count for the chosen feature and closes the panel.
 */
using LitJson;
using UnityEngine;

public class TalsaRiaResetBuyPanel : MonoBehaviour
{
    public UILabel showText;
    public UIButton closeBtn;
    public UIButton resetBtn;
    private string Strmoneytype;
    private int _costnum;
    private int _moneytype;
    private int func_index;//1 竞技场 2狮王竞技
    public UiFormation _uiformation;

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, onClose);
        EventDelegate.Add(resetBtn.onClick, resetChallenge);
    }

    public void initHandle(int costnum, int type, int functype)
    {
        _costnum = costnum;
        _moneytype = type;
        func_index = functype;

        // Currency types 1, 2 and 3 pick the currency name; any other type leaves Strmoneytype
        // unset.
        if (type == 1)
        {
            Strmoneytype = DataMgr.GetString(-33);
        }
        if (type == 2)
        {
            Strmoneytype = DataMgr.GetString(-32);
        }
        if (type == 3)
        {
            Strmoneytype = DataMgr.GetString(-31);
        }

        int burstr = 0;
        // Feature types other than 1 or 2 leave the text id at 0.
        if (functype == 1)
        {
            burstr = -2001;
        }
        if (functype == 2)
        {
            burstr = -2002;
        }
        // The prompt is the feature text, then the cost and currency name in brackets.
        showText.text = DataMgr.GetString(burstr) + "(" + DataMgr.GetString(-30) + costnum.ToString() + Strmoneytype + ")";
    }

    //关闭这个panel
    private void onClose()
    {
        Destroy(gameObject);
    }

    //重置挑战次数
    private void resetChallenge()
    {
        JsonData jsd = new JsonData();
        jsd["uid"] = GameMgr.GamePlayer.UID;
        // type tells the server which feature's attempts are bought; the same value selects the
        // branch in OnFunction.
        jsd["type"] = func_index;
        Message.Send("buypvptimes", jsd, OnFunction);
    }

    void OnFunction(JsonData jsd)
    {
        int error = (int)jsd["error"];
        if (error == 0)//0成功
        {
            Debug.Log("buypvptimes 接口 成功~");
            // The cost given to initHandle is subtracted locally from the currency that matches
            // its type.
            if (_moneytype == 1)
            {
                GameMgr.GamePlayer.COIN -= _costnum;
            }
            if (_moneytype == 2)
            {
                GameMgr.GamePlayer.CRYSTAL -= _costnum;
            }
            if (_moneytype == 3)
            {
                GameMgr.GamePlayer.HONOR -= _costnum;
            }
            if (func_index == 1)
            {

                // Needs TalsaRiaArenaPK.StartHandle to have created listRoleChallenge. Every collected
                // attempt label gets the same count from the reply.
                foreach (UILabel _temp in TalsaRiaArenaPK.listRoleChallenge)
                {
                    int _count = (int)jsd["rolepvptimes"];
                    _temp.text = "(" + _count.ToString() + ")";
                }
                TalsaRiaMainIconscripts.UpdateMainIconsDatas();
            }
            if (func_index == 2)
            {
                GameMgr.s_fightEggTime = (int)jsd["roleeggpktime"];
                // _uiformation is optional; without it only the stored fight time changes.
                if (_uiformation != null)
                {
                    _uiformation.m_actionLabel.text = DataMgr.GetString(-59) + "(" + GameMgr.s_fightEggTime.ToString() + ")";
                }
            }
            onClose();
        }
        else
        {
            // On failure the panel stays open, so the player can retry or close it.
            Dialog.ShowBox(DataMgr.GetString(error));
        }
    }
}
