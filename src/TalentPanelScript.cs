using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// A hero's talents: the talent skills of the talent table (up to six), each with its learned
/// level. A talent is learned or raised one level at a time ("herotalentup"), and only after the
/// one before it is learned (until then it is drawn black); a reset ("herotalentreset") forgets
/// them all.
/// </summary>
public class TalentPanelScript : MonoBehaviour
{
	public UIGrid grid;
	public UIButton closeBtn;
	public UIButton resetBtn;

	Hero hero;
	List<int> skillIds = new List<int>();
	List<UILabel> labels = new List<UILabel>();
	List<UIButton> buttons = new List<UIButton>();

	public static TalentPanelScript Create(Hero hero)
	{
		TalentPanelScript panel = TalsaRiaMgr.CreateWindow<TalentPanelScript>("UIs/Talent/TalentPanel");
		panel.hero = hero;
		return panel;
	}

	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
		EventDelegate.Add(resetBtn.onClick, OnReset);
		TalentheroData row = DataMgr.GetTalentheroData(hero.ID);
		foreach (string talent in new string[] { row.talent1, row.talent2, row.talent3, row.talent4, row.talent5, row.talent6 })
		{
			// A slot is a JSON array holding its skill id, or "null" when the hero has no such talent.
			if (talent == "null")
			{
				continue;
			}
			int slot = skillIds.Count;
			skillIds.Add((int)JsonMapper.ToObject(talent)[0]);
			GameObject cell = TalsaRiaMgr.LoadControl(grid.gameObject, "UIs/Talent/TalentCell");
			buttons.Add(cell.GetComponent<UIButton>());
			EventDelegate.Add(buttons[slot].onClick, () => OnTouchTalent(slot));
			labels.Add(cell.GetComponentInChildren<UILabel>());
		}
		grid.repositionNow = true;
		Refresh();
	}

	void Refresh()
	{
		for (int i = 0; i < skillIds.Count; i++)
		{
			int lv = hero.GetTalentLvBySkillId(skillIds[i]);
			SkillData skill = DataMgr.GetSkill(skillIds[i], Math.Max(lv, 1));
			labels[i].text = (skill == null ? string.Empty : skill.Name) + " " + lv;
			Helper.SetButtonBackGropuImageColor(buttons[i], Locked(i) ? Color.black : Color.white);
		}
	}

	bool Locked(int slot)
	{
		return slot > 0 && hero.GetTalentLvBySkillId(skillIds[slot - 1]) == 0;
	}

	void OnTouchTalent(int slot)
	{
		if (Locked(slot))
		{
			return;
		}
		JsonData jd = Helper.GetNewJsonWithPlayerId();
		jd["id"] = hero.ID;
		jd["skillid"] = skillIds[slot];
		Send("herotalentup", jd, null);
	}

	void OnReset()
	{
		if (hero.GetTalentListCount() == 0)
		{
			return;
		}
		JsonData jd = Helper.GetNewJsonWithPlayerId();
		jd["id"] = hero.ID;
		Send("herotalentreset", jd, hero.ClearnTalentList);
	}

	/// <summary>
	/// The reply carries the hero with its talents and the coin left; done runs first on success.
	/// </summary>
	void Send(string func, JsonData jd, Action done)
	{
		Message.Send(func, jd, jsd =>
		{
			if (!Helper.CheckBackMessageError(jsd))
			{
				return;
			}
			if (done != null)
			{
				done();
			}
			GameMgr.GamePlayer.UpdatePlayerBags(jsd);
			TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
			Refresh();
			NewUiRoleMsgWindow.RefresgFightValueTips();
		});
	}
}
