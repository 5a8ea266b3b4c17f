/*
 * Two buttons claim a reward through the usereward request, storing id 1 or 2 in RewardId before
 * Reward sends it. The reply updates the player's coin count and adds a hero or pet when those
 * keys are present; errors are only logged.
 */
using UnityEngine;
using LitJson;

public class UiUseRewardScript : MonoBehaviour {

	//使用奖励界面
	public UIButton oneButtonReward;
	public UIButton moerButtonReward;
	int RewardId;
    // Use this for initialization
    void Start () {
		EventDelegate.Add(oneButtonReward.onClick, OneClick);
		EventDelegate.Add(moerButtonReward.onClick, MoreClick);
    }
	
	// Update is called once per frame
	void Update () {
	
	}



    /// <summary>
    /// 领取一发奖
    /// </summary>
    void OneClick()
    {
        RewardId = 1;
        Reward();
    }
    /// <summary>
    /// 领取黄金大礼包
    /// </summary>
    void MoreClick()
    {
        RewardId = 2;
        Reward();
    }

	void Reward()
	{
        JsonData json = new JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;
		json["id"] = RewardId;
        Message.SendAsyn("usereward", json, OnFunction);
	}

    private void OnFunction(JsonData jsd)
    {
        int err = (int)jsd["error"];
        if (err == 0)
        {
            Debug.Log("usereward 接口 successful");
			// gamecoin is cast straight to int, so a success reply must include it; hero and pet
			// are optional and passed on as JSON text.
			GameMgr.GamePlayer.COIN = (int)jsd["gamecoin"];
    		if(jsd.ContainsKey("hero"))
            {
				//英雄---这里应该取回来的列表
				GameMgr.GamePlayer.addHero(jsd["hero"].ToString());
            }
			if(jsd.ContainsKey("pet"))
           {
				GameMgr.GamePlayer.addPet(jsd["pet"].ToString());
            }
        }
        else
        {
            Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(err));
        }
    }
}
