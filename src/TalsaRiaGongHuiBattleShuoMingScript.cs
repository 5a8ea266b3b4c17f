/*
 * Shows a four-tab help window in which each button picks a tab index. That index selects a title
 * string id, a body string id and the one highlight sprite to show. Create builds the window,
 * caches the buttons and their "Hight" child sprites, hides every highlight and stores the
 * starting index. Start then wires the buttons and draws that tab.
 */
using UnityEngine;

public class TalsaRiaGongHuiBattleShuoMingScript : MonoBehaviour
{
    /// <summary>
    /// Button order matches the index used for titles, contexts and hightImage: 0 shuoMing, 1
    /// ready, 2 battle and 3 result.
    /// </summary>
    UIButton[] allSelBtn;

    public UIButton shuoMingBtn;
    public UIButton readyBtn;
    public UIButton battleBtn;
    public UIButton battleResultBtn;
    public UIButton closeBtn;

    public UILabel selectInfoTitle;
    public UILabel selectInfoContext;

    int selectIndex;

    int[] titles = new int[4];
    int[] contexts = new int[4];

    /// <summary>
    /// Filled by InitAllButtonImage, which has to run after InitAllButton because it reads
    /// allSelBtn.
    /// </summary>
    UISprite[] hightImage = new UISprite[4];


    void Init()
    {
        InitAllButton();
        InitTitle();
        InitContext();
        InitAllButtonImage();
    }

    void InitAllButtonImage()
    {
        for (int i = 0; i < hightImage.Length; i++)
        {
            hightImage[i] = Helper.GetItemByName<UISprite>(allSelBtn[i].gameObject, "Hight");
        }
    }
    void InitAllButton()
    {
        allSelBtn = new UIButton[4];
        allSelBtn[0] = shuoMingBtn;
        allSelBtn[1] = readyBtn;
        allSelBtn[2] = battleBtn;
        allSelBtn[3] = battleResultBtn;
    }

    void InitTitle()
    {
        titles[0] = -2166;
        titles[1] = -2167;
        titles[2] = -2168;
        titles[3] = -2169;
    }

    void InitContext()
    {
        contexts[0] = -2162;
        contexts[1] = -2163;
        contexts[2] = -2164;
        contexts[3] = -2165;
    }

    /// <summary>
    /// selectIndex is stored after Init and first read in Start, so the chosen tab is drawn when
    /// Start runs.
    /// </summary>
    public static TalsaRiaGongHuiBattleShuoMingScript Create(int showIconIndex)//0 基础说明 1预备 2战斗 3比赛结果
    {
        TalsaRiaGongHuiBattleShuoMingScript panel = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiBattleShuoMingScript>("UIs/gonghui/gongHuiBattle/GongHuiBattleShuoMingPanel");
        panel.Init();
        panel.SetAllButtonHight(false);
        panel.selectIndex = showIconIndex;
        return panel;
    }

    void RefreshTitleAndContext()
    {
        selectInfoTitle.text = DataMgr.GetString(titles[selectIndex]);
        selectInfoContext.text = DataMgr.GetString(contexts[selectIndex]);
    }

    void RefreshHightButton()
    {
        SetHightButton(selectIndex);
    }

    /// <summary>
    /// An index outside 0 to 3 is logged and falls back to 0. All highlights are cleared before one
    /// is turned on, so exactly one stays lit.
    /// </summary>
    void SetHightButton(int index)
    {
        if (index < 0 || index >= 4) 
        {
            Debug.Log("TalsaRiaGongHuiBattleShuoMingScript openindex error! index = " + index);
            index = 0;
        }
        SetAllButtonHight(false);
        hightImage[index].gameObject.SetActive(true);
    }

    void SetAllButtonHight(bool hight)
    {
        foreach (var i in hightImage)
        {
            i.gameObject.SetActive(hight);
        }
    }

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, () => { Destroy(this.gameObject); });

        EventDelegate.Add(shuoMingBtn.onClick, OnTouchShuoMingBtn);
        EventDelegate.Add(readyBtn.onClick, OnTouchReadyBtn);
        EventDelegate.Add(battleBtn.onClick, OnTouchBattleBtn);
        EventDelegate.Add(battleResultBtn.onClick, OnTouchBattleResultBtn);
        RefreshTitleAndContext();
        RefreshHightButton();
    }

    void OnTouchShuoMingBtn()
    {
        selectIndex = 0;
        RefreshHightButton();
        RefreshTitleAndContext();
    }

    void OnTouchReadyBtn()
    {
        selectIndex = 1;
        RefreshHightButton();
        RefreshTitleAndContext();
    }
    void OnTouchBattleBtn()
    {
        selectIndex = 2;
        RefreshHightButton();
        RefreshTitleAndContext();
    }
    void OnTouchBattleResultBtn()
    {
        selectIndex = 3;
        RefreshHightButton();
        RefreshTitleAndContext();
    }
}
