/*
 * Pop-up whose close button destroys its own object, plus an enum of four hero attributes numbered
 * from 1.
 */
using UnityEngine;
using SLua;


public class TalsaRiaHeroAttributeInforScript : MonoBehaviour
{
    public UILabel _name;
    public UILabel _infor;
    public UISprite _sprite;
    public UIButton closeBtn;
    public enum HeroAttribute
    {
        /// <summary>
        /// Numbering starts at 1, so ice is 2, fire 3 and dark 4.
        /// </summary>
        light=1,//光明
        ice,//寒冰
        fire,//炎火
        dark,//黑暗
    }

    public static void Create(int type)
    {
    }

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, CloseEvent);
        Init();
    }

    private void Init()
    {        
    }

    private void CloseEvent()
    {
        Destroy(this.gameObject);
    }
}
