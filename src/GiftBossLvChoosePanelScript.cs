/*
 * Lets the player pick a boss level before a boss fight. Create asks the server through boss_show.
 * If no level has been chosen yet, it opens this window and fills CanSelectLv from chooselv;
 * otherwise it opens GiftBossPanelScript with the chosen level. Start wires the buttons and cells
 * and preselects the first cell. The enter button opens a confirmation window whose confirm event
 * sends boss_chooselv and, on success, opens the boss panel and closes this window.
 */
using UnityEngine;
using LitJson;

public class GiftBossLvChoosePanelScript : MonoBehaviour {

    public UIButton closeBtn;
    public UIButton enterBtn;
    public UILabel titleLbl;
    public UILabel tiShiLbl;
    public UILabel titleTiShiLbl;
    public UILabel buttonLbl;
    public UIScrollView scView;
    public UIGrid grid;
    /// <summary>
    /// The number of cells comes from the prefab, and InitCell pairs cell i with CanSelectLv[i], so
    /// the server list needs at least as many entries as there are cells.
    /// </summary>
    public GiftBossLvChooseCell[] cells;

    private string[] CanSelectLv;
    private bool enter;
    private int selectIndex;

    void CloseAllCellHight()
    {
        foreach (var item in cells)
        {
            item.CloseHighLight();
        }
    }

    void InitCell()
    {
        for (int i = 0; i < cells.Length; i++)
        {
            cells[i].Init(i,CanSelectLv[i]);
            // A handler already set on a cell is kept.
            if (cells[i].touchCallBack == null)
            {
                cells[i].touchCallBack = HandlerTouchCell;
            }
        }

    }

    private static Message.CallbackNew avy;

    public static void Create()
    {
        var jsonSend = Helper.GetNewJsonWithPlayerId();
        Message.Send("boss_show", jsonSend, new Message.CallbackNew((jsd) =>
        {
            int errorCode = (int)jsd["error"];
            if (errorCode == 0)
            {
                // Without a havechoose key, no window opens.
                if (jsd.ContainsKey("havechoose"))
                {
                    var checkHaveChoose = (int)jsd["havechoose"];
                    // havechoose 0 means no level has been chosen yet; any other value is passed
                    // as the level to GiftBossPanelScript.
                    if (checkHaveChoose == 0)
                    {
                        var panel = TalsaRiaMgr.CreateWindow<GiftBossLvChoosePanelScript>("UIs/ZhanChang/Prefabs/GiftBossLvChoose");
                        var canSelectData = jsd["chooselv"];
                        // chooselv may arrive as a JSON string, which is parsed again into an
                        // array.
                        if (!canSelectData.IsArray)
                        {
                            canSelectData = LitJson.JsonMapper.ToObject(canSelectData.ToString());
                        }
                        // CanSelectLv is filled right after CreateWindow, before the window's
                        // Start reads it in InitCell.
                        panel.CanSelectLv = new string[canSelectData.Count];
                        for (int i = 0; i < canSelectData.Count; i++)
                        {
                            panel.CanSelectLv[i] = (string)canSelectData[i];
                        }
                    }
                    else
                    {
                        GiftBossPanelScript.Create(checkHaveChoose, jsd);
                        return;
                    }
                }
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(errorCode));
            }
        }));

    }

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, OnTouchCloseBtn);
        EventDelegate.Add(enterBtn.onClick, OnTouchEnterBtn);
        InitString();
        InitCell();
        // A simulated tap on the first cell sets selectIndex to 0 and highlights that cell.
        cells[0].OnTouchSelf();
    }

    void InitString()
    {
        titleLbl.text = DataMgr.GetString(5765);
        tiShiLbl.text = DataMgr.GetString(5767);
        titleTiShiLbl.text = DataMgr.GetString(5766);
        buttonLbl.text = DataMgr.GetString(5768);
    }

    void SetEnterBtnEnable(bool en)
    {
        enter = en;
        if (en)
        {
            Helper.SetButtonBackGropuImageBlackColor(enterBtn);
        }
        else
        {
            Helper.SetButtonBackGropuImageWhiteColor(enterBtn);
        }
    }

    void OnTouchCloseBtn()
    {
        Destroy(gameObject);
    }

    void GiftBossLvChoosePanelScript_OnClickSureDelegateEvent(TalsaRiaShopRefeshScript obj)
    {
        var s = CanSelectLv[selectIndex];
        int lv = 0;
        // A level text that does not parse as an integer sends nothing; "60", for example, sends
        // chooselv 60.
        if (int.TryParse(s, out lv))
        {
            var selJson = Helper.GetNewJsonWithPlayerId();
            selJson["chooselv"] = lv;
            Message.Send("boss_chooselv", selJson, new Message.CallbackNew((jsd) =>
                {
                    int errorCode = (int)jsd["error"];
                    if (errorCode == 0)
                    {
                        // The boss panel opens before this window is destroyed.
                        GiftBossPanelScript.Create(lv, jsd);
                        OnTouchCloseBtn();
                    }
                    else
                    {
                        Dialog.ShowBox(DataMgr.GetString(errorCode));
                    }
                }));
        }
    }

    void OnTouchEnterBtn()
    {
        // The selected level text goes to the confirmation window, and only its confirm event
        // sends the request to the server.
        TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.SureSelectBoss, CanSelectLv[selectIndex])
.OnClickSureDelegateEvent += GiftBossLvChoosePanelScript_OnClickSureDelegateEvent;
    }

    void HandlerTouchCell(int index)
    {
        // Clears every highlight; the tapped cell highlights itself again a frame later.
        CloseAllCellHight();
        this.selectIndex = index;
    }
}
