/*
 * Lists a skill's tier entries in a grid. Start builds the level list from 1 followed by the
 * SkillUpLimit values. It adds each tier above lv plus the tier containing lv, then always adds
 * the last tier. id and lv must be set after Create and before Start. Each entry's text is
 * computed from the skill's JSON description at level lv.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System; 

public class UiSkillJinJie : MonoBehaviour
{
	public UIGrid gird;
	public GameObject prefabs;
	[HideInInspector]
	public int id;
	[HideInInspector]
	public int lv;
	public static UiSkillJinJie Create()
	{
		return TalsaRiaMgr.CreateWindow<UiSkillJinJie>("UIs/ShowRoles/Prefabs/SkillJinJie");
	}

	void Start()
	{
		var skilllvs = new System.Collections.Generic.List<int>();
		skilllvs.Add(1);
		SkillData skillData = null; 
		int skillLevel = 0;
		var dataItem = DataMgr.Config["SkillUpLimit"];
		for (int i = 0; i < dataItem.Count; i++)
		{
			skillLevel = (int)dataItem[i];
			skilllvs.Add(skillLevel);
		}

		// With limits [10,20,30] the list is [1,10,20,30]. For lv 15, i=0 adds nothing, i=1 adds
		// 10 (10 ≤ 15 < 20), i=2 adds 20, and the final step adds 30. The loop stops before the
		// last entry so it is added only once.
		for (int i = 0; i < skilllvs.Count - 1; i++)
		{
			skillLevel = skilllvs[i];
			if (lv < skillLevel)
			{
				skillData = DataMgr.GetSkill(id, skillLevel);
				if (skillData != null)
				{
					Add(skillData, skillLevel);
				}
			}
			else
			{
				if (i + 1 < skilllvs.Count)
				{
					var level = skilllvs[i + 1];
					if (skillLevel <= lv && lv < level)
					{
						skillData = DataMgr.GetSkill(id, skillLevel);
						if (skillData != null)
						{
							Add(skillData, skillLevel);
						}
					}
				}
				
			}
		}

		skillLevel = skilllvs[skilllvs.Count - 1];
		skillData = DataMgr.GetSkill(id, skillLevel);
		if (skillData != null)
		{
			Add(skillData, skillLevel);
		}
		gird.repositionNow = true;
	}

	private void Add(SkillData sd, int skillLv)
	{

		UiSingleSkillJinJie singleSkill = Helper.AddChild<UiSingleSkillJinJie>(gird.gameObject, prefabs);
		singleSkill.kuan.spriteName = string.Format("equipQ_{0}", sd.quality);
		// The icon sprite is named by the skill id rather than by sd.icon.
		singleSkill.icon.spriteName = id.ToString();
		singleSkill.limitLv = skillLv;
		singleSkill.lv = lv;
		singleSkill.nameLabel.text = DataMgr.GetString(5155, skillLv);

		try
		{
			var desc = sd.Desc;
			// Desc is a JSON array: the first element lists [base, perLevel] pairs and the second
			// is a format string. Each value is base plus perLevel times lv, so [5, 2] at lv 3
			// gives 11. A parse error is logged with the skill ID and leaves the entry without
			// info text.
			var jsonData = LitJson.JsonMapper.ToObject<LitJson.JsonData[]>(desc);
			var valueArray = LitJson.JsonMapper.ToObject(jsonData[0].ToString());
			var showFormat = (string)jsonData[1];
	
			var vs = new object[valueArray.Count];
			for (int i = 0; i < valueArray.Count; i++)
			{
				vs[i] = (float)(double)valueArray[i][0] + (float)(double)valueArray[i][1] * lv;
			}
			var showStr = string.Format(showFormat, vs);
			singleSkill.infoLabel.text = showStr;
		}
		catch (Exception)
		{
			Log.e("skill desc error id=" + sd.ID);
		}

	}


}
