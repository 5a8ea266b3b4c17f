/*
 * Styles one skill entry once in Start. Below limitLv the entry is greyed and its name turns red;
 * otherwise the name shows lv. The next-marker appears only when the entry is locked and limitLv
 * is above 1.
 */
using UnityEngine;

public class UiSingleSkillJinJie : MonoBehaviour
{
    public UISprite kuan;
    public UISprite icon;
    public UILabel nameLabel;
    public UILabel infoLabel;
    public UISprite diSpr;
    public GameObject nextSpr;
    [HideInInspector]
    public int id;
    [HideInInspector]
    public int lv;
    [HideInInspector]
    public int limitLv;

    void Start()
    {
        if (lv < limitLv)
        {
            nameLabel.color = Color.red;
            infoLabel.color = new Color(0.7f, 0.7f, 0.7f);
            kuan.color = Color.black;
            icon.color = Color.black;
        }
        else
        {
            nameLabel.text = string.Format(DataMgr.GetString(-2029), lv);
        }

        if (lv < limitLv && limitLv > 1)
        {
            nextSpr.SetActive(true);
        }
        else
        {
            nextSpr.SetActive(false);
        }
    }
}
