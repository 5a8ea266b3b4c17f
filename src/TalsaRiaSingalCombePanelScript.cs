/*
 * Shows one combo-skill shop entry. Create builds the window and stores the JsonData row, and
 * Start reads that row to fill the title, icon, price, VIP and purchase labels and to add one icon
 * per hero from Helper.GetComboSkillAllHero. The buy button is greyed when times is 0, the
 * player's VIP is below viplimit, or havebuy is 0. OnTouchBuyBtn repeats those checks before
 * raising OnTouchBuyEvent. Pressing the panel or a hero icon opens a tip, and releasing it or
 * destroying the panel closes it.
 */
using System;
using LitJson;
using UnityEngine;

public class TalsaRiaSingalCombePanelScript : MonoBehaviour {

    private JsonData info;
    public UILabel title;
    public UILabel rightInfo;
    public UIGrid heroList;
    public UIButton buyBtn;
    public UILabel vipInfo;
    public UILabel money;
    public UISprite skillIcon;

    public UIButton tipsBtn;

    public event Action<int, TalsaRiaSingalCombePanelScript> OnTouchBuyEvent;

    public void OnPress() {
        var itemId = (int)info["itemid"];
        Tip.Create(itemId, Tip.TipType.shopzuheji, gameObject);
    }

    public void OnRelease() {
        Tip.Close();
    }

    /// <summary>
    /// info is assigned after CreateWindow returns. Awake does not read it, and Start does.
    /// </summary>
    public static TalsaRiaSingalCombePanelScript Create(JsonData info) {

        var panel = TalsaRiaMgr.CreateWindow<TalsaRiaSingalCombePanelScript>("UIs/shop/SingalCombePanel");
        panel.info = info;
        return panel;

    }

    /// <summary>
    /// Removes any children the grid already holds, so only the icons added in Start remain.
    /// </summary>
    void Awake() {
        if (heroList != null) {
            var list = heroList.GetChildList();
            foreach (var item in list) {
                Destroy(item.gameObject);
            }
        }
    }

    void Start() {

        EventDelegate.Add(buyBtn.onClick, OnTouchBuyBtn);

        var skillid = (int)info["itemid"];

        var skillData = DataMgr.GetSkill(skillid, 1);

        title.text = string.Format(DataMgr.GetString(5287), skillData.Name);
        skillIcon.spriteName = skillData.icon.ToString();
        skillIcon.MakePixelPerfect();
        var times = (int)info["times"];
        var viplimit = (int)info["viplimit"];
        var havebuy = (int)info["havebuy"];
        var buylimit = (int)info["buylimit"];

        // Only recolours the button. Clicks still reach OnTouchBuyBtn, which shows why the
        // purchase is refused.
        if (times == 0 || GameMgr.GamePlayer.VIP < viplimit || havebuy == 0) {
            Helper.SetButtonBackGropuImageBlackColor(buyBtn);
        } else {
            Helper.SetButtonBackGropuImageWhiteColor(buyBtn);
        }

        money.text = ((int)info["price"]).ToString();
        vipInfo.text = string.Format(DataMgr.GetString(5289), viplimit);
        // Fills string 5288 with havebuy then buylimit. For example, 2 and 5 are placed into its
        // first and second slots.
        rightInfo.text = string.Format(DataMgr.GetString(5288), havebuy, buylimit);

        var heroid = Helper.GetComboSkillAllHero(skillid);

        foreach (var item in heroid) {
            var euipIcon = UiSingleEuip.Create(heroList.gameObject, item, 1, false);

            euipIcon.OnPressEvent += HandleOnPressEvent;
            euipIcon.OnReslaseEvent += HandleOnReslaseEvent;
        }

        heroList.Reposition();
        heroList.repositionNow = true;
    }

    private void HandleOnReslaseEvent(UiSingleEuip icon, int itemId) {
        OnRelease();
    }

    private void HandleOnPressEvent(UiSingleEuip icon, int itemId) {
        Tip.Create(itemId, Tip.TipType.shopHero, icon.gameObject);
    }

    /// <summary>
    /// The checks run in the order times, VIP, havebuy. A zero times and a zero havebuy both show
    /// message 5290.
    /// </summary>
    private void OnTouchBuyBtn() {
        var times = (int)info["times"];
        var viplimit = (int)info["viplimit"];
        var havebuy = (int)info["havebuy"];
        if (times == 0) {
            Dialog.ShowBox(DataMgr.GetString(5290));
            return;
        }
        if (GameMgr.GamePlayer.VIP < viplimit) {
            Dialog.ShowBox(DataMgr.GetString(5291));
            return;
        }
        if (havebuy == 0) {
            Dialog.ShowBox(DataMgr.GetString(5290));
            return;
        }
        //执行外部传入委托
        if (OnTouchBuyEvent != null) {
            // Passes the row's "id", not its "itemid", together with this panel, so the subscriber
            // can call CloseWindows.
            OnTouchBuyEvent((int)info["id"], this);
        }
    }

    public void CloseWindows()
    {
		UnityEngine.Object.Destroy (this.gameObject);
    }

    /// <summary>
    /// Keeps a tip opened from this panel or its hero icons from outliving it.
    /// </summary>
    void OnDestroy() {
        Tip.Close();
    }
}
