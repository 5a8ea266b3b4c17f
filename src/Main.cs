using LitJson;
using UnityEngine;

/// <summary>
/// Controller of the main city (scene "zhucheng"), on the "Main Camera". It brings up the main UI
/// root (hidden, not destroyed, while the player is elsewhere), opens a system when its building
/// is clicked, shows the building names the player's level has opened, and plays the altar and
/// mail models. Only one is live at a time: Awake sets inst and OnDestroy clears it.
/// </summary>
public class Main : MonoBehaviour
{
    public static Main inst = null;
    public static bool HasNewMail = false;
    // A draw reward to show at the altar; the building tips stay hidden while it is set.
    public static JsonData heishiRewardJson = null;
    // PVE fights are entered from the city: true while it is up (and once a level window opens).
    public static bool CanEnterFightPVE = false;
    // Set before loading the city to open the tower (guild wanted list) on arrival.
    public static bool autoEnterLongZhu = false;
    // Set by the login for the first arrival of a session.
    public static bool fromLoginToMain = false;

    [System.NonSerialized]
    public GameObject mainUiRoot;

    // The names over the buildings; the red-dot tips are placed on them.
    public GameObject heroGambleName;
    public GameObject shoulanName;
    public GameObject mailName;
    public GameObject yuanZhengName;
    public GameObject arenaRankName;
    // The black market's stall, shown while the server says the shop is open.
    public GameObject[] mysteriousShop;

    // The buildings.
    public ButtonClick heroGamble;
    public ButtonClick shoulan;
    public ButtonClick mail;
    public ButtonClick yuanZheng;
    public ButtonClick arenaRank;
    public ButtonClick shop;
    public ButtonClick longZhu;
    public ButtonClick gongHui;
    public ButtonClick zhanChang;
    public ButtonClick fuBen;
    // The smithy: its smelter (SplitPanelScript) opens at the smithy level.
    public ButtonClick tieJiangPu;

    public Animation jiTanModel;
    public Animation mailModel;
    // Where the camera looks at the altar from while the draw window is open.
    public Transform jiTanView;

    [System.NonSerialized]
    public TalsaRiaGamlbeHeroDialog choujiangDialog = null;

    private Vector3 cameraPos;
    private Quaternion cameraRot;

    void Awake()
    {
        inst = this;
    }

    void Start()
    {
        CanEnterFightPVE = true;
        if (GameMgr.mainUI == null)
            TalsaRiaMainUiRootScript.Create();
        else
            TalsaRiaMainUiRootScript.RefreshUIRoot();
        mainUiRoot = GameMgr.mainUI;

        heroGamble.onClick += OnClickHeroGamble;
        shoulan.onClick += () => Helper.OpenSystem(OpenUI.Cote);
        mail.onClick += TalsaRiaMailScript.Create;
        yuanZheng.onClick += () => NfMainLevel.Create();
        arenaRank.onClick += () => Helper.OpenSystem(OpenUI.Arena);
        shop.onClick += () => UiBlackShopScript.Create();
        longZhu.onClick += TalsaRiaGongChengBaoTaScript.Create;
        gongHui.onClick += () => { if (Opened(DataMgr.data_mainCondition.gongHui)) GameMgr.LoadLevel("gonghui", true); };
        zhanChang.onClick += () => GameMgr.LoadLevel("DaTing", true);
        fuBen.onClick += () => Helper.OpenSystem(OpenUI.FuBen);
        tieJiangPu.onClick += () => { if (Opened(DataMgr.data_mainCondition.smithy)) TalsaRiaMgr.CreateWindow<TieJiangPuScript>("UIs/Smelter/TieJiangPu"); };

        RefreshFunction();
        CheckMail();
        if (fromLoginToMain)
        {
            fromLoginToMain = false;
            NfCommonInterface.GetMailInterface(0, false);
        }
        if (autoEnterLongZhu)
        {
            autoEnterLongZhu = false;
            TalsaRiaGongChengBaoTaScript.Create();
        }
        RefreshShowNewTips();
    }

    void OnDestroy()
    {
        inst = null;
        CanEnterFightPVE = false;
        TalsaRiaMainUiRootScript.UIRootHIDE();
    }

    public static void DestroyUIRoot()
    {
        TalsaRiaMainUiRootScript.UIRootDestroy();
    }

    public static void RefreshShowNewTips()
    {
        if (Initialization.inst != null)
        {
            Initialization.CreateHongDian();
            Initialization.inst.updateTaskState();
        }
    }

    // Locked buildings show string -2024 with the level they need.
    bool Opened(int lv)
    {
        if (lv <= GameMgr.GamePlayer.LV)
            return true;
        Dialog.ShowBox(string.Format(DataMgr.GetString(-2024), lv));
        return false;
    }

    public void RefreshFunction()
    {
        int lv = GameMgr.GamePlayer.LV;
        heroGambleName.SetActive(lv >= DataMgr.data_mainCondition.heroGamble);
        shoulanName.SetActive(lv >= (int)DataMgr.Config["mainCondition"]["shoulan"]);
        arenaRankName.SetActive(lv >= DataMgr.data_mainCondition.pvp);
    }

    public void CheckMail()
    {
        Initialization.SetMailTipsActive(HasNewMail);
        PlayMailAnimation(HasNewMail);
    }

    public void PlayMailAnimation(bool newMail)
    {
        mailModel.Play(newMail ? "newmail" : "idle");
    }

    public void SetMysteriousShopShow(bool show)
    {
        foreach (GameObject go in mysteriousShop)
            go.SetActive(show);
    }

    // Shows again the pet hub's tip for a finished hatch (the ads keep it hidden while they show).
    public void SetFuhuaState()
    {
        Initialization.SetShouLanFuHuaOverTipsActive(GameMgr.isFuDanOver);
    }

    void OnClickHeroGamble()
    {
        if (Opened(DataMgr.data_mainCondition.heroGamble))
            EnterHeroGamble(null);
    }

    /// <summary>
    /// Asks the altar's state, turns the camera to the altar and opens the draw window. With a
    /// reward the window draws it at once with crystal, as the black market's prize.
    /// </summary>
    void EnterHeroGamble(JsonData reward)
    {
        Message.Send("altarask", Helper.GetNewJsonWithPlayerId(), (JsonData json) =>
        {
            int error = (int)json["error"];
            if (error != 0)
            {
                Dialog.ShowBox(DataMgr.GetString(error));
                return;
            }
            cameraPos = transform.position;
            cameraRot = transform.rotation;
            transform.position = jiTanView.position;
            transform.rotation = jiTanView.rotation;
            if (reward == null)
            {
                choujiangDialog = TalsaRiaGamlbeHeroDialog.Create(json);
            }
            else
            {
                choujiangDialog = TalsaRiaGamlbeHeroDialog.CreateOnEnterDiaoXiang(reward, json);
                choujiangDialog.ReqHeroGambleHeiShi(false);
            }
        });
    }

    public void OnAutoEnterHerGambleAndAutoCystalType(JsonData reward)
    {
        EnterHeroGamble(reward);
    }

    // The window shows the rewards when the draw animation ends.
    public void PlayJiTanModelAnimation(bool ten)
    {
        string clip = ten ? "shichou" : "yichou";
        jiTanModel.Play(clip);
        Invoke("OnJiTanAnimationOver", jiTanModel.GetClip(clip).length);
    }

    public void OnJiTanAnimationOver()
    {
        jiTanModel.Play("idle");
        if (choujiangDialog != null)
            choujiangDialog.OnJiTanAnimationOver();
    }

    // Sent by the draw window when it closes.
    void HeroGambleClose()
    {
        choujiangDialog = null;
        heishiRewardJson = null;
        transform.position = cameraPos;
        transform.rotation = cameraRot;
        RefreshShowNewTips();
    }
}
