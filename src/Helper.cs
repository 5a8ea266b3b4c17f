using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// 辅助函数. Shared helpers of the windows: finding objects, button looks, icons, time texts,
/// server-reply checks, reward handling, opening systems and the platform settings.
/// </summary>
public static class Helper
{
    /// <summary>
    /// Why an equipment piece cannot level up (CheckShengji).
    /// </summary>
    public enum ErrorCode
    {
        None = 0,
        cailiao,    // 材料 not enough materials
        Lv,         // below the cap of its tier
        money,
    }

    #region JSON
    internal static int ToInt(JsonData j)
    {
        if (j.IsInt) return (int)j;
        if (j.IsLong) return (int)(long)j;
        if (j.IsDouble) return (int)(double)j;
        if (j.IsBoolean) return (bool)j ? 1 : 0;
        return int.Parse(j.ToString());
    }

    internal static long ToLong(JsonData j)
    {
        return j.IsLong ? (long)j : ToInt(j);
    }

    internal static double ToDouble(JsonData j)
    {
        return j.IsDouble ? (double)j : ToInt(j);
    }

    internal static int GetInt(JsonData j, string key, int def)
    {
        return j.ContainsKey(key) ? ToInt(j[key]) : def;
    }

    /// <summary>
    /// The server sends lists as arrays or as their JSON text; a single object counts as a list
    /// of one.
    /// </summary>
    internal static JsonData ListOf(JsonData j)
    {
        if (j.IsString) j = JsonMapper.ToObject(j.ToString());
        if (j.IsArray) return j;
        JsonData list = new JsonData();
        list.SetJsonType(JsonType.Array);
        if (j.IsObject) list.Add(j);
        return list;
    }

    /// <summary>
    /// A request body carrying the player's uid.
    /// </summary>
    public static JsonData GetNewJsonWithPlayerId()
    {
        JsonData jsd = new JsonData();
        jsd["uid"] = GameMgr.GamePlayer.UID;
        return jsd;
    }

    public static int GetErrorId(JsonData jsd)
    {
        return (int)jsd["error"];
    }

    /// <summary>
    /// True on error 0; otherwise the error's text is shown and false answered.
    /// </summary>
    public static bool CheckBackMessageError(JsonData jsd)
    {
        int error = GetErrorId(jsd);
        if (error == 0) return true;
        Dialog.ShowBox(DataMgr.GetString(error));
        return false;
    }
    #endregion

    #region objects
    /// <summary>
    /// The first object named name under parent (itself included), depth first.
    /// </summary>
    public static GameObject FindObject(GameObject parent, string name, bool includeInactive = true)
    {
        return parent == null ? null : FindObject(parent.transform, name, includeInactive);
    }

    public static GameObject FindObject(Transform parent, string name, bool includeInactive = true)
    {
        if (parent == null) return null;
        if (parent.name == name) return parent.gameObject;
        foreach (Transform child in parent)
        {
            if (!includeInactive && !child.gameObject.activeSelf) continue;
            GameObject found = FindObject(child, name, includeInactive);
            if (found != null) return found;
        }
        return null;
    }

    public static GameObject FindFirstAllItemByName(GameObject parent, string name)
    {
        return FindObject(parent, name, true);
    }

    public static T GetItemByName<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = FindFirstAllItemByName(parent, name);
        return go != null ? go.GetComponent<T>() : null;
    }

    /// <summary>
    /// The child at path ("a/b") under parent.
    /// </summary>
    public static GameObject FindChildObject(GameObject parent, string path)
    {
        Transform t = parent.transform.Find(path);
        return t != null ? t.gameObject : null;
    }

    /// <summary>
    /// The object at path, where the path starts with root's own name ("UI Root/a/b").
    /// </summary>
    public static GameObject FindObjectByPath(GameObject root, string path)
    {
        string prefix = root.name + "/";
        return path.StartsWith(prefix) ? FindChildObject(root, path.Substring(prefix.Length)) : FindChildObject(root, path);
    }

    public static T AddChild<T>(GameObject parent, GameObject prefab) where T : Component
    {
        GameObject go = NGUITools.AddChild(parent, prefab);
        T t = go.GetComponent<T>();
        return t != null ? t : go.AddComponent<T>();
    }

    public static GameObject LoadPrefabs(string path)
    {
        return Resources.Load(path) as GameObject;
    }

    public static void DestroyImmediateChildren(GameObject parent)
    {
        DestroyImmediateChildren(parent.transform);
    }

    public static void DestroyImmediateChildren(Transform parent)
    {
        List<GameObject> children = new List<GameObject>();
        foreach (Transform t in parent) children.Add(t.gameObject);
        foreach (GameObject go in children) UnityEngine.Object.DestroyImmediate(go);
    }

    public static void ClearCells(List<Transform> cells)
    {
        foreach (Transform t in cells) UnityEngine.Object.DestroyImmediate(t.gameObject);
    }

    public static void SetLayer(GameObject go, string layerName)
    {
        SetLayer(go, LayerMask.NameToLayer(layerName));
    }

    /// <summary>
    /// Puts go and everything under it on layer.
    /// </summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        foreach (Transform t in go.transform) SetLayer(t.gameObject, layer);
    }

    /// <summary>
    /// Applies a model's textures: tex is [[materialName, textureName], ...] ("null" for none).
    /// </summary>
    public static void ChangeTexture(GameObject model, string tex)
    {
        if (model == null || string.IsNullOrEmpty(tex) || tex == "null") return;
        JsonData texData = JsonMapper.ToObject(tex);
        if (!texData.IsArray) return;
        Renderer[] renderers = model.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < texData.Count; i++)
        {
            string matName = (string)texData[i][0];
            Texture t = DataMgr.LoadCharacterTex((string)texData[i][1]);
            foreach (Renderer r in renderers)
                foreach (Material mat in r.materials)
                    if (mat.name == matName || mat.name == matName + " (Instance)") mat.mainTexture = t;
        }
    }

    public static void NextFrameExecute(MonoBehaviour owner, Action action)
    {
        owner.StartCoroutine(RunLater(null, action));
    }

    public static void DelayExecute(MonoBehaviour owner, float seconds, Action action)
    {
        owner.StartCoroutine(RunLater(new WaitForSeconds(seconds), action));
    }

    static IEnumerator RunLater(object wait, Action action)
    {
        yield return wait;
        action();
    }
    #endregion

    #region widgets
    static UISprite BackSprite(UIButton btn)
    {
        GameObject target = btn.tweenTarget != null ? btn.tweenTarget : btn.gameObject;
        UISprite sprite = target.GetComponent<UISprite>();
        return sprite != null ? sprite : btn.GetComponentInChildren<UISprite>();
    }

    /// <summary>
    /// Tints the button's background (every state's colour), so it keeps the tint when pressed.
    /// </summary>
    public static void SetButtonBackGropuImageColor(UIButton btn, Color color)
    {
        btn.defaultColor = color;
        btn.hover = color;
        btn.pressed = color;
        UISprite sprite = BackSprite(btn);
        if (sprite != null) sprite.color = color;
    }

    /// <summary>
    /// The dark look of a button that cannot be used now; it stays clickable.
    /// </summary>
    public static void SetButtonBackGropuImageBlackColor(UIButton btn)
    {
        SetButtonBackGropuImageColor(btn, Color.black);
    }

    public static void SetButtonBackGropuImageWhiteColor(UIButton btn)
    {
        SetButtonBackGropuImageColor(btn, Color.white);
    }

    public static void SetButtonBackGropuImageName(UIButton btn, string spriteName)
    {
        UISprite sprite = BackSprite(btn);
        if (sprite != null) sprite.spriteName = spriteName;
    }

    /// <summary>
    /// Shows spriteName on the button, dark when gray, without disabling it.
    /// </summary>
    public static void SetButtonImageWithOutDisable(UIButton btn, string spriteName, bool gray)
    {
        SetButtonBackGropuImageName(btn, spriteName);
        SetButtonBackGropuImageColor(btn, gray ? Color.black : Color.white);
    }

    /// <summary>
    /// Gives every state of the button the colour; with children, its child widgets too.
    /// </summary>
    public static void SetButtonColor(UIButton btn, Color color, bool children)
    {
        SetButtonBackGropuImageColor(btn, color);
        if (children)
            foreach (UIWidget w in btn.GetComponentsInChildren<UIWidget>()) w.color = color;
    }

    public static void SetSprieImageColorBlack(UISprite sprite, bool black)
    {
        sprite.color = black ? Color.black : Color.white;
    }

    /// <summary>
    /// Whether the button takes touches (its collider).
    /// </summary>
    public static void SetBtnTouch(UIButton btn, bool touch)
    {
        Collider c = btn.GetComponent<Collider>();
        if (c != null) c.enabled = touch;
    }

    public static void DisableBtnTouch(UIButton btn)
    {
        SetBtnTouch(btn, false);
        SetButtonBackGropuImageBlackColor(btn);
    }

    public static void EnableBtnTouch(UIButton btn)
    {
        SetBtnTouch(btn, true);
        SetButtonBackGropuImageWhiteColor(btn);
    }

    /// <summary>
    /// An empty ring (69996) or medal (69995) slot shows its placeholder icon from the main atlas.
    /// </summary>
    public static void SetNullShiPinIcon(UISprite sprite, int iconId)
    {
        if (iconId == 69996 || iconId == 69995)
        {
            sprite.atlas = TalsaRiaMgr.MainAltas;
            sprite.spriteName = iconId.ToString();
        }
    }

    /// <summary>
    /// Turns dragging of the scroll views under go on or off.
    /// </summary>
    public static void SetScrollViewState(GameObject go, bool state)
    {
        foreach (UIScrollView s in go.GetComponentsInChildren<UIScrollView>()) s.enabled = state;
    }

    /// <summary>
    /// A changed number pops: it grows and shrinks back.
    /// </summary>
    public static void PlayLblAni(GameObject go)
    {
        TweenScale tween = go.GetComponent<TweenScale>();
        if (tween == null) tween = go.AddComponent<TweenScale>();
        tween.from = new Vector3(1.5f, 1.5f, 1f);
        tween.to = Vector3.one;
        tween.duration = 0.3f;
        tween.ResetToBeginning();
        tween.PlayForward();
    }

    /// <summary>
    /// The size the label's text takes: its longest line and its line count at its font size.
    /// </summary>
    public static Vector2 CalculateTextSize(UILabel label)
    {
        string[] lines = label.text.Split('\n');
        int longest = 0;
        foreach (string l in lines) longest = Mathf.Max(longest, l.Length);
        return new Vector2(longest * label.fontSize, lines.Length * label.fontSize);
    }

    /// <summary>
    /// The icon's atlas (the first of the game's atlases that has the sprite) and name.
    /// </summary>
    public static IconData GetIconSprite(string name)
    {
        IconData data = new IconData();
        data.name = name;
        data.atlas = TalsaRiaMgr.OtherIconAltas;
        foreach (UIAtlas atlas in new[] { TalsaRiaMgr.MainAltas, TalsaRiaMgr.HeroAltas, TalsaRiaMgr.OtherIconAltas, TalsaRiaMgr.SkillIconAltas })
        {
            if (atlas != null && atlas.GetSprite(name) != null)
            {
                data.atlas = atlas;
                break;
            }
        }
        return data;
    }

    /// <summary>
    /// The icon of an item id.
    /// </summary>
    public static IconData GetIconSprite(int id)
    {
        return GetIconSprite(DataMgr.GetIcon(id));
    }

    public static void GetIconSprite(int id, ref UISprite sprite)
    {
        IconData data = GetIconSprite(id);
        sprite.atlas = data.atlas;
        sprite.spriteName = data.name;
    }

    /// <summary>
    /// Keeps the game's 16:9 look: the screen is set to the height that width gives.
    /// </summary>
    public static void AdjustScreenResolution()
    {
        int height = Screen.width * 9 / 16;
        if (Screen.height != height) Screen.SetResolution(Screen.width, height, Screen.fullScreen);
    }

    /// <summary>
    /// "[rrggbb]text[-]" (AddStringColor's form) → "rrggbb".
    /// </summary>
    public static string ParseColorString2ColorStr(string str)
    {
        int start = str.IndexOf('[') + 1;
        int end = str.IndexOf(']');
        return end > start ? str.Substring(start, end - start) : str;
    }

    public static Color ParseString2Color(string hex)
    {
        float r = Convert.ToInt32(hex.Substring(0, 2), 16) / 255f;
        float g = Convert.ToInt32(hex.Substring(2, 2), 16) / 255f;
        float b = Convert.ToInt32(hex.Substring(4, 2), 16) / 255f;
        return new Color(r, g, b, 1f);
    }
    #endregion

    #region time and text
    /// <summary>
    /// 3725 → "01:02:05".
    /// </summary>
    public static string FormatSecondTimeToString(int second)
    {
        return string.Format("{0:D2}:{1:D2}:{2:D2}", second / 3600, second % 3600 / 60, second % 60);
    }

    /// <summary>
    /// Whole days and hours: 90000 → "1天1小时".
    /// </summary>
    public static string FormatSecondTimeToDayString(double seconds)
    {
        int second = (int)seconds;
        return string.Format("{0}天{1}小时", second / 86400, second % 86400 / 3600);
    }

    /// <summary>
    /// 3720 → "1小时2分".
    /// </summary>
    public static string FormatSecondTimeToZhongWenString(int second)
    {
        return string.Format("{0}小时{1}分", second / 3600, second % 3600 / 60);
    }

    public static string FormatSecondTimeToZhongWenStringWithSecond(int second)
    {
        return FormatSecondTimeToZhongWenString(second) + string.Format("{0}秒", second % 60);
    }

    /// <summary>
    /// Minutes and seconds left: 125 → "02:05" (0 when past).
    /// </summary>
    public static string ParseTime2Str(int second)
    {
        second = Mathf.Max(0, second);
        return string.Format("{0:D2}:{1:D2}", second / 60, second % 60);
    }

    /// <summary>
    /// "2016-05-01 10:20:30" with the date split on separators.
    /// </summary>
    public static DateTime FormatStringTimeToDateTime(string time, char[] separators)
    {
        string[] parts = time.Split(' ');
        string[] d = parts[0].Split(separators);
        TimeSpan t = parts.Length > 1 ? TimeSpan.Parse(parts[1]) : TimeSpan.Zero;
        return new DateTime(int.Parse(d[0]), int.Parse(d[1]), int.Parse(d[2])) + t;
    }

    /// <summary>
    /// Unix time now, in seconds or milliseconds.
    /// </summary>
    public static long GetTimeStamp(bool seconds)
    {
        TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1);
        return seconds ? (long)ts.TotalSeconds : (long)ts.TotalMilliseconds;
    }

    static readonly string[] ChineseDigits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

    /// <summary>
    /// 1 → "一", 10 → "十", 21 → "二十一" (up to 99).
    /// </summary>
    public static string ConvertNumToChinese(int num)
    {
        if (num < 10) return ChineseDigits[num];
        string tens = num / 10 == 1 ? "十" : ChineseDigits[num / 10] + "十";
        return num % 10 == 0 ? tens : tens + ChineseDigits[num % 10];
    }

    public static string ChangeEnter2Space(string str)
    {
        return str.Replace("\n", " ");
    }

    static readonly int[] PermissionNames = { 5024, 5013, 5015, 5017 };

    public static string ConvertGuildPermissionsToStr(GuildManager.Permissions p)
    {
        return DataMgr.GetString(PermissionNames[(int)p]);
    }

    /// <summary>
    /// A skill's Desc ([[[base, perLevel], ...], format]) filled with base + perLevel × quality.
    /// </summary>
    public static string GetSkillDescMultiParam(SkillData skill, int quality)
    {
        JsonData[] desc = JsonMapper.ToObject<JsonData[]>(skill.Desc);
        JsonData pairs = JsonMapper.ToObject(desc[0].ToString());
        object[] args = new object[pairs.Count];
        for (int i = 0; i < args.Length; i++) args[i] = (float)(double)pairs[i][0] + (float)(double)pairs[i][1] * quality;
        return string.Format((string)desc[1], args);
    }
    #endregion

    #region money and rewards
    /// <summary>
    /// The item id that stands for a currency (its icon is named by the id).
    /// </summary>
    public static int GetMoneyShowItemId(MoneyType type)
    {
        switch (type)
        {
            case MoneyType.Coin: return 69998;
            case MoneyType.Crystal: return 69999;
            case MoneyType.Honor: return 69994;
            case MoneyType.GoblinCoin: return 69989;
            case MoneyType.FightCoin: return 69993;
            case MoneyType.GroupCoin: return -1009;
            case MoneyType.tiantiPvpCoin: return 69975;
            case MoneyType.AddExp: return 69997;
            case MoneyType.RongLianCoin: return 69986;
            case MoneyType.PlayerExp: return -1003;
            case MoneyType.Power: return 69991;
            case MoneyType.SaoDang: return 69992;
            case MoneyType.yzCoin: return 69985;
        }
        return 0;
    }

    public static string GetMoneyIcon(MoneyType type)
    {
        return GetMoneyShowItemId(type).ToString();
    }

    static readonly string[] MoneyNames = { "", "coins", "crystals", "honor", "goblin coins", "battlefield coins", "guild coins", "ladder honor", "hero EXP", "smelting coins", "EXP", "stamina", "sweep tickets", "legacy coins" };

    public static string GetMoneyChinese(MoneyType type)
    {
        return MoneyNames[(int)type];
    }

    /// <summary>
    /// The main-atlas sprite of a constant (currency-like) id, named by the id; empty for other
    /// ids.
    /// </summary>
    public static string GetConstTypeToIconName(int id)
    {
        foreach (MoneyType t in Enum.GetValues(typeof(MoneyType)))
            if (GetMoneyShowItemId(t) == id) return id.ToString();
        return id == 69987 || id == 69988 || id == 69996 ? id.ToString() : string.Empty;
    }

    /// <summary>
    /// Which reward picture an id shows.
    /// </summary>
    public static RewardType GetRewardType(int id)
    {
        switch (id)
        {
            case 69998: return RewardType.Coin;
            case 69999: return RewardType.Crystal;
            case -1003: return RewardType.Exp;
            case 69994: return RewardType.Hornor;
            case 69997: return RewardType.AddExp;
            case 69991: return RewardType.Power;
            case 69992: return RewardType.SaoDang;
            case 69993: return RewardType.ZC_Coin;
            case 69988:
            case 69996: return RewardType.JiTanZhaoHuan;
            case -1009: return RewardType.DKP;
            case 69987: return RewardType.SkillPoint;
            case 69989: return RewardType.diJingCoin;
            case 69986: return RewardType.ronglianCoin;
            case 69985: return RewardType.yiZhiCoin;
            case 69980: return RewardType.vipExp;
            case 69975: return RewardType.tianTiCoin;
        }
        return RewardType.Card;
    }

    public static bool IsMonthCard(int payId)
    {
        return DataMgr.GetMonthCarData() != null && DataMgr.GetMonthCarData().id == payId;
    }

    public static bool IsSuperMonthCard(int payId)
    {
        return DataMgr.GetSuperMonthCarData() != null && DataMgr.GetSuperMonthCarData().id == payId;
    }

    /// <summary>
    /// Records the rewards: coin and crystal with their reasons, every other item by name.
    /// </summary>
    public static void StatisticsScriptList(List<ItemReward> list, StatisticsScript.GetMoneyType moneyType, StatisticsScript.GetCrystalType crystalType)
    {
        foreach (ItemReward r in list)
        {
            if (r.itemid == 69998) StatisticsScript.GetMoney(r.num, moneyType);
            else if (r.itemid == 69999) StatisticsScript.GetCrystal(r.num, crystalType);
            else StatisticsScript.GetItem(DataMgr.GetItemName(r.itemid), r.num);
        }
    }

    /// <summary>
    /// Shows the obtain screen for each hero, pet or hero fragment in the list, one after the
    /// other, then runs callback. withGrade shows an owned unit at its grade.
    /// </summary>
    public static void CheckRewardItemCallOHero(List<ItemReward> list, ObtainHero.Callback callback = null, bool withGrade = true)
    {
        ShowObtain(list, 0, callback, withGrade);
    }

    static void ShowObtain(List<ItemReward> list, int index, ObtainHero.Callback callback, bool withGrade)
    {
        for (; index < list.Count; index++)
        {
            ItemReward r = list[index];
            ItemType type = DataMgr.GetItemType(r.itemid);
            if (type != ItemType.Hero && type != ItemType.Pet && type != ItemType.HeroSuiPian) continue;
            int next = index + 1;
            int q = r.q;
            if (withGrade && GameMgr.GamePlayer.Bag_heroes.ContainsKey(r.itemid)) q = GameMgr.GamePlayer.Bag_heroes[r.itemid].STRENGTHENID;
            ObtainHero.Create(r.itemid, () => ShowObtain(list, next, callback, withGrade), r.num, q);
            return;
        }
        if (callback != null) callback();
    }

    /// <summary>
    /// A draw reply (hero, pet, chip, item, petegg lists): the rewards go into the bags and into
    /// list as grid entries (id, count, pet flag, grade q).
    /// </summary>
    public static void ConvertRewardJson(JsonData jsd, List<UiFormation.gridMgr> list)
    {
        GameMgr.GamePlayer.UpdatePlayerBags(jsd);
        foreach (string key in new[] { "hero", "pet", "chip", "item", "petegg" })
        {
            if (!jsd.ContainsKey(key)) continue;
            foreach (JsonData r in ListOf(jsd[key]))
            {
                UiFormation.gridMgr gm = new UiFormation.gridMgr();
                gm.roleId = (int)r["id"];
                gm.countOrSLv = GetInt(r, "num", 1);
                gm.isPet = key == "pet";
                gm.q = GetInt(r, "q", gm.q);
                list.Add(gm);
            }
        }
    }
    #endregion

    #region equipment
    /// <summary>
    /// Whether the piece can rank up now: at its tier cap, materials, coin.
    /// </summary>
    public static ErrorCode CheckShengji(Equip equip)
    {
        if (equip.LV < equip.GetCurrentDengjieMaxLv()) return ErrorCode.Lv;
        int need = DataMgr.GetEquipLvToSpLvUpNeedNum(equip.ItemId, equip.GetEquipDengjiToLv(), ConvertLvToDengjieLv(equip.LV + 1, equip.GetCurrentDengjie()));
        if (GameMgr.GamePlayer.GetItemNum(equip.ItemId) < need) return ErrorCode.cailiao;
        if (GameMgr.GamePlayer.COIN < equip.GetCurrentJingjieMoney()) return ErrorCode.money;
        return ErrorCode.None;
    }

    /// <summary>
    /// A level as the level within its tier (ten levels a tier): 15 in tier 1 → 5, 10 in tier 0
    /// → 10.
    /// </summary>
    public static int ConvertLvToDengjieLv(int lv, int dengjie)
    {
        return lv - dengjie * 10;
    }

    /// <summary>
    /// The value the strengthen panel shows for an attribute of the piece.
    /// </summary>
    public static int GetShowResultFormatValue(Equip equip, DataMgr.ItemAttributeUpValue type)
    {
        return equip.GetAttributeUpValue(type);
    }

    /// <summary>
    /// "old → new" with the gain coloured.
    /// </summary>
    public static string FormatShowRightLabelString(int oldValue, int newValue)
    {
        return string.Format("{0}  [00ff00]{1}[-]", oldValue, newValue);
    }

    public static string FormatShowAddLabelString(int oldValue, int newValue)
    {
        return string.Format("[00ff00]+{0}[-]", newValue - oldValue);
    }

    public static string GetHeroAttributeIconImageName(AttributeType type)
    {
        return string.Format("attribute_{0}", (int)type);
    }
    #endregion

    #region heroes
    /// <summary>
    /// The units of a player's lineup (its bags hold only the fighting ones).
    /// </summary>
    public static List<Hero> GetBattledHeros(Player player)
    {
        List<Hero> list = new List<Hero>(player.Bag_heroes.Values);
        foreach (Pet p in player.Bag_pets.Values) list.Add(p);
        return list;
    }

    public static int GetBattledHerosLive(Player player)
    {
        return GetBattledHeros(player).FindAll(h => h.islive).Count;
    }

    /// <summary>
    /// A hero can rise a grade now (red dot on the hero button).
    /// </summary>
    public static bool GetHeroBagsTip()
    {
        foreach (Hero h in GameMgr.GamePlayer.Bag_heroes.Values) if (h.GetTypeISStrength() == 0) return true;
        return false;
    }

    public static bool GetPetBagsTip()
    {
        foreach (Pet p in GameMgr.GamePlayer.Bag_pets.Values) if (p.GetTypeISStrength() == 0) return true;
        return false;
    }

    /// <summary>
    /// Enough souls to make a hero (ids below 2000) not yet owned.
    /// </summary>
    public static bool GetSoulsTip_Hero()
    {
        return SoulsTip(true);
    }

    public static bool GetSoulsTip_Pet()
    {
        return SoulsTip(false);
    }

    static bool SoulsTip(bool hero)
    {
        Player p = GameMgr.GamePlayer;
        foreach (Props soul in p.Bag_souls.Values)
        {
            JsonData cfg = DataMgr.GetSoul(soul.ID);
            if (cfg == null) continue;
            int heroId = (int)cfg["hero"];
            if ((heroId < 2000) != hero) continue;
            bool owned = hero ? p.Bag_heroes.ContainsKey(heroId) : p.Bag_pets.ContainsKey(heroId);
            if (!owned && soul.NUM >= (int)cfg["num"]) return true;
        }
        return false;
    }

    public static int[] GetJiBanArr(Hero hero)
    {
        return hero.jiBanExtraAttrList.ConvertAll(j => j.id).ToArray();
    }

    public static string[] GetJieArrayString(Hero hero)
    {
        return hero.jieExtraAttrList.ConvertAll(j => j.desc).ToArray();
    }

    public static int[] GetJieLvArrayString(Hero hero)
    {
        return hero.jieExtraAttrList.ConvertAll(j => j.jie).ToArray();
    }

    /// <summary>
    /// The units of a combo skill: the hero whose ComboSkill it is and its Combo partners.
    /// </summary>
    public static List<int> GetComboSkillAllHero(int skillId)
    {
        List<int> list = new List<int>();
        foreach (HeroData h in DataMgr.heroDatas.Values)
        {
            if (string.IsNullOrEmpty(h.ComboSkill) || h.ComboSkill == "null" || string.IsNullOrEmpty(h.Combo) || h.Combo == "null") continue;
            if ((int)JsonMapper.ToObject(h.ComboSkill)[0] != skillId) continue;
            list.Add(h.ID);
            JsonData combo = JsonMapper.ToObject(h.Combo);
            for (int i = 0; i < combo.Count; i++)
                if (!list.Contains((int)combo[i])) list.Add((int)combo[i]);
            break;
        }
        return list;
    }
    #endregion

    #region systems
    public static bool IsPvP()
    {
        switch (GameMgr.s_fightType)
        {
            case FightType.ARENA_PVP:
            case FightType.EGG_PVP:
            case FightType.HeiShiPvp:
            case FightType.PlayerPvp:
            case FightType.TianTiPvp:
            case FightType.GonghuiZhan:
            case FightType.KuangZhan:
            case FightType.PlayBack:
                return true;
        }
        return false;
    }

    public static ChapterData GetChapterByLevelId(int levelId)
    {
        return DataMgr.GetChapter(DataMgr.GetChapterIdOfLevel(levelId));
    }

    /// <summary>
    /// The newest chapter the player's level opens.
    /// </summary>
    public static ChapterData GetCurentMaxChapter()
    {
        ChapterData max = null;
        foreach (ChapterData c in DataMgr.chapters.Values)
            if (c.playerlv <= GameMgr.GamePlayer.LV && (max == null || c.id > max.id)) max = c;
        return max;
    }

    /// <summary>
    /// The last level of that chapter.
    /// </summary>
    public static int GetLastLevelId()
    {
        return (int)JsonMapper.ToObject(GetCurentMaxChapter().level)[1];
    }

    /// <summary>
    /// The guide flags kept on the device (one per function-opening entry) are cleared.
    /// </summary>
    public static void ClearAllZhiYinData()
    {
        foreach (ForecastData f in DataMgr.ForecastDataInfo.Values) LocalData.SetInt(f.name, 0);
    }

    /// <summary>
    /// The special system id of the go-to lists, -3, is the portal (open from portal_machine).
    /// </summary>
    public static bool IsOpenSystem(int id)
    {
        return GameMgr.GamePlayer.LV >= DataMgr.data_mainCondition.portal_machine;
    }

    public static void GoSystem(int id)
    {
        OpenSystem(OpenUI.BomGame);
    }

    public static bool IsCanEnterFuBen(int fubenId)
    {
        ChapterData c = DataMgr.GetChapter(fubenId);
        return GameMgr.GamePlayer.LV >= DataMgr.data_mainCondition.fuBen && c != null && GameMgr.GamePlayer.LV >= c.playerlv;
    }

    /// <summary>
    /// A shop is open from the level of the system it belongs to.
    /// </summary>
    public static bool IsCanEnterShop(int shopId)
    {
        int lv = 0;
        switch ((ShopType)shopId)
        {
            case ShopType.ARENASHOP: lv = DataMgr.data_mainCondition.pvp; break;
            case ShopType.ZHANGCHANG: lv = DataMgr.data_mainCondition.zhanChang; break;
            case ShopType.GONGHUISHOP:
                if (GuildManager.GetInstance().guildId <= 0) return false;
                lv = DataMgr.data_mainCondition.gongHui;
                break;
            case ShopType.GoblinShop: lv = DataMgr.data_mainCondition.portal_Goblin; break;
            case ShopType.MysteriousShop: lv = DataMgr.data_mainCondition.bmpkShop; break;
            case ShopType.RongLianShop: lv = DataMgr.data_mainCondition.smithy; break;
            case ShopType.TianTiPvpShop: lv = DataMgr.data_mainCondition.pvprank; break;
        }
        return GameMgr.GamePlayer.LV >= lv;
    }

    /// <summary>
    /// Opens the screen of a system (from a daily activity, a task or a go-to link).
    /// </summary>
    public static void OpenSystem(OpenUI type)
    {
        switch (type)
        {
            case OpenUI.task:
                UiTaskScript.create();
                break;
            case OpenUI.EquipUpGrade:
            case OpenUI.SkillUpGrade:
            case OpenUI.RoleStrength:
            case OpenUI.EquipJinJie:
                NewUiShowRoles.s_clickTab = NewUiShowRoles.clickTab.CLICK_HERO;
                NewUiShowRoles.Create();
                break;
            case OpenUI.TuiTu:
            case OpenUI.formation:
                GameMgr.goType = GameMgr.GoType.Easy;
                GameMgr.goEasyLevelId = GameMgr.GamePlayer.EasyNewLevelId;
                NfMainLevel.Create();
                break;
            case OpenUI.Elite:
                GameMgr.goType = GameMgr.GoType.Hard;
                GameMgr.goHardLevelId = GameMgr.GamePlayer.HardNewLevelId;
                NfMainLevel.Create();
                break;
            case OpenUI.altar:
            case OpenUI.altar_goback:
                Message.Send("altarask", GetNewJsonWithPlayerId(), jsd =>
                {
                    if (CheckBackMessageError(jsd)) TalsaRiaGamlbeHeroDialog.Create(jsd);
                });
                break;
            case OpenUI.Cote:
                // The egg pen is a scene of its own (NfShoulanLogic), open once the hatch level is passed.
                if (GameMgr.GamePlayer.EasyNewPassLevelId >= DataMgr.data_mainCondition.egg_fudan)
                {
                    GameMgr.LoadLevel("shoulan", true);
                    break;
                }
                var levelCfg = DataMgr.GetLevel(DataMgr.data_mainCondition.egg_fudan);
                Dialog.ShowBox(5081, DataMgr.GetChapter(levelCfg.chapter).zhang, levelCfg.name);
                break;
            case OpenUI.Arena:
                TalsaRiaArena.Create();
                break;
            case OpenUI.FuBen:
                GameMgr.LoadLevel("fuben", true);
                break;
            case OpenUI.BomGame:
                GameMgr.LoadLevel("portal", true);
                break;
            case OpenUI.Battle:
                ZhanChangRoom.Create();
                break;
            case OpenUI.Friend:
                TalsaRiaGongHuiFriendScript.Create();
                break;
            case OpenUI.EveryDayActivity:
            case OpenUI.Sign:
                TalsaRiaEveryDayActivityScript.Create();
                break;
            case OpenUI.qianCengTa:
            case OpenUI.guildEveryDayActivity:
            case OpenUI.guildPower:
            case OpenUI.guildWantedList:
            case OpenUI.guildMercenary:
            case OpenUI.guildSignin:
            case OpenUI.guildWar:
            case OpenUI.guildDonate:
            case OpenUI.guildSmallWar:
                GameMgr.LoadLevel("gonghui", true);
                break;
        }
    }
    #endregion

    #region platform
    /// <summary>
    /// The login server's address, from the platform settings.
    /// </summary>
    public static string GetPublicUrl()
    {
        return DataMgr.platform.publicUrl;
    }

    public static string GetAppUpdateURL()
    {
        return DataMgr.platform.appUpdateUrl;
    }

    public static string GetPackageName()
    {
        // logo asks for it before DataMgr.LoadPlatform runs.
        if (DataMgr.platform == null) DataMgr.LoadPlatform();
        return DataMgr.platform.packageName;
    }
    #endregion
}
