/*
 * Runs the opening cutscene. Public methods switch the longObj and renObj animations and show or
 * hide dialogue objects. startGame, also bound to the skip button, fills GameMgr.gameData's team
 * and CgFight's attack queue from bundled JSON before loading the zhenxingcg level. initChars runs
 * before the level load so the next scene finds the team ready.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class BeginCg : MonoBehaviour
{
	public GameObject longObj;
	public GameObject renObj;
	public GameObject shuijiaoEff;
	public GameObject duihuaEff;
	public GameObject donghua;
	public UIButton skipBtn;
	public GameObject[] duihua;

	// Use this for initialization
	void Start ()
	{
		// Resets the global time scale so the cutscene plays at normal speed, whatever the
		// previous scene left it at.
		GameMgr.timeScale = 1f;
		EventDelegate.Add(skipBtn.onClick, OnSkip);
	}

	void OnSkip()
	{
		startGame();
	}

	public void anim1()
	{
		longObj.SetActive(true);
		longObj.animation.Stop();
		longObj.animation.Play("chuchang1");
	}

	public void anim2()
	{
		longObj.SetActive(true);
		longObj.animation.Stop();
		longObj.animation.Play("chuchang2");
	}

	public void anim3()
	{
		longObj.SetActive(true);
		longObj.animation.Stop();
		longObj.animation.Play("shuijiao");
		shuijiaoEff.SetActive(true);

		renObj.SetActive(true);
		renObj.animation.Stop();
		renObj.animation.Play("ruchangduihua");

		kaimen();
	}

	public void anim31()
	{
		renObj.SetActive(true);
		renObj.animation.Stop();
		renObj.animation.Play("ruchangduihua2");
	}

	public void anim32()
	{
		duihuaEff.SetActive(true);
	}

	public void anim4()
	{
		longObj.SetActive(true);
		longObj.animation.Stop();
		longObj.animation.Play("faxian");

		shuijiaoEff.SetActive(false);
	}

	public void anim5()
	{
		longObj.SetActive(true);
		longObj.animation.Stop();
		longObj.animation.Play("zhuibu");

		renObj.SetActive(true);
		renObj.animation.Stop();
		renObj.animation.Play("taopao");

		duihua5();
	}

	public void duihua1()
	{
		duihua[0].SetActive(true);
	}

	public void hide1()
	{
		duihua[0].SetActive(false);
	}

	/// <summary>
	/// Each of duihua2 to duihua4 hides the previous dialogue object as it shows the next one;
	/// duihua5 hides nothing, so index 4 can show alongside others.
	/// </summary>
	public void duihua2()
	{
		duihua[0].SetActive(false);
		duihua[1].SetActive(true);
	}

	public void hide2()
	{
		duihua[1].SetActive(false);
	}

	public void duihua3()
	{
		duihua[1].SetActive(false);
		duihua[2].SetActive(true);
	}

	public void hide3()
	{
		duihua[2].SetActive(false);
	}

	public void duihua4()
	{
		duihua[2].SetActive(false);
		duihua[3].SetActive(true);
	}

	public void hide4()
	{
		duihua[3].SetActive(false);
	}

	public void duihua5()
	{
		duihua[4].SetActive(true);
	}

	public void hide5()
	{
		duihua[4].SetActive(false);
	}

	void kaimen()
	{}

	public void showDonghua()
	{
		donghua.SetActive(true);
	}

	public void hideDonghua()
	{
		donghua.SetActive(false);
	}

	public void startGame()
	{
		initChars();

		EffectMgr.Load ("Effects/eff_snc060/eff_snc060_skill4_02");
		EffectMgr.Load ("Effects/eff_snc060/eff_snc060_skill4_2");
		EffectMgr.Load ("Effects/eff_snc060/eff_snc060_skill3");
		EffectMgr.Load ("Effects/eff_snc060/eff_snc060_skill1");
		EffectMgr.Load ("Effects/eff_snc060/eff_snc060_skill2_02");
		EffectMgr.Load ("Effects/eff_snc060/eff_snc060_attack1");
		
		EffectMgr.Load ("Effects/eff_snc021/eff_snc021_skill01");
		
		EffectMgr.Load ("Effects/eff_snc060/eff_snc060_attack1");

		string _loadLevel = "zhenxingcg";
		GameMgr.gameData.teamSlot = TeamSlot.Slot14;

		GameMgr.s_fightType = FightType.NULL;
		Loading.LoadLevel (_loadLevel);
	}

	static void initChars()
	{
		GameMgr.gameData.levelId = 20001;
		// Missing data for level 20001 means the tables are not loaded yet, so test data and Lua
		// are initialised first.
		if (DataMgr.GetLevel (GameMgr.gameData.levelId) == null) {
			DataMgr._LoadTestFile();
			LuaMgr.Init();
			LuaMgr.InitLua();
		}
		
		DataMgr.bundle = DataMgr.LoadBundle("data.bytes");
		TextAsset _ta = DataMgr.bundle.Load("cg") as TextAsset;
		// The JSON text is parsed before Unload(true), which also destroys assets loaded from the
		// bundle, such as this TextAsset.
		JsonData jd = JsonMapper.ToObject(_ta.text);
		
		if (DataMgr.bundle != null) {
			DataMgr.bundle.Unload(true);
			DataMgr.bundle = null;
		}
		
		// Both teams are replaced with fresh lists; the enemy team stays empty here.
		GameMgr.gameData.myTeam = new List<GameMgr.GameData.Slot> ();
		GameMgr.gameData.enemyTeam = new List<GameMgr.GameData.Slot> ();
		
		JsonData heros = jd["hero"];
		for (int i = 0; i < heros.Count; i++) {
			JsonData o = heros[i];
			GameMgr.GameData.Slot _slot = new GameMgr.GameData.Slot();
			// Each hero entry is an array of item id then slot, so an entry ending in 3 places
			// that item in slot 3.
			int _itemId = (int)o[0];
			_slot.slot = (int)o[1];
			// Items that are not heroes become Pets but take their data from the same hero table
			// lookup.
			if (DataMgr.GetItemType(_itemId) == ItemType.Hero) {
				_slot.hero = new Hero();
				_slot.hero.Data = DataMgr.GetHero(_itemId);
			} else {
				_slot.hero = new Pet();
				_slot.hero.Data = DataMgr.GetHero(_itemId);
			}
			
			GameMgr.gameData.myTeam.Add(_slot);
		}
		
		JsonData atks = jd["atk"];
		for (int i = 0; i < atks.Count; i ++) {
			JsonData o = atks[i];
			// Attack entries are plain integers appended to CgFight's static queue in file order.
			CgFight.atkQue.Add((int)o);
		}
	}
}
