/*
 * Builds the slots of materials needed for one advancement step from a JSON row. There is one slot
 * for the hero's souls, then one per item pair, laid out by this object's UIGrid. Clear destroys
 * the slots; Init only empties the list, so callers run Clear before Init.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class UiJinjieNeedGrid : MonoBehaviour
{
    private List<GameObject> m_UiSingleStuffList = new List<GameObject>();
    public void Init(UiFormation.gridMgr m_gm, JsonData strengthNeedData)
    {
        GameObject m_uiSingleStuffPrefabs = Resources.Load("UIs/ShowRoles/Prefabs/SingleStuff") as GameObject;
        m_UiSingleStuffList.Clear();
        if (strengthNeedData != null)
        {
            GameObject tmpGameObject;

            tmpGameObject = NGUITools.AddChild(this.gameObject, m_uiSingleStuffPrefabs);
            // The souls slot is kind 1 and uses the role id and souls count; item slots are kind
            // 2.
            tmpGameObject.GetComponent<UiSingleJinjieStuff>().Init(m_gm.roleId, (int)strengthNeedData["souls"], 1);
            m_UiSingleStuffList.Add(tmpGameObject);

            // The item field is JSON text that is parsed again here. Each entry is an [id, count]
            // pair, and a value that is not an array adds no item slots.
            JsonData itemNeed = JsonMapper.ToObject(strengthNeedData["item"].ToString());
            if (itemNeed.IsArray)
            {
                for (int i = 0; i < itemNeed.Count; ++i )
                {
                    int itemId = (int)itemNeed[i][0];
                    int itemCount = (int)itemNeed[i][1];

                    tmpGameObject = NGUITools.AddChild(this.gameObject, m_uiSingleStuffPrefabs);
                    tmpGameObject.GetComponent<UiSingleJinjieStuff>().Init(itemId, itemCount, 2);
                    m_UiSingleStuffList.Add(tmpGameObject);
                }
            }
            // With fewer than three slots, drag-scrolling is turned off on each one. For example,
            // souls plus two items makes three slots and keeps it on.
            if (m_UiSingleStuffList.Count < 3)
            {
                for (int i = 0; i < m_UiSingleStuffList.Count; i++)
                {
                    m_UiSingleStuffList[i].GetComponent<UIDragScrollView>().enabled = false;
                }
            }
            
        }
        this.gameObject.GetComponent<UIGrid>().repositionNow = true;
        this.gameObject.GetComponent<UIGrid>().Reposition();
    }

    public void Clear()
    {
        if (m_UiSingleStuffList != null)
        {
            for (int i = m_UiSingleStuffList.Count - 1; i >= 0; --i)
            {
                DestroyImmediate(m_UiSingleStuffList[i]);
                m_UiSingleStuffList[i] = null;
            }
            m_UiSingleStuffList.Clear();
        }
    }
}
