/*
 * Shows a buff icon during battle and, while it is pressed, a tooltip for it. The icon sprite is
 * named after buffId, and a press fills the tip panel for either the player's side or the enemy's
 * side.
 */
using UnityEngine;
using LitJson;

public class ZhanChangBuff : MonoBehaviour
{

    public UISprite icon;

    [HideInInspector]
    public UiInGame ingame;
    [HideInInspector]
    public int buffId = 100103;
    [HideInInspector]
    public int buffLv = 1;
    [HideInInspector]
    public bool isMyBuff = true;

    // Use this for initialization
    void Start()
    {
        icon.spriteName = buffId.ToString();
    }

    /// <summary>
    /// Both tips are hidden on every press change, so releasing leaves them closed. The skill is
    /// always looked up at level 1, and buffLv only scales the numbers.
    /// </summary>
    void OnPress(bool pressed)
    {
        ingame.skillTip.SetActive(false);
        ingame.skillTip2.SetActive(false);
        if (pressed)
        {
            SkillData skill = DataMgr.GetSkill(buffId, 1);
            if (skill != null)
            {
                try
                {
                    string desc = skill.Desc;
                    // The skill description is a JSON array: element 0 holds [base, perLevel]
                    // number pairs and element 1 a format string.
                    JsonData[] datas = JsonMapper.ToObject<JsonData[]>(desc);
                    JsonData temp = JsonMapper.ToObject(datas[0].ToString());
                    string str = (string)datas[1];
                    object[] objs = new object[temp.Count];
                    for (int i = 0; i < temp.Count; i++)
                    {
                        // Each placeholder gets base + perLevel × buffLv, e.g. [10, 2] at level 3
                        // gives 16. Both numbers have to be stored as doubles, or the cast throws
                        // and the catch logs the id.
                        objs[i] = (float)(double)temp[i][0] + (float)(double)temp[i][1] * buffLv;
                    }

                    if (isMyBuff)
                    {
                        ingame.skillTip.SetActive(pressed);
                        ingame.skillTipLabel.text = skill.Name + "\n\n" + string.Format(str, objs);
                    }
                    else
                    {
                        ingame.skillTip2.SetActive(pressed);
                        ingame.skillTipLabel2.text = skill.Name + "\n\n" + string.Format(str, objs);
                    }
                }
                catch (System.Exception e)
                {
                    Log.e("skill desc error id=" + buffId);
                }

            }
        }
    }

}
