/*
 * Fills a hero attribute panel. UpdateAttri adds the shown skill and talent bonuses to the base
 * hp, defence and attack speed, and shows the hero's ATKSHOW value as attack. SetHero also sets
 * the description text and resizes both the description label and its backing sprite to fit that
 * text.
 */
using UnityEngine;

public class HeroAttriPanel: MonoBehaviour
{
	public UILabel hpLabel;
	public UILabel atkLabel;
	public UILabel asLabel;
	public UILabel defLabel;
	public UILabel descLabel;
	public UISprite descPanel;

	
	public void SetHero(Hero hero)
	{
		UpdateAttri(hero);
		
		descLabel.text = hero.GetHeroDesc();

		// The configured line count times 50 gives the label height. When that count is 0, the
		// height is estimated from the measured text size instead. For example, text 900 wide and
		// 30 high in a 300-wide label gives 900/300*30+20 = 110.
		int practiceLineNum = hero.Data.infoh * 50;
		int labelWidth = descLabel.width;
		if (practiceLineNum == 0)
		{
			Vector2 s = Helper.CalculateTextSize(descLabel); 
			practiceLineNum = (int)(s.x / labelWidth * s.y) + 20;
		}

		descLabel.SetDimensions(labelWidth, practiceLineNum);
		// The backing sprite is always 180 taller than the label, so it grows with the
		// description.
		descPanel.SetDimensions(descPanel.width, 180 + practiceLineNum);
	}

	public void UpdateAttri(Hero hero)
	{
		Hero.SkillAddition attr = hero.GetSkillShowAddition ();
		Hero.SkillAddition attr1 = hero.GetTalentSkillAddition();
		int tmpHp = hero.MaxHp + attr.hp + attr1.hp;
		int tmpAtk = hero.ATKSHOW;
		int tmpDef = hero.DEF + attr.def + attr1.def;
		int tmpAs = hero.AS + attr.AS + attr1.AS;

		hpLabel.text = System.Convert.ToString(tmpHp);
		atkLabel.text = System.Convert.ToString(tmpAtk);
		asLabel.text = System.Convert.ToString(tmpAs);
		defLabel.text = System.Convert.ToString(tmpDef);

	}
}
