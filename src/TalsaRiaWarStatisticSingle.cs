/*
 * Fills one guild's column of the war statistics from its JSON section.
 */
using UnityEngine;

public class TalsaRiaWarStatisticSingle :MonoBehaviour 
{
	public UISprite gIcon;//icon
	public UILabel	gName;//名字
	public UILabel	totalScore;//总分
	public UILabel[] attactNum;//总攻击数
	public UILabel[] bestAttact;//最佳进攻
	public UILabel[] averageNum;//平均得分

	public void Init(LitJson.JsonData json)
	{
		// guildinfo is read as an array, with element 0 as the icon sprite name and element 1 as
		// the guild name.
		gIcon.spriteName = json["guildinfo"][0].ToString();
		gName.text = json["guildinfo"][1].ToString();
		totalScore.text = json["guildpvpscore"].ToString();
		// Each loop runs over the JSON array's length, so every label array needs at least that
		// many entries, and any extra labels keep their prefab text.
		for(int i = 0;i < json["allattacknum"].Count;i++)
		{
			attactNum[i].text = json["allattacknum"][i].ToString();
		}
		for(int i = 0;i < json["bestattack"].Count;i++)
		{
			bestAttact[i].text = json["bestattack"][i].ToString();
		}
		for(int i = 0;i < json["averagescore"].Count;i++)
		{
			averageNum[i].text = json["averagescore"][i].ToString();
		}
	}
}
