/*
 * A dialog that combines one target item into another. On Start it reads the target item's
 * useAddValue JSON to fill the left slot with the target and how many are needed, and the right
 * slot with the result, which needs 1. The confirm button posts the combine request. On success it
 * updates bag data and both slot counts. Closing calls NeedRefresh only if some response carried
 * an "item" entry and a handler is set.
 */
using LitJson;
using System;
using UnityEngine;

public class GiftMixPanelPanelScript : MonoBehaviour
{
    public UIButton closeBtn;
    public UIButton sureBtn;
    public UILabel sureBtnStrLbl;
    public GiftMixIconScript leftItem;
    public GiftMixIconScript rightItem;
    public UILabel hechengStrLbl;

    private int tagItemId;
    private bool needRefreshBag;

    [HideInInspector]
    public Action NeedRefresh;

    /// <summary>
    /// The id is set right after creation so that Start, which runs later, can read it to build
    /// both slots.
    /// </summary>
    public static GiftMixPanelPanelScript Create(int tagItemId)
    {
        GiftMixPanelPanelScript script = TalsaRiaMgr.CreateWindow<GiftMixPanelPanelScript>("UIs/EquipList/Prefabs/GiftMixPanel");
        script.tagItemId = tagItemId;
        return script;
    }

    private void OnClose()
    {
        if (needRefreshBag && NeedRefresh != null)
        {
            NeedRefresh();
        }
        Destroy(gameObject);
    }

    void Start()
    {
        hechengStrLbl.text = DataMgr.GetString(5759);
        sureBtnStrLbl.text = DataMgr.GetString(5760);
        EventDelegate.Add(closeBtn.onClick, OnClose);
        EventDelegate.Add(sureBtn.onClick, OnChangeItem);

        ItemsData itemData = DataMgr.GetItem(tagItemId);
        JsonData useValue = JsonMapper.ToObject(itemData.useAddValue);
        // With useAddValue "[5,1234]" the left slot needs 5 of the target and the right slot shows
        // item 1234; a bare number is used directly as the result id.
        leftItem.Refresh(tagItemId, (int)useValue[0]);
        if (useValue.IsArray)
        {
            rightItem.Refresh((int)useValue[1], 1);
        }
        else
        {
            rightItem.Refresh((int)useValue, 1);
        }
    }

    private void OnChangeItem()
    {
        JsonData post = Helper.GetNewJsonWithPlayerId();
        post["itemid"] = tagItemId;
        Message.Send("items_Synthesis", post, (JsonData jsd) =>
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                if (jsd.ContainsKey("item"))
                {
                    needRefreshBag = true;
                }
                GameMgr.GamePlayer.UpdatePlayerBags(jsd);
                Dialog.ShowBox(DataMgr.GetString(5761));
                leftItem.RefreshItemNum();
                rightItem.RefreshItemNum();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }
}
