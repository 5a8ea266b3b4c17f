/*
 * Runs a Unity panel where the player picks owned items to feed into one ring or medal, adding
 * experience toward its next quality step. A static Create checks the player's level, opens the
 * prefab and stores the target plus the window that opened it. Start registers the buttons and
 * calls RefreshInfo, which fills the current and next columns and rebuilds the grid of items that
 * can be picked. Taps on items add or remove CommitProps entries in selectItem, and
 * RefreshTotalValue recomputes expValue and the coin cost into needMoney.text. The strengthen
 * button checks its conditions against that shared state and then sends the request; a successful
 * reply updates the bags and currentOrnament in place before a delayed coroutine redraws the
 * panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

public class TalsaRiaStrengthenDecorationPanelScript : MonoBehaviour {
    public UIButton CloseBtn;
    public UIButton qianghuaBtn;
    public UIButton changeHeroBtn;
    public UIGrid currentUIGrid;
    public UIGrid nextUIGrid;
    public UIGrid SelectUIGrid;
    public UIScrollView SelectUIUIScrollView;
    /// <summary>
    /// Filled in Awake with one UILabel per child of currentUIGrid and nextUIGrid, in GetChildList
    /// order; RefreshInfo and the attribute fill helpers write into these slots.
    /// </summary>
    UILabel[] currentInfo;
    UILabel[] nextInfo;
    public GameObject aniString;
    public UILabel beforeStr;
    public UILabel afterStr;
    public UILabel beforeLvStr;
    public UILabel afterLvStr;
    public UILabel titleStr;
    public UILabel weixiantianjiaStr;
    public UILabel nextRoid;
    public UILabel needMoney;
    public UILabel beforAttribute;
    public UILabel afterAttribute;
    public UILabel maxLvString;

    public UiSingleEuip beforeItem;
    public UiSingleEuip afterItem;
    public UILabel seccedStr;
    public UISlider currentExpSlider;
    int money;
    public UILabel expStr;
    public Color selectColor;
    public GameObject PlayerQiangHuaAni;
    public GameObject jiantouright;
    public GameObject rightObj;
    /// <summary>
    /// Seconds PlayLvUpAnition waits before it plays the level-up effect and redraws; the
    /// strengthen button's collider stays disabled for that whole time.
    /// </summary>
    public float AnimatorTime = 1.4f;

    /// <summary>
    /// One picked material and how many of it are picked; _guid identifies a single ring or medal,
    /// while stackable props carry DataMgr.invalidValue and are matched by ID instead.
    /// </summary>
    class CommitProps : Props {
        public int _guid;
        public CommitProps(int id, int num, int guid) {
            ID = id;
            NUM = num;
            _guid = guid;
        }
        public int Guid {
            get {
                return _guid;
            }
        }

        /// <summary>
        /// Builds one element of the "usething" array that CommitInfoToServer sends, with the id,
        /// guid and picked count.
        /// </summary>
        public JsonData ToJson() {
            JsonData json = new JsonData();
            json["id"] = ID;
            json["guid"] = Guid;
            json["num"] = NUM;
            return json;
        }
    }

    /// <summary>
    /// Current selection, shared by every handler; entries whose count drops to 0 are removed, and
    /// the whole list is cleared after a successful upgrade or an error reply that carries
    /// errornum.
    /// </summary>
    List<CommitProps> selectItem = new List<CommitProps>();
    TalsaRiaDecorationPanelScript parent;
    UiEquip equipParent;
    /// <summary>
    /// The item being strengthened; a successful reply is parsed into this same object, so any
    /// other holder of the reference also sees the new quality and exp.
    /// </summary>
    Player.medals currentOrnament;
    /// <summary>
    /// Current exp plus the exp of every picked unit; it is only set by RefreshTotalValue, so it
    /// stays 0 until the first selection change.
    /// </summary>
    int expValue;
    
    /// <summary>
    /// Returns null, after showing a dialog with the required level, when the player is below
    /// openShiPinStrengthenLv, so callers must check for null; this overload stores a UiEquip
    /// parent, which PreDestroySelf later refreshes.
    /// </summary>
    public static TalsaRiaStrengthenDecorationPanelScript Create(UiEquip parent, Player.medals currentOrnament) {
        if (GameMgr.GamePlayer.LV < DataMgr.data_mainCondition.openShiPinStrengthenLv) {
            Dialog.ShowBox(string.Format(DataMgr.GetString(-2024), DataMgr.data_mainCondition.openShiPinStrengthenLv));
            return null;
        }
        TalsaRiaStrengthenDecorationPanelScript Partent = TalsaRiaMgr.CreateWindow<TalsaRiaStrengthenDecorationPanelScript>("UIs/EquipList/Prefabs/StrengthenDecorationPanel");
        Partent.equipParent = parent;
        Partent.currentOrnament = currentOrnament;
        return Partent;
    }

    /// <summary>
    /// Same level gate as the other overload, but it stores a TalsaRiaDecorationPanelScript parent;
    /// only the parent field that was set is refreshed on close.
    /// </summary>
    public static TalsaRiaStrengthenDecorationPanelScript Create(TalsaRiaDecorationPanelScript parent, Player.medals currentOrnament) {
        if (GameMgr.GamePlayer.LV < DataMgr.data_mainCondition.openShiPinStrengthenLv) {
            Dialog.ShowBox(string.Format(DataMgr.GetString(-2024), DataMgr.data_mainCondition.openShiPinStrengthenLv));
            return null;
        }
        TalsaRiaStrengthenDecorationPanelScript Partent = TalsaRiaMgr.CreateWindow<TalsaRiaStrengthenDecorationPanelScript>("UIs/EquipList/Prefabs/StrengthenDecorationPanel");
        Partent.parent = parent;
        Partent.currentOrnament = currentOrnament;
        return Partent;
    }

    /// <summary>
    /// Runs before Start, so the label arrays exist when Start first calls RefreshInfo; each array
    /// is sized by the grid's childCount.
    /// </summary>
    void Awake() {
        this.currentInfo = new UILabel[this.currentUIGrid.transform.childCount];
        this.nextInfo = new UILabel[this.nextUIGrid.transform.childCount];
        int i = 0;
        foreach (Transform child in this.currentUIGrid.GetChildList()) {
            this.currentInfo[i++] = child.GetComponent<UILabel>();
        }
        i = 0;
        foreach (Transform child in this.nextUIGrid.GetChildList()) {
            this.nextInfo[i++] = child.GetComponent<UILabel>();
        }
        this.seccedStr.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sums NUM over all entries, so three of one prop plus one ring gives 4; a result of 0 means
    /// nothing is picked, which gates the cost row, the slider colour and the strengthen button.
    /// </summary>
    int GetSelectItem() {
        if (selectItem.Count == 0) {
            return 0;
        }
        int value = 0;
        foreach (CommitProps value2 in this.selectItem) {
            value += value2.NUM;
        }

        return value;
    }

    /// <summary>
    /// Undoes what Start changed: it shows NewUiShowRoles again and resets the panel level, then
    /// refreshes whichever parent window is set and the equipment view for this item's id and guid
    /// before the picker icons are destroyed.
    /// </summary>
    void PreDestroySelf() {
        if (NewUiShowRoles.inst != null) {
            NewUiShowRoles.inst.gameObject.SetActive(true);
        }
        if (NewUiRoleMsgWindow.inst != null) {
            NewUiRoleMsgWindow.inst.RefreshOrnament();
        }
        TalsaRiaMainIconscripts.ResetPanelLevel();
        if (parent != null) {
            parent.RefreshShow();
        }
        if (equipParent != null) {
            equipParent.ResetAddEquip();
        }
        UiEquip.RefreshHuiZhangOrJieZhi( this.currentOrnament.id , this.currentOrnament.guid);
        var list = SelectUIGrid.GetChildList();
        foreach (var v in list) {
            Destroy(v.gameObject);
        }
    }

    /// <summary>
    /// Builds the next-quality preview by cloning the item, bumping id and quality, and scaling
    /// attributes by the ratio config for the current quality; it returns null past
    /// GetMaxRingRatioLv, and RefreshInfo calls it only after checking that case.
    /// </summary>
    Player.medals CalcMedalNextAttribute() {
        if (currentOrnament.quality > DataMgr.GetMaxRingRatioLv()) {
            return null;
        }
        Player.medals nextOrnament = new Player.medals();
        nextOrnament.Clone(currentOrnament);
        nextOrnament.id++;
        nextOrnament.quality++;
        float raio = DataMgr.GetRingRatioConfig(currentOrnament.quality - 1);
        // Scales a value and truncates toward zero, for example 101 with a ratio of 1.15 gives
        // 116.15, which becomes 116.
        Func<int, int> func = (int value) => {
            float calc = (float)value*raio;
            return (int)calc;
        };
        nextOrnament.mainAtrr.value = func(nextOrnament.mainAtrr.value);
        foreach (var v in nextOrnament.addtionAttr) {
            //附加属性中，属性不会涨
            if( v.type == (int)NfCharacterData.AttributeMode.AttributeMode_CriticalStrikes)
            {
                continue;
            }
            v.value = func(v.value);
        }
        return nextOrnament;
    }

    /// <summary>
    /// Builds the same id and quality bump as CalcMedalNextAttribute but leaves all attribute
    /// values unscaled.
    /// </summary>
    Player.medals CalcNextAttribute() {
        if (currentOrnament.quality > DataMgr.GetMaxRingRatioLv()) {
            return null;
        }
        Player.medals nextOrnament = new Player.medals();
        nextOrnament.Clone(currentOrnament);
        nextOrnament.quality++;
        nextOrnament.id++;
        return nextOrnament;
    }

    /// <summary>
    /// Toggles between the "nothing picked" prompt and the cost row; it blanks needMoney.text when
    /// nothing is picked, which is why OnTouchQiangHuaBtn checks the selection before it parses
    /// that text.
    /// </summary>
    void RefreshMoney() {
        if (GetSelectItem() == 0) {
            weixiantianjiaStr.gameObject.SetActive(true);
            needMoney.transform.parent.gameObject.SetActive(false);
            needMoney.text = string.Empty;
        } else {
            weixiantianjiaStr.gameObject.SetActive(false);
            needMoney.transform.parent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Redraws the whole panel from currentOrnament: the left column, the ratio, the exp bar and
    /// the picker grid. Past the max quality it shows the max text, empties the right column and
    /// hides it; otherwise it fills the right column with the CalcMedalNextAttribute preview.
    /// </summary>
    void RefreshInfo() {
        string moneyStr = "+ {0}";
        beforeLvStr.text = string.Format(moneyStr, currentOrnament.quality);
        TalsaRiaAttributeRestPanelScript.FillAttribute(currentOrnament, this.currentInfo, false);
        beforeItem.InitData(currentOrnament.id);
        float ratio = DataMgr.GetRingRatioConfig((currentOrnament.quality-1));
        // A ratio of -1 from the config lookup is shown as "0".
        if (ratio == -1) {
            nextRoid.text = "0";

        } else {
            nextRoid.text = ratio.ToString();
        }
        
        // Both branches draw the exp bar without animation; only non-ornaments show their main
        // attribute on the left.
        if (currentOrnament.IsOrnament()) {
            SetCurrenExp(currentOrnament.exp, false);
            beforAttribute.gameObject.SetActive(false);
        } else {
            SetCurrenExp(currentOrnament.exp, false);
            TalsaRiaAttributeRestPanelScript.SetAttributeLabel(beforAttribute, currentOrnament.mainAtrr);
        }
        RefreshMoney();

        if (currentOrnament.quality > DataMgr.GetMaxRingRatioLv()) {
            afterLvStr.text = DataMgr.GetString(5153);
            foreach (var v in nextInfo) {
                v.text = string.Empty;
            }
            afterItem.InitData(currentOrnament.id);
            TalsaRiaAttributeRestPanelScript.FillAttribute(null, this.nextInfo, false);
            maxLvString.gameObject.SetActive(true);
            RefreshRightCanSelectItem();
            currentExpSlider.value = 0;
            this.afterAttribute.gameObject.SetActive(false);
            HideRight();
            return;
        }

        maxLvString.gameObject.SetActive(false);
        RefreshRightCanSelectItem();
        afterLvStr.text = string.Format(moneyStr,currentOrnament.quality+1);
        
        Player.medals medals = CalcMedalNextAttribute();
        TalsaRiaAttributeRestPanelScript.SetAttributeLabel(afterAttribute, medals.mainAtrr);
        afterItem.InitData(medals.id);
        TalsaRiaAttributeRestPanelScript.FillAttribute(medals, this.nextInfo, false);
            // Writes string 5162 into the first label the attribute fill left empty, or into the
            // last label when none is empty.
            nextInfo[GetNextLastInfo()].text = DataMgr.GetString(5162,false);
    }

    /// <summary>
    /// Finds the first empty label in nextInfo; with four labels where the first two hold text it
    /// returns 2, and when all four hold text it returns 3.
    /// </summary>
    int GetNextLastInfo() {
        for (int i = 0; i < nextInfo.Length;i++) {
            var label = nextInfo[i];
            if (string.IsNullOrEmpty(label.text)) {
                return i;
            }
        }
        return nextInfo.Length - 1;
    }

    /// <summary>
    /// Updates only the exp text against the item's upgrade threshold and leaves the slider alone.
    /// </summary>
    void RefreshExp(int value) {
        var curJewelry = DataMgr.data_JewelryData[currentOrnament.id];
        int max = curJewelry.upgrade;
        expStr.text = string.Format(DataMgr.GetString(-2176), value, max);
    }

    /// <summary>
    /// Shows value against the upgrade threshold and sets the slider to value/max, for example 150
    /// of 200 gives 0.75; with playAni the slider moves there through SliderAniCoroutine.
    /// </summary>
    void SetCurrenExp(int value, bool playAni) {
        var curJewelry = DataMgr.data_JewelryData[currentOrnament.id];
        int max = curJewelry.upgrade;
        expStr.text = string.Format(DataMgr.GetString(-2176), value, max);
        float sliderTag = (float)value / (float)max;
        if (!playAni) {
            currentExpSlider.value = sliderTag;
        } else {
            PlaySliderAni(sliderTag);
        }
    }

    void PlaySliderAni(float tagValue) {
        StartCoroutine(SliderAniCoroutine(tagValue));
    }

    /// <summary>
    /// Moves the slider in ten equal steps after a 0.1 s pause, one step per fixed update; going
    /// from 0.2 to 0.7 adds 0.05 per step. It stops early once the value reaches 1, and it
    /// refreshes the bar colour first when the bar grows and again at the end.
    /// </summary>
    IEnumerator SliderAniCoroutine(float tagValue) {
        int currentCount = 0;
        int MaxCount = 10;
        float fenValue = (tagValue - currentExpSlider.value) / MaxCount;
        if (tagValue > currentExpSlider.value) {
            RefreshSliderImage();
        }
        yield return new WaitForSeconds(0.1f);
        while (true) {
            currentExpSlider.value += fenValue;
            currentCount++;
            if (currentCount == MaxCount || currentExpSlider.value >= 1.0f) { //比最大值大返回
                break;
            }
            yield return new WaitForFixedUpdate();
        }
        RefreshSliderImage();
    }

    /// <summary>
    /// Hides the success label one second after ShowSuccessStr shows it.
    /// </summary>
    IEnumerator delayCloseSeccdStr() {
        yield return new WaitForSeconds(1f);
        this.seccedStr.gameObject.SetActive(false);
    }

    void ShowSuccessStr() {
        this.seccedStr.gameObject.SetActive(true);
        StartCoroutine(delayCloseSeccdStr());
    }

    void CloseSelf() {
        PreDestroySelf();
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// The strengthen button starts with the dark look until a valid selection brightens it in
    /// RefreshSliderImage; NewUiShowRoles is hidden while the panel is open, and the panel level is
    /// set one above this panel's depth, both of which PreDestroySelf undoes.
    /// </summary>
    void Start() {
        Helper.SetButtonBackGropuImageBlackColor(qianghuaBtn);
        EventDelegate.Add(CloseBtn.onClick, CloseSelf);
        EventDelegate.Add(qianghuaBtn.onClick, OnTouchQiangHuaBtn);
        EventDelegate.Add(changeHeroBtn.onClick, OnTouchShuoMingBtnBtn);
        titleStr.text = DataMgr.GetString(5131);
        beforeStr.text = DataMgr.GetString(5132);
        afterStr.text = DataMgr.GetString(5133);
        weixiantianjiaStr.text = DataMgr.GetString(5154);
        RefreshInfo();
        if (NewUiShowRoles.inst != null) {
            NewUiShowRoles.inst.gameObject.SetActive(false);
        }
        TalsaRiaMainIconscripts.SetPanelLevel(GetComponent<UIPanel>().depth + 1);
    }
    /// <summary>
    /// Rebuilds the picker grid. At max quality it only empties the grid. Otherwise it lists props
    /// first, sorted by GetIdQuality, then Bag_Ornament entries, then Bag_Medals entries, each of
    /// those two groups sorted by quality ascending.
    /// </summary>
    void RefreshRightCanSelectItem() {
        if (currentOrnament.quality > DataMgr.GetMaxRingRatioLv()) {
            var children = SelectUIGrid.GetChildList();
            foreach (var v in children) {
                GameObject.DestroyImmediate(v.gameObject);
            }

            return;
        }
        List<ItemsData> hzList = new List<ItemsData>();
        List<ItemsData> jzList = new List<ItemsData>();
        foreach (var v in GameMgr.GamePlayer.Bag_Ornament.Values) {
            if (DataMgr.data_JewelryData.ContainsKey(v.id)) {
                    // Keeps only items of equal or lower quality, other than the target itself,
                    // whose bding is 0 or less.
                    if( v.quality <= currentOrnament.quality )
                    {
                        if(this.currentOrnament.guid != v.guid)
                         if (v.bding <= 0)
                            hzList.Add( (ItemsData) v);
                    }
                    
            }
        }
        // Ascending by quality; List.Sort is not stable, so items of equal quality can come out in
        // any order.
        hzList.Sort((beforeStr, after) => {
            if (beforeStr.quality < after.quality) {
                return -1;
            }
            if (beforeStr.quality > after.quality) {
                return 1;
            }
            return 0;
        });
        foreach (var v in GameMgr.GamePlayer.Bag_Medals.Values) {
            if (DataMgr.data_JewelryData.ContainsKey(v.id)) {
                if (v.quality <= currentOrnament.quality) {
                    if (this.currentOrnament.guid != v.guid)
                        if (v.bding <= 0)
                            jzList.Add((ItemsData)v);
                }
            }
        }
        jzList.Sort((beforeStr, after) => {
            if (beforeStr.quality < after.quality) {
                return -1;
            }
            if (beforeStr.quality > after.quality) {
                return 1;
            }
            return 0;
        });
        // Bag_Ornament entries, held in hzList, come before Bag_Medals entries, held in jzList, in
        // the grid.
        hzList.AddRange(jzList);

        List<Props> props = new List<Props>();
        foreach (var v in GameMgr.GamePlayer.Bag_props.Values) {
            if (DataMgr.data_JewelryData.ContainsKey(v.ID)) {
                // Props with a count of 0 get no icon.
                if (v.NUM != 0) {
                    props.Add(v);
                }
            }
        }
        props.Sort((befor, after) => {
            int v1 = DataMgr.GetIdQuality(befor.ID);
            int v2 = DataMgr.GetIdQuality(after.ID);
            if (v1 < v2) {
                return -1;
            }
            if (v1 > v2) {
                return 1;
            }
            return 0;
        });
        // DestroyImmediate removes the old icons at once, so the Reposition below lays out only
        // the new ones.
        var child = SelectUIGrid.GetChildList();
        foreach (var v in child) {
            GameObject.DestroyImmediate(v.gameObject);
        }

        foreach (var v in props) {
            var subProps = TalsaRiaSubSingleEquipScript.Create(SelectUIGrid.gameObject, v.ID, v.NUM);
            if (subProps != null) {
                // Removing the handler before adding it keeps exactly one subscription per icon.
                subProps.OnTouchItemEvent -= HandleOnTouchItemEvent;
                subProps.OnTouchItemEvent += HandleOnTouchItemEvent;
                subProps.OnTouchSubBtn -= HandleOnTouchSubBtn;
                subProps.OnTouchSubBtn += HandleOnTouchSubBtn;
            }
        }

        foreach (var v in hzList) {
            // Each ring or medal is a single instance, so its icon is created with a count of 1
            // and the bag entry is passed along.
            var subMedal = TalsaRiaSubSingleEquipScript.Create(SelectUIGrid.gameObject, v.id, 1, v);
            if (subMedal != null) {
                subMedal.OnTouchItemEvent -= HandleOnTouchItemEvent;
                subMedal.OnTouchItemEvent += HandleOnTouchItemEvent;
                subMedal.OnTouchSubBtn -= HandleOnTouchSubBtn;
                subMedal.OnTouchSubBtn += HandleOnTouchSubBtn;
            }
        }
        // Lays out the grid right away and again on its next update, then scrolls back to the
        // start.
        SelectUIGrid.Reposition();
        SelectUIGrid.repositionNow = true;
        SelectUIUIScrollView.ResetPosition();
    }
    /// <summary>
    /// Uses the highlight colour and the bright button only when something is picked and the player
    /// level meets GetShiPinQiangHuaLv for quality-1; otherwise the bar is white and the button
    /// dark.
    /// </summary>
    void RefreshSliderImage() {
        bool isEnough = GameMgr.GamePlayer.LV >= DataMgr.GetShiPinQiangHuaLv( currentOrnament.quality -1 ) ;
        UISprite spite = Helper.FindFirstAllItemByName(currentExpSlider.gameObject, "Foreground").GetComponent<UISprite>();
        if ( GetSelectItem() == 0 || !isEnough ) {
            spite.color = Color.white;
            Helper.SetButtonBackGropuImageBlackColor(qianghuaBtn);
        } else {
            spite.color = selectColor;
            Helper.SetButtonBackGropuImageWhiteColor(qianghuaBtn);
        }
    }

    /// <summary>
    /// Removes one picked unit. Rings and medals are found by guid and props by item id; when no
    /// entry is found the sub button is hidden. Once an entry reaches 0 it is dropped from
    /// selectItem, and then totals and the bar are recomputed.
    /// </summary>
    void HandleOnTouchSubBtn(int itemid,int guid,TalsaRiaSubSingleEquipScript script) {
        CommitProps subData = null;
        ItemType curIemType = DataMgr.GetItemType(itemid);
        if (curIemType == ItemType.HuiZhang || curIemType == ItemType.JieZhi) {
            subData = selectItem.Find((find) => find.Guid == guid);
        } else {
            subData = selectItem.Find((find) => find.ID == itemid );
        }
       
        if (subData == null) {
            script.subBtn.gameObject.SetActive(false);
            Debug.Log("No't Find SubItem = 0");
            return;
        } 
        if (subData.NUM <= 0) {
            Debug.Log("SubNum = 0");
            return;
        }
        subData.NUM--;
        if (script.guid != DataMgr.invalidValue) {
            // Single-instance items always show 0/1 after one removal, since at most one of them
            // can be picked.
            script.m_num.text = string.Format(DataMgr.GetString(-2176), 0, 1);
        } else {
            int totalNum = GameMgr.GamePlayer.GetNumByBags(subData.ID);
            script.m_num.text = string.Format(DataMgr.GetString(-2176), subData.NUM, totalNum);
        }

        if ( subData.NUM == 0 ) {
            script.subBtn.gameObject.SetActive(false);
            selectItem.Remove(subData);
        }
        RefreshTotalValue();

    }

    /// <summary>
    /// Recomputes the total exp and cost from the current exp plus, for each entry, its exp times
    /// NUM and its money times NUM; with current exp 40 and two units worth 30 exp and 100 coin
    /// each, expValue is 100 and the cost is 200. The cost turns red when COIN is below it.
    /// </summary>
    void RefreshTotalValue() {
        expValue = currentOrnament.exp;
        int usMoney = 0;
        foreach (var v in selectItem) {
            if (v.NUM != 0) {
                var data = DataMgr.data_JewelryData[v.ID];
                expValue += data.exp * v.NUM;
                usMoney += data.money * v.NUM;
            }
        }
        if (GameMgr.GamePlayer.COIN < usMoney) {
            needMoney.color = Color.red;
        } else {
            needMoney.color = Color.white;
        }

        // When the selection is empty this "0" is blanked again by the RefreshMoney call below.
        needMoney.text = usMoney.ToString();
        SetCurrenExp(expValue, true);
        RefreshMoney();
    }

    /// <summary>
    /// Adds one unit of the tapped item. The checks run in order: player level for this quality,
    /// exp already full, and the decoration panel's attribute check. Then it enforces one unit per
    /// ring or medal and at most the bag count per prop, plays the fly and "+exp" effects, and
    /// recomputes totals.
    /// </summary>
    void HandleOnTouchItemEvent(UiSingleEuip icon, int itemId) {

        int needLv = DataMgr.GetShiPinQiangHuaLv(currentOrnament.quality - 1);
        bool isLvEnough = GameMgr.GamePlayer.LV >= needLv;
        if (!isLvEnough) {
            Dialog.ShowInfo(string.Format(DataMgr.GetString(5294), needLv) );
            return;
        }
        var jewerData = DataMgr.data_JewelryData[currentOrnament.id];
        // expValue is compared before the new unit is added, so one tap can push the total past
        // upgrade; OnTouchQiangHuaBtn then asks for confirmation.
        if (expValue >= jewerData.upgrade) {
            Dialog.ShowInfo(DataMgr.GetString(5157));
            return;
        }

        if (!TalsaRiaDecorationPanelScript.CheckShiPingAttrubuteCanDengJieUp(currentOrnament)) {
            return;
        }

        TalsaRiaSubSingleEquipScript scirpt = icon as TalsaRiaSubSingleEquipScript;
        scirpt.subBtn.gameObject.SetActive(true);
        CommitProps props = null;
        var itemType = DataMgr.GetItemType(itemId);
        //如果是戒指或者勋章，只能选一枚
        if (itemType ==  ItemType.JieZhi || itemType == ItemType.HuiZhang) {
            props = selectItem.Find((find) => find.Guid == scirpt.guid );
            if (props == null) {
                // The first pick of a ring or medal creates an entry keyed by its guid with a
                // count of 1.
                props = new CommitProps(itemId, 1, scirpt.guid);
                selectItem.Add(props);
            } else {
                if (props.NUM < 1) {
                    props.NUM++;
                } else {
                    Dialog.ShowInfo(DataMgr.GetString(5156));
                    return;
                }
            }
        } else {
            props = selectItem.Find((find) => find.ID == itemId );
            if (props == null) {
                props = new CommitProps(itemId, 1,DataMgr.invalidValue);
                selectItem.Add(props);
            } else {
                // Stackable props are capped at the number held across the bags, as counted by
                // GetNumByBags.
                var totalNum = GameMgr.GamePlayer.GetNumByBags(props.ID);
                if (props.NUM < totalNum) {
                    props.NUM++;
                } else {
                    Dialog.ShowInfo(DataMgr.GetString(5156));
                    return;
                }
            }
        }
        if (scirpt.guid != DataMgr.invalidValue) {
            icon.m_num.text = string.Format(DataMgr.GetString(-2176), 1, 1);
        } else {
            icon.m_num.text = string.Format(DataMgr.GetString(-2176), props.NUM ,GameMgr.GamePlayer.GetNumByBags(props.ID));
        }
        var data = DataMgr.data_JewelryData[itemId];
        TalsaRiaMoveSingleEquipScript.CreateSingle(icon.gameObject, expStr.gameObject);
        TalsaRiaMoveSingleLabelScript.Create(aniString.gameObject, aniString.transform.position, "+ " + data.exp.ToString());
        RefreshTotalValue();
    }

    /// <summary>
    /// Checks, in order: player level, max quality, a non-empty selection, enough coin, and exp
    /// overflow; each failure shows a message or a dialog and returns without sending.
    /// </summary>
    void OnTouchQiangHuaBtn() {
        int needLv = DataMgr.GetShiPinQiangHuaLv(currentOrnament.quality - 1);
        bool isLvEnough = GameMgr.GamePlayer.LV >= needLv;
        if (!isLvEnough) {
            Dialog.ShowInfo( string.Format( DataMgr.GetString(5294), needLv) );
            return;
        }
        if (currentOrnament.quality > DataMgr.GetMaxRingRatioLv()) {
            Dialog.ShowInfo(DataMgr.GetString(5153));
            return;
        }
        if (GetSelectItem() == 0) {
            Dialog.ShowInfo(DataMgr.GetString(5154));
            return;
        }

        // needMoney.text holds the cost written by RefreshTotalValue; it is a number here because
        // an empty selection has already returned.
        int needMoneyValue = int.Parse(needMoney.text.ToString());
        if (GameMgr.GamePlayer.COIN < needMoneyValue) {
            // When coin is short, this opens the coin exchange window; its confirm callback only
            // recolours the cost against the captured needMoneyValue, and the player must press
            // strengthen again to send.
            TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin).OnClickSureDelegateEvent += (obj) =>{
                if (GameMgr.GamePlayer.COIN < needMoneyValue) {
                    needMoney.color = Color.red;
                } else {
                    needMoney.color = Color.white;
                }
            };
            return;
        }
        var jewerData = DataMgr.data_JewelryData[currentOrnament.id];
        // Only exp strictly above the threshold needs confirmation; exp equal to the threshold is
        // sent directly.
        if (expValue > jewerData.upgrade) {
            TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.QiangHuaShiPingOutOfMax,DataMgr.GetString(5728)).OnClickSureDelegateEvent += 
                (obj) =>{
                    CommitInfoToServer();
            };
            return;
        }

        CommitInfoToServer();
    }
    /// <summary>
    /// Sends the target's guid and the selection as the "usething" array, using "ornamentqup" for
    /// ornaments and "medalqup" otherwise.
    /// </summary>
    void CommitInfoToServer() {
        var sendJson = Helper.GetNewJsonWithPlayerId();


        int guid = 0;
        {
            guid = currentOrnament.guid;
        }
        sendJson["guid"] = guid;

        JsonData usePropsData = new JsonData();
        usePropsData.SetJsonType(JsonType.Array);
        foreach (var v in selectItem) {
            usePropsData.Add(v.ToJson());
        }

        sendJson["usething"] = usePropsData;

        Debug.Log("debug" + usePropsData.ToJson());
        string sendMsgStr = string.Empty;
        if (currentOrnament.IsOrnament()) {
            sendMsgStr = "ornamentqup";
        } else {
            sendMsgStr = "medalqup";
        }

        // On success the button collider is disabled until PlayLvUpAnition re-enables it. Picked
        // rings and medals are removed by guid, props are consumed by count, and the reply's
        // ornament or medal data is parsed into currentOrnament before the delayed redraw.
        Message.Send(sendMsgStr, sendJson, (jsd) =>{
            int error = (int)jsd["error"];
            if (error == 0) {
                qianghuaBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
                PlayerQiangHuaAni.SetActive(true);
                foreach (var v in selectItem) {
                    var curId = v.ID;
                    ItemType itemType = DataMgr.GetItemType(curId);
                    if (itemType == ItemType.JieZhi) {
                        GameMgr.GamePlayer.RemoveOrnament(v.Guid);
                    } else if (itemType == ItemType.HuiZhang) {
                        GameMgr.GamePlayer.RemoveMedal(v.Guid);
                    } else {
                        GameMgr.GamePlayer.UseItems(v.ID, v.NUM);
                    }
                }
                int exp = 0;
                if (currentOrnament.IsOrnament()) {
                    Player.medals curOrnament = currentOrnament;
                    // curOrnament is the same object as currentOrnament, so this parse updates the
                    // panel's target directly.
                    curOrnament.ParseJson(jsd["ornament"]);
                    exp = curOrnament.exp;
                } else {
                    JsonData MedalJosn = jsd["medal"];
                    Player.medals curMadel = currentOrnament;
                    curMadel.ParseJson(MedalJosn);
                    exp = curMadel.exp;
                }
                DelayPalyeUp(beforeItem.gameObject,exp);
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                
                NewUiRoleMsgWindow.RefresgFightValueTips();
            } else {
                //netProtocal error
                if (jsd.ContainsKey("errornum")) {
                    // The errornum list carries server-side counts; prop counts are overwritten
                    // with them, rings and medals are left as they are, the selection is cleared,
                    // and the panel is redrawn when the list is not empty.
                    for (int i = 0; i < jsd["errornum"].Count; i++) {
                        JsonData data = jsd["errornum"][i];
                        int id = (int)data["id"];
                        int num = (int)data["num"];
                        ItemType itemType = DataMgr.GetItemType(id);
                        if (itemType == ItemType.JieZhi || itemType == ItemType.HuiZhang) {

                        } else {
                            GameMgr.GamePlayer.SetItemNum(id, num);
                        }
                    }
                    selectItem.Clear();

                    if (jsd["errornum"].Count != 0)
                        RefreshInfo();
                }
                Dialog.ShowInfo(DataMgr.GetString(error));
            }
        });
    }

    void DelayPalyeUp(GameObject obj,int exp) {
        StartCoroutine(PlayLvUpAnition(obj,exp));
    }

    /// <summary>
    /// Waits AnimatorTime, loads the level-up effect and removes it 0.8 s later, then clears the
    /// selection and redraws. After that the slider is set straight to the reply's exp over the new
    /// item's upgrade threshold, and the button is made active again.
    /// </summary>
    IEnumerator PlayLvUpAnition(GameObject obj,int exp) {
        yield return new WaitForSeconds(AnimatorTime);
        GameObject animation = TalsaRiaMgr.LoadControl(obj, "UIs/Amination/equipLvUpEff");
        StartCoroutine(OnDestroyEff(animation, 0.8f));
        selectItem.Clear();
        RefreshInfo();
        ShowSuccessStr();
        RefreshSliderImage();
        // An exp of 0 skips the division and empties the bar.
        if (exp == 0) {
            currentExpSlider.value = 0;
        } else {
            var jewerData = DataMgr.data_JewelryData[currentOrnament.id];
            int max = jewerData.upgrade;
            currentExpSlider.value = (float)exp / (float)max;
        }
        RefreshExp(exp);
        qianghuaBtn.gameObject.GetComponent<BoxCollider>().enabled = true;
        PlayerQiangHuaAni.SetActive(false);
    }

    IEnumerator OnDestroyEff(GameObject e, float time) {
        yield return new WaitForSeconds(time);
        Destroy(e);
    }

    void OnTouchShuoMingBtnBtn() {

    }

    /// <summary>
    /// Used at max quality to hide the arrow, the right column, the exp bar and the strengthen
    /// button.
    /// </summary>
    void HideRight() {
        jiantouright.SetActive(false);
        rightObj.SetActive(false);
        this.currentExpSlider.gameObject.SetActive(false);

        this.qianghuaBtn.gameObject.SetActive(false);
    }
}
