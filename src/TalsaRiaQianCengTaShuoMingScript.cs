/*
 * Tower info control. It sets two localized texts, then reads the config entry
 * "qiancengtaRewardIcon", which may be an array or a string holding a JSON array. A string is
 * parsed first. Each id in the array adds a DropIcon child to the grid with a count of 0. Anything
 * that is not an array only logs an error.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaQianCengTaShuoMingScript : MonoBehaviour {

    public UILabel info;
    public UILabel tipsInfo;
    public UIGrid items;

    public static TalsaRiaQianCengTaShuoMingScript Create(GameObject tag)
    {
        var com = TalsaRiaMgr.LoadControl<TalsaRiaQianCengTaShuoMingScript>(tag, "UIs/Arena/Prefabs/QianCengTaInfoControl");
        return com;
    }

    void Start () {

        info.text = DataMgr.GetString(5101);
        tipsInfo.text = DataMgr.GetString(5105);

        var icons = DataMgr.Config["qiancengtaRewardIcon"];

        if (icons.IsString)
        {
            // A string value such as "[1,2]" becomes a JSON array here, so the array check below
            // handles both forms.
            icons = JsonMapper.ToObject(icons.ToString());
        }


        if (icons.IsArray) 
        {
            // The prefab is loaded once and instantiated for each id.
            GameObject dropicon = Resources.Load("UIs/Level/prefabs/DropIcon") as GameObject;

            for (var i = 0; i < icons.Count; i++)
            {
                var iconid = (int)icons[i];
                var ret = NGUITools.AddChild(items.gameObject, dropicon);
                var script = ret.GetComponent<UiSingleEuip>();
                script.InitDropData(iconid,0,false);
            }
        }
        else
        {
            Debug.Log("parse qiancengtaRewardIcon error!");
        }

	}
}
