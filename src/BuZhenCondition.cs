/*
 * Plain data holder pairing a level value with a count.
 */
using LitJson;
using UnityEngine;


public class BuZhenCondition
{
    public int lv;
    public int num;

}
