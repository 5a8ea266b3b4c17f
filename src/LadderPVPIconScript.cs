/*
 * Drives one opponent slot in a ladder PVP picker. The slot starts as a question-mark sprite, can
 * play a timed animation that cycles random hero heads, and then shows the opponent's head and
 * stats from JSON. Touches are forwarded through touchEvent with the opponent's uid, zone, rank
 * and attack only once the animation has finished, and animBeginEvent and animOverEvent bracket
 * that animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class LadderPVPIconScript : MonoBehaviour
{
	public UISprite heroIcon;

	public UILabel score;

	public UILabel heroName;

	public UILabel battleValue;

	public UILabel heroLv;

	public UILabel zoneLabel;

	public UILabel rankLabel;

	public Action<int, int, int, int> touchEvent;

	public Action animBeginEvent;

	public Action<float> animOverEvent;

	public UIAtlas mainAtlas;

	public UIAtlas heroHeadAtlas;

	private List<string> randNameList;

	/// <summary>
	/// True only after real data has been shown; Init and RunRandAnim clear it so that touches are
	/// ignored in the meantime.
	/// </summary>
	private bool response;

	private int uid;

	private int zoneId;

	private int rank;

	private int attack;

	/// <summary>
	/// Handle of the running animation; while it is non-null, RunRandAnim ignores new requests.
	/// </summary>
	public Coroutine ChangeIconObj;

	public void Init()
	{
		SetIconWenHao();
		SetHeroInfoShow(false);
		response = false;
	}

	private void SetIconWenHao()
	{
		if (!(base.gameObject == null))
		{
			heroIcon.atlas = mainAtlas;
			heroIcon.spriteName = "wenhao";
			heroIcon.MakePixelPerfect();
			// The question-mark sprite uses 100x139, while hero heads use 182x182.
			heroIcon.SetDimensions(100, 139);
		}
	}

	private void SetHeroInfoShow(bool show)
	{
		if (!(base.gameObject == null))
		{
			// Toggles the container two levels above the battle value label.
			battleValue.transform.parent.parent.gameObject.SetActive(show);
			score.gameObject.SetActive(show);
			heroName.gameObject.SetActive(show);
			heroLv.gameObject.SetActive(show);
			zoneLabel.gameObject.SetActive(show);
			if (rankLabel != null)
			{
				rankLabel.gameObject.SetActive(show);
			}
		}
	}

	private void SetHeroIcon(string spName)
	{
		if (!(base.gameObject == null))
		{
			heroIcon.atlas = heroHeadAtlas;
			heroIcon.spriteName = spName;
			heroIcon.MakePixelPerfect();
			heroIcon.SetDimensions(182, 182);
		}
	}

	public void RunRandAnim(float delayTimeReq, JsonData showInfo, float changeIconInterval)
	{
		if (ChangeIconObj != null)
		{
			return;
		}
		response = false;
		ChangeIconObj = StartCoroutine(ChangeIcon(delayTimeReq, showInfo, changeIconInterval));
	}

	private IEnumerator ChangeIcon(float time, JsonData showInfo, float changeIconInterval)
	{
		if (animBeginEvent != null)
		{
			animBeginEvent();
		}
		SetHeroInfoShow(false);
		DateTime beginTime = DateTime.Now;
		// Swaps in a random head every changeIconInterval seconds until time seconds have passed,
		// then shows the real "headid" head and stats. For example, a time of 2 with an interval
		// of 0.1 gives about 20 swaps.
		while (true)
		{
			TimeSpan spTime = DateTime.Now - beginTime;
			if (!(spTime.TotalMilliseconds > time * 1000f))
			{
				int rnum = NGUITools.RandomRange(0, randNameList.Count - 1);
				SetHeroIcon(randNameList[rnum]);
				yield return new WaitForSeconds(changeIconInterval);
				continue;
			}
			SetHeroInfo(showInfo);
			SetHeroIcon(((int)showInfo["headid"]).ToString());
			break;
		}
		response = true;
		if (animOverEvent != null)
		{
			animOverEvent(time);
		}
		ChangeIconObj = null;
	}

	private void SetHeroInfo(JsonData info)
	{
		if (info != null && !(base.gameObject == null))
		{
			SetHeroInfoShow(true);
			attack = (int)info["atk"];
			battleValue.text = attack.ToString();
			score.text = ((int)info["allpvpscore"]).ToString();
			heroName.text = (string)info["name"];
			heroLv.text = string.Format(DataMgr.GetString(-2029), (int)info["lv"]);
			uid = (int)info["uid"];
			zoneId = (int)info["zone"];
			// Uses "zonename" when present, and otherwise formats the zone number.
			if (info.ContainsKey("zonename"))
			{
				zoneLabel.text = (string)info["zonename"];
			}
			else
			{
				zoneLabel.text = string.Format(DataMgr.GetString(5585), zoneId);
			}
			rank = (int)info["rank"];
			if (rankLabel != null)
			{
				rankLabel.text = string.Format(DataMgr.GetString(-2267), rank);
			}
		}
	}

	/// <summary>
	/// Only sprites whose names parse as integers of 999 or more take part in the random cycle.
	/// </summary>
	private void Awake()
	{
		randNameList = new List<string>();
		BetterList<string> listOfSprites = heroHeadAtlas.GetListOfSprites();
		foreach (string item in listOfSprites)
		{
			int result = 0;
			if (int.TryParse(item, out result) && result >= 999)
			{
				randNameList.Add(item);
			}
		}
	}

	private void Start()
	{
		UIButton component = GetComponent<UIButton>();
		EventDelegate.Add(component.onClick, OnTouchBtn);
		Init();
	}

	private void OnDisable()
	{
		// Unity stops running coroutines when the object is deactivated.
		ChangeIconObj = null;
	}

	private void OnTouchBtn()
	{
		if (response && touchEvent != null)
		{
			touchEvent(uid, zoneId, rank, attack);
		}
	}
}
