/*
 * A confirmation popup built from the prefab "UIs/shop/RefeshPanel" and shared by many features. A
 * static Create overload instantiates it and stores a ShowType plus string, JSON or numeric
 * arguments. Start then fills the message and count labels and chooses which buttons show for that
 * type. The confirm click either raises OnClickSureDelegateEvent and closes, deducts currency
 * locally for a shop refresh, sends a "buything" request for VIP-limited purchases, or sends a
 * mercenary request. Most limit checks compare a player counter against VipBuyInfoData tables, and
 * most text comes from DataMgr string ids.
 */
using UnityEngine;
using System;
using LitJson;

/// <summary>
/// Which private fields matter depends on _type. Each Create overload fills only the fields its
/// types read, and Start and OnHandlerClickSure read them later.
/// </summary>
public class TalsaRiaShopRefeshScript : MonoBehaviour 
{
    public UILabel sstringshop;
	public UILabel numLabel;
    public UIButton uibuttonclose;
    public UIButton ensurebutton;
    public UIButton uibuttonbackground;
	public UIButton canelBtn;
	public UIButton vipBtn;
	/// <summary>
	/// Set by InitShopRefesh for RefeshShopShow. It is 0 when the balance covers the price;
	/// otherwise it is a DataMgr string id that the confirm click shows in a dialog instead of
	/// buying. Money types without a case in InitShopRefesh leave it unchanged.
	/// </summary>
	public int costtype;
    /// <summary>
    /// Currency of the shop refresh, cast from the JSON "pricetype" integer. It selects both the
    /// affordability check in InitShopRefesh and the balance the confirm click deducts.
    /// </summary>
    MoneyType type;

    /// <summary>
    /// Price read from "needcrystal" and deducted locally on confirm.
    /// </summary>
    int spentnum;
    /// <summary>
    /// Sent as "id" in the mercenary request; only the Create overload taking an int sets it.
    /// </summary>
    int HeroId;
    
    /// <summary>
    /// Shop refresh payload; InitShopRefesh indexes "pricetype", "needcrystal" and "shoprefresh"
    /// directly.
    /// </summary>
    JsonData _jsdfeshinfo;
    /// <summary>
    /// Defaults to RefeshShopShow, although every Create overload assigns it.
    /// </summary>
    ShowType _type = ShowType.RefeshShopShow;
    /// <summary>
    /// Message text for Formation, ExchangeCoin and Mencenary. It is filled by the overloads taking
    /// an int id or a parent plus string, and Start overwrites it for ExchangeCoin.
    /// </summary>
    string _str;

    /// <summary>
    /// Chapter or level id, set only by CreatePve and CreateFuBen. It is sent with the buything
    /// request and stays 0 for other types.
    /// </summary>
    int lvlId;
    /// <summary>
    /// Number of resets already used. It drives both the limit check and the price lookup for
    /// RefeshPve and RefeshResetfuben.
    /// </summary>
    int _resetCount;
    /// <summary>
    /// Required for RefeshResetfuben: its id is sent as "level", and the reply overwrites its
    /// buyNum and remainNum in place.
    /// </summary>
    FuBenLevel _f;
    /// <summary>
    /// Message argument that several cases format in, show verbatim, or parse as an integer
    /// (ChongZhiJiJingMoneyNoEnough, CrystalShaoDang).
    /// </summary>
    string strValue;
	/// <summary>
	/// Second format argument, read only by ReplaceTalentPoint and AddKuangZhanCount.
	/// </summary>
	string strValue2;

	/// <summary>
	/// Set by the VIP-limited pricing branches, ChangeName and the Crystal shop refresh, so event
	/// subscribers can read the cost. Other paths don't set it.
	/// </summary>
	public int useNum; // 此次消耗的数值

    /// <summary>
    /// The default confirm branch sends (int)_type as the request's "type", so each member's
    /// numeric value reaches the server. Inserting or reordering members shifts those values.
    /// </summary>
    public enum ShowType
    {
        RefeshShopShow,RefeshPower,RefeshArena,RefeshRobEgg,RefeshPve,RefeshResetfuben,RefeshSkillPoint,NotifyNoMonthCard,NotifyDisGuild,
        NotifyExitGuild,
        /* 添加好友 */
        ReqAddFriend,
        ReqDeleteFriend,
        ReqCanelAddFriend,
        ReqBackFriend,
        /* 黑市相关 */
        AbortBlackMarket,
        BlackMarketGold,
        BlackMarketCrystal,
        ExitBlackMarket,
		ChangeName,//改名卡
		ResetArenaTime, // 重置竞技场CD时间
        Formation, // 转换阵营
		ExchangeCoin,//兑换铜币
		Mencenary, // 雇佣佣兵
        //世界地图
        RefreshGongHuiQianChengTa ,//刷新所有公会前成 34000102
        FangQiGuaJi,//活动关卡战场，放弃挂机
        //闯关
        KuaiSuDone,//秒杀怪物
        CloseXiLianUi,//洗练完关闭ui
        //商店
        ChongZhiJiJing,//重置装备洗练点晶钻
        HalfBuy,//半价购买
        //符意炼
        ChongZhiJiJingMoneyNoEnough,//重置装备洗练点晶钻金币数量不足

		// 容炼
		RongLianHero, // 船员
		RongLianNoEnoughPetOrHero, // 宠物
		CrystalShaoDang,// 消费晶钻扫荡
		ChongNorVipZhiJiJing,//vip不足
		HeChengSureInfo,//合成成功

		ChangeShiPing, // 转换附魔石
		ChangeHeroOrPetLv,//船员或宠物升级报错
		ShiPingAttributRest,
		BuyWorldPower,
		QiangHuaShiPingOutOfMax,//强化附魔石达到强化上限
		TalentHaveChange,//获得新的天赋点数
		UseCystalRefreshBossFigh,
		UseCystalRefreshBossFighCount,
		ReplaceTalentPoint,
		SureSelectBoss,
		AddKuangZhanCount,
    }

    /// <summary>
    /// Swaps the confirm button for the VIP button once a limit is reached, leaving VIP info or
    /// close as the only actions.
    /// </summary>
    void HideEnsureBtn()
    {
        ensurebutton.gameObject.SetActive(false);
		vipBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Relabels the confirm button's child UILabel with string 5035. Only the VIP-limited cases and
    /// the shop refresh call it.
    /// </summary>
    void ChangeBtnString()
	{
		UILabel label = ensurebutton.GetComponentInChildren<UILabel>();
		if(label != null)
			label.text = DataMgr.GetString(5035);
		else
			Debug.Log("Nofind UILabel");
	}

    /// <summary>
    /// 刷新商店
    /// </summary>
    public static TalsaRiaShopRefeshScript Create(ShowType showType, string value)
    {
        // Opens the panel as a standalone window. This overload stores the text in strValue, the
        // field that the formatted and verbatim message cases read.
        TalsaRiaShopRefeshScript ret = TalsaRiaMgr.CreateWindow<TalsaRiaShopRefeshScript>("UIs/shop/RefeshPanel");
        ret._type = showType;
        ret.strValue = value;

        return ret;
    }

	/// <summary>
	/// Variant for messages needing two arguments, stored in strValue and strValue2.
	/// </summary>
	public static TalsaRiaShopRefeshScript Create(ShowType showType, string value,string value2)
	{
		TalsaRiaShopRefeshScript ret = TalsaRiaMgr.CreateWindow<TalsaRiaShopRefeshScript>("UIs/shop/RefeshPanel");
		ret._type = showType;
		ret.strValue = value;
		ret.strValue2 = value2;
		return ret;
	}

    /// <summary>
    /// Fills _str and HeroId, the two fields the Mencenary case reads for display and for the
    /// request.
    /// </summary>
    public static TalsaRiaShopRefeshScript Create(ShowType showType, string value, int id)
    {
        TalsaRiaShopRefeshScript ret = TalsaRiaMgr.CreateWindow<TalsaRiaShopRefeshScript>("UIs/shop/RefeshPanel");
        ret._type = showType;
        ret.HeroId = id;
        ret._str = value;
        return ret;
    }
    public static TalsaRiaShopRefeshScript Create(ShowType showType)
    {
       // The (string) cast selects the string overload; a bare null would also match the JsonData
       // overload and be ambiguous.
       return Create(showType, (string)null);
    }
    public static TalsaRiaShopRefeshScript CreatePve(int lvlid, int resetCount)
    {
        // Through this overload strValue stays null, and the PVE-specific fields are set on the
        // returned instance.
        TalsaRiaShopRefeshScript ret = Create(ShowType.RefeshPve, (string)null);
        ret.lvlId = lvlid;
        ret._resetCount = resetCount;
        return ret; 
    }

    public static TalsaRiaShopRefeshScript CreateFuBen(FuBenLevel fl, int lvlid,int resetCount)
    {
        // Besides id and count, it keeps the FuBenLevel so the server reply can update its
        // counters.
        TalsaRiaShopRefeshScript ret = Create(ShowType.RefeshResetfuben, (string)null);
        ret.lvlId = lvlid;
        ret._resetCount = resetCount;
        ret._f = fl;
        return ret;
    }

    public static TalsaRiaShopRefeshScript Create(ShowType showType, JsonData jsdfeshinfo)
    {
        // Shop refresh as a window; jsdfeshinfo is later passed to InitShopRefesh.
        TalsaRiaShopRefeshScript ret = TalsaRiaMgr.CreateWindow<TalsaRiaShopRefeshScript>("UIs/shop/RefeshPanel");
        ret._type = showType;
        ret._jsdfeshinfo = jsdfeshinfo;

        return ret;
    }

    public static TalsaRiaShopRefeshScript Create(GameObject parent, ShowType showType, JsonData jsdfeshinfo)
    {
        // Loads the panel through LoadControl under parent instead of creating a window.
        TalsaRiaShopRefeshScript ret = TalsaRiaMgr.LoadControl<TalsaRiaShopRefeshScript>(parent, "UIs/shop/RefeshPanel");
        ret._type = showType;
        ret._jsdfeshinfo = jsdfeshinfo;
        return ret;
    }

    public static TalsaRiaShopRefeshScript Create(GameObject parent, ShowType showType, string str)
    {
        // Same as the parent overload above, but carries plain text in _str.
        TalsaRiaShopRefeshScript ret = TalsaRiaMgr.LoadControl<TalsaRiaShopRefeshScript>(parent, "UIs/shop/RefeshPanel");
        ret._type = showType;
        ret._str = str;
        return ret;
    }
    /// <summary>
    /// 刷新商店点击购买确定按钮之后将会触发
    /// </summary>
    public delegate void OnClickSureDelegate(TalsaRiaShopRefeshScript obj);

    /// <summary>
    /// Raised on confirm before the panel closes. For ExchangeCoin it waits for the
    /// crystal-for-gold window to report use, and for buything requests it fires only after a
    /// successful reply.
    /// </summary>
    public event OnClickSureDelegate OnClickSureDelegateEvent;

    /// <summary>
    /// Raised only by the cancel button, after onClose has queued the destroy.
    /// </summary>
    public event Action CancelEvent;

    /// <summary>
    /// Unity calls this after Create has returned, so all arguments are already stored. Listeners
    /// are registered before the switch, so types without a case still get working buttons.
    /// </summary>
    void Start()
    {
        vipBtn.gameObject.SetActive(false);

        EventDelegate.Add(uibuttonclose.onClick, onClose);
        EventDelegate.Add(ensurebutton.onClick, OnHandlerClickSure);
        EventDelegate.Add(vipBtn.onClick, OnHandlerClickVip);
        // Cancel closes first and then notifies; the close button closes without raising
        // CancelEvent.
        EventDelegate.Add(canelBtn.onClick, () => {
            onClose();
            if (CancelEvent != null)
                CancelEvent();
        });
        // Filling _str here lets ExchangeCoin share the Formation/Mencenary case below, which
        // displays _str.
        if(_type == ShowType.ExchangeCoin)
        {
            _str = DataMgr.GetString(-2219);
        }
        switch (_type)
        {
            // Info only: confirm is replaced by the VIP button and the counter label is hidden.
            case ShowType.NotifyNoMonthCard:
                sstringshop.text = DataMgr.GetString(-2080);
                HideEnsureBtn();
                numLabel.gameObject.SetActive(false);
                break;
            case ShowType.RefeshShopShow:
                InitShopRefesh(_jsdfeshinfo);
                ChangeBtnString();
                break;
            // Each VIP-limited type follows this pattern. When the used count equals the VIP
            // limit, it shows string -2069 (max VIP, or no higher level raises the limit) or
            // string 5026 naming the next VIP level, and hides confirm. Otherwise it prices the
            // next purchase into useNum. Only equality with the limit takes the first branch.
            case ShowType.RefeshPower:
                if (GameMgr.GamePlayer.buyPowerCount == VipBuyInfoData.GetInstance().GetPowerLimitByVipLv(GameMgr.GamePlayer.VIP))
                {
                    int nextVipLv = VipBuyInfoData.GetInstance().GetNextPowerVipLvByCurrVipLv(GameMgr.GamePlayer.VIP);
                    if(GameMgr.GamePlayer.VIP == VipBuyInfoData.GetInstance().MaxVipLv || nextVipLv <= 0 )
                    {
                        sstringshop.text = string.Format(DataMgr.GetString(-2069));
                    }
                    else
                        sstringshop.text = string.Format(DataMgr.GetString(5026), DataMgr.GetString(5028),nextVipLv);
                    HideEnsureBtn();
                }
                else
                {
                    // Priced by the current count; for example, buyPowerCount 2 looks up
                    // GetPowerMoneyByUseCount(2).
                    useNum = VipBuyInfoData.GetInstance().GetPowerMoneyByUseCount(GameMgr.GamePlayer.buyPowerCount);
                    sstringshop.text = string.Format(DataMgr.GetString(-2063), useNum);
                }
				// The counter shows purchases already used, whichever branch ran.
				numLabel.text = string.Format(DataMgr.GetString(5027), DataMgr.GetString(5028), GameMgr.GamePlayer.buyPowerCount.ToString());
                ChangeBtnString();
                break;
            case ShowType.RefeshArena:
                if (GameMgr.GamePlayer.buyArenaCount == VipBuyInfoData.GetInstance().GetArenaLimitByVipLv(GameMgr.GamePlayer.VIP))
                {
                    int nextVipLv = VipBuyInfoData.GetInstance().GetNextArenaVipLvByCurrVipLv(GameMgr.GamePlayer.VIP);
                    if (GameMgr.GamePlayer.VIP == VipBuyInfoData.GetInstance().MaxVipLv || nextVipLv <= 0)
                    {
                        sstringshop.text = string.Format(DataMgr.GetString(-2069));
                    }
                    else
                        sstringshop.text = string.Format(DataMgr.GetString(5026), DataMgr.GetString(5029),nextVipLv);
                    HideEnsureBtn();
                }
                else
                {
                    useNum = VipBuyInfoData.GetInstance().GetArenaMoneyByUseCount(GameMgr.GamePlayer.buyArenaCount);
                    sstringshop.text = string.Format(DataMgr.GetString(-2064), useNum);
                }
				numLabel.text = string.Format(DataMgr.GetString(5027), DataMgr.GetString(5029), GameMgr.GamePlayer.buyArenaCount.ToString());
                ChangeBtnString();
                break;
            // Uses the same pricing pattern, but its confirm click goes to the first branch of
            // OnHandlerClickSure (raise event and close) rather than sending a request.
            case ShowType.ResetArenaTime:
                if (GameMgr.GamePlayer.arenaResetTimeNum == VipBuyInfoData.GetInstance().GetArenaResetTimeLimitByVipLv(GameMgr.GamePlayer.VIP))
                {
                    int nextVipLv = VipBuyInfoData.GetInstance().GetNextArenaResetTimeVipLvByCurrVipLv(GameMgr.GamePlayer.VIP);
                    if (GameMgr.GamePlayer.VIP == VipBuyInfoData.GetInstance().MaxVipLv || nextVipLv <= 0)
                    {
                        sstringshop.text = string.Format(DataMgr.GetString(-2069));
                    }
                    else
                        sstringshop.text = string.Format(DataMgr.GetString(5026), DataMgr.GetString(5042), nextVipLv);
                    HideEnsureBtn();
                }
                else
                {
                    useNum = VipBuyInfoData.GetInstance().GetArenaResetTimeMoneyByUseCount(GameMgr.GamePlayer.arenaResetTimeNum);
                    sstringshop.text = string.Format(DataMgr.GetString(5041), useNum);
                }
                numLabel.text = string.Format(DataMgr.GetString(5027), DataMgr.GetString(5042), GameMgr.GamePlayer.arenaResetTimeNum.ToString());
                ChangeBtnString();
                break;
            case ShowType.RefeshRobEgg:
                if (GameMgr.GamePlayer.buyRobEggCount == VipBuyInfoData.GetInstance().GetRobEggLimitByVipLv(GameMgr.GamePlayer.VIP))
                {
                    int nextVipLv = VipBuyInfoData.GetInstance().GetNextRobEggVipLvByCurrVipLv(GameMgr.GamePlayer.VIP);
                    if (GameMgr.GamePlayer.VIP == VipBuyInfoData.GetInstance().MaxVipLv || nextVipLv <= 0)
                    {
                        sstringshop.text = string.Format(DataMgr.GetString(-2069));
                    }
                    else
                        sstringshop.text = string.Format(DataMgr.GetString(5025),VipBuyInfoData.GetInstance().GetNextRobEggVipLvByCurrVipLv(GameMgr.GamePlayer.VIP));
                    HideEnsureBtn();
                }
                else
                {
                    useNum = VipBuyInfoData.GetInstance().GetRobEggMoneyByUseCount(GameMgr.GamePlayer.buyRobEggCount);
                    sstringshop.text = string.Format(DataMgr.GetString(-2065), useNum);
                }
				numLabel.text = string.Format(DataMgr.GetString(5027), DataMgr.GetString(5030), GameMgr.GamePlayer.buyRobEggCount.ToString());
                ChangeBtnString();
                break;
            case ShowType.RefeshSkillPoint:
                if (GameMgr.GamePlayer.buySkillPointCount == VipBuyInfoData.GetInstance().GetSkillPointByVipLv(GameMgr.GamePlayer.VIP))
                {
                    int nextVipLv = VipBuyInfoData.GetInstance().GetNextSkillVipLvByCurrVipLv(GameMgr.GamePlayer.VIP);
                    if (GameMgr.GamePlayer.VIP == VipBuyInfoData.GetInstance().MaxVipLv || nextVipLv <= 0)
                    {
                        sstringshop.text = string.Format(DataMgr.GetString(-2069));
                    }
					else
						sstringshop.text = string.Format(DataMgr.GetString(5026), DataMgr.GetString(5032), nextVipLv);
                    HideEnsureBtn();
                }
                else
                {
                    // Priced by count + 1: with 3 points already bought, the lookup uses 4.
                    useNum = VipBuyInfoData.GetInstance().GetResetSkillPointByUseCount(GameMgr.GamePlayer.buySkillPointCount + 1);
                    sstringshop.text = string.Format(DataMgr.GetString(-2083), useNum);
                }
				numLabel.text = string.Format(DataMgr.GetString(5027),DataMgr.GetString(5032), GameMgr.GamePlayer.buySkillPointCount.ToString());
                ChangeBtnString();
                break;
            case ShowType.RefeshPve:
                // The count comes from CreatePve rather than from the player object.
                if (_resetCount == VipBuyInfoData.GetInstance().GetResetPveLimitByVipLv(GameMgr.GamePlayer.VIP))
                {
                    int nextVipLv = VipBuyInfoData.GetInstance().GetNextResetPveVipLvByCurrVipLv(GameMgr.GamePlayer.VIP);
                    if (GameMgr.GamePlayer.VIP == VipBuyInfoData.GetInstance().MaxVipLv || nextVipLv <= 0)
                    {
                        sstringshop.text = string.Format(DataMgr.GetString(-2069));
                    }
					else
						sstringshop.text = string.Format(DataMgr.GetString(5026), DataMgr.GetString(5031), nextVipLv);
                    HideEnsureBtn();
                }
                else
                {
                    // Also count + 1, so 2 prior resets look up reset 3. The fuben reset below
                    // passes the count unchanged.
                    useNum = VipBuyInfoData.GetInstance().GetResetPveMoneyByUseCount(_resetCount + 1);
                    sstringshop.text = string.Format(DataMgr.GetString(-2066), useNum);
                }
				numLabel.text = string.Format(DataMgr.GetString(5027),DataMgr.GetString(5031), _resetCount.ToString());
                ChangeBtnString();
                break;
            case ShowType.RefeshResetfuben:
                if (_resetCount == VipBuyInfoData.GetInstance().GetResetFuBenLimitByVipLv(GameMgr.GamePlayer.VIP))
                {
                    int nextVipLv = VipBuyInfoData.GetInstance().GetNextResetfubenVipLvByCurrVipLv(GameMgr.GamePlayer.VIP);
                    if (GameMgr.GamePlayer.VIP == VipBuyInfoData.GetInstance().MaxVipLv || nextVipLv <= 0)
                    {
                        sstringshop.text = string.Format(DataMgr.GetString(-2069));
                    }
					else
						sstringshop.text = string.Format(DataMgr.GetString(5026), DataMgr.GetString(5034), nextVipLv); ;
                    HideEnsureBtn();
                }
                else
                {
                    // Passes _resetCount as is, so 2 prior resets look up index 2.
                    useNum = VipBuyInfoData.GetInstance().GetResetFuBenMoneyByUseCount(_resetCount);
                    sstringshop.text = string.Format(DataMgr.GetString(-2067), useNum);
                }
				numLabel.text = string.Format(DataMgr.GetString(5027), DataMgr.GetString(5034), _resetCount.ToString());
                ChangeBtnString();
                break;
            // Yes/no cases call ShowInfoOnlySelect, leaving only confirm and cancel visible.
            case ShowType.NotifyDisGuild:
                sstringshop.text = DataMgr.GetString(-2112);
                ShowInfoOnlySelect();
                break;
            case ShowType.Formation:
            case ShowType.ExchangeCoin:
            case ShowType.Mencenary:
                sstringshop.text = _str;
                ShowInfoOnlySelect();
                break;
            case ShowType.NotifyExitGuild:
                sstringshop.text = DataMgr.GetString(117);
                ShowInfoOnlySelect();
                break;
            case ShowType.ReqAddFriend:
                sstringshop.text = string.Format(DataMgr.GetString(-2129), strValue);
                ShowInfoOnlySelect();
                break;
            case ShowType.ReqDeleteFriend:
                showStringWithStr(-2128);
                break;
            case ShowType.ReqCanelAddFriend:
                showStringWithStr(-2137);
                break;
            case ShowType.ReqBackFriend:
                showString(-2143);
                break;
            case ShowType.AbortBlackMarket:
                showString(-2152);
                break;
            case ShowType.BlackMarketCrystal:
                showStringWithStr(-2154);
                break;
            case ShowType.BlackMarketGold:
                showStringWithStr(-2153);
                break;
            case ShowType.ExitBlackMarket:
                showString(-2155);
                break;
			case ShowType.ChangeName:
				// Uses index 0 of the "changeName" config array while changeNameNum is 0 or 1, and
				// index 1 from 2 upward.
				int index = GameMgr.GamePlayer.changeNameNum >= 2 ? (1) : (0);

				useNum = (int)DataMgr.Config["changeName"][index];

				sstringshop.text = string.Format(DataMgr.GetString(5040), useNum);
				numLabel.gameObject.SetActive(false);
                break;
            case ShowType.RefreshGongHuiQianChengTa:
                showString(5096);
                break;
            case ShowType.FangQiGuaJi:
                showString(5104);
                break;
            case ShowType.KuaiSuDone:
                showStringWithStr(5103);
                break;
            case ShowType.CloseXiLianUi:
                showString(5147);
                break;
            case ShowType.ChangeShiPing:
                showString(5555);
                break;
            case ShowType.ChongNorVipZhiJiJing:
                showString(5489);
                break;
            case ShowType.ChongZhiJiJing:
                showString(5247);
                break;
            case ShowType.RongLianHero:
                sstringshop.text = DataMgr.GetString(5428);
                ShowInfoOnlySelect();
                break;
            case ShowType.ChangeHeroOrPetLv:
                sstringshop.text = strValue;
                ShowInfoOnlySelect();
                break;
            case ShowType.RongLianNoEnoughPetOrHero:
                sstringshop.text = DataMgr.GetString(5443);
                ShowInfoOnlySelect();
                break;
            case ShowType.HalfBuy:
                sstringshop.text = strValue;
                ShowInfoOnlySelect();
                break;
            case ShowType.ChongZhiJiJingMoneyNoEnough:
                // strValue must parse as an integer or int.Parse throws. The message shows the
                // shortfall; for example, a value of 100 with 40 crystal shows 60. The confirm
                // label is then relabelled with string 5312.
                showString(string.Format(DataMgr.GetString(5313), int.Parse(strValue) - GameMgr.GamePlayer.CRYSTAL));
                ensurebutton.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5312);
                break;
            case ShowType.CrystalShaoDang:
                // Cost is the count times the configured "ShaoDangCrystal"; for example, "3" with
                // a config value of 10 gives 30.
                int num = int.Parse(strValue);
                int cry = num * (int)DataMgr.Config["ShaoDangCrystal"];
                sstringshop.text = string.Format(DataMgr.GetString(5449),num, cry);
                ShowInfoOnlySelect();
                break;
            case ShowType.HeChengSureInfo:
                sstringshop.text = string.Format(DataMgr.GetString(5490),strValue);
                ShowInfoOnlySelect();
                break;
            case ShowType.ShiPingAttributRest:
                showStringWithStr(5618);
                break;
            case ShowType.QiangHuaShiPingOutOfMax:
                sstringshop.text = strValue;
                ShowInfoOnlySelect();
                break;
			case ShowType.BuyWorldPower:
				showStringWithStr(5704);
				break;
			case ShowType.TalentHaveChange:
				sstringshop.text = strValue;
				ShowInfoOnlySelect ();
				break;
			case ShowType.UseCystalRefreshBossFigh:
				sstringshop.text  =string.Format(DataMgr.GetString(5782),strValue);
				ShowInfoOnlySelect ();
				break;
			case ShowType.UseCystalRefreshBossFighCount:
				sstringshop.text  =string.Format(DataMgr.GetString(5821),strValue);
				ShowInfoOnlySelect ();
				break;
			case ShowType.ReplaceTalentPoint:
				sstringshop.text  =string.Format(DataMgr.GetString(5781),strValue,strValue2);
				ShowInfoOnlySelect ();
				break;			
			case ShowType.SureSelectBoss:
				sstringshop.text  =string.Format(DataMgr.GetString(5841),strValue);
				ShowInfoOnlySelect ();
				break;
			case ShowType.AddKuangZhanCount:
				sstringshop.text  =string.Format(DataMgr.GetString(5849),strValue,strValue2);
				ShowInfoOnlySelect ();
				break;	
        }
    }

    /// <summary>
    /// Turns the panel into a yes/no prompt by hiding the close button and counter and showing
    /// cancel. Confirm stays as it was.
    /// </summary>
    void ShowInfoOnlySelect()
    {
        uibuttonclose.gameObject.SetActive(false);
        numLabel.gameObject.SetActive(false);
        canelBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Formats the string id with strValue, then applies the same yes/no layout.
    /// </summary>
    void showStringWithStr(int id)
    {
        sstringshop.text = string.Format(DataMgr.GetString(id), strValue);
        uibuttonclose.gameObject.SetActive(false);
        numLabel.gameObject.SetActive(false);
        canelBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same layout, with the string used unformatted.
    /// </summary>
    void showString(int id)
    {
        sstringshop.text = DataMgr.GetString(id);
        uibuttonclose.gameObject.SetActive(false);
        numLabel.gameObject.SetActive(false);
        canelBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Takes already-built text, as ChongZhiJiJingMoneyNoEnough needs.
    /// </summary>
    void showString(string str)
    {
        sstringshop.text = str;
        uibuttonclose.gameObject.SetActive(false);
        numLabel.gameObject.SetActive(false);
        canelBtn.gameObject.SetActive(true);
    }

    #region 刷新商店
    /// <summary>
    /// Derives the displayed price, the deduction amount and costtype from the shop JSON.
    /// </summary>
    void InitShopRefesh(JsonData jsdfeshinfo)
    {
        type = (MoneyType)(int)jsdfeshinfo["pricetype"];
        string sinfo = DataMgr.GetString(-2000);
        // The price and the currency name are joined into one argument for string -2000.
        sstringshop.text = string.Format(sinfo, jsdfeshinfo["needcrystal"].ToString() + " " + Helper.GetMoneyChinese(type));
        spentnum = (int)jsdfeshinfo["needcrystal"];
        numLabel.text = string.Format(DataMgr.GetString(-2023), jsdfeshinfo["shoprefresh"].ToString());


        // costtype becomes 0 only when the balance is above zero and at least the price. Price 50
        // with 80 coin gives 0, and with 30 coin gives 22. A price of 0 with a zero balance still
        // fails the > 0 test. GoblinCoin and RongLianCoin have no case here.
        switch (type)
        {
            case MoneyType.Coin:
                if (GameMgr.GamePlayer.COIN > 0 && GameMgr.GamePlayer.COIN >= (int)jsdfeshinfo["needcrystal"])
                {
                    costtype = 0;
                }
                else
                {
                    costtype =22;
                }
                break;
            case MoneyType.Crystal:
                if (GameMgr.GamePlayer.CRYSTAL > 0 && GameMgr.GamePlayer.CRYSTAL >= (int)jsdfeshinfo["needcrystal"])
                {
                    costtype = 0;
                }
                else
                {
                    costtype = 30;
                }
                break;
            case MoneyType.Honor:
                if (GameMgr.GamePlayer.HONOR > 0 && GameMgr.GamePlayer.HONOR >= (int)jsdfeshinfo["needcrystal"])
                {
                    costtype = 0;
                }
                else
                {
                    costtype = 55;
                }
                break;
            case MoneyType.FightCoin:
                if (GameMgr.GamePlayer.ZHANGCHANGCOIN > 0 && GameMgr.GamePlayer.ZHANGCHANGCOIN >= (int)jsdfeshinfo["needcrystal"])
                {
                    costtype = 0;
                }
                else
                {
                    costtype = 90;
                }
                break;
            case MoneyType.GroupCoin:
                // Guild coin is read from GuildManager rather than from the player.
                if (GuildManager.GetInstance().guildCoin > 0 && GuildManager.GetInstance().guildCoin >= (int)jsdfeshinfo["needcrystal"])
                {
                    costtype = 0;
                }
                else
                {
                    costtype = 136;
                }
                break;
        }
    }

    #endregion

    /// <summary>
    /// Destroy takes effect at the end of the frame, so code after onClose still runs. The
    /// daily-activity flag is raised whenever a pending daily UI other than Sign is set.
    /// </summary>
    void onClose()
    {
        Destroy(gameObject);
        if (GameMgr.EveryDayOpenUi != OpenUI.None && GameMgr.EveryDayOpenUi != OpenUI.Sign)
            GameMgr.IsHaveEveryDayActivity = true;
    }

    /// <summary>
    /// Routes the confirm click by _type. Plain confirmations notify and close, Mencenary and
    /// ExchangeCoin start their own flows, the shop refresh deducts locally, and the remaining
    /// types become a buything request.
    /// </summary>
    void OnHandlerClickSure()
    {
        switch (_type)
        {
            case ShowType.NotifyDisGuild:
            case ShowType.NotifyExitGuild:
            case ShowType.ReqAddFriend:
            case ShowType.ReqDeleteFriend:
            case ShowType.ReqCanelAddFriend:
            case ShowType.ReqBackFriend:
            case ShowType.AbortBlackMarket:
            case ShowType.BlackMarketGold:
            case ShowType.BlackMarketCrystal:
            case ShowType.ExitBlackMarket:
            case ShowType.ChangeName:
            case ShowType.ResetArenaTime:
            case ShowType.Formation:
            case ShowType.RefreshGongHuiQianChengTa:
            case ShowType.FangQiGuaJi:
            case ShowType.KuaiSuDone:
            case ShowType.CloseXiLianUi:
            case ShowType.ChongZhiJiJing:
            case ShowType.HalfBuy:
            case ShowType.ChongZhiJiJingMoneyNoEnough:
            case ShowType.RongLianHero:
            case ShowType.RongLianNoEnoughPetOrHero:
            case ShowType.CrystalShaoDang:
            case ShowType.ChongNorVipZhiJiJing:
            case ShowType.HeChengSureInfo:
            case ShowType.ChangeShiPing:
            case ShowType.ChangeHeroOrPetLv:
            case ShowType.ShiPingAttributRest:
            case ShowType.BuyWorldPower:
            case ShowType.QiangHuaShiPingOutOfMax:
			case ShowType.TalentHaveChange:
			case ShowType.UseCystalRefreshBossFigh:
			case ShowType.UseCystalRefreshBossFighCount:
			case ShowType.ReplaceTalentPoint:
			case ShowType.SureSelectBoss:
			case ShowType.AddKuangZhanCount:
				// BuyWorldPower refuses and keeps the panel open when current world power plus the
				// ladder gain would reach Maxpower.
				if (_type == ShowType.BuyWorldPower) {
					
					if(GameMgr.GamePlayer.worldpower+DataMgr.data_mainCondition.getLadderPower>=(int)DataMgr.Config["Maxpower"])
					{
						Dialog.ShowBox(DataMgr.GetString(5714));
						return;
					}
				}
                // Subscribers run before the destroy is queued and can still read useNum and other
                // fields.
                if (OnClickSureDelegateEvent != null)
                    OnClickSureDelegateEvent(this);
                onClose();
                break;
            case ShowType.Mencenary:
                MencenaryEvent();
                break;
            case ShowType.ExchangeCoin:
                if (OnClickSureDelegateEvent != null)
                {
                    // The event is raised only if the crystal-for-gold window reports use as true.
                    TalsaRiaCrystalForGoldScript.Create((use) => 
                    {

                        if (use)
                            OnClickSureDelegateEvent(this);
                    });
                }
                else
                {
                    TalsaRiaCrystalForGoldScript.Create();
                }
                // Closes with Destroy directly rather than onClose, so the daily-activity flag is
                // not touched.
                Destroy(gameObject);
                break;
            case ShowType.RefeshShopShow:
                // costtype was fixed in Start. A non-zero value is shown as a string in a dialog,
                // and the panel stays open.
                if (costtype == 0)
                {

                    // The balance is checked again at click time. If it has dropped below
                    // spentnum, nothing is deducted, but the event is still raised and the panel
                    // closed. Only the Crystal branch records useNum.
                    switch (type)
                    {
                        case MoneyType.Coin:
                            if (GameMgr.GamePlayer.COIN >= spentnum)
                            {
                                GameMgr.GamePlayer.COIN -= spentnum;
                            }
                            break;
                        case MoneyType.Crystal:
                            if (GameMgr.GamePlayer.CRYSTAL >= spentnum)
                            {
                                GameMgr.GamePlayer.CRYSTAL -= spentnum;
                                useNum = spentnum;
                            }
                            break;
                        case MoneyType.Honor:
                            if (GameMgr.GamePlayer.HONOR >= spentnum)
                            {
                                GameMgr.GamePlayer.HONOR -= spentnum;
                            }
                            break;
                        case MoneyType.FightCoin:
                            if (GameMgr.GamePlayer.ZHANGCHANGCOIN >= spentnum)
                            {
                                GameMgr.GamePlayer.ZHANGCHANGCOIN -= spentnum;
                                // Looks up UiShopScript on the panel's parent transform to refresh
                                // the shop display.
                                transform.parent.GetComponent<UiShopScript>().UpdateUI();
                            }
                            break;
                        case MoneyType.GroupCoin:
                            if (GuildManager.GetInstance().guildCoin >= spentnum)
                            {
                                GuildManager.GetInstance().guildCoin -= spentnum;
                                transform.parent.GetComponent<UiShopScript>().UpdateUI();
                            }
                            break;
                        case MoneyType.GoblinCoin:
                            if (GameMgr.GamePlayer.GoblinCoin >= spentnum)
                            {
                                GameMgr.GamePlayer.GoblinCoin -= spentnum;
                                transform.parent.GetComponent<UiShopScript>().UpdateUI();
                            }
                            break;
                        case MoneyType.RongLianCoin:
                            if (GameMgr.GamePlayer.RCoin >= spentnum)
                            {
                                GameMgr.GamePlayer.RCoin -= spentnum;
                                transform.parent.GetComponent<UiShopScript>().UpdateUI();
                                // The blacksmith top bar is refreshed only when its static
                                // instance exists.
                                if (TieJiangPuScript.inst != null)
                                    TieJiangPuScript.inst.RefreshTopUi();
                            }
                            break;
                    }

                    if (OnClickSureDelegateEvent != null)
                        OnClickSureDelegateEvent(this);
                    onClose();
                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(costtype));
                }

                break;
            default:
                // Power is refused locally when the configured gain would push POWER above
                // Maxpower. Reaching exactly Maxpower is allowed here, unlike the >= test for
                // world power.
                if (_type == ShowType.RefeshPower && GameMgr.GamePlayer.POWER + (int)DataMgr.Config["getpower"] > (int)DataMgr.Config["Maxpower"])
                {
                    Dialog.ShowBox(DataMgr.GetString(-2070));
                    return;
                }
                // Request body: player id, the ShowType ordinal as "type", and the level fields.
                JsonData jsdSend = Helper.GetNewJsonWithPlayerId();
                jsdSend["type"] = (int)_type;
                // Fuben reset sends the FuBenLevel id as "level" and lvlId as "chapterid". Every
                // other type sends lvlId as "level", which is 0 unless CreatePve set it.
                if (_type == ShowType.RefeshResetfuben)
                {
                    jsdSend["level"] = _f.id;
                    jsdSend["chapterid"] = lvlId;

                }
                else
                {
                    jsdSend["level"] = lvlId;
                }
                // The panel stays open until the reply arrives and closes only on success.
                Message.Send("buything", jsdSend, jsd =>
                {
                    if (Helper.CheckBackMessageError(jsd))
                    {
                        // Main icon data is updated from the reply before the per-type local state
                        // change.
                        TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                        switch (_type)
                        {
                            case ShowType.RefeshPower:
                                GameMgr.GamePlayer.BuyPower(); break;
                            case ShowType.RefeshArena:
                                GameMgr.GamePlayer.BuyArena(); break;
                            case ShowType.RefeshRobEgg:
                                GameMgr.GamePlayer.BuyRotEgg(); break;
                            case ShowType.RefeshSkillPoint:
                                GameMgr.GamePlayer.BuySkillPoint((int)jsd["skillpoint"]); break;
                            case ShowType.RefeshPve:
                                GameMgr.GamePlayer.BuyChapters(lvlId); break;
                            case ShowType.RefeshResetfuben:
                                // Crystal and the instance counters are replaced with server
                                // values rather than computed locally.
                                GameMgr.GamePlayer.CRYSTAL=(int)jsd["crystal"];
                                _f.buyNum = (int)jsd["nowtimes"];
                                _f.remainNum = (int)jsd["times"];
                                break;
                        }


                        if (OnClickSureDelegateEvent != null)
                            OnClickSureDelegateEvent(this);
                        onClose();
                    }
                    else
                    {
                        // The error code is shown as a string and the panel stays open. For skill
                        // points, the pool is resynced when the reply carries both fields.
                        Dialog.ShowBox(DataMgr.GetString((int)jsd["error"]));
                        if (_type == ShowType.RefeshSkillPoint && jsd.ContainsKey("skillpoint") && jsd.ContainsKey("needskillsecond"))
                        {
                            SkillPointPool.GetInstance().init((int)jsd["skillpoint"], (int)jsd["needskillsecond"]);
                        }
                    }

                });
                break;
        }

        

    }

    /// <summary>
    /// Sends HeroId asynchronously. The panel closes only on success, then the mercenary data and
    /// any mercenary list found under "UI Root" are refreshed.
    /// </summary>
    void MencenaryEvent()
    {
        JsonData jsd = Helper.GetNewJsonWithPlayerId();
        jsd["id"] = HeroId;
        Message.SendAsyn("putlansquenet", jsd, recv=> 
        {
            Destroy(gameObject);
            NfMercenaryMgr.inst.InitMyMencenaryData(recv);
            var ren = GameObject.Find("UI Root");
            if(ren != null)
            {
                NfUimyMercenaryScript mcTalsaRiaScript = ren.GetComponentInChildren<NfUimyMercenaryScript>();
                if(mcTalsaRiaScript != null)
                {
                    mcTalsaRiaScript.UpdateMyMencenaryList();
                }
            }
			// A "dkpreward" value of 1 turns on the guild scene's reward explanation tips.
			if((int)recv["dkpreward"]==1){//显示原因说明
				TalsaRiaGongHuiScenceScript.UpdateDkpRewardTips(true);
			}
        }, (err)=> 
        {
            // Failures show the returned string id and leave the panel open.
            Dialog.ShowBox(DataMgr.GetString(err));
        });
    }

	/// <summary>
	/// Opens VIP info and closes this panel; the button is visible only after HideEnsureBtn.
	/// </summary>
	void OnHandlerClickVip()
	{
		VipInfoWin.Create(false);
		onClose();
	}
}
