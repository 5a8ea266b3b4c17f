/*
 * Drives one icon cell in one of two modes chosen by the Create overload: a touchable difficulty
 * cell from the SelecImage prefab, or a display-only reward icon from RewardIcon. Create stores
 * the ids and the mode before Start runs. Start wires the click handler for touchable cells, draws
 * the cell through RefreshIcon and hides the selection frame. Touchable cells report their gridId
 * through OnTouchBtnEvent, and pressing any cell shows a tip that closes on release or destroy.
 */
using UnityEngine;

public class TalsaRiaChanChuIcon : MonoBehaviour {

    public UISprite icon;//客户端图片变量
    public UISprite quitly;//客户端品质变量
    public UISprite selectIcon;//客户端收到选择框变量
    public UILabel gridStr;//客户端格子名称
    public int gridId;// 客户端格子Id
    public UIButton touchBtn;//客户端格子点击按钮,如果选中成功需要选中了这个顶上的选中框
    private int iconId;//客户端图标Id
    private bool enableTouch;//可触摸

    public enum IconType
    { 
        EnabelTouch,//可触摸的
        NoTouch,//不可触摸的           点击会弹Tips
    }
    IconType type = IconType.NoTouch;
    static public GameObject Create(int iconId, int grid)//可触摸构造函数 图标ID,格子id
    {
        // The two-argument form always creates an enabled touchable cell.
        return Create(iconId, grid, true);
    }
    static public GameObject Create(int iconId, int grid,bool enable)//可触摸构造函数 图标ID,格子id
    {
        GameObject obj = TalsaRiaMgr.LoadControl("UIs/SelectDiff/SelecImage");//加载动态的预制图接
        TalsaRiaChanChuIcon form = obj.GetComponent<TalsaRiaChanChuIcon>();

        form.gridId = grid;//格子id
        form.iconId = iconId;//图标Id
        form.type = IconType.EnabelTouch;
        form.enableTouch = enable;
        obj.transform.localScale = new Vector3( 1,1 ,1 );
        // A disabled cell keeps type EnabelTouch, so Start still adds its click handler; only its
        // quality sprite is tinted.
        if (!form.enableTouch)
        {
            Helper.SetSprieImageColorBlack(form.quitly, false);
        }
        return obj;

    }

    static public GameObject Create(int iconId)//不可触摸构造函数  表示只是显示用
    {
        GameObject obj = TalsaRiaMgr.LoadControl("UIs/SelectDiff/RewardIcon");//加载动态的预制图接

        TalsaRiaChanChuIcon form = obj.GetComponent<TalsaRiaChanChuIcon>();

        form.iconId = iconId;//图标Id
        form.type = IconType.NoTouch;
        obj.transform.localScale = new Vector3(1, 1, 1);
        return obj;
    }

    public void RefreshIcon(int refIconId)//刷新icon 
    {
        if (type == IconType.NoTouch)//如果不是触摸的
        {
            Helper.GetIconSprite(refIconId, ref icon);//设置图片
            quitly.spriteName = DataMgr.GetQuality(refIconId);//设置按质
            iconId = refIconId;
        }
        else
        {
            // Touchable cells are drawn from gridId, not iconId. For example, gridId 0 gives
            // sprite nandu_1, and the label shows string -2194 formatted with that grid's
            // difficulty level.
            quitly.spriteName = string.Format("nandu_{0}", (gridId + 1));//设置名称
            if (!enableTouch)
            {
                Helper.SetSprieImageColorBlack(quitly, true);
            }
            gridStr.text = string.Format(DataMgr.GetString(-2194), DataMgr.GetDiffSelectLvByindex(gridId));//设置状态
        }
    }

    void Start()
    {
        if (type == IconType.EnabelTouch && touchBtn != null)//可点击的
        {
            // 增加回调函数
            EventDelegate.Add(touchBtn.onClick, OnTouchBtnEventFunc);//增加事件
        }

        RefreshIcon(iconId);//刷新客户端图标

        if (selectIcon != null)
        {
            selectIcon.gameObject.SetActive(false);
        }
    }

    Tip.TipType tipType;
    void OnPress(bool pressed)
    {
        if (pressed)
        {
            // tipType keeps the enum's default value unless SetTipType ran first.
            Tip.Create(iconId,tipType,gameObject);
        }
        else
        {
            Tip.Close();
        }
    }

    public void SetTipType(Tip.TipType tt)
    {
        tipType = tt;
    }

    public delegate void OnTouchBtn(int id);
    public event OnTouchBtn OnTouchBtnEvent;
    void OnTouchBtnEventFunc()//事件内切函数
    {
        // 成功后设置回调函数 显示右下角的      返回当前是几号图  
        if (OnTouchBtnEvent != null)
        {
            OnTouchBtnEvent(gridId);//回调几号被点击
        }
    }

    void OnDestroy()
    {
        Tip.Close();

    }
}
