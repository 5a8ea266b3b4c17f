/*
 * An egg selection window that lists one UiSingleEgg per entry of the player's egg dictionary,
 * tracks the egg last clicked and offers two actions. The hatch button sends that egg's id to the
 * server, and on success opens the UiInEgging countdown and closes this window. The other button
 * loads the player's own info to open the formation screen in egg-defence mode. The window closes
 * itself on NfShoulanLogic's closeEvent and shows fuHuaObj once its TweenPosition finishes.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class UiSelectEggWindow : MonoBehaviour
{

    public UIButton m_buzhen;
    public UIButton m_fuhua;
    public GameObject m_scrollView;
    public GameObject m_selectMask;

    private int m_eggId = -1;

    private NfShoulanLogic m_nfShoulanLogic;

    private List<GameObject> m_eggList = new List<GameObject>();
    public static GameObject Create()
    {
        return TalsaRiaMgr.LoadControl("UIs/EggPanel/Prefabs/SelectEggWindow");
    }
    public void AnimationPlayOver()
    {
        m_nfShoulanLogic.fuHuaObj.SetActive(true);
    }
    void Start()
    {
        StartHandle();
        if (GameMgr.EveryDayOpenUi == OpenUI.Cote)
        {
            GameMgr.IsHaveEveryDayActivity = true;
        }

        EventDelegate.Add(GetComponentInChildren<TweenPosition>().onFinished, AnimationPlayOver);

        // The eggs were added by StartHandle just above, so the grid is laid out again and the
        // first egg, if any, is selected, which sets m_eggId.
        Transform t = m_scrollView.transform.GetChild(0);
        t.gameObject.GetComponent<UIGrid>().Reposition();
        m_scrollView.GetComponent<UIScrollView>().ResetPosition();
        if (t.childCount != 0)
        {
            UiSingleEgg singleEgg = t.GetChild(0).GetComponent<UiSingleEgg>();
            singleEgg.OnClick();
        }
    }

    public void StartHandle()
    {
        EventDelegate.Add(m_buzhen.onClick, buzhen);
        EventDelegate.Add(m_fuhua.onClick, fuhua);
        m_nfShoulanLogic = GameObject.Find("NfShoulanLogic").GetComponent<NfShoulanLogic>();
        m_nfShoulanLogic.closeEvent += close;
        addEggToScrollView();
    }
    public void EndClear()
    {
        EventDelegate.Remove(m_buzhen.onClick, buzhen);
        EventDelegate.Remove(m_fuhua.onClick, fuhua);
        m_nfShoulanLogic.closeEvent -= close;
        if(m_eggList != null)
        {
            for (int i = m_eggList.Count - 1; i >= 0; --i)
            {
                Destroy(m_eggList[i]);
                m_eggList[i] = null;
            }
            m_eggList.Clear();
        }
    }

    void addEggToScrollView()
    {
        Transform childTransform = m_scrollView.transform.GetChild(0);
        GameObject temp = Resources.Load("UIs/EggPanel/Prefabs/singleEgg") as GameObject;
        foreach (int key in GameMgr.GamePlayer.EggDic.Keys)
        {
            Player.Egg egg = GameMgr.GamePlayer.EggDic[key];

            // Each egg is instantiated from the singleEgg prefab and parented under the scroll
            // view's first child, the grid. Its local scale is reset to one because assigning a
            // parent this way keeps the world scale.
            GameObject obj = ((GameObject)Instantiate(temp));
            UiSingleEgg script = obj.GetComponent<UiSingleEgg>();
            script.Init(this, egg.id, egg.number, DataMgr.GetIdQuality(egg.id), m_selectMask);
            Transform t = obj.transform;
            t.parent = childTransform;
            t.localScale = Vector3.one;

            m_eggList.Add(obj);
        }

        childTransform.gameObject.GetComponent<UIGrid>().Reposition();
        m_scrollView.GetComponent<UIScrollView>().ResetPosition();

        // With one to six eggs the first is selected and dragging is turned off on every egg, so a
        // short list doesn't scroll; seven or more eggs stay draggable.
        if (m_eggList.Count > 0 && m_eggList.Count < 7)
        {
            m_eggList[0].GetComponent<UiSingleEgg>().OnClick();
            for (int i = 0; i < m_eggList.Count; ++i)
            {
                m_eggList[i].GetComponent<UIDragScrollView>().enabled = false;
            }
        }
    }

    public void ClickEgg(int eggId)
    {
        m_eggId = eggId;
    }

    void close()
    {
        EndClear();
        Resources.UnloadUnusedAssets();
        Destroy(gameObject);
    }

    private void buzhen()
    {
        JsonData jd = Helper.GetNewJsonWithPlayerId();
        // The request asks for the player's own info, with otheruid being the player's own UID and
        // type 2.
        jd["otheruid"] = GameMgr.GamePlayer.UID;
        jd["type"] = 2;
        Message.Send("showplayerinfor", jd,
                (JsonData temp) =>
                {
                    Player player = new Player();
                    player.InitPlayerData(temp);
                    GameMgr.s_fightType = FightType.EGG_PVP;
                    UiFormation.s_entryScene = UiFormation.entryScene.FUDAN_Defend;
                    UiFormation.SetFormation(player);
                    UiFormation.Create();
                },
                err => Dialog.ShowBox(err)
        );
    }

    private void fuhua()
    {
        JsonData post = new JsonData();
        post["uid"] = GameMgr.GamePlayer.UID;
        // This sends the selected egg id, which stays -1 until ClickEgg has been called.
        post["id"] = m_eggId;
        Message.Send("openpetegg", post, (JsonData jsd) =>
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                UiInEgging.s_finishEggId = m_eggId;
                m_nfShoulanLogic.eggInforState = true;

                m_nfShoulanLogic.StartCoroutine(m_nfShoulanLogic.RunFHChuDanAnim());

                // The response's "date" is read as the number of seconds left on the hatch.
                int seconds = (int)jsd["date"];

                // The state is set before Create so that UiInEgging's Start, which runs later,
                // shows the countdown part.
                UiInEgging.s_inEggState = UiInEgging.inEggState.IN;
                GameObject obj = UiInEgging.Create();
                UiInEgging uie = obj.GetComponent<UiInEgging>();
                uie.TimeCountTotalSecond(seconds);

                GameMgr.GamePlayer.fuhuaEgg(m_eggId);

                LocalData.SetShowFuDanBeHijackFlag(false);
                LocalData.SetFuDanWanFlag(true);
                GameMgr.isFuDanOver = false;
                close();
            }
            else
            {
                // On failure the error code doubles as the id of the message string shown.
                Dialog.ShowBox(DataMgr.GetString(error));
            }

        });
    }
}
