/*
 * Fills one mail reward row: index 0 shows "X n", other indices show n, or nothing when n ≤ 0, and
 * the icon sprite is named after the index.
 */
using UnityEngine;

public class TalsaRiaMailRewardInforScript : MonoBehaviour
{
	public UILabel uilabelnum;

	private string _text;

	public UISprite uispriteItemIcon;

	public void initrewardinfor(int num, int index)
	{
		if (index == 0)
		{
			_text = "X " + num;
		}
		else if (num > 0)
		{
			_text = num.ToString();
		}
		else
		{
			_text = null;
		}
		uilabelnum.text = _text;
		if (uispriteItemIcon != null)
		{
			uispriteItemIcon.spriteName = index.ToString();
		}
	}
}
