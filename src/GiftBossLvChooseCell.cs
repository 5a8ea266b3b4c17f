/*
 * One level option in the boss level chooser. Init stores its index and the level text, shown
 * through a localized format string. A tap reports the index to touchCallBack and then highlights
 * the cell.
 */
using UnityEngine;
using System;

public class GiftBossLvChooseCell : MonoBehaviour {

	public UISprite icon;
    public UISprite iconQ;
    public UILabel selectName;
    public UISprite hightIcon;
    public UIButton touch;
    private int index;

    /// <summary>
    /// Set by the panel, which clears all highlights and records the index.
    /// </summary>
    [HideInInspector]
    public Action<int> touchCallBack;

    private string showLvStr;
	
	public void Init(int index,string showLv)
    {
        this.index = index;
        showLvStr = showLv;
        InitString();
    }

    void InitString()
    {
        selectName.text = string.Format(DataMgr.GetString(5769), showLvStr);
    }

    public void CloseHighLight()
    {
        hightIcon.gameObject.SetActive(false);
    }

    public void HightLight()
    {
        hightIcon.gameObject.SetActive(true);
    }

	// Use this for initialization
	void Start () {
        hightIcon.gameObject.SetActive(false);
        EventDelegate.Add(touch.onClick, OnTouchSelf);
	}

    public void OnTouchSelf()
    {
        if (touchCallBack != null)
        {
            touchCallBack(index);
        }

        // The highlight is set a frame after the callback, which in the panel clears every cell's
        // highlight.
        Helper.NextFrameExecute(this, () =>
            {
                HightLight();
            });

    }
}
