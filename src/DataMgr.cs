using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using LitJson;
using SLua;
using UnityEngine;

/// <summary>
/// The game's config tables and asset access. The tables are JSON texts in the "data.bytes" bundle
/// (a folder of text assets, one per table); the platform settings are the "platform" text asset.
/// Item ids: heroes below 2000, pets 2000 to 2999, monsters from 3000; a fragment is its hero's id
/// plus 30000; 69997 to 69999 are exp, coin and crystal and -1009 the guild DKP.
/// </summary>
[CustomLuaClass]
public class DataMgr : MonoBehaviour
{
	public class Platform
	{
		public string name;
		public bool needExitUI;
		public string version;
		public string loginVer;
		public string gameVer;
		public string ver1;
		public string ver2;
		public int verCode;
		public string publicUrl;
		public string updateUrl;
		public string appUpdateUrl;
		public string packageName;
	}

	/// <summary>
	/// The levels and switches of config.json's "mainCondition".
	/// </summary>
	public class MainCondition
	{
		public int activity, adLVLimit, aoShan, bmpk, bmpkShop, breakTeachContinue, buyLadderPower, egg_fudan, egg_pve;
		public int fuBen, getLadderPower, gongHui, hardpve, heroGamble, longZhu, openActiveUiLv, openChatAntFirendLv;
		public int openEquipShiPinLv, openPet, openShiPinStrengthenLv, openTask, perChallenge, portal_Exp, portal_Goblin;
		public int portal_machine, pvp, pvprank, recoverLadderPower, smithy, xiLianLv, zangbaohaiwan, zhanChang;
		public bool pay;
		public int[] gonghuizhanBuffId;
		public int[] gonghuizhanOnceUse;
	}

	public enum ItemAttributeValue { ATK, DEF, HP, AS, CRI, ANG, CUR, ATKShow }
	public enum ItemAttributeUpValue { ATK, DEF, HP, AS, CRI, ANG, CUR }

	public class EquipLvup
	{
		public int type;
	}

	public static readonly int CoinTypeId = 69998;
	public static readonly int CrystalTypeId = 69999;
	public static readonly int HeroExpTypeId = 69997;
	public static readonly int FightCoinTypeId = 69993;
	public static readonly int vipExp = 69980;
	/// <summary>
	/// The red point the server sets while the hatch pool has a free hatch.
	/// </summary>
	public static readonly string hatchpoolfreeStr = "hatchpoolfree";
	public static int invalidValue = -1;
	public static int invalidGuildId = 0;
	public static Platform platform;
	public static string version;
	public static string loginVer;
	public static string gameVer;
	public static string ver1;
	public static string ver2;
	public static int verCode;
	public static int patcherVer;
	public static string UpdateURL;
	public static string warningGlobalStrFormat = "[ff0000]{0}[-]";
	public static string warningAllGlobalStrFormat = "[ff0000]{0}[-]/{1}";
	public static AssetBundle bundle;
	public static AndroidJavaClass PushReceiverJavaObject;
	public static bool isDone;
	public static float progress;

	public static JsonData Config;
	public static Dictionary<string, float> PKConfig = new Dictionary<string, float>();
	public static MainCondition data_mainCondition;
	public static ZhanChangCamera[] zhanChangCamera;
	public static Dictionary<int, HeroData> heroDatas = new Dictionary<int, HeroData>();
	public static Dictionary<int, ChapterData> chapters = new Dictionary<int, ChapterData>();
	public static Dictionary<int, ItemsData> jsd_items = new Dictionary<int, ItemsData>();
	public static Dictionary<int, TaskData> jsd_tasks = new Dictionary<int, TaskData>();
	public static Dictionary<int, JsonData> jsd_souls = new Dictionary<int, JsonData>();
	public static Dictionary<int, JsonData> jsd_rankrewards = new Dictionary<int, JsonData>();
	public static Dictionary<int, YizhiliData> yizhiliInfo = new Dictionary<int, YizhiliData>();
	public static Dictionary<int, LimitheroData> LimitheroDataInfo = new Dictionary<int, LimitheroData>();
	public static Dictionary<int, ForecastData> ForecastDataInfo = new Dictionary<int, ForecastData>();
	public static Dictionary<string, string> serverList = new Dictionary<string, string>();
	public static List<JsonData> upgradeSkillList = new List<JsonData>();
	public static List<JsonData> qualityUpgradeList = new List<JsonData>();
	public static List<GhiconData> Data_GongHuiIcon = new List<GhiconData>();
	public static List<GhiconData> Data_HeadIcon = new List<GhiconData>();
	public static Dictionary<int, JsonData> data_fight = new Dictionary<int, JsonData>();
	public static Dictionary<int, JewelryData> data_JewelryData = new Dictionary<int, JewelryData>();
	public static Dictionary<int, GhlvupData> ghLvlupInfo = new Dictionary<int, GhlvupData>();
	public static Dictionary<int, DkpdailyData> ghDkpTaskInfo = new Dictionary<int, DkpdailyData>();
	public static Dictionary<int, PayData> payInfoDict = new Dictionary<int, PayData>();
	public static Dictionary<int, VipinfoData> VipinfoDatas = new Dictionary<int, VipinfoData>();
	public static Dictionary<int, SevendayData> sevendayDataList = new Dictionary<int, SevendayData>();
	public static Dictionary<int, PromotionData> promotionDataList = new Dictionary<int, PromotionData>();
	/// <summary>The month's check-in rewards, one row a day (the check-in table).</summary>
	public static JsonData[] checkinRewards = new JsonData[0];
	public static Dictionary<int, XdzrewardData> XdzrewardDataList = new Dictionary<int, XdzrewardData>();
	public static List<LadderPVPrewardData> ladderPVPrewardDataList = new List<LadderPVPrewardData>();
	public static List<FeedbackData> feedbackList = new List<FeedbackData>();
	public static List<GalleryData> galleryDatas = new List<GalleryData>();
	public static int MaxGhlevelDataId;
	public static List<BuZhenCondition> heroBuZhenCondition = new List<BuZhenCondition>();
	public static List<BuZhenCondition> petBuZhenCondition = new List<BuZhenCondition>();
	public static Dictionary<string, string> jsd_musices = new Dictionary<string, string>();
	/// <summary>
	/// The coin each level of an equipment costs at rank 0, by slot (config's equipGradeMoney).
	/// </summary>
	public static List<JsonData> EquipGradeList = new List<JsonData>();
	/// <summary>
	/// The equipment rows: attributes and their growth, the level-up needs and what it shows.
	/// </summary>
	public static List<JsonData> data_EquipLvUpList = new List<JsonData>();
	public static Dictionary<int, ActiveData> data_active = new Dictionary<int, ActiveData>();
	public static Dictionary<int, ActiveboxData> data_activeBox = new Dictionary<int, ActiveboxData>();
	public static Dictionary<int, DuihuaData> duihuaDatas = new Dictionary<int, DuihuaData>();
	public static List<HeroPreviewData> heroPreviewDataList = new List<HeroPreviewData>();
	public static Dictionary<int, JsonData> raceDataMapList = new Dictionary<int, JsonData>();
	public static Dictionary<int, TalentheroData> talentHeroMapList = new Dictionary<int, TalentheroData>();
	/// <summary>
	/// By talent level: for each of the six talent slots the hero level that level needs, or
	/// "null" past the slot's top level.
	/// </summary>
	public static Dictionary<int, TalentlimitData> talentlimitMapList = new Dictionary<int, TalentlimitData>();
	public static Dictionary<int, TalentuseData> talentuseMapList = new Dictionary<int, TalentuseData>();

	static AssetBundle dataBundle;
	static Dictionary<int, string> strings = new Dictionary<int, string>();
	static Dictionary<int, JsonData> monsters = new Dictionary<int, JsonData>();
	static Dictionary<int, List<SkillData>> skills = new Dictionary<int, List<SkillData>>();
	static Dictionary<int, BuffData> buffs = new Dictionary<int, BuffData>();
	static Dictionary<string, Effect> effects = new Dictionary<string, Effect>();
	static Dictionary<int, JsonData> eggs = new Dictionary<int, JsonData>();
	static Dictionary<int, JsonData> mixes = new Dictionary<int, JsonData>();
	static Dictionary<int, JsonData> userewards = new Dictionary<int, JsonData>();
	static Dictionary<int, JsonData> popularitys = new Dictionary<int, JsonData>();
	static Dictionary<int, JsonData> jinjies = new Dictionary<int, JsonData>();
	static Dictionary<int, LevelData> levels = new Dictionary<int, LevelData>();
	static Dictionary<int, LevelshowData> levelshows = new Dictionary<int, LevelshowData>();
	static Dictionary<int, GhlevelData> ghLevels = new Dictionary<int, GhlevelData>();
	static Dictionary<int, GalleryData> galleryByHero = new Dictionary<int, GalleryData>();
	static List<GradeData> grades = new List<GradeData>();
	static Dictionary<int, PlaygradeData> playGrades = new Dictionary<int, PlaygradeData>();
	static List<BmpkData> bmpks = new List<BmpkData>();
	static Dictionary<int, SelectbosslevelData> selectBossLevels = new Dictionary<int, SelectbosslevelData>();
	static Dictionary<int, BulletData> bullets = new Dictionary<int, BulletData>();
	static Dictionary<int, List<int>> drops = new Dictionary<int, List<int>>();
	static Dictionary<string, UnityEngine.Object> resCache = new Dictionary<string, UnityEngine.Object>();
	static Dictionary<string, UIAtlas> atlases = new Dictionary<string, UIAtlas>();

	#region loading

	public static void Init()
	{
		isDone = false;
		progress = 0f;
		PushReceiverJavaObject = new AndroidJavaClass("com.belrovex.game.PushReceiver");
	}

	/// <summary>
	/// Reads the platform settings (channel, versions, server and update addresses) that ship with
	/// the app.
	/// </summary>
	public static void LoadPlatform()
	{
		TextAsset ta = Resources.Load<TextAsset>("platform");
		platform = JsonMapper.ToObject<Platform>(ta.text);
		version = platform.version;
		loginVer = platform.loginVer;
		gameVer = platform.gameVer;
		ver1 = platform.ver1;
		ver2 = platform.ver2;
		verCode = platform.verCode;
		UpdateURL = platform.updateUrl;
	}

	/// <summary>
	/// The installed bundle in the persistent folder, else the one shipped in the streaming assets.
	/// </summary>
	public static AssetBundle LoadBundle(string name)
	{
		AssetBundle b = AssetBundle.CreateFromFile(Path.Combine(Application.persistentDataPath, name));
		return b != null ? b : AssetBundle.CreateFromFile(Path.Combine(Application.streamingAssetsPath + "/data", name));
	}

	/// <summary>
	/// A text file of the persistent folder (or the one shipped), or null when it is in neither.
	/// </summary>
	public static string LoadAssetString(string name)
	{
		byte[] buf = LoadAssetBuffer(name);
		return buf == null ? null : System.Text.Encoding.UTF8.GetString(buf).Trim();
	}

	public static byte[] LoadAssetBuffer(string name)
	{
		// The persistent copy first, then the one shipped in streaming assets, as LoadBundle does.
		string path = Path.Combine(Application.persistentDataPath, name);
		if (!File.Exists(path)) path = Path.Combine(Application.streamingAssetsPath + "/data", name);
		return File.Exists(path) ? File.ReadAllBytes(path) : null;
	}

	public static void LoadDataBundle()
	{
		UnloadDataBundle();
		dataBundle = LoadBundle("data.bytes");
	}

	public static void UnloadDataBundle()
	{
		if (dataBundle != null)
		{
			dataBundle.Unload(true);
			dataBundle = null;
		}
	}

	public static void DestroyAllBundle()
	{
		UnloadDataBundle();
		UnloadCache(true);
	}

	public static void Destroy()
	{
		DestroyAllBundle();
		if (bundle != null)
		{
			bundle.Unload(true);
			bundle = null;
		}
	}

	static TextAsset DataAsset(string name)
	{
		AssetBundle b = dataBundle != null ? dataBundle : bundle;
		if (b == null)
		{
			dataBundle = b = LoadBundle("data.bytes");
		}
		TextAsset ta = b.Load(name, typeof(TextAsset)) as TextAsset;
		if (ta == null)
		{
			throw new UnityException("no table " + name);
		}
		return ta;
	}

	/// <summary>
	/// The text of a file of the data bundle.
	/// </summary>
	public static string Load(string name)
	{
		return DataAsset(name).text;
	}

	public static byte[] LoadBuf(string name)
	{
		return DataAsset(name).bytes;
	}

	static JsonData LoadJson(string name)
	{
		return JsonMapper.ToObject(Load(name));
	}

	static JsonData[] Rows(string name)
	{
		JsonData table = LoadJson(name);
		JsonData[] rows = new JsonData[table.Count];
		for (int i = 0; i < rows.Length; i++)
		{
			rows[i] = table[i];
		}
		return rows;
	}

	static T[] Table<T>(string name) where T : IDataRow, new()
	{
		DataRowList<T> list = new DataRowList<T>();
		list.Load(Rows(name));
		return list.datas;
	}

	static Dictionary<int, T> ToDict<T>(T[] rows, Func<T, int> key)
	{
		Dictionary<int, T> dict = new Dictionary<int, T>();
		foreach (T row in rows)
		{
			dict[key(row)] = row;
		}
		return dict;
	}

	static T Find<K, T>(Dictionary<K, T> dict, K key) where T : class
	{
		T value;
		return dict.TryGetValue(key, out value) ? value : null;
	}

	static Dictionary<int, JsonData> JsonTable(string name, string key)
	{
		return ToDict(Rows(name), r => (int)r[key]);
	}

	/// <summary>
	/// What the update and login screens need: the strings, the settings and the server list.
	/// </summary>
	public static void LoadBaseFile()
	{
		LoadString();
		LoadConfig();
		LoadServerList();
	}

	public static void LoadString()
	{
		StringDataList stringList = new StringDataList();
		stringList.Load(Rows("string"));
		strings.Clear();
		foreach (StringData s in stringList.datas)
		{
			strings[s.ID] = s.Content;
		}
	}

	public static void LoadConfig()
	{
		Config = LoadJson("config");
		data_mainCondition = JsonMapper.ToObject<MainCondition>(Config["mainCondition"].ToJson());
		PKConfig.Clear();
		foreach (string key in Config["PKConfig"].Keys)
		{
			PKConfig[key] = (float)(double)Config["PKConfig"][key];
		}
		JsonData cams = Config["zhanChangCamera"];
		zhanChangCamera = new ZhanChangCamera[cams.Count];
		for (int i = 0; i < cams.Count; i++)
		{
			zhanChangCamera[i].position = Vec(cams[i], 0);
			zhanChangCamera[i].direction = Vec(cams[i], 3);
		}
		heroBuZhenCondition = BuZhen(Config["heroBuZhen"]);
		petBuZhenCondition = BuZhen(Config["petBuZhen"]);
		EquipGradeList = new List<JsonData>();
		for (int i = 0; i < Config["equipGradeMoney"].Count; i++)
		{
			EquipGradeList.Add(Config["equipGradeMoney"][i]);
		}
	}

	/// <summary>
	/// The game servers by name, each with its address.
	/// </summary>
	public static void LoadServerList()
	{
		serverList = JsonMapper.ToObject<Dictionary<string, string>>(Load("serverlist"));
	}

	static Vector3 Vec(JsonData a, int at)
	{
		return new Vector3((float)(double)a[at], (float)(double)a[at + 1], (float)(double)a[at + 2]);
	}

	static List<BuZhenCondition> BuZhen(JsonData rows)
	{
		List<BuZhenCondition> list = new List<BuZhenCondition>();
		for (int i = 0; i < rows.Count; i++)
		{
			BuZhenCondition c = new BuZhenCondition();
			c.lv = (int)rows[i][0];
			c.num = (int)rows[i][1];
			list.Add(c);
		}
		return list;
	}

	/// <summary>
	/// Every other table, one after the other; progress counts the steps done.
	/// </summary>
	public static void LoadAllFile()
	{
		isDone = false;
		Action[] steps = {
			LoadCoreFile,
			() => jsd_items = ToDict(Table<ItemsData>("item"), r => r.id),
			() => jsd_souls = JsonTable("soul", "id"),
			() => eggs = JsonTable("egg", "id"),
			() => data_EquipLvUpList = new List<JsonData>(Rows("equip")),
			() => mixes = JsonTable("mix", "id"),
			() => data_JewelryData = ToDict(Table<JewelryData>("jewelry"), r => r.id),
			() => levels = ToDict(Table<LevelData>("level"), r => r.ID),
			LoadChapterTable,
			LoadDrops,
			() => levelshows = ToDict(Table<LevelshowData>("levelshow"), r => r.id),
			() => selectBossLevels = ToDict(Table<SelectbosslevelData>("selectbosslevel"), r => r.Levelid),
			() => duihuaDatas = ToDict(Table<DuihuaData>("duihua"), r => r.id),
			() => data_fight = JsonTable("fight", "id"),
			() => LoadGuild(),
			() => LoadHeroGrowth(),
			() => LoadPlayerTables(),
			() => LoadActivities(),
		};
		for (int i = 0; i < steps.Length; i++)
		{
			steps[i]();
			progress = (float)(i + 1) / steps.Length;
		}
		isDone = true;
	}

	/// <summary>
	/// Loads every table straight from the data bundle, for a scene started without the update
	/// scene.
	/// </summary>
	public static void _LoadTestFile()
	{
		LoadDataBundle();
		LoadBaseFile();
		LoadAllFile();
		UnloadDataBundle();
	}

	/// <summary>
	/// The tables a fight reads: heroes, monsters, skills, buffs, bullets, effects and music.
	/// </summary>
	public static void LoadCoreFile()
	{
		heroDatas = ToDict(Table<HeroData>("hero"), r => r.ID);
		monsters = JsonTable("monster", "ID");
		skills = SkillTable();
		buffs = BuffTable();
		BulletDataList bulletList = new BulletDataList();
		bulletList.Load(Rows("bullet"));
		bullets = ToDict(bulletList.datas, r => r.ID);
		effects = JsonMapper.ToObject<Dictionary<string, Effect>>(Load("effect"));
		jsd_musices = JsonMapper.ToObject<Dictionary<string, string>>(Load("music"));
	}

	static Dictionary<int, List<SkillData>> SkillTable()
	{
		SkillDataList list = new SkillDataList();
		list.Load(Rows("skill"));
		Dictionary<int, List<SkillData>> dict = new Dictionary<int, List<SkillData>>();
		foreach (SkillData s in list.datas)
		{
			if (!dict.ContainsKey(s.ID))
			{
				dict[s.ID] = new List<SkillData>();
			}
			dict[s.ID].Add(s);
		}
		foreach (List<SkillData> lvs in dict.Values)
		{
			lvs.Sort((a, b) => a.LV - b.LV);
		}
		return dict;
	}

	static Dictionary<int, BuffData> BuffTable()
	{
		BuffDataList list = new BuffDataList();
		list.Load(Rows("buff"));
		return ToDict(list.datas, r => r.ID);
	}

	public static void LoadChapterTable()
	{
		ChapterDataList list = new ChapterDataList();
		list.Load(Rows("chapter"));
		chapters = ToDict(list.datas, r => r.id);
	}

	/// <summary>
	/// Where each item drops: the levels whose normal or hard drops show it.
	/// </summary>
	public static void LoadDrops()
	{
		drops = new Dictionary<int, List<int>>();
		foreach (LevelData level in levels.Values)
		{
			foreach (string show in new string[] { level.dropshow, level.dropshow2 })
			{
				JsonData items = JsonMapper.ToObject(show);
				for (int i = 0; items != null && i < items.Count; i++)
				{
					List<int> list;
					if (!drops.TryGetValue((int)items[i], out list))
					{
						drops[(int)items[i]] = list = new List<int>();
					}
					if (!list.Contains(level.ID))
					{
						list.Add(level.ID);
					}
				}
			}
		}
	}

	static void LoadGuild()
	{
		ghLevels = ToDict(Table<GhlevelData>("ghlevel"), r => r.ID);
		MaxGhlevelDataId = 0;
		foreach (int id in ghLevels.Keys)
		{
			MaxGhlevelDataId = Math.Max(MaxGhlevelDataId, id);
		}
		ghLvlupInfo = ToDict(Table<GhlvupData>("ghlvup"), r => r.gonghuiLv);
		ghDkpTaskInfo = ToDict(Table<DkpdailyData>("dkpdaily"), r => r.ID);
		Data_GongHuiIcon = new List<GhiconData>(Table<GhiconData>("ghicon"));
		Data_HeadIcon = new List<GhiconData>(Table<GhiconData>("headicon"));
		XdzrewardDataList xdz = new XdzrewardDataList();
		xdz.Load(Rows("xdzreward"));
		XdzrewardDataList = ToDict(xdz.datas, r => r.id);
	}

	static void LoadHeroGrowth()
	{
		galleryDatas = new List<GalleryData>(Table<GalleryData>("gallery"));
		galleryByHero = ToDict(galleryDatas.ToArray(), r => r.ID);
		heroPreviewDataList = new List<HeroPreviewData>(Table<HeroPreviewData>("heropreview"));
		grades = new List<GradeData>(Table<GradeData>("grade"));
		jinjies = JsonTable("jinjie", "id");
		qualityUpgradeList = new List<JsonData>(Rows("intensify"));
		upgradeSkillList = new List<JsonData>(Rows("skillup"));
		TalentheroDataList talents = new TalentheroDataList();
		talents.Load(Rows("talenthero"));
		talentHeroMapList = ToDict(talents.datas, r => r.heroid);
		TalentlimitDataList limits = new TalentlimitDataList();
		limits.Load(Rows("talentlimit"));
		talentlimitMapList = new Dictionary<int, TalentlimitData>();
		for (int i = 0; i < limits.datas.Length; i++)
		{
			talentlimitMapList[i + 1] = limits.datas[i];
		}
		TalentuseDataList uses = new TalentuseDataList();
		uses.Load(Rows("talentuse"));
		talentuseMapList = ToDict(uses.datas, r => r.talentlv);
		YizhiliDataList yizhili = new YizhiliDataList();
		yizhili.Load(Rows("yizhili"));
		yizhiliInfo = ToDict(yizhili.datas, r => r.id);
		raceDataMapList = JsonTable("race", "id");
	}

	static void LoadPlayerTables()
	{
		playGrades = ToDict(Table<PlaygradeData>("playgrade"), r => r.lv);
		ForecastDataInfo = ToDict(Table<ForecastData>("forecast"), r => r.id);
		LimitheroDataInfo = ToDict(JsonMapper.ToObject<LimitheroData[]>(Load("limithero")), r => r.id);
		payInfoDict = ToDict(Table<PayData>("pay"), r => r.id);
		VipinfoDataList vips = new VipinfoDataList();
		vips.Load(Rows("vipinfo"));
		VipinfoDatas = ToDict(vips.datas, r => r.vip);
		VipBuyInfoData.Init();
		VipBuyInfoData.GetInstance().InitFromJson(Rows("aboutvip"));
		feedbackList = new List<FeedbackData>(Table<FeedbackData>("feedback"));
		userewards = JsonTable("userewards", "id");
		popularitys = JsonTable("popularity", "id");
		jsd_rankrewards = JsonTable("rankreward", "id");
		ladderPVPrewardDataList = new List<LadderPVPrewardData>(Table<LadderPVPrewardData>("ladderreward"));
		BmpkDataList bmpk = new BmpkDataList();
		bmpk.Load(Rows("bmpk"));
		bmpks = new List<BmpkData>(bmpk.datas);
	}

	static void LoadActivities()
	{
		ActiveDataList active = new ActiveDataList();
		active.Load(Rows("active"));
		data_active = ToDict(active.datas, r => r.ID);
		ActiveboxDataList boxes = new ActiveboxDataList();
		boxes.Load(Rows("activebox"));
		data_activeBox = ToDict(boxes.datas, r => r.ID);
		TaskDataList tasks = new TaskDataList();
		tasks.Load(Rows("task"));
		jsd_tasks = ToDict(tasks.datas, r => r.id);
		sevendayDataList = ToDict(Table<SevendayData>("sevenday"), r => r.id);
		promotionDataList = ToDict(Table<PromotionData>("promotion"), r => r.day);
		checkinRewards = Rows("checkin");
	}

	#endregion

	#region assets

	static UnityEngine.Object LoadRes(string path, Type type)
	{
		UnityEngine.Object o;
		if (!resCache.TryGetValue(path, out o) || o == null)
		{
			o = Resources.Load(path, type);
			resCache[path] = o;
		}
		return o;
	}

	public static GameObject LoadUIRes(string path)
	{
		return LoadRes(path, typeof(GameObject)) as GameObject;
	}

	public static UIAtlas GetUIAtlas(string name)
	{
		UIAtlas atlas;
		if (!atlases.TryGetValue(name, out atlas) || atlas == null)
		{
			GameObject go = LoadUIRes("UIs/Atlas/" + name);
			atlas = go == null ? null : go.GetComponent<UIAtlas>();
			atlases[name] = atlas;
		}
		return atlas;
	}

	/// <summary>
	/// Loads an atlas ahead, for the windows that use it later.
	/// </summary>
	public static void CacheUIAtlasBundle(string name)
	{
		GetUIAtlas(name);
	}

	public static void UnloadUIAtlas(string name)
	{
		atlases.Remove(name);
		resCache.Remove("UIs/Atlas/" + name);
	}

	/// <summary>
	/// Keeps the labels' font loaded for every later window.
	/// </summary>
	public static void LoadFont()
	{
		LoadUIRes("UIs/Font/font");
	}

	/// <summary>
	/// Keeps the battle sounds loaded for the fight.
	/// </summary>
	public static void LoadSoundBundle()
	{
		LoadRes("Sound/sound", typeof(GameObject));
	}

	public static GameObject LoadEffectRes(string path)
	{
		return LoadRes(path, typeof(GameObject)) as GameObject;
	}

	public static ResourceRequest LoadEffectResAsync(string path)
	{
		return Resources.LoadAsync(path, typeof(GameObject));
	}

	/// <summary>
	/// The effect when it is already loaded, else null.
	/// </summary>
	public static GameObject GetEffectSync(string path)
	{
		UnityEngine.Object o;
		return resCache.TryGetValue(path, out o) ? o as GameObject : null;
	}

	public static GameObject InstantiateEffect(string path)
	{
		return UnityEngine.Object.Instantiate(LoadEffectRes(path)) as GameObject;
	}

	public static GameObject LoadCharacterRes(string model)
	{
		return LoadRes(model, typeof(GameObject)) as GameObject;
	}

	public static void CacheCharacterBundle(string model)
	{
		LoadCharacterRes(model);
	}

	public static GameObject InstantiateCharacter(string model)
	{
		return UnityEngine.Object.Instantiate(LoadCharacterRes(model)) as GameObject;
	}

	public static AssetBundleRequest LoadCharacterResAsync(string model)
	{
		AssetBundleRequest req = new AssetBundleRequest();
		req.asset = LoadRes(model, typeof(GameObject));
		req.progress = 1f;
		req.isDone = true;
		return req;
	}

	public static Texture LoadCharacterTex(string name)
	{
		return LoadRes(name, typeof(Texture)) as Texture;
	}

	/// <summary>
	/// Drops the cached art; the UI atlases stay unless all is true.
	/// </summary>
	public static void UnloadCache(bool all)
	{
		List<string> keys = new List<string>(resCache.Keys);
		foreach (string key in keys)
		{
			if (all || !key.StartsWith("UIs/"))
			{
				resCache.Remove(key);
			}
		}
		if (all)
		{
			atlases.Clear();
		}
		Resources.UnloadUnusedAssets();
	}

	#endregion

	#region strings

	/// <summary>
	/// The text of a string id (server error codes are string ids too), or an empty text.
	/// </summary>
	public static string GetString(int id)
	{
		string s;
		return strings.TryGetValue(id, out s) ? s : string.Empty;
	}

	public static string GetString(int id, params object[] args)
	{
		return string.Format(GetString(id), args);
	}

	public static string GetStringFormat(int id, params object[] args)
	{
		return GetString(id, args);
	}

	/// <summary>
	/// The colour of a quality, as rrggbb.
	/// </summary>
	public static string GetColor(int quality)
	{
		JsonData colors = Config["qualityColor"];
		return colors[Mathf.Clamp(quality, 0, colors.Count - 1)].ToString();
	}

	/// <summary>
	/// The text in the colour of a quality, in NGUI's [rrggbb]text[-] markup.
	/// </summary>
	public static string AddStringColor(int quality, string str)
	{
		return "[" + GetColor(quality) + "]" + str + "[-]";
	}

	public static string GetAttributeIconName(int type)
	{
		return Helper.GetHeroAttributeIconImageName((AttributeType)type);
	}

	/// <summary>
	/// The text with each of config's filterWords (in any case) masked by as many stars.
	/// </summary>
	public static string FilterText(string text)
	{
		foreach (JsonData word in Helper.ListOf(Config["filterWords"]))
		{
			string w = word.ToString();
			text = Regex.Replace(text, Regex.Escape(w), new string('*', w.Length), RegexOptions.IgnoreCase);
		}
		return text;
	}

	public static string GetQualitystrByQLv(int quality)
	{
		return GetString((int)Config["qualityStr"] + quality);
	}

	public static string GetAttrubutStrByType(int type)
	{
		return GetString((int)Config["attributeStr"] + type);
	}

	#endregion

	#region items

	public static ItemType GetItemType(int id)
	{
		switch (id)
		{
			case 69998: return ItemType.Coin;
			case 69999: return ItemType.Crystal;
			case 69997: return ItemType.HeroExp;
			case -1009: return ItemType.Dkp;
		}
		if (heroDatas.ContainsKey(id))
		{
			return id < 2000 ? ItemType.Hero : ItemType.Pet;
		}
		if (jsd_souls.ContainsKey(id))
		{
			return ItemType.SuiPian;
		}
		if (eggs.ContainsKey(id))
		{
			return ItemType.Egg;
		}
		if (jsd_items.ContainsKey(id))
		{
			return (ItemType)Enum.Parse(typeof(ItemType), jsd_items[id].type);
		}
		return ItemType.Null;
	}

	public static ItemsData GetItem(int id)
	{
		return Find(jsd_items, id);
	}

	/// <summary>
	/// A value of any id's row: the hero's, the fragment's or egg's JSON row, or the item's; none for
	/// an unknown id.
	/// </summary>
	static T RowValue<T>(int id, Func<HeroData, T> hero, Func<JsonData, T> row, Func<ItemsData, T> item, T none)
	{
		HeroData h = GetHero(id);
		if (h != null)
		{
			return hero(h);
		}
		JsonData r = GetSoul(id);
		if (r != null || eggs.TryGetValue(id, out r))
		{
			return row(r);
		}
		ItemsData i = GetItem(id);
		return i != null ? item(i) : none;
	}

	public static string GetItemName(int id)
	{
		return RowValue(id, h => h.Name, r => (string)r["name"], i => i.name, string.Empty);
	}

	/// <summary>
	/// The name in the colour of its quality.
	/// </summary>
	public static string GetItemNameNew(int id)
	{
		return AddStringColor(GetIdQualityByData(id), GetItemName(id));
	}

	/// <summary>
	/// The description of an item of the item table, or an empty text.
	/// </summary>
	public static string GetItemDes(int id)
	{
		ItemsData item = GetItem(id);
		return item == null ? string.Empty : item.info;
	}

	public static string GetItemInfo(int id)
	{
		return RowValue(id, h => h.info, r => (string)r["info"], i => i.info, string.Empty);
	}

	/// <summary>
	/// The icon name: a hero's is its id.
	/// </summary>
	public static string GetIcon(int id)
	{
		return RowValue(id, h => h.ID.ToString(), r => r["icon"].ToString(), i => i.icon, string.Empty);
	}

	public static int GetItemPrice(int id)
	{
		ItemsData item = GetItem(id);
		return item == null ? 0 : item.price;
	}

	public static int GetIdQualityByData(int id)
	{
		return RowValue(id, h => h.quality, r => (int)r["quality"], i => i.quality, 0);
	}

	public static int GetIdQualityNoCheckSelfBag(int id)
	{
		JsonData soul = GetSoul(id);
		return soul != null ? GetIdQualityByData((int)soul["hero"]) : GetIdQualityByData(id);
	}

	/// <summary>
	/// The quality of an owned hero or pet, of a fragment of an owned one, else the table's.
	/// </summary>
	public static int GetIdQuality(int id)
	{
		JsonData soul = GetSoul(id);
		int heroId = soul != null ? (int)soul["hero"] : id;
		Player player = GameMgr.GamePlayer;
		if (player != null && player.Bag_heroes.ContainsKey(heroId))
		{
			return player.Bag_heroes[heroId].QUALITY;
		}
		if (player != null && player.Bag_pets.ContainsKey(heroId))
		{
			return player.Bag_pets[heroId].QUALITY;
		}
		return GetIdQualityNoCheckSelfBag(id);
	}

	public static int GetIdQualityisCheckBag(int id, bool checkBag)
	{
		return checkBag ? GetIdQuality(id) : GetIdQualityNoCheckSelfBag(id);
	}

	public static string GetQualityIconNameByQ(int quality)
	{
		return "quality_" + quality;
	}

	public static string GetQuality(int id)
	{
		return GetQualityIconNameByQ(GetIdQuality(id));
	}

	public static string GetQualityByData(int id)
	{
		return GetQualityIconNameByQ(GetIdQualityByData(id));
	}

	public static string GetSkillQuality(int quality)
	{
		return "skill_q_" + quality;
	}

	/// <summary>
	/// The add-button sprite of a skill: its look changes at each SkillUpLimit tier.
	/// </summary>
	public static string GetSkillChangeByLv(int lv)
	{
		JsonData limits = Config["SkillUpLimit"];
		int tier = 0;
		while (tier < limits.Count && lv >= (int)limits[tier])
		{
			tier++;
		}
		return "skill_add_" + tier;
	}

	public static JsonData GetSoul(int id)
	{
		return Find(jsd_souls, id);
	}

	public static int GetSoulNeedCoin(int id)
	{
		return (int)GetSoul(id)["coin"];
	}

	/// <summary>
	/// The sources ("go") a fragment shows, or null for other ids.
	/// </summary>
	public static JsonData GetItemGoArray(int id)
	{
		JsonData soul = GetSoul(id);
		return soul == null ? null : JsonMapper.ToObject((string)soul["go"]);
	}

	/// <summary>
	/// Where a fragment's sources lead, or GoType.Null for other ids.
	/// </summary>
	public static GameMgr.GoType GetItemGoType(int id)
	{
		JsonData soul = GetSoul(id);
		return soul == null ? GameMgr.GoType.Null : (GameMgr.GoType)(int)soul["gotype"];
	}

	/// <summary>
	/// Whether one of a fragment's sources is the shop.
	/// </summary>
	public static bool CanGoShop(int id)
	{
		JsonData soul = GetSoul(id);
		return soul != null && ((int)soul["gotype"] == (int)GameMgr.GoType.Shop || (int)soul["gotype2"] == (int)GameMgr.GoType.Shop);
	}

	/// <summary>
	/// The levels whose drops show the item.
	/// </summary>
	public static List<int> GetDrops(int itemId)
	{
		List<int> list;
		return drops.TryGetValue(itemId, out list) ? list : new List<int>();
	}

	public static bool IsHeroSuiPian(int id)
	{
		JsonData soul = GetSoul(id);
		return soul != null && (int)soul["hero"] < 2000;
	}

	public static bool IsPetSuiPian(int id)
	{
		JsonData soul = GetSoul(id);
		return soul != null && (int)soul["hero"] >= 2000;
	}

	/// <summary>
	/// The hero of a fragment id, or the id itself.
	/// </summary>
	public static int GetHeroId(int id)
	{
		JsonData soul = GetSoul(id);
		return soul != null ? (int)soul["hero"] : id;
	}

	public static Player.Egg GetEgg(int id)
	{
		JsonData row = Find(eggs, id);
		if (row == null)
		{
			return null;
		}
		Player.Egg egg = new Player.Egg();
		egg.id = id;
		egg.name = (string)row["name"];
		egg.quality = (int)row["quality"];
		egg.des = (string)row["info"];
		return egg;
	}

	public static JsonData GetUserewards(int id)
	{
		return userewards[id];
	}

	public static int GetUserewardsPrice(int id)
	{
		return (int)userewards[id]["price"];
	}

	public static JsonData GetPopularitylv(int lv)
	{
		return popularitys[lv];
	}

	#endregion

	#region rewards

	static void AddReward(List<ItemReward> list, int itemid, int num)
	{
		if (num > 0)
		{
			ItemReward r = new ItemReward();
			r.itemid = itemid;
			r.num = num;
			list.Add(r);
		}
	}

	static void AddRewards(List<ItemReward> list, JsonData json, string coin, string crystal, string exp, string items, bool withExp)
	{
		if (json == null)
		{
			return;
		}
		if (json.ContainsKey(coin)) AddReward(list, 69998, (int)json[coin]);
		if (json.ContainsKey(crystal)) AddReward(list, 69999, (int)json[crystal]);
		if (withExp && json.ContainsKey(exp)) AddReward(list, 69997, (int)json[exp]);
		if (json.ContainsKey(items))
		{
			JsonData cards = json[items].IsString ? JsonMapper.ToObject(json[items].ToString()) : json[items];
			for (int i = 0; cards.IsArray && i < cards.Count; i++)
			{
				AddReward(list, (int)cards[i][0], (int)cards[i][1]);
			}
		}
	}

	/// <summary>
	/// The rewards of a reward JSON: gamecoin, crystal, addexp (hero exp, when withExp) and cardid,
	/// the [itemId, count] pairs.
	/// </summary>
	public static List<ItemReward> GetRewardDataFromJson(JsonData json, bool withExp)
	{
		List<ItemReward> list = new List<ItemReward>();
		AddRewards(list, json, "gamecoin", "crystal", "addexp", "cardid", withExp);
		return list;
	}

	public static List<ItemReward> GetRewardDataFromJson(JsonData json)
	{
		return GetRewardDataFromJson(json, true);
	}

	public static List<ItemReward> GetRewardDataFromJson(TaskData task, bool withExp)
	{
		JsonData json = new JsonData();
		json["gamecoin"] = task.gamecoin;
		json["crystal"] = task.crystal;
		json["addexp"] = task.addexp;
		json["cardid"] = task.cardid;
		return GetRewardDataFromJson(json, withExp);
	}

	/// <summary>
	/// What a server reply says was got: getgamecoin, getcrystal, getaddexp (when withExp) and
	/// getitems, the [itemId, count] pairs.
	/// </summary>
	public static List<ItemReward> GetRewardDataFromJsonGetVersion(JsonData json, bool withExp)
	{
		List<ItemReward> list = new List<ItemReward>();
		AddRewards(list, json, "getgamecoin", "getcrystal", "getaddexp", "getitems", withExp);
		return list;
	}

	public static List<ItemReward> GetRewardDataFromJsonGetVersion(JsonData json)
	{
		return GetRewardDataFromJsonGetVersion(json, true);
	}

	/// <summary>
	/// The arena rank reward row whose rank range holds the rank, or null.
	/// </summary>
	public static JsonData GetRankrewards(int rank)
	{
		foreach (JsonData row in jsd_rankrewards.Values)
		{
			if (InRange(row["rank"], rank))
			{
				return row;
			}
		}
		return null;
	}

	public static LadderPVPrewardData GetLadderPVPrewardDataInfoByRank(int rank)
	{
		return ladderPVPrewardDataList.Find(r => InRange(JsonMapper.ToObject(r.rank), rank));
	}

	/// <summary>
	/// The black-market streak box of a win count, paid in crystal or in coin.
	/// </summary>
	public static List<ItemReward> GetRewardFromBmpkData(int wins, MoneyType type)
	{
		foreach (BmpkData row in bmpks)
		{
			if (row.wins == wins)
			{
				JsonData json = new JsonData();
				json["cardid"] = type == MoneyType.Crystal ? row.crystal : row.goldcoin;
				return GetRewardDataFromJson(json, false);
			}
		}
		return new List<ItemReward>();
	}

	#endregion

	#region heroes

	public static HeroData GetHero(int id)
	{
		return Find(heroDatas, id);
	}

	public static JsonData GetMonster(int id)
	{
		return Find(monsters, id);
	}

	/// <summary>
	/// The main attribute of a hero is its profession.
	/// </summary>
	public static AttributeType GetHeroAttrubute(int heroId)
	{
		HeroData hero = GetHero(heroId);
		return hero == null ? AttributeType.None : (AttributeType)hero.ProType;
	}

	public static string GetHeroRaceIconName(int race)
	{
		return "race_" + race;
	}

	public static string GetHeroRaceIconName(Hero hero)
	{
		return GetHeroRaceIconName(hero.Data.race);
	}

	/// <summary>
	/// The exp a hero (type 1) or pet (type 2) needs to leave level lv; 0 past the table.
	/// </summary>
	public static int GetHeroGrade(int type, int lv)
	{
		foreach (GradeData g in grades)
		{
			if (g.type == type && g.grade == lv)
			{
				return g.exp;
			}
		}
		return 0;
	}

	public static JsonData GetJinJie(int strengthId)
	{
		return Find(jinjies, strengthId);
	}

	public static int maxHeroDengJieLv
	{
		get { return jinjies.Count - 1; }
	}

	/// <summary>
	/// The top grade of a pet: the last intensify row of type 2.
	/// </summary>
	public static int maxPetDengJieLv
	{
		get { return GetQualityByType(2, int.MaxValue); }
	}

	/// <summary>
	/// The highest grade of the type (1 hero, 2 pet) whose repeatgetnum is at most num.
	/// </summary>
	static int GetQualityByType(int type, int num)
	{
		int q = 0;
		foreach (JsonData row in qualityUpgradeList)
		{
			if ((int)row["type"] == type && (int)row["repeatgetnum"] <= num)
			{
				q = Math.Max(q, (int)row["ilv"]);
			}
		}
		return q;
	}

	/// <summary>
	/// The grade of a hero got num times over: the highest whose repeatgetnum is at most num.
	/// </summary>
	public static int GetQualityByGetNum(int num)
	{
		return GetQualityByType(1, num);
	}

	/// <summary>
	/// A bond: a level-1 skill whose Func holds the partners.
	/// </summary>
	public static SkillData GetJibanData(int id)
	{
		return GetSkill(id, 1);
	}

	public static YizhiliData GetYiZhiLiByLevel(int lv)
	{
		return Find(yizhiliInfo, lv);
	}

	public static BulletData GetBullet(int id)
	{
		return Find(bullets, id);
	}

	/// <summary>
	/// The weight of a part of the fight value (config's fightParameter) for a unit of a quality.
	/// </summary>
	static float FightParameter(string key, int quality)
	{
		return (float)(double)Config["fightParameter"][key][quality];
	}

	public static float GetAtkParameter(int quality)
	{
		return FightParameter("atk", quality);
	}

	public static float GetDefensiveParameter(int quality)
	{
		return FightParameter("def", quality);
	}

	public static float GetSkillParameter(int quality)
	{
		return FightParameter("skill", quality);
	}

	public static float GetHeroParameter(int quality)
	{
		return FightParameter("hero", quality);
	}

	/// <summary>
	/// The intensify row of a hero (type 1) or pet (type 2) for grade ilv, or null past the top.
	/// </summary>
	public static JsonData getQualityUpgradeJDByTQ(int type, int ilv)
	{
		foreach (JsonData row in qualityUpgradeList)
		{
			if ((int)row["type"] == type && (int)row["ilv"] == ilv)
			{
				return row;
			}
		}
		return null;
	}

	public static GalleryData GetGalleryDatasByHeroId(int heroId)
	{
		return Find(galleryByHero, heroId);
	}

	public static List<HeroPreviewData> GetHeroPreviewData(DropGallery.ShowType showType)
	{
		return heroPreviewDataList.FindAll(p => p.type == (int)showType);
	}

	public static bool IsInTalentListByHeroId(int heroId)
	{
		return talentHeroMapList.ContainsKey(heroId);
	}

	public static TalentheroData GetTalentheroData(int heroId)
	{
		return Find(talentHeroMapList, heroId);
	}

	static string[] TalentSlots(TalentheroData t)
	{
		return new string[] { t.talent1, t.talent2, t.talent3, t.talent4, t.talent5, t.talent6 };
	}

	static string[] TalentSlots(TalentlimitData t)
	{
		return new string[] { t.talent1, t.talent2, t.talent3, t.talent4, t.talent5, t.talent6 };
	}

	/// <summary>
	/// A slot is a JSON array holding its skill id, or "null" (invalidValue).
	/// </summary>
	static int TalentSkill(string slot)
	{
		return slot == "null" ? invalidValue : (int)JsonMapper.ToObject(slot)[0];
	}

	/// <summary>
	/// The talent skill in a hero's slot cengji (1 to 6), or invalidValue for an empty slot.
	/// </summary>
	public static int GetSkillIdByTalnetLevel(int heroId, int cengji)
	{
		return TalentSkill(TalentSlots(talentHeroMapList[heroId])[cengji - 1]);
	}

	/// <summary>
	/// The slot (1 to 6) a talent skill sits in, or 0 when it is no hero's talent.
	/// </summary>
	public static int GetTalnetCengjiBySkillId(int skillId)
	{
		foreach (TalentheroData t in talentHeroMapList.Values)
		{
			int cengji = Array.IndexOf(Array.ConvertAll(TalentSlots(t), TalentSkill), skillId) + 1;
			if (cengji > 0)
			{
				return cengji;
			}
		}
		return 0;
	}

	/// <summary>
	/// The top level of a talent skill: the last talent level its slot has a limit at.
	/// </summary>
	public static int GetTalnetMaxLvBySkillId(int skillId)
	{
		int cengji = GetTalnetCengjiBySkillId(skillId);
		int max = 0;
		foreach (KeyValuePair<int, TalentlimitData> row in talentlimitMapList)
		{
			if (cengji > 0 && TalentSlots(row.Value)[cengji - 1] != "null")
			{
				max = Math.Max(max, row.Key);
			}
		}
		return max;
	}

	/// <summary>
	/// The skill row of the highest level not above lv, or null when the skill has none.
	/// </summary>
	public static SkillData GetSkill(int id, int lv)
	{
		List<SkillData> lvs;
		SkillData found = null;
		if (skills.TryGetValue(id, out lvs))
		{
			foreach (SkillData s in lvs)
			{
				if (s.LV <= lv)
				{
					found = s;
				}
			}
		}
		return found;
	}

	public static BuffData GetBuff(int id, int lv)
	{
		BuffData buff;
		return buffs.TryGetValue(id, out buff) && buff.LV <= lv ? buff : null;
	}

	public static Effect GetEffect(string name)
	{
		return Find(effects, name);
	}

	public static string GetMusic(string map)
	{
		string music;
		return jsd_musices.TryGetValue(map, out music) ? music : jsd_musices["default"];
	}

	public static DuihuaData GetDuihuaData(int levelId)
	{
		return Find(duihuaDatas, levelId);
	}

	#endregion

	#region player

	public static PlaygradeData GetPlayGradeData(int lv)
	{
		return Find(playGrades, lv);
	}

	/// <summary>
	/// The exp the player needs to leave level lv; 0 past the table.
	/// </summary>
	public static int GetPlayGrade(int lv)
	{
		PlaygradeData data = GetPlayGradeData(lv);
		return data == null ? 0 : data.exp;
	}

	/// <summary>
	/// The highest hero level at this player level.
	/// </summary>
	public static int GetPlayGradeLimit(int lv)
	{
		return GetPlayGradeData(lv).herolv;
	}

	public static int GetMaxLevel(int playerLv)
	{
		return GetPlayGradeLimit(playerLv);
	}

	/// <summary>
	/// The stamina cap at this player level.
	/// </summary>
	public static int GetPower(int lv)
	{
		return GetPlayGradeData(lv).stamina;
	}

	static BuZhenCondition Current(List<BuZhenCondition> list, int lv)
	{
		BuZhenCondition found = list[0];
		foreach (BuZhenCondition c in list)
		{
			if (c.lv <= lv)
			{
				found = c;
			}
		}
		return found;
	}

	static BuZhenCondition Next(List<BuZhenCondition> list, int lv)
	{
		return list.Find(c => c.lv > lv);
	}

	public static BuZhenCondition GetBuZhenHeroMaxNum(int lv)
	{
		return Current(heroBuZhenCondition, lv);
	}

	public static BuZhenCondition GetBuZhenPetMaxNum(int lv)
	{
		return Current(petBuZhenCondition, lv);
	}

	/// <summary>
	/// The next player level that raises the cap, or null when none does.
	/// </summary>
	public static BuZhenCondition GetNextBuZhenHeroMaxNum(int lv)
	{
		return Next(heroBuZhenCondition, lv);
	}

	public static BuZhenCondition GetNextBuZhenPetMaxNum(int lv)
	{
		return Next(petBuZhenCondition, lv);
	}

	public static ForecastData GetForecastDataInfoById(int id)
	{
		return Find(ForecastDataInfo, id);
	}

	/// <summary>
	/// The first feature that opens at lv or later, or null when all are open.
	/// </summary>
	public static ForecastData GetForecastDataInfoByLv(int lv)
	{
		return FirstFromLv(ForecastDataInfo.Values, f => f.lv, lv);
	}

	/// <summary>
	/// The row of the lowest level at lv or above, or null when there is none.
	/// </summary>
	static T FirstFromLv<T>(IEnumerable<T> rows, Func<T, int> lvOf, int lv) where T : class
	{
		T found = null;
		foreach (T r in rows)
		{
			if (lvOf(r) >= lv && (found == null || lvOf(r) < lvOf(found)))
			{
				found = r;
			}
		}
		return found;
	}

	public static int GetForecastDataInfoCount()
	{
		return ForecastDataInfo.Count;
	}

	/// <summary>
	/// The features in table order.
	/// </summary>
	public static ForecastData GetForecastDataInfoByIndex(int index)
	{
		return new List<ForecastData>(ForecastDataInfo.Values)[index];
	}

	public static LimitheroData GetLimitheroData(int id)
	{
		return Find(LimitheroDataInfo, id);
	}

	public static int GetLimitheroDataCount()
	{
		return LimitheroDataInfo.Count;
	}

	/// <summary>
	/// The first limited hero offered at lv or later, or null when all are.
	/// </summary>
	public static LimitheroData GetLimitheroDataByLv(int lv)
	{
		return FirstFromLv(LimitheroDataInfo.Values, h => h.lv, lv);
	}

	/// <summary>
	/// The lowest level a feedback reward is given at.
	/// </summary>
	public static int GetFeedbackListFirstLv()
	{
		int lv = int.MaxValue;
		foreach (FeedbackData f in feedbackList)
		{
			lv = Math.Min(lv, f.lv);
		}
		return lv;
	}

	/// <summary>
	/// The open formation sizes, named "heroes+pets", up to this player level.
	/// </summary>
	public static List<ForecastData> GetForecastDataInfoSmallLvBuZheng(int lv)
	{
		List<ForecastData> list = new List<ForecastData>();
		foreach (ForecastData f in ForecastDataInfo.Values)
		{
			if (f.lv <= lv && f.name.Contains("+"))
			{
				list.Add(f);
			}
		}
		return list;
	}

	public static VipinfoData GetVipinfoData(int vip)
	{
		return Find(VipinfoDatas, vip);
	}

	static PayData PayOfType(int type)
	{
		foreach (PayData p in payInfoDict.Values)
		{
			if (p.type == type)
			{
				return p;
			}
		}
		return null;
	}

	public static PayData GetMonthCarData()
	{
		return PayOfType(2);
	}

	public static PayData GetSuperMonthCarData()
	{
		return PayOfType(3);
	}

	/// <summary>
	/// The crystal a month card gives each day.
	/// </summary>
	public static int GetMonthCarNowGetReward()
	{
		return GetMonthCarData().dayCrystal;
	}

	public static int GetSuperMonthCarNowGetReward()
	{
		return GetSuperMonthCarData().dayCrystal;
	}

	public static int illegalMarketLostCount
	{
		get { return (int)Config["illegalMarketLostCount"]; }
	}

	public static int tipsHeroStrengthLimitLV
	{
		get { return (int)Config["tipsHeroStrengthLimitLV"]; }
	}

	public static int tipsSkillLimitLV
	{
		get { return (int)Config["tipsSkillLimitLV"]; }
	}

	public static int tipsEquitLimitLV
	{
		get { return (int)Config["tipsEquitLimitLV"]; }
	}

	/// <summary>
	/// The fewest fragments an exchange of fragments takes.
	/// </summary>
	public static int MinChangeSuiPianNum
	{
		get { return (int)Config["minChangeSuiPianNum"]; }
	}

	/// <summary>
	/// The hour of the day the server starts a new day's counts.
	/// </summary>
	public static int serverRefreshDataHourTime
	{
		get { return (int)Config["serverRefreshDataHourTime"]; }
	}

	#endregion

	#region levels

	public static LevelData GetLevel(int id)
	{
		return Find(levels, id);
	}

	public static ChapterData GetChapter(int id)
	{
		return Find(chapters, id);
	}

	public static Dictionary<int, ChapterData> GetChapterTable()
	{
		return chapters;
	}

	/// <summary>
	/// The id of the chapter whose level range holds the level, or invalidValue.
	/// </summary>
	public static int GetChapterKeyById(int levelId)
	{
		foreach (ChapterData chapter in chapters.Values)
		{
			if (InRange(JsonMapper.ToObject(chapter.level), levelId))
			{
				return chapter.id;
			}
		}
		return invalidValue;
	}

	/// <summary>
	/// Whether v lies in the range [first, last].
	/// </summary>
	static bool InRange(JsonData range, int v)
	{
		return v >= (int)range[0] && v <= (int)range[1];
	}

	/// <summary>
	/// The chapter of a level, or 0 when the level is not in a chapter.
	/// </summary>
	public static int GetChapterIdOfLevel(int levelId)
	{
		LevelData level = GetLevel(levelId);
		return level == null ? 0 : level.chapter;
	}

	/// <summary>
	/// The last level of the level's chapter (chapter.level is [first, last]).
	/// </summary>
	public static int GetLasatChapterLevelIdByLevelId(int levelId)
	{
		ChapterData chapter = GetChapter(GetChapterIdOfLevel(levelId));
		return chapter == null ? invalidValue : (int)JsonMapper.ToObject(chapter.level)[1];
	}

	/// <summary>
	/// The stamina a fight of the level costs; hard fights cost double.
	/// </summary>
	public static int GetLevelNeedPower(int levelId, FightHarder hard)
	{
		int powers = GetLevel(levelId).powers;
		return hard == FightHarder.Difficult ? powers * 2 : powers;
	}

	public static int GetLevelNeedPower(int levelId, int hard)
	{
		return GetLevelNeedPower(levelId, (FightHarder)hard);
	}

	public static LevelshowData GetLevelshowData(int levelId)
	{
		return Find(levelshows, levelId);
	}

	public static SelectbosslevelData GetSelectbosslevelDataByLevelId(int levelId)
	{
		return Find(selectBossLevels, levelId);
	}

	public static int GetFuBenMaxCount()
	{
		return (int)Config["fuBenMaxCount"];
	}

	public static int GetBombActivityCdTime()
	{
		return (int)Config["bombCdTime"];
	}

	/// <summary>
	/// The highest difficulty the player level opens (diffSelectLv holds each one's level).
	/// </summary>
	public static int GetDiffSelectIndexByLv(int lv)
	{
		JsonData lvs = Config["diffSelectLv"];
		int index = 0;
		while (index + 1 < lvs.Count && lv >= (int)lvs[index + 1])
		{
			index++;
		}
		return index;
	}

	public static int GetDiffSelectLvByindex(int index)
	{
		return (int)Config["diffSelectLv"][index];
	}

	#endregion

	#region guild

	public static GhlevelData GetGHLevel(int id)
	{
		return Find(ghLevels, id);
	}

	static int[] GHLevelReward(GhlevelData level, int index)
	{
		switch (index)
		{
			case 1: return new int[] { level.itemID1, level.dropnum1 };
			case 2: return new int[] { level.itemID2, level.dropnum2 };
			case 3: return new int[] { level.itemID3, level.dropnum3 };
		}
		return new int[] { 0, 0 };
	}

	/// <summary>
	/// How many of the floor's three item drops are set.
	/// </summary>
	public static int GetGHLevelRewardCount(int id)
	{
		GhlevelData level = GetGHLevel(id);
		int count = 0;
		for (int i = 1; level != null && i <= 3; i++)
		{
			if (GHLevelReward(level, i)[0] > 0)
			{
				count++;
			}
		}
		return count;
	}

	public static bool HaveGHLevelReward(int id)
	{
		return GetGHLevelRewardCount(id) > 0;
	}

	public static int GetGHLevelRewardItem(int id, int index)
	{
		return GHLevelReward(GetGHLevel(id), index)[0];
	}

	public static int GetGHLevelReward(int id, int index)
	{
		return GHLevelReward(GetGHLevel(id), index)[1];
	}

	/// <summary>
	/// The guild shop's price at this guild level, as a percentage.
	/// </summary>
	public static string GetGonghuiZheKouStr(int guildLv)
	{
		return ghLvlupInfo[guildLv].discount + "%";
	}

	public static int GetGuildWarGuWuCount()
	{
		return (int)Config["ghwarGuWuCount"];
	}

	public static int GetGuildWarBeiGuWuMaxCount(int guildLv)
	{
		return ghLvlupInfo[guildLv].inspire;
	}

	/// <summary>
	/// The camera depth over a guild-war line of index+1 teams.
	/// </summary>
	public static float GetGongHuiZhanCameraZPos(int index)
	{
		JsonData zs = Config["gonghuiZhanCameraZ"];
		return (float)(double)zs[Mathf.Clamp(index, 0, zs.Count - 1)];
	}

	#endregion

	#region activities

	public static DataActive GetEveryDayAcitveTableData(int id)
	{
		ActiveData row = data_active[id];
		DataActive active = new DataActive();
		active.name = row.name;
		active.info = row.Info;
		active.type = row.Type;
		active.rewardType = row.Rewardtype;
		active.count = row.count;
		active.Go = row.go;
		active.lvLimit = row.Lvlimit;
		return active;
	}

	public static DataActiveBox GetEveryDayActiveBoxTableData(int id)
	{
		ActiveboxData row = data_activeBox[id];
		DataActiveBox box = new DataActiveBox();
		box.info = row.Info;
		box.needPoint = row.needPoint;
		box.Coin = row.Coin;
		box.Crystal = row.Crystal;
		box.AddExp = row.addexp;
		JsonData json = new JsonData();
		json["cardid"] = row.item;
		box.items = GetRewardDataFromJson(json, false).ToArray();
		return box;
	}

	/// <summary>
	/// The seven-day tasks of a day's first tab (first) or second tab.
	/// </summary>
	public static List<SevendayData> GetDayDataBayDay(int day, bool first = true)
	{
		List<SevendayData> list = new List<SevendayData>();
		foreach (SevendayData d in sevendayDataList.Values)
		{
			if (d.day == day && d.type == (first ? 1 : 2))
			{
				list.Add(d);
			}
		}
		return list;
	}

	/// <summary>
	/// The tab's title: the name of its first task.
	/// </summary>
	public static string GetDayDataFitstNameBayDay(int day, bool first = true)
	{
		List<SevendayData> list = GetDayDataBayDay(day, first);
		return list.Count == 0 ? string.Empty : list[0].name;
	}

	#endregion

	#region equipment

	/// <summary>
	/// The equipment of a hero's slot at a rank (quality), or 0 when there is none.
	/// </summary>
	public static int GetEquip(int heroId, EquipType type, int quality)
	{
		foreach (JsonData e in data_EquipLvUpList)
		{
			if ((int)e["hero"] == heroId && (int)e["part"] == (int)type && (int)e["qua"] == quality)
			{
				return (int)e["id"];
			}
		}
		return 0;
	}

	public static int GetEquipMaxLv()
	{
		return (int)Config["equipMaxLv"];
	}

	public static int GetMaxEquipJinJie()
	{
		return (int)Config["equipMaxJinJie"];
	}

	/// <summary>
	/// A value of an equipment's row, or none for an id without equipment (a pet's empty slot).
	/// </summary>
	static JsonData EquipRow(int itemId)
	{
		return data_EquipLvUpList.Find(e => (int)e["id"] == itemId);
	}

	static T EquipValue<T>(int itemId, string key, Func<JsonData, T> value, T none)
	{
		JsonData e = EquipRow(itemId);
		return e == null ? none : value(e[key]);
	}

	/// <summary>
	/// The rank of an equipment.
	/// </summary>
	public static int GetItemDengjie(int itemId)
	{
		return EquipValue(itemId, "qua", q => (int)q, 0);
	}

	/// <summary>
	/// The rank a level belongs to: ranks are ten levels each, rank 0 up to level 10.
	/// </summary>
	public static int GetLvDengji(int lv)
	{
		return lv <= 10 ? 0 : (lv - 1) / 10;
	}

	/// <summary>
	/// The highest level at the equipment's rank.
	/// </summary>
	public static int GetEquipCurrentDengjieMaxLv(int itemId)
	{
		return Mathf.Min((GetItemDengjie(itemId) + 1) * 10, GetEquipMaxLv());
	}

	/// <summary>
	/// The coin each level of the equipment costs.
	/// </summary>
	public static int GetEquipGradeMoneyByItemId(int itemId, EquipType type)
	{
		return GetEquipGradeMoney(GetItemDengjie(itemId), type);
	}

	/// <summary>
	/// The coin each level of a slot's equipment of a rank costs.
	/// </summary>
	public static int GetEquipGradeMoney(int dengjie, EquipType type)
	{
		return (int)EquipGradeList[(int)type] * (dengjie + 1);
	}

	/// <summary>
	/// The top rank of the equipment's hero and slot.
	/// </summary>
	public static int GetMaxDengjie(int itemId)
	{
		JsonData e = EquipRow(itemId);
		int max = 0;
		foreach (JsonData r in data_EquipLvUpList)
		{
			if ((int)r["hero"] == (int)e["hero"] && (int)r["part"] == (int)e["part"])
			{
				max = Math.Max(max, (int)r["qua"]);
			}
		}
		return max;
	}

	/// <summary>
	/// The rank of the highest equipment level.
	/// </summary>
	public static int GetMaxEquipDengJieLv()
	{
		return GetLvDengji(GetEquipMaxLv());
	}

	/// <summary>
	/// How many of the equipment's own item the next level at lv (counted within the rank) takes.
	/// </summary>
	public static int GetEquipLvUpNeedNum(int itemId, int lv)
	{
		return EquipValue(itemId, "lvnum", nums => lv >= 0 && lv < nums.Count ? (int)nums[lv] : 0, 0);
	}

	/// <summary>
	/// What the levels from one level of the rank to another take together.
	/// </summary>
	public static int GetEquipLvToSpLvUpNeedNum(int itemId, int fromLv, int toLv)
	{
		int num = 0;
		for (int lv = fromLv; lv < toLv; lv++)
		{
			num += GetEquipLvUpNeedNum(itemId, lv);
		}
		return num;
	}

	/// <summary>
	/// An attribute of the equipment at a level: the base plus the growth of each level above 1.
	/// </summary>
	public static int GetItemBaseValue(int lv, int itemId, ItemAttributeValue type)
	{
		string key = type.ToString();
		return EquipValue(itemId, "attr", attr => attr.ContainsKey(key) ? (int)((double)attr[key][0] + (double)attr[key][1] * (lv - 1)) : 0, 0);
	}

	/// <summary>
	/// The shown value grows by equipShowQuaPercent for each rank.
	/// </summary>
	public static int GetItemBaseValue(int lv, int itemId, ItemAttributeValue type, int quality)
	{
		return GetItemBaseValue(lv, itemId, type) * (100 + quality * (int)Config["equipShowQuaPercent"]) / 100;
	}

	/// <summary>
	/// The growth of an attribute per level.
	/// </summary>
	public static float GetItemAttrubuteUpValue(int itemId, ItemAttributeUpValue type)
	{
		return AttrPart(itemId, type.ToString(), 1);
	}

	/// <summary>
	/// The value of an attribute at level 1.
	/// </summary>
	public static float GetItemAttrubuteValue(int itemId, ItemAttributeValue type)
	{
		return AttrPart(itemId, type.ToString(), 0);
	}

	/// <summary>
	/// An attribute's base (part 0) or growth per level (part 1), 0 when the equipment has none.
	/// </summary>
	static float AttrPart(int itemId, string key, int part)
	{
		return EquipValue(itemId, "attr", attr => attr.ContainsKey(key) ? (float)(double)attr[key][part] : 0f, 0f);
	}

	/// <summary>
	/// The equipment's attributes at a level, taken in GetItemBaseValue's order (level, item).
	/// </summary>
	public static int GetItemAtt(int lv, int itemId)
	{
		return GetItemBaseValue(lv, itemId, ItemAttributeValue.ATK);
	}

	public static int GetItemDef(int lv, int itemId)
	{
		return GetItemBaseValue(lv, itemId, ItemAttributeValue.DEF);
	}

	public static int GetItemHealth(int lv, int itemId)
	{
		return GetItemBaseValue(lv, itemId, ItemAttributeValue.HP);
	}

	public static int GetItemAgile(int lv, int itemId)
	{
		return GetItemBaseValue(lv, itemId, ItemAttributeValue.AS);
	}

	public static int GetItemCRI(int lv, int itemId)
	{
		return GetItemBaseValue(lv, itemId, ItemAttributeValue.CRI);
	}

	public static int GetItemANG(int lv, int itemId)
	{
		return GetItemBaseValue(lv, itemId, ItemAttributeValue.ANG);
	}

	public static int GetItemCUR(int lv, int itemId)
	{
		return GetItemBaseValue(lv, itemId, ItemAttributeValue.CUR);
	}

	/// <summary>
	/// The attributes the level-up window shows for the equipment.
	/// </summary>
	public static List<EquipLvup> GetFormatEquipLvupShowArray(int itemId)
	{
		List<EquipLvup> list = new List<EquipLvup>();
		JsonData show = EquipValue<JsonData>(itemId, "show", v => v, null);
		for (int i = 0; show != null && i < show.Count; i++)
		{
			EquipLvup e = new EquipLvup();
			e.type = (int)show[i];
			list.Add(e);
		}
		return list;
	}

	/// <summary>
	/// The coin the rank-up to the next rank's equipment costs, 0 at the top rank.
	/// </summary>
	public static int GetMixNextDengJieMoney(int itemId)
	{
		JsonData e = EquipRow(itemId);
		int next = e == null ? 0 : GetEquip((int)e["hero"], (EquipType)(int)e["part"], (int)e["qua"] + 1);
		return next == 0 ? 0 : (int)mixes[next]["money"];
	}

	static JsonData MixItems(int itemId)
	{
		JsonData mix;
		return mixes.TryGetValue(itemId, out mix) ? mix["items"] : null;
	}

	public static bool GetHaveMixMaterialItem(int itemId)
	{
		return MixItems(itemId) != null;
	}

	/// <summary>
	/// How many kinds of material the item is made of.
	/// </summary>
	public static int GetMixMaterialKindCount(int itemId)
	{
		JsonData items = MixItems(itemId);
		return items == null ? 0 : items.Count;
	}

	public static int GetMixMaterialItemId(int itemId, int index)
	{
		return (int)MixItems(itemId)[index][0];
	}

	public static int GetMixMaterialItemCount(int itemId, int index)
	{
		JsonData items = MixItems(itemId);
		return items == null ? 0 : (int)items[index][1];
	}

	public static int GetFirstMixMaterialItemId(int itemId)
	{
		return GetMixMaterialItemId(itemId, 0);
	}

	public static int GetFirstMixMaterialItemCount(int itemId)
	{
		return GetMixMaterialItemCount(itemId, 0);
	}

	#endregion

	#region ornaments

	/// <summary>
	/// The factor a ring's or medal's main attribute grows by from quality q+1 to the next.
	/// </summary>
	public static float GetRingRatioConfig(int q)
	{
		return (float)(double)Config["ringRatio"][q];
	}

	public static int GetMaxRingRatioLv()
	{
		return Config["ringRatio"].Count;
	}

	/// <summary>
	/// The player level strengthening a ring or medal of quality q+1 needs.
	/// </summary>
	public static int GetShiPinQiangHuaLv(int q)
	{
		return (int)Config["shiPinQiangHuaLv"][q];
	}

	public static int GetShiPinQiangHuaMinLv()
	{
		return GetShiPinQiangHuaLv(0);
	}

	#endregion
}
