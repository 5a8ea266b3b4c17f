/*
 * Opens the egg war window with two tabs: the opponent list and the record list. Create clears the
 * cached replies and sends two requests. The window is created only when getotherplayers succeeds,
 * while geteggpkrecord just fills recordJson whenever it arrives. Start builds both tab contents
 * under parent, and OnTabChanged feeds the cached JSON to the chosen tab and highlights its
 * button. The mainIcon and closeObj objects from SetUIHandle are shown on enable and hidden on
 * disable.
 */
using LitJson;
using UnityEngine;

public class TalsaRiaEggWarDetail : MonoBehaviour
{
    public delegate void CallBack(JsonData json);
    public enum ButtonType
    {
        ourTeam = 1,
        enemyTeam = 2,
    }

    /// <summary>
    /// These are static, so the cached replies are shared and every Create starts them at null. The
    /// record reply may still be null when the record tab opens.
    /// </summary>
    private static JsonData playersJson = null;
    private static JsonData recordJson = null;
    public UIButton warStatisticTab;
    public UIButton warEventTab;
    private UIButton selTab = null;
    /// <summary>
    /// Index 0 is the record tab and index 1 the opponent tab, matching the indices OnTabChanged
    /// passes to SetTableBtnBackImage.
    /// </summary>
    private UIButton[] tabBtns = new UIButton[2];

    public UIButton closeBtn;
    public GameObject parent;

    private GameObject mainIcon;
    private GameObject closeObj;

    private NfShoulanLogic shoulanLogic;

    private TalsaRiaEggPlayerScript playerScript;
    private TalsaRiaEggRecordListScript recordScript;

    public static void Create(NfShoulanLogic script, GameObject main, GameObject close)
    {
      
        playersJson = null;
        recordJson = null;
        JsonData playersJsonParam = Helper.GetNewJsonWithPlayerId();
        playersJsonParam["id"] = 1;
        //获取玩家信息
        GetDataFromServer("getotherplayers", playersJsonParam, delegate(JsonData json)
        {
            playersJson = json;
            TalsaRiaEggWarDetail playersKoWarDetailsView = TalsaRiaMgr.CreateWindow<TalsaRiaEggWarDetail>("UIs/EggPanel/Prefabs/EggWarDetail");
            playersKoWarDetailsView.shoulanLogic = script;
            playersKoWarDetailsView.SetUIHandle(main, close);
        });
        //获取战斗记录
        GetDataFromServer("geteggpkrecord", Helper.GetNewJsonWithPlayerId(), delegate(JsonData json)
        {
            recordJson = json;
        });
       
    }
    void Awake()
    {
        tabBtns[0] = warEventTab;
        tabBtns[1] = warStatisticTab;
        
        warEventTab.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5272);
        warStatisticTab.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5271);
    }

    /// <summary>
    /// The button at index gets the selected sprite and every other button the unselected one.
    /// </summary>
    private void SetTableBtnBackImage(int index)
    {
        for (int i = 0; i < tabBtns.Length; i++)
        {
            UISprite sprite = tabBtns[i].GetComponentInChildren<UISprite>();
            if(i == index)
            {
                sprite.spriteName = "9gg_lan_b";
            }
            else
            {
                sprite.spriteName = "9gg_lan_a";
            }
        }
    }

    public void SetUIHandle(GameObject main, GameObject close)
    {
        mainIcon = main;
        closeObj = close;
    }

    void OnEnable()
    {
        OpenUi(true);
    }
    void OpenUi(bool show)
    {
        if (mainIcon != null)
        {
            mainIcon.SetActive(show);
        }
        if (closeObj != null)
        {
            closeObj.SetActive(show);
        }
    }
    void OnDisable()
    {
        OpenUi(false);
    }


    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, CloseEvent);
        playerScript = TalsaRiaEggPlayerScript.Create(gameObject,parent);
        recordScript = TalsaRiaEggRecordListScript.Create(parent);
    }

    /// <summary>
    /// The opponent tab rebuilds its rows from playersJson each time it is chosen. The record tab
    /// is rebuilt only once its reply has arrived; until then it keeps its current rows.
    /// </summary>
    private void OnTabChanged(UIButton tab)
    {
        selTab = tab;
        if (selTab == warStatisticTab)
        {
            playerScript.SetData(playersJson);
            playerScript.gameObject.SetActive(true);
            recordScript.gameObject.SetActive(false);
            SetTableBtnBackImage(1);
        }
        else if(selTab == warEventTab)
        {
            if (recordJson != null)
            {
                recordScript.SetData(recordJson);
            }
            playerScript.gameObject.SetActive(false);
            recordScript.gameObject.SetActive(true);
            SetTableBtnBackImage(0);
        }
        
    }

    /// <summary>
    /// Shared request helper: callback runs only when the reply's error is 0. A reply with a
    /// nonzero error shows no message; only a failed send opens the error box.
    /// </summary>
    public static void GetDataFromServer(string func, JsonData param, CallBack callback)
    {
        //请求失败执行
        Message.CallbackFail onFail2 = delegate(int err)
        {
            Dialog.ShowBox(DataMgr.GetString(err));
        };

        //请求
        Message.Send(func, param, delegate(JsonData json)
        {
            int err = (int)json["error"];

            if (err == 0)
            {
                callback(json);
            }

        }, onFail2);
    }

    /// <summary>
    /// Destroy takes effect later in the frame, and OnDisable then calls OpenUi(false). Clearing
    /// the references right after OpenUi(true) makes that later call find nulls, so both objects
    /// stay shown.
    /// </summary>
    void CloseEvent()
    {
        if (shoulanLogic != null)
        {
            shoulanLogic.clickClose();
        }
        Destroy(gameObject);
        OpenUi(true);
        mainIcon = null;
        closeObj = null;
    }

}
