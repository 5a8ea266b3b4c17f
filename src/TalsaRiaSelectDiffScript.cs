using System.Collections.Generic;
using LitJson;
using MyUINoAlloc;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Shows a difficulty picker for one activity type, listing level ids counted up from 32001 with an
/// unlocked prefix chosen from the player's level, the drop rewards of the chosen level and a
/// remaining-attempts count. Start builds the grid, shows the rewards for the default difficulty
/// and highlights and centers it a frame later. Tapping an unlocked entry records its index,
/// reloads the reward row and moves the highlight; the enter button sends a "bombshow" request and
/// hands the chosen level id to a new activity child window. Re-enabling the window after Start
/// asks the server for a fresh attempt count.
/// </summary>
public class TalsaRiaSelectDiffScript : MonoBehaviour
{
    public enum SelectDiffType
    {
        gongzhanwuqiku,
    }


    [HideInInspector]
    public delegate void OnColseClick();
    [HideInInspector]
    public event OnColseClick OnColseClickEvent;

    public UILabel num;
    public UIButton enterBtn;
    public UIButton closeBtn;
    public UIGrid diffGrid;
    public UIScrollView diffScrollView;
    public UIScrollBar scrollViewbar;

    public UIGrid rewardGrid;

    public delegate void OnEnterBtnClick(int param);

    SelectDiffType type;
    /// <summary>
    /// Remaining attempts; CreateWuQiKu sets it before Start, and OnEnable may replace it with the
    /// server's value.
    /// </summary>
    int count = 0;

    private static Message.CallbackFail ami;

    /// <summary>
    /// Index into LevelIdList of the tapped difficulty, not a level id.
    /// </summary>
    private int selectDiff = DataMgr.invalidValue;
    private List<int> LevelIdList = new List<int>();


    public int GetSelectLevelId()
    {
        // Relies on LevelIdList filled by InitDiffSelect and on selectDiff being a valid index.
        return LevelIdList[selectDiff];
    }

    /// <summary>
    /// Cleared in Start; Unity calls OnEnable before Start, so the first enable skips the refresh.
    /// </summary>
    private bool isInit = true;

    public static TalsaRiaSelectDiffScript CreateWuQiKu(int count)
    {
        TalsaRiaSelectDiffScript script = Create(SelectDiffType.gongzhanwuqiku);
        script.count = count;
        return script;
    }

    public static TalsaRiaSelectDiffScript Create(SelectDiffType type)
    {
        TalsaRiaSelectDiffScript script = TalsaRiaMgr.CreateWindow<TalsaRiaSelectDiffScript>("UIs/SelectDiff/SelectDiffPanel");
        script.type = type;
        return script;
    }

    private void OnEnable()
    {
        if (!isInit)
        {
            JsonData jsonData = Helper.GetNewJsonWithPlayerId();
            jsonData["type"] = (int)TalsaRiaNewActivityScript.activityType;
            Message.Send("bombshow", jsonData, json =>
            {
                // The attempt count comes from the reply's "boompktimes" field.
                count = (int) json["boompktimes"];
                RefreshCount();
            }, error =>
            {
                Dialog.ShowBox(DataMgr.GetString(error));

            });
        }
    }

    void OnClickEnterBtn()
    {
        // With no attempts left, string 67 is shown and no request is sent.
        if (count == 0)
        {
            Dialog.ShowBox(DataMgr.GetString(67));
            return;
        }

        JsonData jsonData = Helper.GetNewJsonWithPlayerId();
        jsonData["type"] = (int) TalsaRiaNewActivityScript.activityType;

        Message.Send("bombshow", jsonData, json =>
        {
            int error = (int) json["error"];
            if (error == 0)
            {
                TalsaRiaActivityChildScript script = TalsaRiaActivityChildScript.CreateScript(json);
                // The child window gets the level id, looked up from the tapped index.
                script.LevelId = GetSelectLevelId(); 
                
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    void OnClickCloseBtn()
    {
        if (OnColseClickEvent != null)
            OnColseClickEvent();

        Destroy(gameObject);
    }

    void RefreshCount()
    {
        switch (type)
        {
            case SelectDiffType.gongzhanwuqiku:
                {
                    num.text = count.ToString();
                    if (count == 0)
                    {
                        // Zero attempts tints the enter button black; nothing here restores its
                        // color.
                        Helper.SetButtonBackGropuImageColor(enterBtn, Color.black);

                    }
                }
                break;
            default:
                break;
        }            
    }



    void Start()
    {
        isInit = false;
        EventDelegate.Add(enterBtn.onClick, OnClickEnterBtn);
        EventDelegate.Add(closeBtn.onClick, OnClickCloseBtn);
        GameMgr.SetAlreadyOpenUi(7);
        RefreshCount();

        // Must run before the reward lookup below, since it fills LevelIdList.
        InitDiffSelect();

        // The default index comes from the player level; with ids 32001 and up, an index of 1
        // shows rewards for 32002.
        int select = DataMgr.GetDiffSelectIndexByLv(GameMgr.GamePlayer.LV);
        RefreshRewardItemList(LevelIdList[select]);
        // Highlighting and centering happen on a later frame instead of inside Start.
        Helper.NextFrameExecute(this, () =>
        {
            CloseAllSelectDiffGridButThis(select);
        });
    }

    private void CloseAllSelectDiffGridButThis(int selIndex)
    {
        for (int i = 0; i < diffGrid.transform.childCount; i++)
        {
            // Only the entry at selIndex keeps its selection icon visible; all others are hidden.
            TalsaRiaChanChuIcon icon = diffGrid.GetChild(i).GetComponent<TalsaRiaChanChuIcon>();
            if (icon != null && icon.selectIcon != null)
            {
                icon.selectIcon.gameObject.SetActive((selIndex == i));
            }

            if (selIndex == i)
            {
                // Sends a click to that entry's UICenterOnClick so the scroll view centers on it.
                diffGrid.GetChild(i).GetComponentInChildren<UICenterOnClick>().SendMessage("OnClick");
            }

            
            
        }
    }

    void RefreshRewardItemList(int levelId)
    {
        LevelData level = DataMgr.GetLevel(levelId);
        if (level == null) return;
        JsonData dropItems = level.dropshow;
        // dropshow may hold its list as a JSON string, which is parsed into an array first.
        if (dropItems.IsString)
        {
            dropItems = JsonMapper.ToObject(dropItems.ToString());
        }
        if (rewardGrid.transform.childCount == 0)
        {
            for (int i = 0; i < dropItems.Count; i++)
            {
                int id = (int)dropItems[i];
                GameObject icon = TalsaRiaChanChuIcon.Create(id);
                rewardGrid.AddChild(icon.transform);
                icon.transform.localScale = Vector3.one;
            }
            rewardGrid.repositionNow = true;
            rewardGrid.Reposition();
        }
        else
        {
            // Existing reward icons are reused by position; an index with no child gets a new
            // icon.
            int index = 0;
    
            for (; index < dropItems.Count; index++)
            {
                int id = (int)dropItems[index];
                Transform child = rewardGrid.GetChild(index);
                if (child != null)
                {
                    child.GetComponent<TalsaRiaChanChuIcon>().RefreshIcon(id);
                }
                else
                {
                    GameObject icon = TalsaRiaChanChuIcon.Create(id);
                    rewardGrid.AddChild(icon.transform);
                    icon.transform.localScale = Vector3.one;
                }
            }
            //把多出来的销毁掉
            if (index < rewardGrid.transform.childCount)
            {
                // Surplus children are removed from the end, so with five icons and three drops,
                // indices 4 then 3 go; DestroyImmediate lowers childCount before Reposition.
                for (int i = rewardGrid.transform.childCount - 1; i >= index; i--)
                {
                    DestroyImmediate(rewardGrid.GetChild(i).gameObject);
                }
            }
            rewardGrid.repositionNow = true;
            rewardGrid.Reposition();
        }
    }


    void InitDiffSelect()
    {
        switch (type)
        {
            case SelectDiffType.gongzhanwuqiku:
                {
                    LevelIdList = new List<int>();

                    // Level ids for this type start at 32001 and are consecutive.
                    int startId = 32001;
                    int selectDiff = DataMgr.GetDiffSelectIndexByLv(GameMgr.GamePlayer.LV);

                    // Two more entries than the unlock index are shown: index 1 gives three ids,
                    // 32001 to 32003.
                    int showDiffNum = 2;
                    if (selectDiff != DataMgr.invalidValue)
                    {
                        showDiffNum += selectDiff;
                    }

                    int endId = startId + showDiffNum;
                    int j = 0;
                    // Ids with no level data are skipped and j only counts added ones, so
                    // LevelIdList position, grid child index and j stay equal.
                    for (int i = startId; i < endId; i++)
                    {
                        LevelData temp = DataMgr.GetLevel(i);

                        if (temp != null && j <= showDiffNum)
                        {
                            // Entries up to the unlock index get centering and a tap handler;
                            // later ones show as locked with any UICenterOnClick removed.
                            bool curSelect = j <= selectDiff;
                            GameObject tempObj = TalsaRiaChanChuIcon.Create(temp.icon, j, curSelect);
                            if (curSelect)
                            {
                                UICenterOnClick center = tempObj.GetComponent<TalsaRiaChanChuIcon>().touchBtn.gameObject.GetComponent<UICenterOnClick>();
                                if (center == null)
                                {
                                    tempObj.GetComponent<TalsaRiaChanChuIcon>().touchBtn.gameObject.AddComponent<UICenterOnClick>();
                                }
                            }
                            else
                            {
                                UICenterOnClick center = tempObj.GetComponent<TalsaRiaChanChuIcon>().touchBtn.gameObject.GetComponent<UICenterOnClick>();
                                if (center != null)
                                {
                                    Destroy(center);
                                }                                
                            }
                            
                            diffGrid.AddChild(tempObj.transform);
                            tempObj.transform.localScale = Vector3.one;

                            LevelIdList.Add(i);

                            TalsaRiaChanChuIcon script = tempObj.GetComponent<TalsaRiaChanChuIcon>();

                            if (j <= selectDiff)
                            {
                                // The handler treats its argument as an index into LevelIdList and
                                // ignores repeated taps on the current entry.
                                script.OnTouchBtnEvent += (id) =>
                                {
                                    if (this.selectDiff == id)
                                        return;

                                    this.selectDiff = id;

                                    RefreshRewardItemList(LevelIdList[this.selectDiff]);

                                    CloseAllSelectDiffGridButThis(this.selectDiff);
                                        
                                };
                            }
                            

                            j += 1;
                        }
                    }

                    // Three or fewer entries fit without scrolling, so the scroll view is
                    // disabled.
                    if (j <= 3) //不能滑动
                    {
                        diffScrollView.enabled = false;
                    }
                    else
                    {
                        diffScrollView.enabled = true;
                    }
                    
                    diffGrid.repositionNow = true;
                    diffGrid.Reposition();
                    diffScrollView.ResetPosition();
                }
                break;
            default:
                break;
        }
    }
}
