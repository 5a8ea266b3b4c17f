/*
 * Builds and drives one NGUI entry row that shows where a level, shop, daily activity or hero/pet
 * fragment can be reached, and sends the player there when its button is clicked. The static
 * factories Create and CreateLogCell reject unknown positive level ids and the NoGo type, load the
 * control under a parent, store id, heroid and gotype, and call Init (short cell, writes the
 * chapter and chapterName labels) or InitLongCell (long cell, fills children of the showList title
 * objects). Both init paths record the type and difficulty, find the parent panels under "UI
 * Root", resolve FubenAndHard by id, and choose which title objects are visible. Both then call
 * isPass to set the button text and the remaining-attempts label. OnEnable repeats the matching
 * init when a heroid is set, Start wires GoLevel to the button, and GoLevel checks isPass again at
 * click time before opening a system, calling GameMgr.Go or showing a dialog box.
 */
using System;
using UnityEngine;

/// <summary>
/// 关卡、商店、英雄碎片、等子项
/// </summary>
public class TalsaRiaSuiPianGoGridScript : MonoBehaviour
{
    /// <summary>
    /// 日常界面
    /// </summary>
    public GameObject eventShowTitle;
    /// <summary>
    /// 普通试炼界面
    /// </summary>
    public GameObject fuBenCellShowTitle;
    /// <summary>
    /// 低阶试炼界面
    /// </summary>
    public GameObject dijingCellShowTitle;
    /// <summary>
    /// 竞技场界面
    /// </summary>
    public GameObject zhangChangCellShowTitle;
    /// <summary>
    /// 商店界面
    /// </summary>
    public GameObject shopCellShowTitle;
    /// <summary>
    /// 英雄招募界面
    /// </summary>
    public GameObject yyzzCellShowTitle;
    /// <summary>
    /// 神装界面
    /// </summary>
    public GameObject tjpCellShowTitle;
    /// <summary>
    /// 抽将界面
    /// </summary>
    public GameObject chouJiangCellShowTitle;
    /// <summary>
    /// 商店名称
    /// {竞技场商店,主线商店,战场商店,公会商店,地精商店,熔炼商店}
    /// </summary>
    public GameObject[] shopNameArray;

    /// <summary>
    /// Title objects indexed for CloseAllWhitOutIndex. Awake fills them as follows: 0
    /// fuBenCellShowTitle, 1 dijingCellShowTitle, 2 zhangChangCellShowTitle, 3 shopCellShowTitle, 4
    /// yyzzCellShowTitle, 5 tjpCellShowTitle, 6 chouJiangCellShowTitle, 7 eventShowTitle.
    /// </summary>
    private GameObject[] showList = new GameObject[8];
    
    /// <summary>
    /// Shown only on the dijing title paths, and only while the player's level is below
    /// data_mainCondition.portal_machine. Its label text is formatted with that threshold.
    /// </summary>
    public GameObject dijingLvTips;

    /// <summary>
    /// goBtnStr and unGoBtnStr are always set to opposite states by SetGoString, so exactly one of
    /// the two button captions is visible.
    /// </summary>
    public GameObject goBtnStr;
    public GameObject unGoBtnStr;

    /// <summary>
    /// 等级开启提示等
    /// </summary>
    public UILabel infoLabel;
    /// <summary>
    /// 第几章
    /// </summary>
    public UILabel chapter;
    /// <summary>
    /// Boss的名字
    /// </summary>
    public UILabel chapterName;
    /// <summary>
    /// 剩余挑战次数
    /// </summary>
    public UILabel count;
    /// <summary>
    /// 开始攻击按钮
    /// </summary>
    public UIButton goBtn;
    /// <summary>
    ///  关卡Id，商店ID
    /// </summary>
    private int battleid = 0;
    /// <summary>
    /// 界面父物体
    /// </summary>
    private GameObject parentUi = null;
    /// <summary>
    /// 界面父物体材料
    /// </summary>
    private GameObject parentUiMaterial = null;
    /// <summary>
    /// 挑战类型
    /// </summary>
    private GameMgr.GoType gotype;
    /// <summary>
    /// 挑战难度
    /// </summary>
    private FightHarder hardtype;
    /// <summary>
    /// 按钮gameobj
    /// </summary>
    public GameObject ObjgoBtn;

    /// <summary>
    /// 不同的构建类型
    /// </summary>
    public enum CellType
    {
        /// <summary>
        /// 普通关卡为shortCell
        /// </summary>
        shortCell,
        /// <summary>
        /// 包含奖励内容为Long
        /// </summary>
        longCell,
    }
    /// <summary>
    /// These keep the arguments given to the factory so that OnEnable can rebuild the row later.
    /// _id is also the key for the daily activity row in the activeGO branches and in isPass.
    /// </summary>
    int _id;
    int _heroid;
    GameMgr.GoType _gotype;
    /// <summary> 节点类型</summary>
    CellType celltype;

    /// <summary>
    /// Fills showList from the inspector fields. CloseAllWhitOutIndex, InitLongCell and Init all
    /// read showList, so they depend on these assignments having been made.
    /// </summary>
    void Awake()
    {
        showList[0] = fuBenCellShowTitle;
        showList[1] = dijingCellShowTitle;
        showList[2] = zhangChangCellShowTitle;
        showList[3] = shopCellShowTitle;
        showList[4] = yyzzCellShowTitle;
        showList[5] = tjpCellShowTitle;
        showList[6] = chouJiangCellShowTitle;
        showList[7] = eventShowTitle;
    }

    /// <summary>
    /// Activates only shopNameArray[index] and deactivates every other entry, skipping null slots.
    /// For example, index 4 shows the fifth name and hides the rest. An index outside the array
    /// hides all of them.
    /// </summary>
    void CloseAllShopNameWhitOutIndex(int index)
    {
        for (int i = 0; i < shopNameArray.Length; i++)
        {
            if (index == i)
            {
                if (shopNameArray[i] != null)
                {
                    shopNameArray[i].SetActive(true);
                }
                continue;
            }
            if (shopNameArray[i] != null)
            {
                shopNameArray[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// 显示一个Index其他隐藏
    /// </summary>
    void CloseAllWhitOutIndex(int index)
    {
        // Same pattern over showList: the entry at index is shown and the others are hidden, and
        // null slots are skipped. For example, index 7 leaves only eventShowTitle visible.
        for (int i = 0; i < showList.Length; i++)
        {
            if (index == i)
            {
                if (showList[i] != null)
                {
                    showList[i].SetActive(true);
                }
                continue;
            }
            if (showList[i] != null)
            {
                showList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 构建一个长关卡
    /// </summary>
    public static GameObject CreateLogCell(GameObject parent, string str, int id, int heroid, GameMgr.GoType gotype)
    {
        // A positive id must have a level row or no row is built. Ids of zero or below pass this
        // check even without a row, although the init methods later stop early if GetLevel returns
        // null.
        LevelData twoLv = DataMgr.GetLevel(id);
        if (id > 0 && twoLv == null)
        {
            return null;
        }

        //与关卡类型不符合 ，构造为null
        if (gotype == GameMgr.GoType.NoGo)
        {
            return null;
        }

        // The stored fields are set before InitLongCell runs because the activeGO branch reads _id
        // rather than the id parameter.
        TalsaRiaSuiPianGoGridScript ctrl = TalsaRiaMgr.LoadControl<TalsaRiaSuiPianGoGridScript>(parent, str);
        ctrl._id = id;
        ctrl._heroid = heroid;
        ctrl._gotype = gotype;
        // Marks the row as long so that OnEnable later re-runs InitLongCell and not Init.
        ctrl.celltype = CellType.longCell;
        ctrl.InitLongCell(id, heroid, gotype);

        return ctrl.gameObject;
    }

    /// <summary>
    /// Same checks and setup as CreateLogCell, but celltype is left at its enum default, shortCell,
    /// so this row uses Init now and again in OnEnable.
    /// </summary>
    public static GameObject Create(GameObject parent, string str, int id, int heroid, GameMgr.GoType gotype)
    {
        LevelData twoLv = DataMgr.GetLevel(id);
        if (id > 0 && twoLv == null)
        {
            return null;
        }

        //与关卡类型不符合 ，构造为null
        if (gotype == GameMgr.GoType.NoGo)
        {
            return null;
        }

        TalsaRiaSuiPianGoGridScript ctrl = TalsaRiaMgr.LoadControl<TalsaRiaSuiPianGoGridScript>(parent, str);
        ctrl._id = id;
        ctrl._heroid = heroid;
        ctrl._gotype = gotype;

        ctrl.Init(id, heroid, gotype);

        return ctrl.gameObject;
    }

    void OnEnable()
    {
        // Rebuilds the row each time it is re-enabled, so counts and open state reflect the
        // current player data. If OnEnable runs before a factory has assigned the fields, _heroid
        // is still 0 and nothing happens. Rows created with heroid 0 are therefore never refreshed
        // here.
        if (_heroid > 0)
        {
            switch (celltype)
            {
                case CellType.shortCell:
                    this.Init(_id, _heroid, _gotype);
                    break;
                default:
                    this.InitLongCell(_id, _heroid, _gotype);
                    break;
            }
        }
    }

    void Start()
    {
        // Start runs once per component, so GoLevel is added to onClick a single time even though
        // OnEnable can repeat the init.
        EventDelegate.Add(goBtn.onClick, GoLevel);
    }

    /// <summary>
    /// 构造一个长关卡
    /// </summary>
    void InitLongCell(int id, int heroid, GameMgr.GoType gotype)
    {
        // The field keeps the caller's type. hardtype changes only when the type is not Null: Easy
        // maps to FightHarder.Easy and every other type maps to Hard. isPass uses it for
        // GetNewLevelId.
        this.gotype = gotype;
        if (gotype != GameMgr.GoType.Null)
        {
            hardtype = (gotype == GameMgr.GoType.Easy) ? FightHarder.Easy : FightHarder.Hard;
        }
        // parentUi prefers a NewUiShowRoles under "UI Root" and otherwise uses a GalleryHeroView.
        // parentUiMaterial comes from a TalsaRiaEquipInfoPanelScript. SetUIState toggles both
        // later.
        GameObject top = GameObject.Find("UI Root");
        NewUiShowRoles temp = top.GetComponentInChildren<NewUiShowRoles>();
        if (temp != null)
        {
            parentUi = temp.gameObject;
        }
        else
        {
            GalleryHeroView galleryHeroView = top.GetComponentInChildren<GalleryHeroView>();
            if (galleryHeroView != null)
            {
                parentUi = galleryHeroView.gameObject;
            }
        }
        if (top.GetComponentInChildren<TalsaRiaEquipInfoPanelScript>() != null)
        {
            parentUiMaterial = top.GetComponentInChildren<TalsaRiaEquipInfoPanelScript>().gameObject;
        }
        // battleid is stored before the level lookup, so isPass and GoLevel have an id even when
        // the method returns early below.
        battleid = id;

        // Without a level row the method stops here and leaves titles, labels and button as they
        // were.
        LevelData lv = DataMgr.GetLevel(id);
        if (lv == null)
        {
            return;
        }

        // The count and chapter labels start hidden; the Easy, Hard and count logic below show
        // them again where needed.
        this.count.gameObject.SetActive(false);
        chapterName.gameObject.SetActive(false);
        chapter.gameObject.SetActive(false);

        // Resolves FubenAndHard by id: 999 becomes Hard and 1000 becomes Fuben. Both the local and
        // the field are updated so that the switch below, isPass and GoLevel all see the resolved
        // type.
        if (gotype == GameMgr.GoType.FubenAndHard)
        {
            if (id < 1000)
            {
                gotype = GameMgr.GoType.Hard;
            }
            else
            {
                gotype = GameMgr.GoType.Fuben;
            }
            this.gotype = gotype;
        }
        switch (gotype)
        {
            // Shows only the event title and names it from the daily activity row for _id. The
            // label is set only if a UILabel exists under the title.
            case GameMgr.GoType.activeGO:
                CloseAllWhitOutIndex(7);
                DataActive activeData = DataMgr.GetEveryDayAcitveTableData(_id);
                chapterName.gameObject.SetActive(false);
                chapter.gameObject.SetActive(false);
                this.count.gameObject.SetActive(false);
                eventShowTitle.SetActive(true);
                UILabel label = eventShowTitle.GetComponentInChildren<UILabel>();
                if (label != null)
                {
                    label.text = activeData.name;
                }
                break;
            // Shows title 0. Its GOname child gets the level name, and its chapter child gets
            // string -2036 formatted with ConvertNumToChinese(lv.chapter). The chapter child is
            // filled only when a GOname child was found.
            case GameMgr.GoType.Easy:
                CloseAllWhitOutIndex(0);
                chapterName.gameObject.SetActive(true);
                chapter.gameObject.SetActive(true);
                this.count.gameObject.SetActive(false);
                GameObject go = Helper.FindFirstAllItemByName(showList[0],"GOname");
                if (go != null)
                {
                    UILabel lb = go.GetComponent<UILabel>();
                    lb.text = lv.name;
                    GameObject go2 = Helper.FindFirstAllItemByName(showList[0],"chapter");
                    if (go2 != null)
                    {
                        UILabel lb2 = go2.GetComponent<UILabel>();
                        lb2.text = string.Format(DataMgr.GetString(-2036),Helper.ConvertNumToChinese(lv.chapter));
                    }
                }
                // battleid -3 swaps to the dijing title and checks the level gate. For example, a
                // player at level 20 with portal_machine 25 sees the tip formatted with 25; at
                // level 25 the tip is hidden.
                if (battleid == -3)
                {
                    fuBenCellShowTitle.SetActive(false);
                    dijingCellShowTitle.SetActive(true);

                    bool isLimit = GameMgr.GamePlayer.LV < DataMgr.data_mainCondition.portal_machine;
                    dijingLvTips.SetActive(isLimit);
                    if (isLimit)
                    {
                        dijingLvTips.GetComponent<UILabel>().text = string.Format(DataMgr.GetString(5535), DataMgr.data_mainCondition.portal_machine);
                    }
                }
                else
                {
                    fuBenCellShowTitle.SetActive(true);
                    dijingCellShowTitle.SetActive(false);
                }
                break;
            // Same labels and -3 handling as Easy. Count visibility is not touched here because
            // the count logic further down sets it.
            case GameMgr.GoType.Hard:
                CloseAllWhitOutIndex(0);
                chapterName.gameObject.SetActive(true);
                chapter.gameObject.SetActive(true);
                GameObject goHard = Helper.FindFirstAllItemByName(showList[0], "GOname");
                if (goHard != null)
                {
                    UILabel lb = goHard.GetComponent<UILabel>();
                    lb.text = lv.name;
                    GameObject go2 = Helper.FindFirstAllItemByName(showList[0], "chapter");
                    if (go2 != null)
                    {
                        UILabel lb2 = go2.GetComponent<UILabel>();
                        lb2.text = string.Format(DataMgr.GetString(-2036), Helper.ConvertNumToChinese(lv.chapter));
                    }
                }

                if (battleid == -3)
                {
                    fuBenCellShowTitle.SetActive(false);
                    dijingCellShowTitle.SetActive(true);
                    bool isLimit = GameMgr.GamePlayer.LV < DataMgr.data_mainCondition.portal_machine;
                    dijingLvTips.SetActive(isLimit);
                    if (isLimit)
                    {
                        dijingLvTips.GetComponent<UILabel>().text = string.Format(DataMgr.GetString(5535), DataMgr.data_mainCondition.portal_machine);
                    }
                }
                else
                {
                    fuBenCellShowTitle.SetActive(true);
                    dijingCellShowTitle.SetActive(false);
                }
                break;
            case GameMgr.GoType.bmpk:
                CloseAllWhitOutIndex(2);
                break;
            // battleid is read as a ShopType to pick a shop name. The index order is its own:
            // MAINSHOP uses 1, ARENASHOP uses 0, ZHANGCHANG 2, GONGHUISHOP 3, GoblinShop 4 and
            // RongLianShop 5. Any other shop type leaves shopNameArray as it was.
            case GameMgr.GoType.Shop:
                CloseAllWhitOutIndex(3);
                switch ((ShopType)battleid)
                {
                    case ShopType.MAINSHOP:
                        CloseAllShopNameWhitOutIndex(1);
                        break;
                    case ShopType.ARENASHOP:
                        CloseAllShopNameWhitOutIndex(0);
                        break;
                    case ShopType.ZHANGCHANG:
                        CloseAllShopNameWhitOutIndex(2);
                        break;
                    case ShopType.GONGHUISHOP:
                        CloseAllShopNameWhitOutIndex(3);
                        break;
                    case ShopType.GoblinShop:
                        CloseAllShopNameWhitOutIndex(4);
                        break;
                    // For RongLianShop the name entry's own label and its GOname child are
                    // overwritten with strings 5494 and 5495.
                    case ShopType.RongLianShop:
                        CloseAllShopNameWhitOutIndex(5);
                        shopNameArray[5].GetComponent<UILabel>().text = DataMgr.GetString(5494);
                        GameObject go4 = Helper.FindFirstAllItemByName(shopNameArray[5], "GOname");
                        if (go4 != null)
                        {
                            UILabel lb = go4.GetComponent<UILabel>();
                            lb.text = DataMgr.GetString(5495);
                        }
                        break;
                }
                break;
            // Shows title 4 and blanks the chapter child of title 0. The GOname child of title 4
            // gets the chapter name for id, or string -2008 when GetChapter returns null.
            case GameMgr.GoType.Fuben:
                CloseAllWhitOutIndex(4);
                ChapterData chapterData = DataMgr.GetChapter(id);
                GameObject goChapter = Helper.FindFirstAllItemByName(showList[0], "chapter");
                if (goChapter != null)
                {
                    UILabel lb2 = goChapter.GetComponent<UILabel>();
                    lb2.text = String.Empty;
                }
                GameObject go1 = Helper.FindFirstAllItemByName(showList[4], "GOname");
                if (go1 != null)
                {
                    UILabel lb = go1.GetComponent<UILabel>();
                    if (chapterData == null)
                    {
                        lb.text = DataMgr.GetString(-2008);
                    }
                    else
                    {
                        lb.text = chapterData.name;
                    }
                }
                break;
        }

        //英雄碎片和宠物碎片
        if (gotype == GameMgr.GoType.Null)
        {
            CloseAllWhitOutIndex(6);
            ItemType type = DataMgr.GetItemType(heroid);

            if (type == ItemType.Null)
            {
                type = DataMgr.GetItemType(heroid - 30000);
            }

            if (DataMgr.IsHeroSuiPian(heroid))
            {
                GameObject obj = Helper.FindFirstAllItemByName(showList[6], "GOname");
                if (obj != null)
                {
                    UILabel lb = obj.GetComponent<UILabel>();
                    if (lb != null)
                    {
                        lb.text = DataMgr.GetString(5037);
                    }
                }
            }
            else if (DataMgr.IsPetSuiPian(heroid))
            {
                GameObject obj = Helper.FindFirstAllItemByName(showList[6], "GOname");
                if (obj != null)
                {
                    UILabel lb = obj.GetComponent<UILabel>();
                    if (lb != null)
                    {
                        lb.text = DataMgr.GetString(5036);
                    }
                }
            }
        }

        // The level's maximum number of attempts. The local shadows the count label field, which
        // is why the label is reached through this.count.
        int count = lv.challenging_times;


        //未通关
        if (!isPass())
        {
            //不能进入
            SetGoString(false);
            this.count.gameObject.SetActive(false);
            if (id <= 0 && id != -3)
            {
                goBtn.enabled = false;
                ObjgoBtn.SetActive(false);
            }
        }
        else
        {
            //能进入
            SetGoString(true);
            // When open with a positive id, haveCount starts at the maximum. Hard uses
            // levelInfos[id].num if the dictionary has the id; Fuben asks the player for the
            // remaining attempts in that level's chapter. For example, num 2 with
            // challenging_times 5 formats string -2037 with 2 and 5.
            if (id > 0)
            {
                int haveCount = count;
                switch (gotype)
                {
                    case GameMgr.GoType.Hard:
                        if (GameMgr.levelInfos.ContainsKey(id))
                        {
                            haveCount = GameMgr.levelInfos[id].num;
                        }
                        this.count.gameObject.SetActive(true);
                        break;
                    case GameMgr.GoType.Fuben:
                        haveCount = GameMgr.GamePlayer.GetFubenLevelRemainNum(DataMgr.GetChapterIdOfLevel(id), id);
                        break;
                }
                //设置还能挑战的次数
                if (gotype != GameMgr.GoType.Shop)
                {
                    this.count.text = string.Format(DataMgr.GetString(-2037), haveCount, count);
                }

                //设置是否显示挑战次数
                if (gotype == GameMgr.GoType.Hard || gotype == GameMgr.GoType.Fuben)
                {
                    this.count.gameObject.SetActive(true);
                }
                else
                {
                    this.count.gameObject.SetActive(false);
                }

            }
            else if (id != -3)
            {
                this.count.enabled = false;
                goBtn.enabled = false;
                ObjgoBtn.SetActive(false);
            }

        }
    }

    /// <summary>
    /// 构造关卡
    /// </summary>
    void Init(int id, int heroid, GameMgr.GoType gotype)
    {
        // Runs the same setup as InitLongCell, but writes straight to the chapter and chapterName
        // labels instead of children of showList. eventShowTitle is hidden first, and only the
        // activeGO branch turns it back on.
        this.gotype = gotype;
        if (gotype != GameMgr.GoType.Null)
        {
            hardtype = (gotype == GameMgr.GoType.Easy) ? FightHarder.Easy : FightHarder.Hard;
        }
        GameObject top = GameObject.Find("UI Root");
        NewUiShowRoles temp = top.GetComponentInChildren<NewUiShowRoles>();
        if (temp != null)
        {
            parentUi = temp.gameObject;
        }
        else
        {
            GalleryHeroView galleryHeroView = top.GetComponentInChildren<GalleryHeroView>();
            if (galleryHeroView != null)
            {
                parentUi = galleryHeroView.gameObject;
            }
        }
        if (top.GetComponentInChildren<TalsaRiaEquipInfoPanelScript>() != null)
        {
            parentUiMaterial = top.GetComponentInChildren<TalsaRiaEquipInfoPanelScript>().gameObject;
        }
        battleid = id;

        LevelData lv = DataMgr.GetLevel(id);
        if (lv == null)
        {
            return;
        }

        // Same id split as in InitLongCell: below 1000 becomes Hard, otherwise Fuben, and the
        // field is updated too.
        if (gotype == GameMgr.GoType.FubenAndHard)
        {
            if (id < 1000)
            {
                gotype = GameMgr.GoType.Hard;
            }
            else
            {
                gotype = GameMgr.GoType.Fuben;
            }
            this.gotype = gotype;
        }
        eventShowTitle.SetActive(false);
        switch (gotype)
        {
            // The chapter label gets string -2036 with the chapter number from
            // ConvertNumToChinese, and the name label gets the level name. Here the dijing tip is
            // checked for null before use.
            case GameMgr.GoType.Easy:
                chapter.text = string.Format(DataMgr.GetString(-2036), Helper.ConvertNumToChinese(lv.chapter));

                chapterName.text = lv.name;

                if (battleid == -3)
                {
                    fuBenCellShowTitle.SetActive(false);
                    dijingCellShowTitle.SetActive(true);
                    if (dijingLvTips != null)
                    {
                        bool isLimit = GameMgr.GamePlayer.LV < DataMgr.data_mainCondition.portal_machine;
                        dijingLvTips.SetActive(isLimit);
                        if (isLimit)
                        {
                            dijingLvTips.GetComponent<UILabel>().text = string.Format(DataMgr.GetString(5535), DataMgr.data_mainCondition.portal_machine);
                        }
                    }
                    
                }
                else
                {
                    fuBenCellShowTitle.SetActive(true);
                    dijingCellShowTitle.SetActive(false);
                }

                break;
            case GameMgr.GoType.Hard:
                chapter.text = string.Format(DataMgr.GetString(-2036), Helper.ConvertNumToChinese(lv.chapter));

                // The level name goes through GetString(-2058, ...) rather than being shown raw as
                // in the Easy case.
                chapterName.text = DataMgr.GetString(-2058, lv.name);
                fuBenCellShowTitle.SetActive(true);
                dijingCellShowTitle.SetActive(false);

                if (battleid == -3)
                {
                    fuBenCellShowTitle.SetActive(false);
                    dijingCellShowTitle.SetActive(true);
                    if (dijingLvTips != null)
                    {
                        bool isLimit = GameMgr.GamePlayer.LV < DataMgr.data_mainCondition.portal_machine;
                        dijingLvTips.SetActive(isLimit);
                        if (isLimit)
                        {
                            dijingLvTips.GetComponent<UILabel>().text = string.Format(DataMgr.GetString(5535), DataMgr.data_mainCondition.portal_machine);
                        }
                    }
                }
                else
                {
                    fuBenCellShowTitle.SetActive(true);
                    dijingCellShowTitle.SetActive(false);
                }
                break;
            // Ids 1 and 2 select names 5227 and 5228. Any other id logs "valueError" and leaves
            // chapterName as it was.
            case GameMgr.GoType.bmpk:
                chapter.text = DataMgr.GetString(5226);
                if (id == 1)
                {
                    chapterName.text = DataMgr.GetString(5227);
                }
                else if (id == 2)
                {
                    chapterName.text = DataMgr.GetString(5228);
                }
                else
                {
                    Debug.LogError("valueError");
                }
                break;
            // Only the listed shop types set chapterName; GoblinShop and any other type keep the
            // previous text.
            case GameMgr.GoType.Shop:
                chapter.text = DataMgr.GetString(5229);
                switch ((ShopType)id)
                {
                    case ShopType.ARENASHOP:
                        chapterName.text = DataMgr.GetString(5230);
                        break;
                    case ShopType.MAINSHOP:
                        chapterName.text = DataMgr.GetString(5231);
                        break;
                    case ShopType.ZHANGCHANG:
                        chapterName.text = DataMgr.GetString(5232);
                        break;
                    case ShopType.GONGHUISHOP:
                        chapterName.text = DataMgr.GetString(5233);
                        break;
                    case ShopType.RongLianShop:
                        chapterName.text = DataMgr.GetString(5495);
                        GameObject go1 = Helper.FindFirstAllItemByName(chapterName.gameObject, "GOname");
                        if (go1 != null)
                        {
                            UILabel lb = go1.GetComponent<UILabel>();
                            lb.text = DataMgr.GetString(5495);
                        }
                        break;
                }
                break;
            // Fuben always shows the dijing title and runs the level-gate tip, whatever the id.
            // The name falls back to string -2008 when there is no chapter row.
            case GameMgr.GoType.Fuben:
                chapter.text = DataMgr.GetString(5051);
                ChapterData chapterData = DataMgr.GetChapter(id);
                if (chapterData == null)
                {
                    chapterName.text = DataMgr.GetString(-2008);
                }
                else
                {
                    chapterName.text = chapterData.name;
                }
                fuBenCellShowTitle.SetActive(false);
                dijingCellShowTitle.SetActive(true);
                if (dijingLvTips != null)
                {
                    bool isLimit = GameMgr.GamePlayer.LV < DataMgr.data_mainCondition.portal_machine;
                    dijingLvTips.SetActive(isLimit);
                    if (isLimit)
                    {
                        dijingLvTips.GetComponent<UILabel>().text = string.Format(DataMgr.GetString(5535), DataMgr.data_mainCondition.portal_machine);
                    }
                }
                break;
            // Null clears the name and Portal changes nothing, so both keep the prefab titles.
            case GameMgr.GoType.Null:
                chapterName.text = String.Empty;
                break;
            case GameMgr.GoType.Portal:
                break;
            case GameMgr.GoType.activeGO:
                CloseAllWhitOutIndex(7);
                DataActive activeData = DataMgr.GetEveryDayAcitveTableData(_id);
                chapterName.gameObject.SetActive(false);
                chapter.gameObject.SetActive(false);
                this.count.gameObject.SetActive(false);
                eventShowTitle.SetActive(true);
                UILabel label = eventShowTitle.GetComponentInChildren<UILabel>();
                if (label != null)
                {
                    label.text = activeData.name;
                }
                break;
        }

        int count = lv.challenging_times;

        // Special ids override the chapter text set by the switch: -3 uses 5039, -2 uses 5038, -1
        // uses 5037 and 0 uses 5036. Ids -1 and 0 also clear the name.
        if (id == -3)
        {
            chapter.text = DataMgr.GetString(5039);
        }
        else if (id == -2)
        {
            chapter.text = DataMgr.GetString(5038);
        }
        else if (id == -1)
        {
            chapter.text = DataMgr.GetString(5037);
            chapterName.text = string.Empty;
        }
        else if (id == 0)
        {
            chapter.text = DataMgr.GetString(5036);
            chapterName.text = string.Empty;
        }
        //未通关
        if (!isPass())
        {
            //不能进入
            SetGoString(false);
            this.count.enabled = false;
            if (id <= 0 && id != -3)
            {
                goBtn.enabled = false;
                ObjgoBtn.SetActive(false);
            }
        }
        else
        {
            //能进入
            SetGoString(true);
            // The label is re-enabled because an earlier closed state may have disabled it.
            // haveCount uses the same Hard and Fuben sources as in InitLongCell.
            if (id > 0)
            {
                this.count.enabled = true;
                int haveCount = count;
                switch (gotype)
                {
                    case GameMgr.GoType.Hard:
                        if (GameMgr.levelInfos.ContainsKey(id))
                        {
                            haveCount = GameMgr.levelInfos[id].num;
                        }
                        this.count.gameObject.SetActive(true);
                        break;
                    case GameMgr.GoType.Fuben:
                        haveCount = GameMgr.GamePlayer.GetFubenLevelRemainNum(DataMgr.GetChapterIdOfLevel(id), id);
                        break;
                }
                //设置还能挑战的次数
                if (gotype != GameMgr.GoType.Shop)
                {
                    this.count.text = string.Format(DataMgr.GetString(-2037), haveCount, count);
                }

                //设置是否显示挑战次数
                if (gotype == GameMgr.GoType.Hard || gotype == GameMgr.GoType.Fuben)
                {
                    this.count.gameObject.SetActive(true);
                }
                else
                {
                    this.count.gameObject.SetActive(false);
                }
                
            }
            else if (id != -3)
            {
                this.count.enabled = false;
                goBtn.enabled = false;
                ObjgoBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 是否要显示开始按钮的文本
    /// </summary>
    void SetGoString(bool show)
    {
        goBtnStr.SetActive(show);
        unGoBtnStr.SetActive(!show);
    }


    /// <summary>
    /// 只改变内容，避免组件multicasted
    /// </summary>
    void setInfo()
    {
        LevelData lv = DataMgr.GetLevel(_id);
        int count = lv.challenging_times;
        //未通关
        if (!isPass())
        {
            //不能进入
            SetGoString(false);
            this.count.enabled = false;
        }
        else
        {
            //能进入
            SetGoString(true);
            if (_id > 0)
            {
                int haveCount = count;
                switch (gotype)
                {
                    case GameMgr.GoType.Hard:
                        if (GameMgr.levelInfos.ContainsKey(_id))
                        {
                            haveCount = GameMgr.levelInfos[_id].num;
                        }
                        break;
                    case GameMgr.GoType.Fuben:
                        haveCount = GameMgr.GamePlayer.GetFubenLevelRemainNum(DataMgr.GetChapterIdOfLevel(_id), _id);
                        break;
                }
                this.count.text = string.Format(DataMgr.GetString(-2037), haveCount, count);
                this.count.enabled = true;
            }
            else
                this.count.enabled = false;
        }
    }

    /// <summary>
    /// 设置父界面的enable状态
    /// </summary>
    public void SetUIState(bool temp)
    {
        // Shows or hides the parent panels found during init. A panel that was not found is
        // skipped, so nothing happens if neither was found.
        if (parentUi != null)
        {
            parentUi.SetActive(temp);
        }
        if (parentUiMaterial != null)
        {
            parentUiMaterial.SetActive(temp);
        }
    }

    /// <summary>
    /// 开始挑战
    /// </summary>
    void GoLevel()
    {
        // isPass is evaluated again at click time, so changes in level or progress since init are
        // respected. GameMgr.openParentObj points at the nearest UIPanel ancestor while the target
        // system opens, and is cleared at the end of the method.
        if (isPass())
        {
            GameMgr.openParentObj = GetComponentInParent<UIPanel>().gameObject;
            Debug.Log("begin : " + battleid);
            // An activity opens the system whose OpenUI value is stored in its row. When that
            // value is 9, the NewUiShowRoles instance is hidden first.
            if (gotype == GameMgr.GoType.activeGO)
            {
                DataActive activedata = DataMgr.GetEveryDayAcitveTableData(_id);
                if (activedata.Go == 9 && NewUiShowRoles.inst != null)
                {
                    NewUiShowRoles.inst.gameObject.SetActive(false);
                }
                Helper.OpenSystem((OpenUI)activedata.Go);
                return;
            }
            //过关直接打
            if (battleid > 0)
            {
                // For Fuben, if a NewShowRoles clone exists, its role message window is told
                // DontDestroy. The level is then preset through NfFubenScene.defaultOpenLv before
                // the FuBen system opens.
                if (gotype == GameMgr.GoType.Fuben)
                {
                    GameObject tempObj = GameObject.Find("NewShowRoles(Clone)");
                    if (tempObj != null)
                    {
                        NewUiShowRoles temp = tempObj.GetComponent<NewUiShowRoles>();
                        if (temp.m_newUiRoleMsgWindowScript != null)
                        {
                            temp.m_newUiRoleMsgWindowScript.DontDestroy();
                        }
                    }
                    NfFubenScene.defaultOpenLv = battleid;
                    Helper.OpenSystem(OpenUI.FuBen);
                }
                else if (gotype == GameMgr.GoType.Shop)
                {
                    if (NewUiShowRoles.inst != null)
                    {
                        GameMgr.Go(gotype, battleid, NewUiShowRoles.inst.gameObject);
                    }
                    else
                    {
                        GameMgr.Go(gotype, battleid);
                    }
                }
                else
                {
                    GameMgr.Go(gotype, battleid);
                }
            }
            else if (battleid == -3)
            {
                Helper.GoSystem(battleid);
            }

        }
        else
        {
            // The locked entry shows a message chosen by type. For a shop with battleid 4 and a
            // guildId of 0 or below, box 92 is shown instead of the generic shop text.
            switch (gotype)
            {
                case GameMgr.GoType.Shop:
                    if (battleid == 4 && GuildManager.GetInstance().guildId <= 0)
                    {
                        Dialog.ShowBox(92);
                    }
                    else
                    {
                        Dialog.ShowBox(DataMgr.GetString(5493));
                    }
                    break;
                case GameMgr.GoType.Fuben:
                    Dialog.ShowBox(DataMgr.GetString(5492));
                    break;
                case GameMgr.GoType.activeGO:
                    Dialog.ShowBox(DataMgr.GetString(-2008));
                    break;
                default:
                    Dialog.ShowBox(DataMgr.GetString(-2009));
                    break;
            }
        }
        if (GameMgr.openParentObj != null)
        {
            GameMgr.openParentObj = null;
        }
    }

    /// <summary>
    /// 是否已经开启
    /// </summary>
    bool isPass()
    {
        // Easy and Hard with a positive battleid require both that the player's level reaches the
        // chapter's playerlv and that GetNewLevelId(hardtype) is at least battleid. For example,
        // battleid 105 with newest id 104 returns false.
        if (battleid > 0)
        {
            if (gotype == GameMgr.GoType.Easy || gotype == GameMgr.GoType.Hard)
            {
                ChapterData twoLv = DataMgr.GetChapter(
                    DataMgr.GetChapterIdOfLevel(battleid));
                if (GameMgr.GamePlayer.LV < twoLv.playerlv)
                {
                    return false;
                }
                return GameMgr.GamePlayer.GetNewLevelId(hardtype) >= battleid;
            }
        }
        // Activities open once the player's level reaches the row's lvLimit. Fuben and Shop defer
        // to their Helper checks, and bmpk is always open.
        if (gotype == GameMgr.GoType.activeGO)
        {
            DataActive activeData = DataMgr.GetEveryDayAcitveTableData(_id);
            return GameMgr.GamePlayer.LV >= activeData.lvLimit;
        }
        if (gotype == GameMgr.GoType.Fuben)
        {
            return Helper.IsCanEnterFuBen(battleid);
        }
        if (gotype == GameMgr.GoType.Shop)
        {
            return Helper.IsCanEnterShop(battleid);
        }
        if (gotype == GameMgr.GoType.bmpk)
        {
            return true;
        }
        // Everything else falls through to IsOpenSystem, including Easy or Hard with a battleid of
        // zero or below. For example, -3 is checked as IsOpenSystem(-3).
        return Helper.IsOpenSystem(battleid);
    }
}
