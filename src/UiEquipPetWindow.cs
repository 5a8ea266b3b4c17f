/*
 * Lists the player's pets whose PARBDID is 0 as cells in a scroll view. Clicking a cell hands the
 * pet to m_NewUiRoleMsgWindowScript.AddPetToBag and closes the window, so that field must be set
 * before a click. Closing removes the listener, destroys the cells, unloads unused assets and
 * destroys the window.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

using SLua;

public class UiEquipPetWindow : MonoBehaviour {

    public UIButton m_close;
    public GameObject m_scrollView;

    [HideInInspector]
    public NewUiRoleMsgWindow m_NewUiRoleMsgWindowScript;

    List<GameObject> m_petList = new List<GameObject>();
    
	void Start () {
        StartHandle();
	}

    public static GameObject Create()
    {
        return TalsaRiaMgr.LoadControl("UIs/NewShowRoles/Prefabs/RoleBagWindow");
    }

    public void StartHandle()
    {
        EventDelegate.Add(m_close.onClick, Close);
        addPetToScrollView();
    }

    public void EndClear()
    {
        EventDelegate.Remove(m_close.onClick, Close);

        if (m_petList != null)
        {
            // Destroys cells from the end and then empties the list, so a second call finds
            // nothing to destroy.
            for (int i = m_petList.Count - 1; i >= 0; i--)
            { 
                Destroy(m_petList[i]);
                m_petList[i] = null;
            }
            m_petList.Clear();
        
        }
    }

    void addPetToScrollView()
    {
        // The grid is expected to be the scroll view's first child.
        UnityEngine.Transform gridTransform = m_scrollView.transform.GetChild(0);
        GameObject cell = Resources.Load("UIs/NewShowRoles/Prefabs/singleEquipPet") as GameObject;


        foreach (int index in GameMgr.GamePlayer.Bag_pets.Keys)
        {
            Pet item = GameMgr.GamePlayer.Bag_pets[index];
            if (item.PARBDID == 0)
            {
                GameObject itemObj = NGUITools.AddChild(gridTransform.gameObject, cell);
                UiSingleEquipPet ud = itemObj.GetComponent<UiSingleEquipPet>();
                ud.Init(item, this);
                m_petList.Add(itemObj);
            }
        }        
        gridTransform.gameObject.GetComponent<UIGrid>().Reposition();

        // With fewer than 12 cells, dragging is turned off on each cell, e.g. 5 pets give a fixed
        // list.
        if (m_petList.Count < 12)
        {
            for (int i = 0; i < m_petList.Count; i++)
            {
                m_petList[i].GetComponent<UIDragScrollView>().enabled = false;
            }
        }
    }

    public void ClickPet(Pet p)
    {
        m_NewUiRoleMsgWindowScript.AddPetToBag(p);
        Close();
    }
    

    void Close()
    {
        EndClear();
        Resources.UnloadUnusedAssets();
        Destroy(this.transform.gameObject);
    }
}
