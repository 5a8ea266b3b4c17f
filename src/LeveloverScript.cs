/*
 * Shows a popup with the star progress of the chapter that holds the currently selected level.
 * Create loads it under an NfMainLevel and stores a "current/max" star string. Awake gathers and
 * hides the star sprites, and Start fills the slider, stars, chapter title and two star reward
 * boxes. Each button destroys the popup and then raises its event. OnDestroy refreshes the owning
 * level view.
 */
using UnityEngine;

using Logic;

using System;

public class LeveloverScript : MonoBehaviour
{
	public UIButton fullBtn;
	public UIButton nextBtn;
	public UISlider slider;
	public TalsaRiaRewardBoxScript rewardbtn1;
	public TalsaRiaRewardBoxScript rewardbtn2;
	public UILabel title;
	public UILabel levelName;
	
	public UILabel startCount;
	public event System.Action fullBtnEvent;
	public event System.Action nextBtnEvent;
	public GameObject GameObjectOstars;
	
	string showStarCount;
	
	public  static LeveloverScript Create (NfMainLevel tagGameObject, string starCount)
	{
		LeveloverScript first = TalsaRiaMgr.LoadControl<LeveloverScript>(tagGameObject.gameObject,"UIs/EveryDayActivity/Levelover");
		first.showStarCount = starCount;

		first.tagGameObject = tagGameObject;
		return first;
	}
	NfMainLevel tagGameObject;
	
	public UISprite[] stars;
	void Awake ()
	{
		// One sprite per child of GameObjectOstars, all hidden until Start turns on the earned
		// ones.
		stars =new UISprite[GameObjectOstars.transform.childCount];
		for (int i=0; i<GameObjectOstars.transform.childCount; i++) {
			stars [i] = GameObjectOstars.transform.GetChild (i).GetComponent<UISprite> ();
			stars [i].gameObject.SetActive (false);
		
		}
		
	}
	// Use this for initialization
	void Start ()
	{
		EventDelegate.Add (fullBtn.onClick, OnTouchFullBtn);
		EventDelegate.Add (nextBtn.onClick, OnTouchNextBtn);
		startCount.text = showStarCount;
		// showStarCount must be two integers joined by '/'. Example: "14/21" gives a slider of
		// 0.667 and fun 6, so the first six star sprites show.
		string[] starArr = showStarCount.Split ('/');
		int curstar = int.Parse (starArr [0]);
		int maxstar = int.Parse (starArr [1]);
		slider.value = (float)curstar / (float)maxstar;
		int i=0;
		int fun = (int)(slider.value*10);
		for (; i<fun; i++) {
			stars [i].gameObject.SetActive (true);
			
		}
		for (int j=i; j<stars.Length; j++) {
			stars [j].gameObject.SetActive (false);
			
		}
		
		int levelid = GameMgr.easySelLevelId;
		int chapterid = DataMgr.GetChapterIdOfLevel (levelid);
		ChapterData data = DataMgr.GetChapter (chapterid);

		string chaptername = string.Format(DataMgr.GetString(-2036),Helper.ConvertNumToChinese(chapterid));
		levelName.text = string.Format ("{0} {1}", chaptername, data.name);
		
		// data.boxid is parsed as a JSON array whose first two elements are the box ids for the
		// two reward buttons.
		LitJson.JsonData rewardjson = LitJson.JsonMapper.ToObject (data.boxid);
		GameMgr.StarReward reward = GameMgr.GetStarRewards (chapterid);
		// State 0 below the threshold (7 stars, then 21); above it, 2 if the stored reward flag is
		// 1, else 1. Example: 10 stars with reward1 0 gives box 1 state 1 and box 2 state 0.
		rewardbtn1.initData (curstar < 7?0:reward.reward1 == 1?2:1, (int)rewardjson [0], chapterid, 1);
		rewardbtn2.initData (curstar < 21?0:reward.reward2 == 1?2:1, (int)rewardjson [1], chapterid, 2);

		// Hidden only at exactly 21 stars.
		fullBtn.gameObject.SetActive (!(curstar == 21));


		
		
	}
	void OnDestroy ()
	{

		tagGameObject.easyWin.GetComponent<NfLevel> ().RefreshLevelUI ();
				
	}
	void OnTouchFullBtn ()
	{
				
		// Destroy takes effect at the end of the frame, so the event still runs on a live object.
		Destroy (this.gameObject);
		
		if (fullBtnEvent != null)
			fullBtnEvent ();
		
				
	}
	void OnTouchNextBtn ()
	{
		
		Destroy (this.gameObject);
		
		if (nextBtnEvent != null)
			nextBtnEvent ();
	
		
	}
	
	
}
