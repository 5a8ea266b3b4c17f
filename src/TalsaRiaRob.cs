/*
 * Runs the opponent search panel. Awake asks geteggplayerask for the search cost and writes it
 * into costnum. Start hooks the search button and the closeEvent of the NfShoulanLogic object in
 * the scene. A search sends getotherplayers, parses the players into m_eggPlayerDataList and
 * updates the attempt counter and cost. It keeps a searching animation and an input mask up until
 * 1.5 seconds after a successful reply. Closing resets the fight type and destroys the animation
 * and the panel.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TalsaRiaRob : MonoBehaviour
{
    public UILabel costnum;
    public UIButton m_search;
    public UISprite s_search;
    public GameObject m_mask;

    public TweenScale searchTweener;

    private GameObject m_enemyMsgObj;
    private NfShoulanLogic m_nfShoulanLogic;

    private GameObject m_searchAnim;

    /// <summary>
    /// Cleared and rebuilt on each successful search reply; each entry holds the parsed Player and
    /// its egg id.
    /// </summary>
    private List<eggPlayerData> m_eggPlayerDataList = new List<eggPlayerData>();
    public struct eggPlayerData
    {
        public int eggId;
        public Player player;
    }
	public static GameObject Create(int _num)
	{
	    return TalsaRiaMgr.LoadControl("UIs/EggPanel/Prefabs/Rob");
	}

    #region 接收
    /// <summary>
    /// Hides the mask and the search animation so the panel works again, then shows the error text.
    /// </summary>
    void OnSendFailed(int err)
    {
        m_mask.SetActive(false);
        desSearchAnim();
        Debug.LogError("登陆失败~" + err);
        Debug.Log("error error=====>>>" + DataMgr.GetString(err));
        Dialog.ShowBox(DataMgr.GetString(err));
    }
    #endregion
    #region 发送
    void Awake()
    {
        JsonData data = new JsonData();
        data["uid"] = GameMgr.GamePlayer.UID;
        // The cost label is filled only when this reply arrives, and clickIsSearch parses that
        // label as a number.
        Message.SendAsyn("geteggplayerask", data,
            (jsd) =>
            {
                Debug.Log("geteggplayerask 成功！");
                int money = (int)jsd["needgamecoin"];
                costnum.text = money.ToString();
            }, OnSendFailed);
    }
   
    #endregion

    void Start()
    {
        StartHandle();
    }

    public void StartHandle()
    {
        EventDelegate.Add(m_search.onClick, clickIsSearch);
        m_mask.SetActive(false);
        // GameObject.Find returns only active objects, so an active object with this name must
        // exist when Start runs.
        m_nfShoulanLogic = GameObject.Find("NfShoulanLogic").GetComponent<NfShoulanLogic>();
        // Lets the logic's closeEvent tear this panel down; EndClear removes the subscription
        // again.
        m_nfShoulanLogic.closeEvent += close;
    }

    public void EndClear()
    {
        EventDelegate.Remove(m_search.onClick, search);
        m_nfShoulanLogic.closeEvent -= close;
    }

    #region
    //--------------------------------------------------------------

    void close()
    {
        GameMgr.s_fightType = FightType.NULL;
        EndClear();
        if (m_enemyMsgObj != null)
        {
            GameObject.Destroy(m_enemyMsgObj);
            m_enemyMsgObj = null;
        }
        // The searching animation is instantiated at the scene root, not under this panel, so it
        // has to be destroyed separately.
        desSearchAnim();
        Resources.UnloadUnusedAssets();
        Destroy(gameObject);
    }

    void clickIsSearch()
    {
        // With no attempts left, the purchase window opens. After confirming, the counter becomes
        // the configured getrob value, but the search needs another click.
        if (GameMgr.s_fightEggTime <= 0)
        {
            TalsaRiaShopRefeshScript fdc = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.RefeshRobEgg);
            fdc.OnClickSureDelegateEvent += (sender) =>
            {
                GameMgr.s_fightEggTime = (int)DataMgr.Config["getrob"];
                StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.EggCount, sender.useNum);
            };
            return;
        }
        // The cost is whatever number the last geteggplayerask or getotherplayers reply put in the
        // label; int.Parse throws if the text is not numeric.
        if (GameMgr.GamePlayer.COIN >= (int)int.Parse(costnum.text))
        {
            search();
        }
        else 
        {
            Dialog.ShowBox(DataMgr.GetString(22));
        }
    }

    void search()
    {
        // Stops a running scale tween on the search button and resets its scale before the search
        // starts.
        if (searchTweener.enabled == true)
        {
            searchTweener.enabled = false;
            s_search.transform.localScale = Vector3.one;
        }
        // The mask blocks input until 1.5 seconds after a successful reply, or until an error
        // reply hides it.
        m_mask.SetActive(true);
        if (m_enemyMsgObj != null)
        {
            GameObject.Destroy(m_enemyMsgObj);
            m_enemyMsgObj = null;
        }
        m_nfShoulanLogic.RunLDIdle();
        m_searchAnim = (GameObject)GameObject.Instantiate(Resources.Load("UIs/EggPanel/Prefabs/Search/Searching"));
        JsonData param = new JsonData();
        param["uid"] = GameMgr.GamePlayer.UID;
        param["id"] = 1;
        Message.SendAsyn("getotherplayers", param, (jsd) =>
        {
            int err = (int)jsd["error"];
            if (err == 0)
            {
                m_eggPlayerDataList.Clear();
                if (jsd.ContainsKey("players"))
                {
                    // players arrives as a JSON string and is parsed again here; a value that is
                    // not an array leaves the list empty.
                    JsonData m_eggPlayerData = JsonMapper.ToObject((string)jsd["players"]);
                    if (m_eggPlayerData.IsArray)
                    {
                        for (int i = 0; i < m_eggPlayerData.Count; i++)
                        {
                            eggPlayerData eggPlayerdata = new eggPlayerData();
                            Player player = new Player();
                            player.UID = (int)m_eggPlayerData[i]["uid"];
                            player.NAME = (string)m_eggPlayerData[i]["name"];
                            player.LV = (int)m_eggPlayerData[i]["lv"];
                            player.HEADID = (int)m_eggPlayerData[i]["headid"];
                            player.TOTALATK = (int)m_eggPlayerData[i]["pvpeggattack"];
                            if (m_eggPlayerData[i].ContainsKey("heros"))
                            {
                                player.initHero(m_eggPlayerData[i]["heros"]);
                            }
                            if (m_eggPlayerData[i].ContainsKey("pets"))
                            {
                                player.initPet(m_eggPlayerData[i]["pets"]);
                            }
                            // petid is read only when the entry holds a non-null value; otherwise
                            // eggId stays 0 from the new struct.
                            if ((object)m_eggPlayerData[i]["petid"] != null)
                            {
                                int eggId = (int)m_eggPlayerData[i]["petid"];
                                eggPlayerdata.eggId = eggId;
                            }
                            eggPlayerdata.player = player;
                            m_eggPlayerDataList.Add(eggPlayerdata);
                        }
                    }
                }
                // The attempt counter changes only when the reply carries eggpktime.
                if (jsd.ContainsKey("eggpktime"))
                {
                    GameMgr.s_fightEggTime = (int)jsd["eggpktime"];
                }
                costnum.text = jsd["needgamecoin"].ToString();
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                // The animation and mask stay for 1.5 more seconds after a successful reply.
                StartCoroutine(searchHandle());
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(err));
                desSearchAnim();
                m_mask.SetActive(false);
            }
        });
    }

    void desSearchAnim()
    {
        if (m_searchAnim != null)
        {
            GameObject.Destroy(m_searchAnim);
            m_searchAnim = null;
        }
    }

    IEnumerator searchHandle()
    {
        yield return new WaitForSeconds(1.5f);
        desSearchAnim();
        m_mask.SetActive(false);
    }
    //--------------------------------------------------------------
    #endregion

}
