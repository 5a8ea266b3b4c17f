/*
 * Displays one item cell with an icon, quality frame, count and egg or fragment markers, exposed
 * to SLua except where marked DoNotToLua. InitData reads icon and count from the player's own egg,
 * soul and prop collections by id. InitDropData instead shows the id and count the caller passes,
 * for drops. Both paths send id 22000 to a special sprite and return early, and otherwise hook
 * OnTouchItem to a UIButton on the cell. Events report touch, press, release, and press with a
 * quality number read back from the quality sprite's name. The loadbagquality flag chooses which
 * quality lookup is used.
 */
using System;
using Logic;
using UnityEngine;
using SLua;
using LitJson;

[CustomLuaClass]
public class UiSingleEuip : MonoBehaviour {

	public UISprite randEggSprite; //id 22000
	public UISprite m_iconSprite;
	public UISprite m_qualitySprite;
	public UILabel m_num;
	public UISprite m_eggkua;
	public UISprite m_suipian;
	protected int itemId;
	/// <summary>
	/// Stays DataMgr.invalidValue unless a guid is passed to Create or InitData.
	/// </summary>
	protected int _guid = DataMgr.invalidValue;
	public  int guid { get { return _guid; } }

	public delegate void OnTouchItemDelegate(UiSingleEuip icon, int itemId);
	
	public event OnTouchItemDelegate OnTouchItemEvent;
	/// <summary>
	/// Raised on press with the quality number parsed from the quality sprite name.
	/// </summary>
	public event Action<UiSingleEuip,int,int> OnPressEventSetQ;
	public event OnTouchItemDelegate OnPressEvent;
	public event OnTouchItemDelegate OnReslaseEvent;

    /// <summary>
    /// 显示tag物体自带UIbutton component
    /// </summary>
    /// <returns>The create.</returns>
    /// <param name="tag">Tag.</param>
    /// <param name="id">Identifier.</param>
	[DoNotToLua]
	public static  UiSingleEuip Create(GameObject tag,int id,int guid,int num,bool showNum)
	{
		// This overload leaves loadbagquality untouched, so the cell uses its default of true
		// unless it was changed earlier.
		UiSingleEuip script = TalsaRiaMgr.LoadControl<UiSingleEuip > (tag,"UIs/EquipList/Prefabs/singleEquip");
		script._guid = guid;
		script.InitDropData (id, num, showNum);
		return script;
	}
	/// <summary>
    /// 模拟掉落
    /// </summary>
    /// <param name="tag"></param>
    /// <param name="id"></param>
    /// <returns></returns>
	[DoNotToLua]
	public static UiSingleEuip Create(GameObject tag, int id, int num, bool showNum, bool AddButScale, bool loadbagquality)
	{
		var script = TalsaRiaMgr.LoadControl<UiSingleEuip>(tag, "UIs/EquipList/Prefabs/singleEquip");
		// The four-argument InitDropData sets loadbagquality before drawing, so the chosen quality
		// lookup applies to this first draw.
		script.InitDropData(id, num, showNum, loadbagquality);
		script.gameObject.AddComponent<UIButtonScale> ();
		script.loadbagquality = loadbagquality;
		return script;
	}
	/// <summary>
	/// Creates the droprescource size.
	/// </summary>
	/// <param name="tag">Tag.</param>
	/// <param name="id">Identifier.</param>
	/// <param name="num">Number.</param>
	/// <param name="showNum">If set to <c>true</c> show number.</param>
	[DoNotToLua]
	public static UiSingleEuip Create(GameObject tag,int id,int num,bool showNum = true)
	{
		UiSingleEuip script = TalsaRiaMgr.LoadControl<UiSingleEuip > (tag,"UIs/EquipList/Prefabs/singleEquip");
		script.InitDropData(id, num, showNum);
		return script;
	}
	/// <summary>
	/// randEggSprite is optional; it is shown only by CheckShowRandEgg.
	/// </summary>
	void Awake ()
	{
		if (randEggSprite != null) {
			randEggSprite.gameObject.SetActive (false);
		}
	}
	public void InitData(int id ,int guid )
	{
		_guid = guid;
		InitData (id);
	}

	/// <summary>
	/// For id 22000, this replaces the icon with randEggSprite and hides the count and markers,
	/// returning true. Callers then return at once, so no type switch runs and no button is hooked.
	/// The quality frame still follows loadbagquality.
	/// </summary>
	bool CheckShowRandEgg(int id)
	{
		//22000
		if (id == 22000) {
			m_eggkua.gameObject.SetActive (false);
			m_suipian.gameObject.SetActive (false);
			if (randEggSprite != null) {
				randEggSprite.gameObject.SetActive (true);
			} else {
				Debug.LogError ("No Config randEggSprite");
			}
			m_iconSprite.gameObject.SetActive (false);
			if (loadbagquality) {
				m_qualitySprite.spriteName = DataMgr.GetQuality (id);
			} else {
				m_qualitySprite.spriteName = DataMgr.GetQualityByData (id);
			}
			m_num.gameObject.SetActive (false);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Each case reads the player's collection by id, so the id must be present there. Only
	/// Material checks first; if it is absent, Material falls back to the soul table's "id" with a
	/// count of 1.
	/// </summary>
	public void InitData(int id)
	{
		itemId = id;
		if (m_eggkua != null) {
			m_eggkua.gameObject.SetActive (false);
		}
		if (m_suipian != null) {
			m_suipian.gameObject.SetActive (false);
		}
		if (CheckShowRandEgg (id)) {
			return;
		}
		switch (DataMgr.GetItemType(id))
		{
		case ItemType.Egg:
			if (m_eggkua != null) {
				m_eggkua.gameObject.SetActive (true);
			}
			ShowIcon (GameMgr.GamePlayer.EggDic [id].id, GameMgr.GamePlayer.EggDic [id].number);
			break;
        case ItemType.SuiPian:
            if (m_suipian != null)
            {
                m_suipian.gameObject.SetActive(true);
            }            
			ShowIcon (GameMgr.GamePlayer.Bag_souls [id].ID, GameMgr.GamePlayer.Bag_souls [id].NUM);
            break;
        case ItemType.Material:
			if (GameMgr.GamePlayer.Bag_props.ContainsKey (id)) {
				ShowIcon (GameMgr.GamePlayer.Bag_props [id].ID, GameMgr.GamePlayer.Bag_props [id].NUM);
			} else {
				ShowIcon ((int)DataMgr.GetSoul (id) ["id"], 1);
			}
            break;
        // These show the id itself with a count of 1, which SetShowNum hides.
        case ItemType.JieZhi:
        case ItemType.HuiZhang:
            ShowIcon(id, 1);
            break;
        case ItemType.Equip:
        case ItemType.Item:
		        ShowIcon (GameMgr.GamePlayer.Bag_props [id].ID, GameMgr.GamePlayer.Bag_props [id].NUM);
			break;
        case ItemType.Hero:
		    ShowIcon(DataMgr.heroDatas[id].ID, 1);
			break;
        case ItemType.Pet:
            ShowIcon(DataMgr.heroDatas[id].ID, 1);
            break;
        default:
		break;}

		var button = GetComponent<UIButton>();
		if (button != null)
		{
			EventDelegate.Add(button.onClick,OnTouchItem);
		}
	}
    /// <summary>
    /// 掉落展示用
    /// </summary>
    /// <param name="id"></param>
	public void InitDropData(int id)
	{
		// Drop display with count 0 and the count label hidden.
		InitDropData (id, 0,false);
	}
	/// <summary>
	/// Sets the sprite balck color.
	/// </summary>
	public void SetSpriteBalckColor()
	{
		// Each sprite is null-checked, so a cell without a marker is skipped; SetSpriteWhiteColor
		// reverses this by setting white.
		if (m_iconSprite != null) {
			m_iconSprite.color = Color.black;
		}
		if (m_qualitySprite != null) {
			m_qualitySprite.color = Color.black;
		}
		if (m_eggkua != null) {
			m_eggkua.color = Color.black;
		}
		if (m_suipian != null) {
			m_suipian.color = Color.black;
		}
	}
	/// <summary>
	/// Sets the color of the sprite white.
	/// </summary>
	public void SetSpriteWhiteColor()
	{
		if (m_iconSprite != null) {
			m_iconSprite.color = Color.white;
		}
		if (m_qualitySprite != null) {
			m_qualitySprite.color = Color.white;
		}
		if (m_eggkua != null) {
			m_eggkua.color = Color.white;
		}
		if (m_suipian != null) {
			m_suipian.color = Color.white;
		}
	}
	/// <summary>
	/// Sets the quality sprite.
	/// </summary>
	/// <param name="q">The q value.</param>
	public void SetQ(int q)
	{
		// Uses the same q-based naming that OnPress later parses back.
		if (m_qualitySprite != null) {
			m_qualitySprite.spriteName = DataMgr.GetQualityIconNameByQ (q);
		}
	}
	/// <summary>
	/// equip
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="num">Number.</param>
	/// <param name="showNum">If set to <c>true</c> show number.</param>
    public void InitDropData(int id ,int num ,bool showNum, bool loadbagquality)
    {
		// The flag is set before drawing so ShowIcon and CheckShowRandEgg read the new value.
		this.loadbagquality = loadbagquality;
		InitDropData (id, num, showNum);
    }

    private void OnPress(bool pressed)
    {
        // Pressing raises OnPressEvent and then OnPressEventSetQ; releasing raises OnReslaseEvent.
        if (pressed)
        {
            if (OnPressEvent != null)
            {
                OnPressEvent(this, itemId);
            }
            if (OnPressEventSetQ != null)
            {
                // The sprite name needs an integer after its first '_'. For example, "frame_4"
                // gives 4; a name with no '_' or no number there throws.
                var str = m_qualitySprite.spriteName;
                var idList = str.Split('_');
                int q = int.Parse(idList[1]);
                OnPressEventSetQ(this, itemId,q);
            }
        }
        else
        {
            if (OnReslaseEvent != null)
            {
                OnReslaseEvent(this, itemId);
            }
        }
    }

    public void InitDropData(int id , int num ,bool showNum) 
	{
        // Visibility starts from showNum; SetShowNum can still hide the label for counts of 1 or
        // less.
        m_num.gameObject.SetActive(showNum);
        itemId = id;
		if (m_eggkua != null) {
			m_eggkua.gameObject.SetActive (false);
		}
		if (m_suipian != null) {
			m_suipian.gameObject.SetActive (false);
		}
		if (CheckShowRandEgg (id)) {
			return;
		}
        switch (DataMgr.GetItemType(id))
        {
            case ItemType.Egg:
				// The egg and fragment markers are used here without a null check, so the prefab
				// must supply them for those ids.
				m_eggkua.gameObject.SetActive (true);
                ShowIcon(id, num);
				break;
			case ItemType.SuiPian:
				m_suipian.gameObject.SetActive (true);
				ShowIcon(id, num);
				break;
            case ItemType.JieZhi:
            case ItemType.HuiZhang:
                ShowIcon(id, num);
                break;
            // These show the passed id and count, so the label is visible only when showNum is
            // true and num is above 1.
            case ItemType.Equip:
            case ItemType.Material:
            case ItemType.Coin:
            case ItemType.Crystal:
            case ItemType.HeroExp:
				ShowIcon (id, num);
                break; 
            case ItemType.Dkp:
	                // Dkp uses a fixed sprite from the main atlas and the quality frame of id
	                // -1009.
	                m_iconSprite.atlas = TalsaRiaMgr.MainAltas;
	                m_iconSprite.spriteName =  "dkp";
                     if (showNum)
                    {
                        SetShowNum(num);
                    }
                    else
                    {
                        m_num.gameObject.SetActive(false);
                    }
                    m_qualitySprite.spriteName = DataMgr.GetQuality(-1009);
                break;           
            case ItemType.Hero:
                // Hero and pet ids show their hero data ID with a count of 1, so num is ignored
                // and the label hidden.
                ShowIcon(DataMgr.heroDatas[id].ID, 1);               
                break;
            case ItemType.Pet:
                ShowIcon(DataMgr.heroDatas[id].ID, 1);
                break;
            case ItemType.Item:
                // An icon is looked up by const-type name first; if that gives an empty sprite
                // name, it falls back to the icon by id.
                IconData tmpLabel = Helper.GetIconSprite(Helper.GetConstTypeToIconName(id));

                m_iconSprite.atlas = tmpLabel.atlas;
                m_iconSprite.spriteName = tmpLabel.name;
                
                if (string.IsNullOrEmpty(m_iconSprite.spriteName))
                {
                    IconData tmpIconData = Helper.GetIconSprite(id);
                    m_iconSprite.atlas = tmpIconData.atlas;
                    m_iconSprite.spriteName = tmpIconData.name;
                }
                if (showNum)
                {
                    SetShowNum(num);
                }
                else
                {
                    m_num.gameObject.SetActive(false);
                }
                //icon背景
                m_qualitySprite.spriteName = DataMgr.GetQuality(id);
                break;
            default:
                // Only the sprite name changes here, so the atlas from the prefab or an earlier
                // draw remains; quality uses id 0, and the id is logged.
                m_iconSprite.spriteName = DataMgr.GetIcon(id);
                if (showNum)
                {
                    SetShowNum(num);
                }
                else
                {
                    m_num.gameObject.SetActive(false);
                }                
                    //icon背景
                    m_qualitySprite.spriteName = DataMgr.GetQuality(0);
                UnityEngine.Debug.Log("No Find Icon Id" + id);
                break;
        }
               
            var button = GetComponent<UIButton>();
            if (button != null)
            {
                EventDelegate.Add(button.onClick,OnTouchItem);
            }
    }
    public void OnTouchItem()
    {

        if (OnTouchItemEvent != null)
        {

            // Inside a UiEquip, the selection mask is created on this cell if none exists, or
            // otherwise moved under it. This happens only when a touch subscriber exists.
            UiEquip _comUiEquip = gameObject.GetComponentInParent<UiEquip>();
            if (_comUiEquip != null)
            {
                if (_comUiEquip.m_selectMask == null)
                {
                    TalsaRiaSelectedScript.Create(this.gameObject);
                }
                else
                {
                    _comUiEquip.m_selectMask.transform.parent = this.gameObject.transform;
                }
            }
            OnTouchItemEvent(this, itemId);
        }       
    }
    ///设置显示的数量
    private void SetShowNum(int num)
    {
        // The text is always written so Num can read it; counts of 1 or less hide the label, but
        // this never shows it again.
        m_num.text = num.ToString();
        if (num <= 1)
        {
            m_num.gameObject.SetActive(false);
        }
    }

    private void ShowIcon(int m_id, int num)
    {
        // The icon's atlas and sprite come from the item's icon name; the quality comes from
        // GetQuality when loadbagquality is true, else GetQualityByData.
        IconData tmpLabel = Helper.GetIconSprite(DataMgr.GetIcon(m_id));
        m_iconSprite.atlas = tmpLabel.atlas;
        m_iconSprite.spriteName = tmpLabel.name;
		if (loadbagquality) {
			m_qualitySprite.spriteName = DataMgr.GetQuality(m_id);
		} else {
			m_qualitySprite.spriteName = DataMgr.GetQualityByData (m_id);
		}
		SetShowNum(num);
    }

    public int Num
    {
        get
        {
            // Parses the label, so it must hold an integer, such as the text SetShowNum writes.
            return int.Parse(m_num.text);
        }
    }

    public int ItemId
    {
        get
        {
            return itemId;
        }
    }
	
	/// <summary>
	/// True selects DataMgr.GetQuality for quality frames; false selects GetQualityByData.
	/// </summary>
	bool loadbagquality = true;

	[DoNotToLua]
	    public void CloneMoveIcon(UiSingleEuip Obj)
    {

		// The icon and quality fields are pointed at Obj's sprite objects, not copied, and only if
		// this cell has its own. The count is hidden, and Obj's markers are taken only while
		// active there; otherwise this cell's own are hidden.
		if(m_iconSprite != null){
			m_iconSprite = Obj.m_iconSprite;
		}
		if(m_qualitySprite != null){
			m_qualitySprite = Obj.m_qualitySprite;
		}
		m_num.gameObject.SetActive(false);
		
        if (Obj.m_eggkua != null && Obj.m_eggkua.gameObject.activeSelf)
        {
			m_eggkua = Obj.m_eggkua;
		} else if (m_eggkua != null) {
			m_eggkua.gameObject.SetActive (false);
		}
        if (Obj.m_suipian != null && Obj.m_suipian.gameObject.activeSelf)
        {
			m_suipian = Obj.m_suipian;
		} else if (m_suipian != null) {
			m_suipian.gameObject.SetActive (false);
		}
    }
}
