/*
 * Requests the current player's info with showplayerinfor and opens the arena rank dialog prefab
 * only on a success reply; an error shows the localized message instead.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaRankDetailInfoDialog : MonoBehaviour 
{
    public UILabel roleName;
    static Message.CallbackNew amg;
    /// <summary>
    /// Opens the rank dialog only after showplayerinfor succeeds; unlike
    /// TalsaRiaArenaRankDialog.Create, there is no level check.
    /// </summary>
    private static void Create()
    {
        //获得个人玩家信息 
     JsonData json = new JsonData();
     json["uid"] = GameMgr.GamePlayer.UID;
     json["type"] = 1;

        Message.Send("showplayerinfor", json, (JsonData jsd) => {

             int err = (int)jsd["error"];
             if (err == 0)
             {
                 Debug.Log("showplayerinfor 接口 successful ");
                // The loaded object is not kept, so the dialog opens with its prefab settings and
                // the personal showType.
                TalsaRiaMgr.LoadControl("UIs/Arena/Prefabs/ArenaRankDialog");
            }
             else
             {
                 Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(err));
                 Dialog.ShowBox(DataMgr.GetString(err));
            }
         });
    }

  

}
