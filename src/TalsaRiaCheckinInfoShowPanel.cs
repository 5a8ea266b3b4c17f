using UnityEngine;

/// <summary>
/// A rules text window (title and text from the strings table by kind); drap is the collider the
/// text is dragged by when it is long.
/// </summary>
public class TalsaRiaCheckinInfoShowPanel : MonoBehaviour
{
	public enum ShowType
	{
		qiangDan,	// egg raid rules
	}

	public UILabel title;
	public UILabel infoLbl;
	public UIButton closeBtn;
	public BoxCollider drap;

	ShowType type;

	public static TalsaRiaCheckinInfoShowPanel Create(ShowType type)
	{
		TalsaRiaCheckinInfoShowPanel panel = TalsaRiaMgr.CreateWindow<TalsaRiaCheckinInfoShowPanel>("UIs/Checkin/Prefabs/CheckinInfoShowPanel");
		panel.type = type;
		return panel;
	}

	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
		switch (type)
		{
			case ShowType.qiangDan:
				title.text = DataMgr.GetString(-2207);
				infoLbl.text = DataMgr.GetString(-2208);
				break;
		}
	}
}
