/*
 * Shows a reward popup from a prefab, lists the given ItemReward entries, and on confirm runs an
 * optional callback before closing. Every static factory ends in TalsaRiaMgr.CreateWindow, copies
 * the reward list, and sets fields such as the light flag, the titles and the multi-select mode.
 * Start reads those fields, so the factories set them right after creation and before Start runs.
 * In multi-select mode, rewards are bound to existing children of selectItemGrid and picks are
 * tracked in selectList under the selNum rule; otherwise one reward cell per entry is spawned
 * under UIGrid. Closing refreshes whichever task or DKP panel was passed in, then destroys the
 * window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TalsaRiaIsGetTaskRewardScript : MonoBehaviour
{
	/// <summary>
	/// The continuation handed to a callback; invoking it runs CloseUI.
	/// </summary>
	public delegate void Parameter();

	/// <summary>
	/// Handlers receive the close continuation, so they decide when, or whether, the window closes
	/// by choosing when to call it.
	/// </summary>
	public delegate void CallBack(Parameter p);

	public UIWidget background;

	public UIWidget blackbg;

	public GameObject UIGrid;

	public UIButton ensureBtn;

	public UILabel title;

	private UiSingalTaskScript _uitaskscript;

	private TalsaRiaDKPdailyPanel _dkpScript;

	private List<ItemReward> _rewardList;

	public GameObject lightObj;

	/// <summary>
	/// Light flag; Start passes it straight to lightObj.SetActive.
	/// </summary>
	private bool _temp;

	public UILabel VipStr;

	/// <summary>
	/// A UILabel; CreateRewardSetFirstTile and Create(list, title1, title2) write title text into
	/// it.
	/// </summary>
	public UILabel NorTilteSprite;

	public UIGrid selectItemGrid;

	/// <summary>
	/// Set only by CreateRewardSelectReward; it switches Start to the selectable grid.
	/// </summary>
	private bool isMultipleSelect;

	/// <summary>
	/// Selection limit: 1 replaces the pick, 2 keeps the two newest, and any other value lets picks
	/// accumulate; Start also pre-selects the first selNum rewards.
	/// </summary>
	private int selNum;

	[HideInInspector]
	public List<int> selectList = new List<int>();

	public event CallBack callback;

	public static TalsaRiaIsGetTaskRewardScript CreateRewardSelectReward(List<ItemReward> rewardList, string norTitle, int parentDepth, int selNum)
	{
		TalsaRiaIsGetTaskRewardScript window = Create(rewardList, null, null, false);
		window._temp = false;
		window.isMultipleSelect = true;
		window.title.text = norTitle;
		window.selNum = selNum;
		return window;
	}

	/// <summary>
	/// The norTitle goes into NorTilteSprite and the main title is cleared; showLight replaces the
	/// false passed to Create.
	/// </summary>
	public static TalsaRiaIsGetTaskRewardScript CreateRewardSetFirstTile(List<ItemReward> rewardList, string norTitle, int parentDepth, bool showLight)
	{
		TalsaRiaIsGetTaskRewardScript window = Create(rewardList, null, null, false);
		window.NorTilteSprite.text = norTitle;
		window._temp = showLight;
		window.title.text = string.Empty;
		return window;
	}

	public static TalsaRiaIsGetTaskRewardScript CreateRewardSetNorTile(List<ItemReward> rewardList, string norTitle, int parentDepth)
	{
		TalsaRiaIsGetTaskRewardScript window = Create(rewardList, null, null, false);
		window.title.text = norTitle;
		return window;
	}

	/// <summary>
	/// The VIP line is shown only when buyVipLv is not DataMgr.invalidValue, formatted into DataMgr
	/// string 5224; both title labels are hidden.
	/// </summary>
	public static TalsaRiaIsGetTaskRewardScript CreateVipReward(List<ItemReward> rewardList, int buyVipLv, int parentDepth)
	{
		TalsaRiaIsGetTaskRewardScript window = Create(rewardList, null, null, false);
		if (buyVipLv != DataMgr.invalidValue)
		{
			window.VipStr.gameObject.SetActive(true);
			window.VipStr.text = string.Format(DataMgr.GetString(5224), buyVipLv);
		}
		if (window.NorTilteSprite != null)
		{
			window.NorTilteSprite.gameObject.SetActive(false);
		}
		window.title.gameObject.SetActive(false);
		return window;
	}

	public static TalsaRiaIsGetTaskRewardScript CreateTask(List<ItemReward> rewardList, UiSingalTaskScript uitaskscript)
	{
		return Create(rewardList, null, uitaskscript, false);
	}

	public static TalsaRiaIsGetTaskRewardScript Create(List<ItemReward> rewardList)
	{
		return Create(rewardList, null, false);
	}

	public static TalsaRiaIsGetTaskRewardScript Create(List<ItemReward> rewardList, string title1, string title2)
	{
		TalsaRiaIsGetTaskRewardScript window = Create(rewardList, null, false);
		window.NorTilteSprite.text = title1;
		window.title.text = title2;
		return window;
	}

	public static TalsaRiaIsGetTaskRewardScript Create(List<ItemReward> rewardList, bool temp)
	{
		return Create(rewardList, null, temp);
	}

	/// <summary>
	/// Same as the four-argument Create, but keeps the DKP panel so CloseUI refreshes it.
	/// </summary>
	public static TalsaRiaIsGetTaskRewardScript CreateDpkReward(List<ItemReward> rewardList, TalsaRiaDKPdailyPanel dkpPanel, bool temp)
	{
		TalsaRiaIsGetTaskRewardScript window = TalsaRiaMgr.CreateWindow<TalsaRiaIsGetTaskRewardScript>("UIs/EveryDayActivity/taskdone");
		window._dkpScript = dkpPanel;
		window._rewardList = new List<ItemReward>(rewardList);
		window._temp = temp;
		if (window.selectItemGrid != null)
		{
			window.selectItemGrid.gameObject.SetActive(false);
		}
		return window;
	}

	/// <summary>
	/// Keeps uitaskscript for CloseUI and hides selectItemGrid so only UIGrid shows until Start
	/// decides.
	/// </summary>
	public static TalsaRiaIsGetTaskRewardScript Create(List<ItemReward> rewardList, TalsaRiaEveryDayActivityScript everydayActivityScript, UiSingalTaskScript uitaskscript, bool temp)
	{
		TalsaRiaIsGetTaskRewardScript window = TalsaRiaMgr.CreateWindow<TalsaRiaIsGetTaskRewardScript>("UIs/EveryDayActivity/taskdone");
		window._uitaskscript = uitaskscript;
		window._rewardList = new List<ItemReward>(rewardList);
		window._temp = temp;
		if (window.selectItemGrid != null)
		{
			window.selectItemGrid.gameObject.SetActive(false);
		}
		return window;
	}

	public static TalsaRiaIsGetTaskRewardScript Create(List<ItemReward> rewardList, TalsaRiaEveryDayActivityScript everydayActivityScript, bool temp)
	{
		TalsaRiaIsGetTaskRewardScript window = TalsaRiaMgr.CreateWindow<TalsaRiaIsGetTaskRewardScript>("UIs/EveryDayActivity/taskdone");
		window._rewardList = new List<ItemReward>(rewardList);
		window._temp = temp;
		if (window.selectItemGrid != null)
		{
			window.selectItemGrid.gameObject.SetActive(false);
		}
		return window;
	}

	/// <summary>
	/// LoadQianCengTa selects which of the two prefabs is loaded; selectItemGrid is left as the
	/// prefab has it until Start.
	/// </summary>
	public static TalsaRiaIsGetTaskRewardScript Create(List<ItemReward> rewardList, bool temp, bool LoadQianCengTa)
	{
		TalsaRiaIsGetTaskRewardScript window = null;
		window = ((!LoadQianCengTa) ? TalsaRiaMgr.CreateWindow<TalsaRiaIsGetTaskRewardScript>("UIs/EveryDayActivity/taskdone") : TalsaRiaMgr.CreateWindow<TalsaRiaIsGetTaskRewardScript>("UIs/EveryDayActivity/QianCengTaTaskdone"));
		window._rewardList = new List<ItemReward>(rewardList);
		window._temp = temp;
		return window;
	}

	private void Start()
	{
		// The confirm button goes through GetRewards so a subscribed callback runs before closing.
		EventDelegate.Add(ensureBtn.onClick, GetRewards);
		lightObj.SetActive(_temp);
		if (isMultipleSelect)
		{
			// The i-th child of selectItemGrid shows the i-th reward, in place of spawned cells
			// under UIGrid.
			UIGrid.SetActive(false);
			List<Transform> childList = selectItemGrid.GetChildList();
			int index = 0;
			if (selectItemGrid != null)
			{
				selectItemGrid.gameObject.SetActive(true);
			}
			foreach (Transform child in childList)
			{
				SelectSingleEquipScript equipScript = child.GetComponent<SelectSingleEquipScript>();
				// Unsubscribing before subscribing keeps a single handler per child even if one
				// was already attached.
				equipScript.OnTouchItemEvent -= script_OnTouchItemEvent;
				equipScript.OnTouchItemEvent += script_OnTouchItemEvent;
				equipScript.InitDropData(_rewardList[index].itemid, _rewardList[index].num, true, false);
				equipScript.selectIcon.gameObject.SetActive(false);
				// A quality value is applied only when the reward carries one.
				if (_rewardList[index].q != DataMgr.invalidValue)
				{
					equipScript.SetQ(_rewardList[index].q);
				}
				// Pre-selects the first selNum rewards by simulating touches; with selNum 2,
				// indices 0 and 1 pass 1 >= index.
				if (selNum - 1 >= index)
				{
					script_OnTouchItemEvent(equipScript, _rewardList[index].itemid);
				}
				index++;
			}
		}
		else
		{
			if (selectItemGrid != null)
			{
				selectItemGrid.gameObject.SetActive(false);
			}
			if (_rewardList != null)
			{
				for (int i = 0; i < _rewardList.Count; i++)
				{
					// Each reward gets its own cell under UIGrid at scale 1.
					TalsaRiaEveryDayRewardScript.Create(UIGrid, _rewardList[i], 1f);
				}
				// Lays out the new cells immediately instead of waiting for the grid's next
				// update.
				UIGrid.GetComponent<UIGrid>().repositionNow = true;
				UIGrid.GetComponent<UIGrid>().Reposition();
				// One or two rewards are enlarged by 1.3 on x and y; the z scale is set to 0.
				if (_rewardList.Count <= 2)
				{
					UIGrid.transform.localScale = new Vector3(1.3f, 1.3f, 0f);
				}
			}
		}
	}

	/// <summary>
	/// Refreshes the task or DKP panel that opened the window, then destroys it; either reference
	/// is null for windows from other factories.
	/// </summary>
	private void CloseUI()
	{
		if (_uitaskscript != null)
		{
			_uitaskscript.Refresh();
		}
		if (_dkpScript != null)
		{
			_dkpScript.RefreshUi();
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Without subscribers the window closes at once; otherwise it stays open until a subscriber
	/// invokes the continuation.
	/// </summary>
	private void GetRewards()
	{
		if (this.callback == null)
		{
			CloseUI();
		}
		else
		{
			this.callback(delegate
			{
				CloseUI();
			});
		}
	}

	/// <summary>
	/// Restarts the first TweenScale found among the children and returns its duration so callers
	/// can wait; returns 0 when none exists.
	/// </summary>
	public float PlayFromSamll2Nor()
	{
		TweenScale tween = base.gameObject.GetComponentInChildren<TweenScale>();
		if (tween != null)
		{
			tween.ResetToBeginning();
			tween.PlayForward();
			return tween.duration;
		}
		return 0f;
	}

	private void script_OnTouchItemEvent(UiSingleEuip icon, int itemId)
	{
		// Touching an already selected item does nothing, so a selection ends only when a newer
		// pick displaces it.
		if (selectList.Contains(itemId))
		{
			return;
		}
		// Two-slot mode: the new pick is added and highlighted, and a third entry unselects the
		// oldest; picks A, B, C leave [B, C].
		if (selNum == 2)
		{
			selectList.Add(itemId);
			SelectSingleEquipScript selectedScript = icon as SelectSingleEquipScript;
			selectedScript.selectIcon.gameObject.SetActive(true);
			if (selectList.Count <= 2)
			{
				return;
			}
			List<Transform> childList = selectItemGrid.GetChildList();
			int oldestId = selectList[0];
			foreach (Transform child in childList)
			{
				SelectSingleEquipScript equipScript = child.GetComponent<SelectSingleEquipScript>();
				if (equipScript.ItemId == oldestId)
				{
					selectList.Remove(oldestId);
					equipScript.selectIcon.gameObject.SetActive(false);
					break;
				}
			}
		}
		else if (selNum == 1)
		{
			// Single-slot mode rebuilds the highlight over all children so only items with the
			// touched id stay marked.
			selectList.Clear();
			List<Transform> childList2 = selectItemGrid.GetChildList();
			foreach (Transform child2 in childList2)
			{
				SelectSingleEquipScript equipScript2 = child2.GetComponent<SelectSingleEquipScript>();
				if (equipScript2.ItemId == itemId)
				{
					selectList.Add(itemId);
					equipScript2.selectIcon.gameObject.SetActive(true);
				}
				else
				{
					equipScript2.selectIcon.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			// For any other selNum, picks accumulate without limit.
			selectList.Add(itemId);
			SelectSingleEquipScript selectedScript2 = icon as SelectSingleEquipScript;
			selectedScript2.selectIcon.gameObject.SetActive(true);
		}
	}
}
