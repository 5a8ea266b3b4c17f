/*
 * Unity component holding two labels, a value label, a background sprite, an arrow object and a
 * display time; its static Create has an empty body.
 */
using UnityEngine;

public class BattleValueTipScript : MonoBehaviour
{
    public UILabel zhanliStr;
    public UILabel zhanliValue;
    public UILabel zhanliAddValue;
    public UISprite back;
    public GameObject arrows;
    public float showTime;

    public static void Create(int lastValue, int currentValue, int Interval)
    {
    }
}
