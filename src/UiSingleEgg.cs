/*
 * One egg in the selection list, showing its icon, quality frame and count. Clicking it moves the
 * window's single shared selection mask onto this egg and reports its id to the window.
 */
using UnityEngine;

public class UiSingleEgg : MonoBehaviour {
	
	public UISprite m_icon;
	public UISprite m_quality;
	public UILabel  m_num;

    private UiSelectEggWindow  m_ueScript;
    private GameObject         m_selectMask;

    private int m_id = -1;

	public void Init(UiSelectEggWindow ue, int id, int num, int qua, GameObject mask)
	{
        m_id = id;
        m_ueScript = ue;

		SetIcon(id);
		SetQuality(qua);
		SetNumber(num);
        m_selectMask = mask;
	}

	public void SetIcon(int id)
	{
		m_icon.spriteName = DataMgr.GetIcon(id);
	}
	
	public void SetQuality(int qua)
	{
        // Quality 3, for example, selects the sprite "quality_3".
        m_quality.spriteName = string.Format("quality_{0}", qua);
	}
	
	public void SetNumber(int num)
	{
		m_num.text = num.ToString();
	}

    public void OnClick()
    {
        m_selectMask.SetActive(true);
        Transform tansform = m_selectMask.transform;
        tansform.parent = gameObject.transform;
        tansform.localPosition = Vector3.zero;
        m_ueScript.ClickEgg(m_id);
    }
}
