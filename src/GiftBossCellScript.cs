/*
 * Drives one boss-choice cell. Refresh reads a JSON array [levelId, stars, battle flag] and fills
 * the stars, texts, icons and drop rewards from level data. RunRandAnim first shuffles random
 * hero-head sprites and quality frames, then calls Refresh with the real data. Start registers the
 * click, which reports the cell and its index to callBack, and builds the shared pool of sprite
 * names the animation draws from. Selection lives only in the highlight sprite's active flag.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using LitJson;

public class GiftBossCellScript : MonoBehaviour {
    
    public GameObject starMangerObj;
    public GameObject[] stars;
    public UILabel tagInfo;
    public UILabel tagName;
    public TalsaRiaChanChuIcon[] reward;
    public UIAtlas heroHeadAtlas;
    public UISprite tagIcon;
    public UISprite tagQ;
    public UISprite selHightLight;

    /// <summary>
    /// Set by the owner and called on click with this cell and its index.
    /// </summary>
    public Action<GiftBossCellScript, int> callBack = null;

    [HideInInspector]
    public int index;
    [HideInInspector]
    public int starsData;
    [HideInInspector]
    public int levelId;
    /// <summary>
    /// Last array passed to Refresh, handed back by GetSelectJson.
    /// </summary>
    private JsonData selfInfo;

    [HideInInspector]
    private Coroutine ChangeIconObj;

    void OnDestroy()
    {
        randNameList = null;
    }

    void OnDisable()
    {
        // Unity stops running coroutines when the object is deactivated.
        ChangeIconObj = null;
    }

    private bool isBattle;

    /// <summary>
    /// Shared by all cells and rebuilt by each cell's Start; any cell's OnDestroy clears it for
    /// every cell, and ChangeIcon reads it, so a Start must have run since.
    /// </summary>
    private static List<string> randNameList = null;

    public void RunRandAnim(float delayTimeReq, JsonData showInfo, float changeIconInterval)
    {

        // Only one animation runs per cell; calls made while one is running are ignored.
        if (ChangeIconObj != null)
        {
            return;
        }

        ChangeIconObj = StartCoroutine(ChangeIcon(delayTimeReq, showInfo, changeIconInterval));
    }

    IEnumerator ChangeIcon(float time, JsonData showInfo, float changeIconInterval)
    {
        DateTime beginTime = System.DateTime.Now;

        while (true)
        {
            TimeSpan spTime = System.DateTime.Now - beginTime;
            // Example: time 1.5 with interval 0.1 swaps icons about every 0.1 s until 1500 ms of
            // wall-clock time have passed, then shows the real data.
            if (spTime.TotalMilliseconds > time * 1000)
            {
                Refresh(showInfo);
                break;
            }

            // The upper bound Count - 1 keeps the random index inside the list.
            var rnum = NGUITools.RandomRange(0, randNameList.Count - 1);
            tagIcon.spriteName = randNameList[rnum];
            var rnumQ = NGUITools.RandomRange(0, 9);
            tagQ.spriteName = DataMgr.GetQualityIconNameByQ(rnumQ);

            yield return new WaitForSeconds(changeIconInterval);
        }
        // Cleared so a later RunRandAnim can start again.
        ChangeIconObj = null;
    }

    public void Refresh(JsonData info)
    {
        selfInfo = info;
        // info[1] is the star count, so starsData 2 shows stars 0 and 1 and hides the rest.
        starsData = (int)info[1];
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(i<starsData);
        }
        levelId = (int)info[0];
        // info[2] above zero marks the boss as already fought, and its icon is then tinted black.
        isBattle = ((int)info[2])>0;
        SelectbosslevelData selectbosslevel = DataMgr.GetSelectbosslevelDataByLevelId(levelId);
        if (selectbosslevel != null)
        {
            tagInfo.text = selectbosslevel.info;
            tagName.text = selectbosslevel.bossname;
            tagIcon.spriteName = selectbosslevel.icon.ToString();
            tagQ.spriteName = DataMgr.GetQualityIconNameByQ(selectbosslevel.Q);

            if (isBattle)
            {
                tagIcon.color = Color.black;
            }
            else
            {
                tagIcon.color = Color.white;
            }

            var lvd = DataMgr.GetLevel(selectbosslevel.Levelid);
            if (lvd != null)
            {
                // dropshow is a JSON array of item ids, each shown in the reward icon at the same
                // position, so it is expected to hold no more entries than reward.
                JsonData drops = LitJson.JsonMapper.ToObject(lvd.dropshow);
                for (int i = 0; i < drops.Count; i++)
                {
                    reward[i].RefreshIcon((int)drops[i]);
                    reward[i].SetTipType(Tip.TipType.BossFight);
                }
            }

        }
        // Every refresh clears the highlight.
        SetNoSelect();
    }

	void Start () 
    {
        var but = GetComponent<UIButton>();
        if (but != null)
        {
            EventDelegate.Add(but.onClick, CallBackFunc);
        }

        // Only sprite names that parse as integers of 999 or more enter the pool, so "1005" is
        // kept while "12" and "frame" are not.
        randNameList = new List<string>();
        var match = heroHeadAtlas.GetListOfSprites();
        foreach (var item in match)
        {
            int num = -1;
            if (int.TryParse(item, out num))
            {
                if (num >= 999)
                {
                    randNameList.Add(item);
                }
            }
        }
	}

    private void SetSelect(bool state)
    {
        if (selHightLight != null)
        {
            selHightLight.gameObject.SetActive(state);
        }
        
    }

    public void SetNoSelect()
    {
        SetSelect(false);
    }

    public void Select()
    {
        SetSelect(true);
    }

    public bool IsSelect()
    {
        // Selection is read from the highlight object's active flag.
        return selHightLight.gameObject.activeSelf;
    }

    private void CallBackFunc()
    {
        if (callBack != null)
        {
            callBack(this,index);
        }
    }

    public JsonData GetSelectJson()
    {
        return selfInfo;
    }

    public void SetIndex(int index)
    {
        this.index = index;
    }

    public bool IsBattle()
    {
        return isBattle;
    }
}
