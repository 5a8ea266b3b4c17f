/*
 * Drives the battlefield map window. Each touch button reports its index through
 * OnTouchMapBtnEvent, one highlight image marks the current level, and the number labels of won
 * levels turn red. Reset reads GameMgr.zhanChang and starts a scale tween on the labels of the
 * levels that can be played next, following the same branches at levels 1, 4 and 7 as the level
 * data. Arrays are indexed from 0 while level ids start at 1, so level n uses element n-1.
 */
using UnityEngine;

public class ZhanChangMapScript : MonoBehaviour
{

    public delegate void OnTouchMapBtnDelegate(int index);

    public event OnTouchMapBtnDelegate OnTouchMapBtnEvent;

    public GameObject[] hightImage;

    public UILabel[] numLabel;


    public UIButton[] touchBtn;


    public static ZhanChangMapScript Create()
    {
        ZhanChangMapScript script = TalsaRiaMgr.CreateWindow<ZhanChangMapScript>("UIs/ZhanChang/Prefabs/ZhanChangMap");

        return script;
    }

    /// <summary>
    /// index is 0-based, so OpenAnimation(num) targets level num+1 and OpenAnimation(num+2) targets
    /// level num+3.
    /// </summary>
    void OpenAnimation(int index)
    {
        if (index > numLabel.Length || index < 0)
        {
            return;
        }
        // Each label needs a TweenScale component, and enabling it runs the scale tween.
        numLabel[index].GetComponent<TweenScale>().enabled=true;
    }

    void CloseAllAnimation()
    {

        // Stops every label's tween; Reset calls it before any OpenAnimation so that only the
        // chosen levels animate.
        foreach (UILabel label in numLabel)
        {
            label.GetComponent<TweenScale>().enabled=false;
        }
    }

    public void Reset()
    {
        foreach (GameObject g in hightImage)
        {
            g.gameObject.SetActive(false);
        }

       


        for (int i = 0; i < numLabel.Length; ++i)
        {
            numLabel[i].color = Color.white;
        }

        // The highest won level, or 1 when none is won.
        int num = GameMgr.zhanChang.GetLastWinGuanKa();



        // Only labels up to num are recoloured, and levels missing from infoList, such as a
        // skipped branch, stay white.
        for (int i = 0; i < num; ++i)
        {
            if (!GameMgr.zhanChang.infoList.ContainsKey(i + 1))
            {
                numLabel[i].color = Color.white;
                continue;
            }

            ZhanChang.ZhanChangGuanKaInfo info = GameMgr.zhanChang.infoList[i + 1];

            if (info.isWin)
            {

                numLabel[i].color = Color.red;
            }
        }

        // Highlights that level's image, e.g. num 4 lights hightImage[3].
        hightImage[num - 1].gameObject.SetActive(true);

        CloseAllAnimation();

        // After a win at a branch level, levels num+1 and num+3 are candidates: with both or
        // neither listed both animate, and with only one listed only that one animates.
        if (num == 1)
        {
            if (GameMgr.zhanChang.infoList[num].isWin)
            {
                //三个都没有，全部打开
                if ((GameMgr.zhanChang.infoList.ContainsKey(num + 1) && GameMgr.zhanChang.infoList.ContainsKey(num + 3)) ||
                    !GameMgr.zhanChang.infoList.ContainsKey(num + 1) && !GameMgr.zhanChang.infoList.ContainsKey(num + 3))
                {
                    OpenAnimation(num);
                    OpenAnimation(num + 2);
                }
                else if (GameMgr.zhanChang.infoList.ContainsKey(num + 3))
                {
                    OpenAnimation(num + 2);
                }
                else
                {
                    OpenAnimation(num);
                }
            }
            else
            {
                // Not won yet, so level num itself animates.
                OpenAnimation(num - 1);
            }          
        }
        else if (num == 4)
        {
            if (GameMgr.zhanChang.infoList[num].isWin)
            {
                //三个都没有，全部打开
                if ((GameMgr.zhanChang.infoList.ContainsKey(num + 1) && GameMgr.zhanChang.infoList.ContainsKey(num + 3)) ||
                    !GameMgr.zhanChang.infoList.ContainsKey(num + 1) && !GameMgr.zhanChang.infoList.ContainsKey(num + 3))
                {
                    OpenAnimation(num);
                    OpenAnimation(num + 2);
                }
                else if (GameMgr.zhanChang.infoList.ContainsKey(num + 3))
                {
                    OpenAnimation(num + 2);
                }
                else
                {
                    OpenAnimation(num);
                }
            }
            else
            {
                OpenAnimation(num - 1);
            }
        }
        else if (num == 7)
        {
            if (GameMgr.zhanChang.infoList[num].isWin)
            {
                //三个都没有，全部打开
                if ((GameMgr.zhanChang.infoList.ContainsKey(num + 1) && GameMgr.zhanChang.infoList.ContainsKey(num + 3)) ||
                    !GameMgr.zhanChang.infoList.ContainsKey(num + 1) && !GameMgr.zhanChang.infoList.ContainsKey(num + 3))
                {
                    OpenAnimation(num);
                    OpenAnimation(num + 2);
                }
                else if (GameMgr.zhanChang.infoList.ContainsKey(num + 3))
                {
                    OpenAnimation(num + 2);
                }
                else
                {
                    OpenAnimation(num);
                }
            }
            else
            {
                OpenAnimation(num - 1);
            }
        }
        else
        {
            if (GameMgr.zhanChang.infoList[num].isWin)
            {
                // Level 10 is the last, so nothing animates once it is won.
                if (num != 10)
                {
                    OpenAnimation(num);
                }
                else
                {
                    CloseAllAnimation();
                }
            }
            else if (num-1!=0)
            {
                OpenAnimation(num - 1);
            }
        }
    }

    /// <summary>
    /// index is a 1-based level, e.g. 3 lights hightImage[2], after every other image is switched
    /// off.
    /// </summary>
    public void SetOpenHightImage(int index)
    {
        foreach (GameObject g in hightImage)
        {
            g.gameObject.SetActive(false);
        }

        hightImage[index -1].gameObject.SetActive(true);
    }

    // Use this for initialization
    void Start()
    {
        Reset();

        // Each button gets its own EventDelegate that names OnTouchMap by string and binds the
        // button's array position as its parameter, so button k reports k.
        int index=0;
        foreach (UIButton btn in touchBtn)
        {
            EventDelegate e = new EventDelegate(this, "OnTouchMap");
            e.parameters[0] = new EventDelegate.Parameter(index++);
            btn.onClick.Add(e);
        }

    }

    /// <summary>
    /// The bound parameter is unboxed back to int; nothing happens when no listener is attached.
    /// </summary>
    void OnTouchMap(object index)
    {
        if (OnTouchMapBtnEvent!=null)
        {
            OnTouchMapBtnEvent((int)index);
        }
    }

}
