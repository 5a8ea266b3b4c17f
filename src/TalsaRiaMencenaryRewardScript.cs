/*
 * Reward popup shown after a recall, with the record's speccoin and coin. Its confirm button
 * refreshes any open my-mercenary panel under "UI Root" and then destroys the popup.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaMencenaryRewardScript : MonoBehaviour {


    public UILabel guyong;
    public UILabel shouying;
    public UIButton sureBtn;

    Mercenary result;

    public static void Create(Mercenary obj )
    {
        var com = TalsaRiaMgr.CreateWindow<TalsaRiaMencenaryRewardScript>("UIs/gonghui/mercenary/mercenaryRewardPanel");
        // The record is set after CreateWindow returns and read in Start.
        com.result = obj;
    }

    void OnTouchBtn()
    {
        var mainPanel = GameObject.Find("UI Root");
        if(mainPanel != null )
        {
            // GetComponentInChildren without includeInactive finds only an active list panel; if
            // none is found, the popup just closes.
            var myMencenaryList = mainPanel.GetComponentInChildren<NfUimyMercenaryScript>();
            if(myMencenaryList != null )
            {
                myMencenaryList.UpdateMyMencenaryList();
            }
        }
        Destroy(gameObject);
    }

    void Start()
    {
        EventDelegate.Add(sureBtn.onClick, OnTouchBtn);

        guyong.text = result.speccoin.ToString();
        shouying.text = result.coin.ToString();
    }
}
