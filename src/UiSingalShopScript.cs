/*
 * Shows one shop item from its JSON entry and handles buying it. initshopdata copies the entry
 * into _goodinfor, picks icons, labels and flags by item type and price type, and applies the VIP
 * requirement; IsBuyGood then enables the buy button only while purchases remain. ShopBuy checks
 * the VIP level and the remaining count, then opens either a combo-skill purchase window, whose
 * buy event sends buyitems, or a general item panel that receives this script. After a successful
 * buyitems call, the remaining count drops and each reward is shown in turn through chained
 * callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

public class UiSingalShopScript : MonoBehaviour
{
	public GameObject shop_egg_flg;
    public GameObject vipTip;
    public UILabel vipTipString;
	public UISprite shop_moneyuisprite;
	public UISprite shop_uisprite;
	public UILabel shop_moneynum;
	public UILabel shop_uilabel;
	public UILabel uilabelnum;
	public UIButton ButtonBuy;
	public GameObject uispritebg;
    /// <summary>
    /// Panel created by ShopBuy for items that are not combo skills; it gets a reference back to
    /// this script.
    /// </summary>
    private TalsaRiaShopItemScript uishopitemscript;
    public GameObject suipianFlag;
    public UISprite iconBg;
    public UISprite comboSkillIcon;

	//==== VIP信息窗口 ====
	public UILabel VipInfoWin;
	public Color greenColor;  //绿色状态,表示符合使用条件
	public Color redColor;  //红色状态,表示不符合使用条件

    [HideInInspector]
	public UiBlackShopScript _blackuiss;
    public Goodinfor _goodinfor = new Goodinfor();

    /// <summary>
    /// Raw entry from initshopdata; ShopBuy reads viplimit from it, and a purchase lowers its
    /// times.
    /// </summary>
    private JsonData singleJsonInfo = null;

	public struct Goodinfor
	{
		public int keyid;
		public int goodid;
		public int type;
		public int costnum;
		public int count;
		public string name;
		public int times;
        public int vipLv;
	};

	void Start() 
    {
        EventDelegate.Add(ButtonBuy.onClick, ShopBuy);
	}

	public void IsBuyGood()
	{
		// times is the remaining purchase count; at 0 or below, the overlay is shown and the
		// button disabled.
		if (_goodinfor.times > 0) 
        {
			uispritebg.SetActive( false );
			ButtonBuy.enabled = true;
		}
        else
        {
			uispritebg.SetActive( true );
			ButtonBuy.enabled = false;
		}
	}

    private void ProcessVipLimitJsonInfo(JsonData jsd_shopdata)
    {

        // Entries without viplimit leave vipLv unchanged, which is 0 for a fresh cell, so the VIP
        // check in ShopBuy passes for any non-negative VIP level.
        if (jsd_shopdata.ContainsKey("viplimit"))
        {
			_goodinfor.vipLv = (int)jsd_shopdata["viplimit"];
            if (null != vipTip)
            {
                if (_goodinfor.vipLv > 0)
                {
                    vipTip.SetActive(true);
                    vipTipString.text = _goodinfor.vipLv.ToString();
                }
                else
                {
                    vipTip.SetActive(false);
                }
            }

			if(null != VipInfoWin)
            {
				if( VipInfoWin.gameObject.activeSelf )
                {
					VipInfoWin.text = string.Format( DataMgr.GetString( 5289 ), _goodinfor.vipLv );

					// For example, viplimit 5 with player VIP 3 paints the text red, and VIP 5 or
					// higher paints it green.
					if (GameMgr.GamePlayer.VIP < _goodinfor.vipLv)
						VipInfoWin.color = redColor;
					else
						VipInfoWin.color = greenColor;

				}
			}

        }
    }

    public void initshopdata(JsonData jsd_shopdata)
    {
        singleJsonInfo = jsd_shopdata;
        _goodinfor.keyid = (int)jsd_shopdata["id"];
        _goodinfor.goodid = (int)jsd_shopdata["itemid"];
        _goodinfor.type = (int)jsd_shopdata["type"];
        _goodinfor.count = (int)jsd_shopdata["count"];
        _goodinfor.costnum = (int)jsd_shopdata["price"];
        _goodinfor.name = DataMgr.GetItemNameNew(_goodinfor.goodid);
        _goodinfor.times = (int)jsd_shopdata["times"];

        var itemType = DataMgr.GetItemType(_goodinfor.goodid);
        suipianFlag.SetActive(itemType == ItemType.SuiPian);
        shop_egg_flg.SetActive(itemType == ItemType.Egg);

        comboSkillIcon.gameObject.SetActive(itemType == ItemType.ComboSkill);
        // Combo skills show their own icon sprite in place of the quality frame.
        iconBg.gameObject.SetActive(itemType != ItemType.ComboSkill);
        if (itemType == ItemType.ComboSkill)
        {
            comboSkillIcon.spriteName = _goodinfor.goodid.ToString();
            comboSkillIcon.MakePixelPerfect();
        }

        ProcessVipLimitJsonInfo(jsd_shopdata);

        var iconName = Helper.GetConstTypeToIconName(_goodinfor.goodid);
        // Some item ids map straight to an icon name; any other id falls back to the item table's
        // icon.
        if (string.IsNullOrEmpty(iconName))
        {
            iconName = DataMgr.GetIcon(_goodinfor.goodid);
        }
        IconData iconData = Helper.GetIconSprite(iconName);
        shop_uisprite.atlas = iconData.atlas;
        shop_uisprite.spriteName = iconData.name;

        iconBg.spriteName = DataMgr.GetQuality(_goodinfor.goodid);

        shop_moneyuisprite.atlas = TalsaRiaMgr.MainAltas;
        if (_goodinfor.type == 9)
        {
            shop_moneyuisprite.atlas = TalsaRiaMgr.OtherIconAltas;
        }
        // The price type is cast to MoneyType to pick the currency icon, and the atlas from that
        // lookup is the one left on the sprite.
        IconData moneyIconData = Helper.GetIconSprite(Helper.GetMoneyIcon((MoneyType)_goodinfor.type));
        shop_moneyuisprite.spriteName = moneyIconData.name;
        shop_moneyuisprite.atlas = moneyIconData.atlas;

        // For example, a count of 3 for an item named Potion shows "Potion x3", while a count of 1
        // shows only the name.
        if (_goodinfor.count > 1)
        {
            uilabelnum.text = _goodinfor.count.ToString();
            shop_uilabel.text = _goodinfor.name + " x" + uilabelnum.text;
        }
        else
        {
            uilabelnum.text = null;
            shop_uilabel.text = _goodinfor.name;
        }

        if (itemType == ItemType.ComboSkill)
        {
            // Combo skills replace the label with a formatted string that holds the level-1 skill
            // name.
            shop_uilabel.text = string.Format(DataMgr.GetString(5287), DataMgr.GetSkill(_goodinfor.goodid, 1).Name);
        }

        shop_moneynum.text = _goodinfor.costnum.ToString();
        IsBuyGood();
    }

    void ShopBuy()
    {
        if (VipInfoWin != null)
        {
            // This check runs only when VipInfoWin exists, and it shows a different message from
            // the check below.
            if (singleJsonInfo != null && singleJsonInfo.ContainsKey("viplimit"))
            {
                int vipLevel = (int)singleJsonInfo["viplimit"];
                VipInfoWin.text = string.Format(DataMgr.GetString(5289), vipLevel);
                if (GameMgr.GamePlayer.VIP < vipLevel)
                {
                    Dialog.ShowBox(DataMgr.GetString(5291));
                    return;
                }
            }
        }

        // Applies to every item through _goodinfor.vipLv.
        if (GameMgr.GamePlayer.VIP < _goodinfor.vipLv)
        {
            Dialog.ShowBox(DataMgr.GetString(5431));
            return;
        }

        if (_goodinfor.times > 0)
        {
            ItemType itemType = DataMgr.GetItemType(_goodinfor.goodid);
            if (itemType == ItemType.ComboSkill)
            {
                TalsaRiaSingalCombePanelScript.Create(singleJsonInfo).OnTouchBuyEvent += HandleOnTouchBuyEvent;
            }
            else
            {
                // The panel is parented to the object named UI Root at unit scale.
                GameObject goParentObj = GameObject.Find("UI Root");
                GameObject go = Instantiate(Resources.Load("UIs/shop/SingalGoodPanel")) as GameObject;
                go.transform.parent = goParentObj.transform;
                go.transform.localPosition = Vector3.one;
                go.transform.localScale = Vector3.one;

                uishopitemscript = go.GetComponent<TalsaRiaShopItemScript>();
                uishopitemscript._uiss = this;
                uishopitemscript.init();
            }

        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(48));
            return;
        }
    }

    private int playIdx = 0;
    private List<ItemReward> tagList;

    void PlayNextAnim()
    {
        StartCoroutine(DelayPlayNextAnim());
    }

    IEnumerator DelayPlayNextAnim()
    {
        // playIdx advances before the check, so with 3 rewards the chain shows indexes 0, 1 and 2
        // with 0.2 s waits, and the fourth call ends it with IsBuyGood.
        playIdx++;
        if (playIdx < tagList.Count)
        {
            yield return new WaitForSeconds(0.2f);
            PlaySingleAnim();
        }
        else //最后一个
        {
            IsBuyGood();
        }
    }

    void PlaySingleAnim()
    {

        ItemReward getReward = tagList[playIdx];
        List<ItemReward> tagGetList = new List<ItemReward>();
        tagGetList.Add(getReward);
        // PlayNextAnim is passed as the callback, which continues the chain to the next reward.
        Helper.CheckRewardItemCallOHero(tagGetList, new ObtainHero.Callback(PlayNextAnim), false);
    }

    private void HandleOnTouchBuyEvent(int obj, TalsaRiaSingalCombePanelScript comboscript)
    {
        var send = new JsonData();
        send["uid"] = GameMgr.GamePlayer.UID;
        send["id"] = obj;
        // type carries the current shop kind from GameMgr.
        send["type"] = (int)GameMgr.GameShop;
        Message.SendAsyn("buyitems", send, (jsd) =>
        {
            var ret = (int)jsd["error"];
            if (ret == 0)
            {
				Debug.Log( "buyitems 接口 成功" );
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                GameMgr.GamePlayer.UpdatePlayerBags(jsd);
                // Both the JSON entry and _goodinfor drop by one, so the next ShopBuy and
                // IsBuyGood see the new count.
                singleJsonInfo["times"] = (int)singleJsonInfo["times"] - 1;
                _goodinfor.times--;
                IsBuyGood();

                tagList = DataMgr.GetRewardDataFromJsonGetVersion(jsd, false);
                playIdx = 0;
                // Starts showing the rewards from index 0.
                PlaySingleAnim();

                //购买统计
                if (_goodinfor.type == 2)
                {
                    // Price type 2 is logged as crystal spending and type 1 as money; other types
                    // are not logged.
                    StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.Shopping, _goodinfor.costnum, _goodinfor.name);
                }
                else if (_goodinfor.type == 1)
                {
                    StatisticsScript.UseMoney(_goodinfor.costnum, StatisticsScript.UseMoneyType.Shopping, _goodinfor.name);
                }
                //购买统计
                comboscript.CloseWindows();

            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(ret));
            }
        });
    }
}
