/*
 * Fills one required-material slot of an upgrade. It looks the item up in the player's bags, shows
 * the owned count against the needed count, marks a shortfall in red, and opens a detail panel on
 * click.
 */
using UnityEngine;

public class UiSingleJinjieStuff : MonoBehaviour
{
    public UISprite m_qualitySprite;
    public UISprite m_iconSprite;
    public UILabel m_needNum;
    public UILabel m_totalNum;

    public GameObject m_cuipianIcon;

    int id = 0;
    int need = 0;

    public void Init(int itemId, int needNum, int type)
    {
        id = itemId;
        need = needNum;
        // Type 1 marks a soul item, whose bag key and quality lookup use the item id plus 30000;
        // the icon still uses the unadjusted itemId.
        if (type == 1)
        {
            id += 30000;
        }
        m_cuipianIcon.SetActive(type == 1 ? true : false);
        m_qualitySprite.spriteName = DataMgr.GetQuality(id);
        if (GameMgr.GamePlayer.Bag_props.ContainsKey(itemId) || GameMgr.GamePlayer.Bag_souls.ContainsKey(id))
        {
            string num = string.Empty;
            string needText = string.Empty;
            // The -2050 text is chosen when the need is at least the owned count and -2051
            // otherwise. Red marks only a strict shortfall, so a need of 5 with 5 owned uses -2050
            // but stays uncoloured.
            if (type == 1)
            {
                if (needNum >= GameMgr.GamePlayer.Bag_souls[id].NUM)
                {
                    needText = string.Format(DataMgr.GetString(-2050), needNum);
                }
                else
                {
                    needText = string.Format(DataMgr.GetString(-2051), needNum);
                }
                num = GameMgr.GamePlayer.Bag_souls[id].NUM.ToString();
            }
            else
            {
                m_iconSprite.atlas = TalsaRiaMgr.OtherIconAltas;
                if (needNum >= GameMgr.GamePlayer.Bag_props[itemId].NUM)
                {
                    needText = string.Format(DataMgr.GetString(-2050), needNum);
                }
                else
                {

                    needText = string.Format(DataMgr.GetString(-2051), needNum);
                }
                num = GameMgr.GamePlayer.Bag_props[itemId].NUM.ToString();
            }
            m_needNum.text = needText;
            m_totalNum.text = num;
            if (int.Parse(num) < needNum)
            {
                m_totalNum.color = Color.red;
            }
        }
        else
        {
            // When neither bag has the item, the owned count shows 0 in red. The -2050 text is
            // used only when the id is a hero and not a soul; otherwise the bare number is shown.
            if (!GameMgr.GamePlayer.Bag_souls.ContainsKey(itemId) && GameMgr.GamePlayer.Bag_heroes.ContainsKey(itemId))
            {
                m_needNum.text = string.Format(DataMgr.GetString(-2050), needNum);
            }
            else
            {
                m_needNum.text = needNum.ToString();
            }

            m_totalNum.text = "0";
            m_totalNum.color = Color.red;
        }
        IconData data = Helper.GetIconSprite(itemId.ToString());
        m_iconSprite.atlas = data.atlas;
        m_iconSprite.spriteName = data.name;
    }

    /// <summary>
    /// Opens the detail panel under the object named "NewShowRoles(Clone)", passing the adjusted id
    /// and the needed count.
    /// </summary>
    void OnClick()
    {
        GameObject go = GameObject.Find("NewShowRoles(Clone)");
        TalsaRiaMatrialDetailInfoPanel.Create(go, id, need);
    }
}
