/*
 * Fills a column of floating labels with either given strings or numbers and later replays their
 * rise-and-fade animation. Both InitData overloads do nothing while the grandparent object is
 * active. ReNewData then uses the stored length to restack each still-active entry, restore full
 * opacity, restart its position and alpha tweens, and hide this object.
 */
using System.Collections.Generic;
using UnityEngine;


public class TalsaRiaFlashStrengthScript : MonoBehaviour
{
    public UILabel[] uilabels;
    public GameObject[] objects;
    /// <summary>
    /// Number of entries ReNewData walks; set by whichever InitData ran last.
    /// </summary>
    private int length;

    public void InitData(List<string> showStrings ,bool Add)
    {

        if (transform.parent.parent.gameObject.activeSelf)
        {
            return;
        }
        // Every label first gets a sign, then the strings overwrite labels from the start, so with
        // five labels and three strings, labels 3 and 4 keep just "+" or "-".
        if (Add)
        {
            for (int i = 0; i < uilabels.Length; i++)
            {
                uilabels[i].text = "+";
            }
        }
        else
        {
            for (int i = 0; i < uilabels.Length; i++)
            {
                uilabels[i].text = "-";
            }
        }
        // This overload sets length to all objects, whatever the string count.
        length = objects.Length;
        for (int i = 0; i < showStrings.Count; i++)
        {
            if (i >= uilabels.Length || uilabels[i] == null)
            {
                continue;
            }
            uilabels[i].text = showStrings[i];
        }

    }

    public void InitData(int[] num)
    {
        if (transform.parent.parent.gameObject.activeSelf)
        {
            return;
        }
        // With five labels and three numbers, labels 0 to 2 show the numbers and the loop below
        // hides indices 4 and 3; objects must be at least as long as uilabels.
        for (int i = 0; i < uilabels.Length && i < num.Length; i++)
        {
            uilabels[i].text = num[i].ToString();
        }
        length = num.Length;
        if (num.Length < uilabels.Length)
        {
            for (int i = uilabels.Length-1; i > num.Length-1; i--)
            {
                if (uilabels[i] != null)
                {
                    uilabels[i].gameObject.SetActive(false);
                }
                if (objects[i] != null)
                {
                    objects[i].SetActive(false);
                }
            }
        }
    }

    public void ReNewData()
    {      
        for (int i = 0; i < length; i++)
        {
            if (objects[i] == null || !objects[i].activeSelf)
            {
                continue;
            }
            // Entries sit 40 units apart downward: index 2 goes to y = -80.
            objects[i].GetComponent<Transform>().localPosition = new Vector3(0, 0 - 40 * i, 0);
            Color color = objects[i].GetComponent<UIWidget>().color;
            objects[i].GetComponent<UIWidget>().color=new Color(color.r,color.g,color.b,1f);

            // Each object needs UIWidget, TweenPosition and TweenAlpha components, or these calls
            // fail.
            objects[i].GetComponent<TweenPosition>().ResetToBeginning();
            objects[i].GetComponent<TweenAlpha>().ResetToBeginning();
            objects[i].GetComponent<TweenPosition>().enabled = true;
            objects[i].GetComponent<TweenAlpha>().enabled = true;
        }
        gameObject.SetActive(false);
    }
}
