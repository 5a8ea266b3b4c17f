/*
 * Displays one member's name and total score in a battle info row, plus an extra score when it is
 * nonzero.
 */
using UnityEngine;

//每行的数据显示
public class TalsaRiaAttackInfoCell : MonoBehaviour {
    public UILabel lblName;
    public UILabel lblSorce;//总积分
    public GameObject jianMieStrObj;

    public UILabel lblAddSorce;//歼灭的附加值

    private string memberName;
    private int sorce;
    private int addSorce;
    /// <summary>
    /// The values are stored before Start runs, and Start copies them into the labels.
    /// </summary>
    public static TalsaRiaAttackInfoCell Create(string Name,int sorce,int fujiaValue)
    {
        TalsaRiaAttackInfoCell ret = TalsaRiaMgr.CreateWindow<TalsaRiaAttackInfoCell>("UIs/gonghui/gongHuiBattle/SingleInfoUi/attackInfoCell");
        ret.memberName = Name;
        ret.addSorce = fujiaValue;
        ret.sorce = sorce;
        return ret;
    }
	// Use this for initialization
	void Start () {
        // A zero addSorce hides the marker object and leaves lblAddSorce unchanged.
        if (addSorce != 0)
            jianMieStrObj.SetActive(true);
        else
            jianMieStrObj.SetActive(false);
        lblName.text = memberName;
        lblSorce.text = sorce.ToString();
        if(addSorce != 0)
            lblAddSorce.text = addSorce.ToString();

	}
}
