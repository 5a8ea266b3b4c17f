/*
 * Fills one popularity-level row: the index itself becomes the sprite name, and both labels read
 * the same DataMgr.GetPopularitylv(index) entry, using its name and pvppopularity fields.
 */
using UnityEngine;

public class NfUijxiconsingalscript : MonoBehaviour
{
	//图标
	public UISprite iconsprite;
	//等级
	public UILabel lvlabel;
	//人气累计
	public UILabel popularitylabel;
	//初始化

	void Start()
	{
	}
	public void initdata(int index)
	{
		iconsprite.spriteName = index.ToString();
		lvlabel.text = "lv" + index.ToString() + "." + DataMgr.GetPopularitylv(index)["name"].ToString();
		popularitylabel.text = DataMgr.GetPopularitylv(index)["pvppopularity"].ToString();
	}
}
