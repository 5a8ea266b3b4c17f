/*
 * A level-select button. A parent level screen creates it from a prefab chosen by difficulty and
 * fills it through SetId with its id, icon, lock state and star count. Clicks go through Select,
 * which highlights the icon and hands the id and the icon itself to the shared NfLevel. Awake
 * disables the selection sprite and the bobbing tween. The tween only starts for the level id that
 * GameMgr marks as the current destination. Diselect and CloseTweenPosition turn these states off
 * again from outside.
 */
using UnityEngine;
using System;
using LitJson;

public class NfLevelIcon : MonoBehaviour
{

    public UISprite selSprite;
    public UISprite iconSprite;
    public UIButton btn;
    public Transform starParent;
    public GameObject[] stars;
    public GameObject newObj;
    public TweenPosition tweenPosition;

    [System.NonSerialized]
    public NfLevel level;
    private int id;

    /// <summary>
    /// X offsets for the star row, indexed by star count minus one: 1 star puts the row at x=30, 2
    /// at 15 and 3 at 0, so fewer stars sit further right.
    /// </summary>
    static float[] starPos = { 30, 15, 0 };

    public static NfLevelIcon Create(GameObject parent, FightHarder hard)
    {
        if (hard == FightHarder.Simple)
        {
            return TalsaRiaMgr.LoadControl<NfLevelIcon>(parent, "UIs/Level/prefabs/LevelIcon");
        }
        else
        {
            return TalsaRiaMgr.LoadControl<NfLevelIcon>(parent, "UIs/Level/prefabs/HardLevelIcon");
        }
    }

    void Awake()
    {
        if (selSprite != null)
        {
            selSprite.enabled = false;
        }
        if (tweenPosition != null)
        {
            tweenPosition.enabled = false;
        }
    }

    public void SetId(int id, int icon, int newLevelId, bool enable, int star, FightHarder hardType)
    {
        this.id = id;
        if (iconSprite != null)
        {
            iconSprite.spriteName = icon.ToString();
        }
        if (id == GameMgr.GetGoLevelId(hardType) && GameMgr.goType != GameMgr.GoType.Null)
        {
            UIPlayMyTween();
        }
        EnableIcon(enable);
        if (enable)
        {
            SetStar(star);
        }
        LevelshowData lsd = DataMgr.GetLevelshowData(id);
        // The hint bubble appears only on simple difficulty, for levels that have show data and no
        // stars yet, and is placed 100 units above the icon.
        if (lsd != null && hardType == FightHarder.Simple&& star==0)
        {
            GameObject control = Helper.LoadPrefabs("UIs/Level/prefabs/LevelTiShi");
            GameObject autoObj = NGUITools.AddChild(this.gameObject, control);
            UILabel autolable = autoObj.GetComponentInChildren<UILabel>();
            autolable.text = lsd.info;
            autoObj.transform.localPosition = new Vector3(0, 100, 0);
        }
    }

    private void SetStar(int star)
    {
        // Turns on the first star entries, capped by the array length; this method never turns a
        // star off.
        for (int i = 0; i < star && i < stars.Length; i++)
        {
            stars[i].SetActive(true);
        }
        if (star > 0)
        {
            starParent.localPosition = new Vector3(starPos[star - 1], starParent.localPosition.y, 0);
        }

		if (null != newObj) 
		{
			newObj.SetActive (star == 0);
		}
    }

    private void EnableIcon(bool enable)
    {
        if (iconSprite != null)
        {
            iconSprite.color = enable ? Color.white : Color.black;
        }
        if (btn != null)
        {
            btn.isEnabled = enable;
            // Re-caching the default color and forcing an immediate update makes the button show
            // its new enabled or disabled tint at once.
            btn.CacheDefaultColor();
            btn.UpdateColor(true);
        }
    }

    public void Select()
    {
        if (selSprite != null)
        {
            selSprite.enabled = true;
        }
        level.SelLevel(id, this);
    }
    void UIPlayMyTween()
    {
        if (tweenPosition == null)
        {
            return;
        }
        JsonData jd = JsonMapper.ToObject(DataMgr.GetLevel(id).pos);
        // The level's pos field is a JSON array of two numbers; [200, 300] yields a tween from
        // (200, 310) to (200, 290).
        Vector3 pos = new Vector3((int)jd[0], (int)jd[1], 0);

        tweenPosition.from = new Vector3(pos.x, pos.y + 10, pos.z);
        tweenPosition.to = new Vector3(pos.x, pos.y - 10, pos.z);
        tweenPosition.PlayForward();

    }

    public void CloseTweenPosition()
    {
        if (tweenPosition != null)
        {
            tweenPosition.enabled = false;
        }
    }

    public void Diselect()
    {
        if (selSprite != null)
        {
            selSprite.enabled = false;
        }
    }

    void OnClick()
    {
        Select();
    }

}
