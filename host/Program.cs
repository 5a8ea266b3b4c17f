// The start: plays the Unity player's part. It sets the working folder, creates the "logo" scene,
// runs frames, creates each scene the game loads from the table below, and reads commands on
// standard input between frames: show, click PATH, press PATH, release PATH, type PATH TEXT, tap X Y,
// wait SECONDS, pause, resume, scene, quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// All of the host's state is static: the scene and prefab tables, the assembly list that Launch
/// fills, and the hooks it hands to Application. Main drives frames and commands. Every scene or
/// prefab the game loads comes back through CreateScene or the prefab hook into Build, which reads
/// the same entry format for both.
/// </summary>
public static class Program
{
	// Scene name -> root objects: "path: Script Script field=path field='path with spaces' field=\"text\" list+=path.Method".
	static readonly Dictionary<string, string[]> scenes = new Dictionary<string, string[]>
	{
		["logo"] = new[] { "UI Root", "UI Root/Camera: Camera", "Global: Global", "StartUp: logo globalObj=Global" },
		["update"] = new[] { "UI Root", "UI Root/Camera: Camera", "UI Root/update: UpdateDownload" },
		["LoginScene"] = new[] { "UI Root", "UI Root/Camera: Camera", "UI Root/dengruxiaoyurenFBX", "Main Camera: Camera Login ui='UI Root'" },
		["loading"] = new[] { "UI Root", "UI Root/Camera: Camera", "UI Root/loading: Loading" },
		["cg"] = new[] { "UI Root", "UI Root/Camera: Camera", "UI Root/skipBtn: UIButton", "BeginCg: BeginCg skipBtn='UI Root/skipBtn'" },
		["zhenxingcg"] = Battle("UI Root/skipBtn: UIButton", "Fight: CgFightScript skipBtn='UI Root/skipBtn'"),
		["zhucheng"] = new[] { "Main Camera: Camera Main" },
		["zhenxing4"] = Battle(),
		["zhenxing9"] = Battle(),
		["zhenxing14"] = Battle(),
		// The guild's buildings stand before the camera, each at a place of its own (tap X Y: the hall
		// 640 360, gate 640 180, commander 640 540, shop 320 360, sign-in 960 360, DKP 320 540, mercenaries 960 540).
		["gonghui"] = new[] { "UI Root", "UI Root/Camera: Camera", "Main Camera: Camera",
			"gonghui/gongHuiWindow: BoxCollider Transform localPosition=\"0,0,10\"",
			"gonghui/gongHuiMen: BoxCollider Transform localPosition=\"0,-2.89,10\"",
			"gonghui/gongHuiZhiHuiGuan: BoxCollider Transform localPosition=\"0,2.89,10\"",
			"gonghui/gongHuiShop: BoxCollider Transform localPosition=\"-5.13,0,10\"",
			"gonghui/gongHuiSign: BoxCollider Transform localPosition=\"5.13,0,10\"",
			"gonghui/gongHuiDkp: BoxCollider Transform localPosition=\"-5.13,2.89,10\"",
			"gonghui/gongHuiMercenary: BoxCollider Transform localPosition=\"5.13,2.89,10\"",
			"gonghui: TalsaRiaGongHuiScenceScript" },
		["gonghuizhanScence"] = new[] { "UI Root", "UI Root/Camera: Camera", "gonghuizhan: TalsaRiaGongHuiZhanScenceScript" }.Concat(GuildWar()).ToArray(),
		["DaTing"] = new[] { "UI Root", "UI Root/Camera: Camera", "DaTing: DaTing" },
		["fuben"] = new[] { "UI Root", "UI Root/Camera: Camera", "Main Camera: Camera", "fuben: NfFubenScene Model=fuben/map FubenBtnParams[0].fubenId=\"1001\" FubenBtnParams[0].models=fuben/map/caves", "fuben/map/caves: BoxCollider" },
		["portal"] = new[] { "portal: NfPortal" },
		["shoulan"] = new[] { "UI Root", "UI Root/Camera: Camera", "Main Camera: Camera", "UI Root/TopRight/Close: UIButton onClick+=NfShoulanLogic.clickClose",
			"UI Root/fuhuaPanel/qiangdanguizhe: UIButton", "UI Root/fuhuaPanel/fangshou: UIButton", "UI Root/redpoint0", "UI Root/redpoint1", "UI Root/redpoint2",
			"UI Root/lottery: TweenPosition", "UI Root/lottery/buttons/btnOne: UIButton", "UI Root/lottery/buttons/btnTen: UIButton", "UI Root/lottery/free", "UI Root/lottery/spent", "UI Root/lottery/time: UILabel", "UI Root/lottery/count: UILabel", "UI Root/lottery/countTip: UILabel",
			"shoulan_fuhua: BoxCollider Transform localPosition=\"0,0,5\"", "shoulan_renzaoFBX: Transform localPosition=\"-2.5,0,5\"", "shoulan_renzaoFBX/choujiang: BoxCollider", "shoulan_lueduo: BoxCollider Transform localPosition=\"2.5,0,5\"",
			"NfShoulanLogic: NfShoulanLogic m_mainCanera='Main Camera' m_fuhua=shoulan_fuhua m_choujiang=shoulan_renzaoFBX/choujiang m_lueduo=shoulan_lueduo showRedpoint='UI Root/redpoint0,UI Root/redpoint1,UI Root/redpoint2' UIlottery='UI Root/lottery' btnOne='UI Root/lottery/buttons/btnOne' btnTen='UI Root/lottery/buttons/btnTen' freeOne='UI Root/lottery/free' GspentOne='UI Root/lottery/spent' _time='UI Root/lottery/time' _count='UI Root/lottery/count' _countTishiStr='UI Root/lottery/countTip'" },
		["ZhanChangZGScene"] = new[] { "UI Root", "UI Root/Camera: Camera", "Main Camera: Camera NfZhanChangZGScene zhanChangBtn=10 qizhiImage=10 allAnimations=10 allBaoXiangs=10 allHeroModel=10 heroName=10", "Main Camera/zhanChangBtn0: BoxCollider",
			"Main Camera/zhanChangBtn1: BoxCollider", "Main Camera/zhanChangBtn2: BoxCollider", "Main Camera/zhanChangBtn3: BoxCollider", "Main Camera/zhanChangBtn4: BoxCollider", "Main Camera/zhanChangBtn5: BoxCollider",
			"Main Camera/zhanChangBtn6: BoxCollider", "Main Camera/zhanChangBtn7: BoxCollider", "Main Camera/zhanChangBtn8: BoxCollider", "Main Camera/zhanChangBtn9: BoxCollider" },
	};
	// Prefab path -> its objects as in the scene table (paths under its root, "" the root), with the
	// scripts on them that no caller asks for by GetComponent.
	static readonly Dictionary<string, string[]> prefabs = new Dictionary<string, string[]>
	{
		["UIs/Login/InstallWin"] = new[] { ": InstallRes" },
		["UIs/Main/UI Root"] = new[] { "Camera: Camera",
			"Initialization: Initialization MianExpandBtn=Anchor/menu/MianExpandBtn roleInfo=Anchor2 MainBtn=Anchor/menu/main_buttons_scrollview/main_background/hero,Anchor/menu/main_buttons_scrollview/main_background/pet,Anchor/menu/main_buttons_scrollview/main_background/task,Anchor/menu/main_buttons_scrollview/main_background/activity,Anchor/menu/main_buttons_scrollview/main_background/bag",
			"Anchor/menu/MianExpandBtn", "Anchor/menu/main_buttons_scrollview/main_background: TweenPosition from=\"76,-18.8,0\" to=\"76,725,0\"", "Anchor/menu/main_buttons_scrollview/main_background/hero", "Anchor/menu/main_buttons_scrollview/main_background/pet",
			"Anchor/menu/main_buttons_scrollview/main_background/task", "Anchor/menu/main_buttons_scrollview/main_background/activity", "Anchor/menu/main_buttons_scrollview/main_background/bag",
			"Anchor2: TalsaRiaPlayInfoScript quickBtn=Anchor2/activeBtns/quickBtn pLv=Anchor2/pLv", "Anchor2/activeBtns/quickBtn", "Anchor2/pLv: UILabel text=\"0\"",
			"MainIcons: TalsaRiaMainIconscripts uilabeltexts=MainIcons/coin,MainIcons/crystal,MainIcons/exp,MainIcons/power,MainIcons/powerMax",
			"MainIcons/coin", "MainIcons/crystal", "MainIcons/exp", "MainIcons/power", "MainIcons/powerMax",
			"Anchor/teach: Teach type=\"1\" teachId=\"1\" serverLevelId=\"2\" contlName=\"task\" skillEffect=\"\" teachUI=Anchor/teach/hand teachUIs=0", "Anchor/teach/hand: UILabel text=\"Tap Tasks\"" },
		["UIs/shop/BlackShopBackground"] = new[] { "shopShowGrid: UIGrid UIScrollView",
			"firstShopBtn: UiTabLabel target= tabs=firstShopBtn,secondShopBtn startTab=firstShopBtn thisTab=firstShopBtn",
			"secondShopBtn: UiTabLabel target= tabs=firstShopBtn,secondShopBtn startTab=firstShopBtn thisTab=secondShopBtn", ": UiBlackShopScript" },
		["UIs/gonghui/gonghuifriend/GongGuiFriendPanel"] = new[] {
			"friendListSelect: UiTabLabel target= tabs=friendListSelect,addFriendSelect,getPowerSelect thisTab=friendListSelect",
			"addFriendSelect: UiTabLabel target= tabs=friendListSelect,addFriendSelect,getPowerSelect thisTab=addFriendSelect",
			"getPowerSelect: UiTabLabel target= tabs=friendListSelect,addFriendSelect,getPowerSelect thisTab=getPowerSelect", ": TalsaRiaGongHuiFriendScript" },
		["UIs/gonghui/gonghuifriend/GongHuifriendCell"] = new[] { "vipBg/vip: UILabel", ": TalsaRiaFriendCellScript vip=vipBg/vip" },
		["UIs/gonghui/gonghuifriend/GongHuiShortFriendCell"] = new[] { ": GongHuiShortFriendCellScript" },
		["UIs/gonghui/GongHuiManage"] = new[] { "gonghuiUp/Sprite" },
		["UIs/gonghui/GongHuiModify"] = new[] { ": TalsaRiaGongHuiModifyScript" },
		["UIs/gonghui/mercenary/MercenaryCampPanel"] = new[] {
			"myMercenary: UiTabLabel target= tabs=myMercenary,allMercenary startTab=myMercenary thisTab=myMercenary",
			"allMercenary: UiTabLabel target= tabs=myMercenary,allMercenary startTab=myMercenary thisTab=allMercenary" },
		["UIs/FightResult/Prefab/FightResult"] = new[] { ": UIFightResult stars=3 dropIcon=5 dropkuang=5 shengjiFlash=5 heros_kuas=5 label_hero=5 uilabelnums=5 cuipianicons=5 eggbgs=5" },
		["UIs/FightResult/Prefab/FightLost"] = new[] { ": UIFightLost" },
		["UIs/MainScreen/MainIcons"] = new[] { ": TalsaRiaMainIconscripts uilabeltexts=coin,crystal,exp,power,powerMax", "coin", "crystal", "exp", "power", "powerMax" },
		["UIs/FightResult/Prefab/qiangdanResult"] = new[] { ": UIFightResult stars=3 dropIcon=5 dropkuang=5 shengjiFlash=5 heros_kuas=5 label_hero=5 uilabelnums=5 cuipianicons=5 eggbgs=5" },
		["UIs/task/mail/mail_scroll"] = new[] { ": TalsaRiaMailScript" },
		["UIs/task/TaskWindow"] = new[] { ": UiTaskScript parentgamobject=", "Sprite/Scroll View/Grid" },
		["UIs/EveryDayActivity/EveryDayActivity"] = new[] { ": TalsaRiaEveryDayActivityScript rewardBoxScript=box1,box2,box3,box4", "box1", "box2", "box3", "box4" },
		["UIs/MainScreen/PlayerMsg"] = new[] { ": UiPlayerMsg" },
		["UIs/SystemSetting/SystemSettingWin"] = new[] { ": SystemSetting" },
		["UIs/NewShowRoles/Prefabs/NewShowRoles"] = new[] { "RoleMessageWindow: NewUiRoleMsgWindow m_powers=m/p0,m/p1,m/p2,m/p3,m/p4 m_equipBags=m/e0,m/e1,m/e2,m/e3,m/e4,m/e5",
			"m/p0", "m/p1", "m/p2", "m/p3", "m/p4", "m/e0: NewUiSingleBag m_gridId=\"0\"", "m/e1: NewUiSingleBag m_gridId=\"1\"", "m/e2: NewUiSingleBag m_gridId=\"2\"",
			"m/e3: NewUiSingleBag m_gridId=\"3\"", "m/e4: NewUiSingleBag m_gridId=\"4\"", "m/e5: NewUiSingleBag m_gridId=\"5\"",
			"m_newUiRoleWindowScript/tabHero: UIButton UiTabLabel target=m_newUiRoleWindowScript tabs=m_newUiRoleWindowScript/tabHero,m_newUiRoleWindowScript/tabSuiPian thisTab=m_newUiRoleWindowScript/tabHero", "m_newUiRoleWindowScript/tabSuiPian: UIButton UiTabLabel target=m_newUiRoleWindowScript tabs=m_newUiRoleWindowScript/tabHero,m_newUiRoleWindowScript/tabSuiPian thisTab=m_newUiRoleWindowScript/tabSuiPian",
			"SuiPianWindow: NfSuiPianWindow newuirolewindow=m_newUiRoleWindowScript", "m_newUiRoleWindowScript: NewUiRoleWindow RoleMessageWindow=RoleMessageWindow SuiPianWindow=SuiPianWindow", ": NewUiShowRoles m_newUiRoleMsgWindowScript=RoleMessageWindow" },
		["UIs/NewShowRoles/Prefabs/singleRole"] = new[] { ": NewUiSingleRole" },
		["UIs/EquipList/Prefabs/EquipPanel"] = new[] { ": UiEquip m_tabButtons=t0,t1,t2,t3,t4 m_tabSprites=t0,t1,t2,t3,t4 m_tabButtonTitle=t0/l,t1/l,t2/l,t3/l,t4/l m_scrollViews=sv",
			"t0: UIButton onClick+=.OnTabChanged", "t1: UIButton onClick+=.OnTabChanged", "t2: UIButton onClick+=.OnTabChanged", "t3: UIButton onClick+=.OnTabChanged", "t4: UIButton onClick+=.OnTabChanged",
			"t0/l", "t1/l", "t2/l", "t3/l", "t4/l", "sv: UIScrollView", "sv/grid: UIGrid", "detail: TalsaRiaEquipBagDetailScript" },
		["UIs/EquipList/Prefabs/singleEquip"] = new[] { ": UiSingleEuip" },
		["UIs/Level/prefabs/MainLevelWindow"] = new[] { "EasyLevelWindow/rewards1/move: TweenScale", "EasyLevelWindow/rewards1: TalsaRiaRewardBoxScript move=EasyLevelWindow/rewards1/move rewardType=\"Tuitu\"",
			"EasyLevelWindow/rewards2/move: TweenScale", "EasyLevelWindow/rewards2: TalsaRiaRewardBoxScript move=EasyLevelWindow/rewards2/move rewardType=\"Tuitu\"", "EasyLevelWindow: NfLevel",
			"EasyLevelWindow/buyNumBtnGroup/buyNumBtnRow/buyNumBtn: UIButton active=\"False\"", "HardLevelWindow/buyNumBtnGroup/buyNumBtnRow/buyNumBtn: UIButton active=\"False\"",
			"HardLevelWindow: NfLevel hardType=\"Difficult\"", ": UIPanel NfMainLevel easyWin=EasyLevelWindow hardWin=HardLevelWindow" },
		["UIs/Formation/Prefabs/Formation"] = Formation(),
		["UIs/Level/prefabs/LevelIcon"] = new[] { ": NfLevelIcon stars=3" },
		["UIs/Level/prefabs/BossLevelIcon"] = new[] { ": NfLevelIcon stars=3" },
		["UIs/Level/prefabs/HardLevelIcon"] = new[] { ": NfLevelIcon stars=3" },
		["UIs/Level/prefabs/SingleSaoDangPanel"] = new[] { ": TalsaRiaSingleSaoDangScript m_rewards=3 _dropIcons=5 _qualitys=5 _labelnum=5 _suipians=5 _eggks=5 _headid=5" },
		["UIs/Gallery/HeroGallery"] = new[] { ": Gallery IconPrefabs=IconPrefabs", "IconPrefabs: GalleryIcon" },
		["UIs/Gallery/HeroViewWindow"] = new[] { ": GalleryHeroView attriVals=5 skillIconPrefabs=<UIs/Gallery/SkillIcon>" },
		["UIs/Gallery/SkillIcon"] = new[] { ": GallerySkill" },
		["UIs/Level/prefabs/UI Root"] = new[] { ": NfFubenLogic" },
		["UIs/ZhanChang/Prefabs/ZhanChangMap"] = new[] { ": ZhanChangMapScript hightImage=10 numLabel=10 touchBtn=10" },
		["UIs/portal/UI Root"] = new[] { "Camera: Camera", ": NfPortalLogic", "activity: TalsaRiaNewActivityScript uicenterScript=activity/grid pages=activity/grid/Container1,activity/grid/Container2,activity/grid/Container3 uicenterDelegate=activity/grid/Container1,activity/grid/Container2,activity/grid/Container3 newTips=3 tips=3",
			"activity/grid: UICenterOnChild", "activity/grid/Container1: UICenterScale index=\"1\"", "activity/grid/Container2: UICenterScale index=\"2\"", "activity/grid/Container3: UICenterScale index=\"3\"" },
		// The result's counts start when its opening tween ends.
		["UIs/NewActivity/DiJinActivity"] = new[] { ": TalsaRiaActivityResultScript TweenScale onFinished+=.openNumUI" },
		["UIs/task/GiftBag/SevenDayPanel"] = new[] {
			"tab_1Btn: UiTabLabel target= tabs=tab_1Btn,tab_2Btn,tab_3Btn,tab_4Btn startTab=tab_1Btn thisTab=tab_1Btn",
			"tab_2Btn: UiTabLabel target= tabs=tab_1Btn,tab_2Btn,tab_3Btn,tab_4Btn startTab=tab_1Btn thisTab=tab_2Btn",
			"tab_3Btn: UiTabLabel target= tabs=tab_1Btn,tab_2Btn,tab_3Btn,tab_4Btn startTab=tab_1Btn thisTab=tab_3Btn",
			"tab_4Btn: UiTabLabel target= tabs=tab_1Btn,tab_2Btn,tab_3Btn,tab_4Btn startTab=tab_1Btn thisTab=tab_4Btn",
			": SvenDayPanelScript sevenDayHongDian=7 tableHongDian=4 selects=7" },
		["UIs/task/GiftBag/FirstTopUp"] = new[] { ": FirstTopUpScript Items=2" },
		// The reward cell's tab is the one the code hands it (cell.btnScript = btnScript): the prefab's own is left idle.
		["UIs/task/GiftBag/LoginActicveSelectCell"] = new[] { "unselStr: SevenDayUnfinishedScript showStr=3", "btnScriptGroup/btnScriptRow/btnScript: LoginActicveSelectBtnCellScript enabled=\"False\"", ": LoginActicveSelectCellScript items=3 limitEquip=3 unselStr=unselStr" },
		["UIs/task/GiftBag/SevenDayUnfinished"] = new[] { ": SevenDayUnfinishedScript showStr=3" },
		["UIs/Arena/Prefabs/ArenaRankDialog"] = new[] { "tab0: UIButton UiTabLabel target= tabs=tab0,tab1,tab2,tab3,tab4,tab5 startTab=tab0 thisTab=tab0", "tab1: UIButton UiTabLabel target= tabs=tab0,tab1,tab2,tab3,tab4,tab5 startTab=tab0 thisTab=tab1", "tab2: UIButton UiTabLabel target= tabs=tab0,tab1,tab2,tab3,tab4,tab5 startTab=tab0 thisTab=tab2", "tab3: UIButton UiTabLabel target= tabs=tab0,tab1,tab2,tab3,tab4,tab5 startTab=tab0 thisTab=tab3", "tab4: UIButton UiTabLabel target= tabs=tab0,tab1,tab2,tab3,tab4,tab5 startTab=tab0 thisTab=tab4", "tab5: UIButton UiTabLabel target= tabs=tab0,tab1,tab2,tab3,tab4,tab5 startTab=tab0 thisTab=tab5", "m_gridT: UIGrid", ": TalsaRiaArenaRankDialog nameTables=tab0,tab1,tab2,tab3,tab4,tab5" },
		// The rank rewards: five rows, each a rank label with the reward labels RefreshInfo fills.
		["UIs/Arena/Prefabs/JJCRewardInfoPanel"] = Enumerable.Range(0, 5).SelectMany(i => new[] { "", "/cion", "/crystal", "/exp", "/fire" }.Select(k => "list/row" + i + k + ": UILabel")).ToArray(),
		["UIs/ArenaRecord/ArenaRecordCell"] = new[] { ": UIButton" },
		["UIs/gamble/Prefabs/OneContainer"] = new[] { ": TalsaRiaTenContainerScript iconList=1 ten_isSuiPian=1 ten_isEgg=1 ten_num=1 ten_name=1 ten_quality=1 ten_icons=1 ten_light=1 ten_effect=1 mainSprite=1" },
		["UIs/gamble/Prefabs/TenContainer"] = new[] { ": TalsaRiaTenContainerScript iconList=10 ten_isSuiPian=10 ten_isEgg=10 ten_num=10 ten_name=10 ten_quality=10 ten_icons=10 ten_light=10 ten_effect=10 mainSprite=10" },
		["UIs/gamble/Prefabs/GamebleDialog"] = new[] { "boomPanel: TweenAlpha", "dialogMain: TweenPosition", "notifyBg: TweenScale", ": TalsaRiaGamlbeHeroDialog redpoints=2 freeGoldTime=goldFree/time freeJewelTime=jewelFree/time" },
		["UIs/EquipList/Prefabs/EquipInfoPanel"] = new[] { ": TalsaRiaEquipInfoPanelScript equipUIList=e0,e1,e2,e3 equipAttributeUIList=4",
			"e0: BoxCollider NewUiSingleBag m_gridId=\"0\"", "e0/SelectImage: UISprite", "e1: BoxCollider NewUiSingleBag m_gridId=\"1\"", "e1/SelectImage: UISprite", "e2: BoxCollider NewUiSingleBag m_gridId=\"2\"", "e2/SelectImage: UISprite", "e3: BoxCollider NewUiSingleBag m_gridId=\"3\"", "e3/SelectImage: UISprite" },
		["UIs/Smelter/SmelterPanel"] = new[] { ": SplitPanelScript m_tabButtons=tab0,tab1,tab2 rewardItems=3 rewardItemGrid=rewardItemGrid", "tab0: UiTabLabel target= tabs=tab0,tab1,tab2 startTab=tab0 thisTab=tab0", "tab1: UiTabLabel target= tabs=tab0,tab1,tab2 startTab=tab0 thisTab=tab1", "tab2: UiTabLabel target= tabs=tab0,tab1,tab2 startTab=tab0 thisTab=tab2",
			"rewardItemGrid/s0: UiSingleEuip", "rewardItemGrid/s1: UiSingleEuip", "rewardItemGrid/s2: UiSingleEuip", "rewardItemGrid/s3: UiSingleEuip" },
		["UIs/HeiShiPk/HeiShiShowPanel"] = new[] { "scroll: UIScrollView", "scroll/grid: UIGrid UICenterOnChild", "scroll/grid/0", "scroll/grid/1", "scroll/grid/2", "scroll/grid/3", "scroll/grid/4", "scroll/grid/5", "scroll/grid/6",
			": HeiShiShowPanelScript imags=scroll/grid/0,scroll/grid/1,scroll/grid/2,scroll/grid/3,scroll/grid/4,scroll/grid/5,scroll/grid/6 imagesGrid=scroll/grid centerOnChildBox=scroll/grid spriteBox=7" },
		// The search window's formation is the one the code hands it (Create(...).formation = this): the
		// prefab's own is left idle.
		["UIs/HeiShiPk/SeachPlayer"] = new[] { "formationGroup/formationRow/formation: UiFormation enabled=\"False\"", ": HeiShiPlayerSeach nameLabels=3" },
		["UIs/ZhanChang/Prefabs/GiftBossLvChoose"] = new[] { ": GiftBossLvChoosePanelScript cells=3" },
		["UIs/ZhanChang/Prefabs/GiftBoss"] = new[] { ": UIPanel GiftBossPanelScript tagInfos=t0,t1,t2", "t0: UIButton GiftBossCellScript stars=3 reward=3", "t1: UIButton GiftBossCellScript stars=3 reward=3", "t2: UIButton GiftBossCellScript stars=3 reward=3" },
		["UIs/Smelter/ChangeResultPanel"] = new[] { "group1: ChangeResultGroupScript equips=4 skillsq=3 skillsIcon=3", "group2: ChangeResultGroupScript equips=4 skillsq=3 skillsIcon=3", ": ChangeResultPanelScript group1=group1 group2=group2" },
		["UIs/Arena/Prefabs/XDZPaiMingInfoPanelNow"] = new[] { ": TalsaRiaQianCengTaPaiMingScript rewards=3" },
		["UIs/Arena/Prefabs/XDZPaiMingInfoPanelPast"] = new[] { ": TalsaRiaQianCengTaPaiMingScript rewards=3" },
		["UIs/FightResult/Prefab/qianchengkaresultPanel"] = new[] { ": UIFightResult stars=3 qiancengtaTotalDkp=totalDkp/qiancengtaTotalDkp" },
		["UIs/gonghui/gongHuiBattle/EncourageFightPanel"] = new[] { "panel" },
		["UIs/gonghui/gongHuiBattle/GongHuiBattleShuoMingPanel"] = new[] { "shuoMingBtn/Hight: UISprite", "readyBtn/Hight: UISprite", "battleBtn/Hight: UISprite", "battleResultBtn/Hight: UISprite" },
		["UIs/gonghui/gongHuiBattle/SingleInfoUi/GongHuiZhanSingleInfoPanel"] = new[] { ": TalsaRiaSingleInfoUIPanel pFightValue=fight/pFightValue", "fight: UIWidget" },
		["UIs/Level/prefabs/QianChengLevelIcon"] = new[] { "starParent/star0: UISprite", "starParent/star1: UISprite", "starParent/star2: UISprite", ": NfQianChengLevelIcon" },
		["UIs/EggPanel/Prefabs/SelectEggButton"] = new[] { ": UiSelectEggButton" },
		["UIs/EggPanel/Prefabs/SelectEggWindow"] = new[] { "m_scrollView: UIScrollView", "m_scrollView/grid: UIGrid", "m_scrollView/tween: TweenPosition", ": UiSelectEggWindow" },
		["UIs/EggPanel/Prefabs/singleEgg"] = new[] { ": UiSingleEgg UIDragScrollView" },
		["UIs/EggPanel/Prefabs/InEgging"] = new[] { "m_downCount/m_downCountLabel: UILabel", "m_failed/m_ReFuhuaButton: UIButton", "m_finish/m_FinishButton: UIButton",
			": UiInEgging m_downCountLabel=m_downCount/m_downCountLabel m_ReFuhuaButton=m_failed/m_ReFuhuaButton m_FinishButton=m_finish/m_FinishButton" },
		["UIs/EggPanel/Prefabs/EggWarDetail"] = new[] {
			"warStatisticTab: UIButton UiTabLabel target= tabs=warStatisticTab,warEventTab startTab=warStatisticTab thisTab=warStatisticTab",
			"warEventTab: UIButton UiTabLabel target= tabs=warStatisticTab,warEventTab startTab=warStatisticTab thisTab=warEventTab", ": TalsaRiaEggWarDetail" },
		// The ladder: three rival tiles, each with the hero heads its reveal shuffles (the atlas's sprites).
		["UIs/ZhanChang/Prefabs/LadderPVP"] = new[] { 1, 2, 3 }.SelectMany(i => new[] { "Boss" + i + "/heroHeadAtlas: UIAtlas mSprites[0].name=\"1001\" mSprites[1].name=\"1002\" mSprites[2].name=\"1003\"",
			"Boss" + i + "/info/bg/battleValue: UILabel", "Boss" + i + ": LadderPVPIconScript heroHeadAtlas=Boss" + i + "/heroHeadAtlas battleValue=Boss" + i + "/info/bg/battleValue" })
			.Concat(new[] { ": LadderPVPPanelScript Boss1=Boss1 Boss2=Boss2 Boss3=Boss3" }).ToArray(),
		["UIs/Formation/Prefabs/SeeFormation"] = new[] { "winBg: UISprite", "winBg/winCount: UILabel", ": TalsaRiaSeeFormationScriopt winCount=winBg/winCount" },
		["UIs/EquipList/Prefabs/DecorationPanel"] = new[] { "listObj: UIGrid", "listObj/a0", "listObj/a1", "listObj/a2", "listObj/a3", "listObj/a4", ": TalsaRiaDecorationPanelScript attributes=4 qianghuaBtn=upgrade/qianghuaBtn" },
		["UIs/EquipList/Prefabs/AttributeRestPanel"] = new[] { ": TalsaRiaAttributeRestPanelScript originalAttribute=4 newAttribute=4 maxStr=4 radios=4" },
		["UIs/EquipList/Prefabs/AttributeReset"] = new[] { ": TalsaRiaAttributeRestPanelScript originalAttribute=4 newAttribute=4 maxStr=4 restRadios=5" },
		["UIs/EquipList/Prefabs/EquipStrenghNeedPanel"] = new[] { "m0: NewUiSingleBag", "m0/Count: UILabel", "m0/SelectImage", "m1: NewUiSingleBag", "m1/Count: UILabel", "m1/SelectImage", "m2: NewUiSingleBag", "m2/Count: UILabel", "m2/SelectImage", ": TalsaRiaEquipStrenghNeedPanel matrialList=m0,m1,m2" },
		["UIs/EquipList/Prefabs/StrengthenDecorationPanel"] = new[] { "currentUIGrid: UIGrid", "currentUIGrid/c0: UILabel", "currentUIGrid/c1: UILabel", "currentUIGrid/c2: UILabel", "currentUIGrid/c3: UILabel", "nextUIGrid: UIGrid", "nextUIGrid/n0: UILabel", "nextUIGrid/n1: UILabel", "nextUIGrid/n2: UILabel", "nextUIGrid/n3: UILabel",
			"currentExpSlider/Foreground: UISprite", ": TalsaRiaStrengthenDecorationPanelScript" },
		["UIs/ShowRoles/Prefabs/SuiPianGoGrid"] = new[] { ": TalsaRiaSuiPianGoGridScript shopNameArray=6" },
		["UIs/ShowRoles/Prefabs/RolesSkillPanel"] = new[] { "m_UiSkillGridScript: UIGrid UiSkillGrid", ": UiRolesSkillPanel m_UiSkillGridScript=m_UiSkillGridScript" },
	};
	// A battle scene: the HUD, the intro camera's tween time and the 30 slot positions (0-13 friends,
	// 16-29 enemies), then the scene's own entries.
	static string[] Battle(params string[] more)
	{
		// This builds "Fight/slot0" through "Fight/slot29", joined by commas. The Fight entry's
		// positionTransform wiring therefore makes 30 children under Fight and hands the component
		// one object per path, taken as whatever the field's element type is.
		string slots = string.Join(",", Enumerable.Range(0, 30).Select(i => "Fight/slot" + i));
		// The shared entries come first and the caller's follow, so a caller entry can add to a
		// path already made. In zhenxingcg, MakePath finds the existing Fight object and
		// CgFightScript joins it there. Values[time]=1.0 has brackets and no quotes, so Build
		// reads it as a dictionary entry: key "time", value 1.0 as a float.
		return new[] { "UI Root", "UI Root/Camera: Camera", "UI Root/InGameWin: UiInGame", "Main Camera: Camera", "Fight: iTweenEvent Values[time]=1.0 Fight positionTransform=" + slots }.Concat(more).ToArray();
	}
	// The formation window: its 14 places (Place_N with the icon, quality and hp bar they look up)
	// and the hero window's hero and pet tabs.
	static string[] Formation()
	{
		// place is a path prefix that each index is appended to. tabs is the wiring shared by the
		// two tab labels. It ends in "thisTab=m_UiHeroWindowScript/" so that appending "tabHero"
		// or "tabPet" completes each label's own path.
		string place = "m_UiFormationWindowScript/m_UiCreatePlaceScript/Place_", tabs = "target=m_UiHeroWindowScript tabs=m_UiHeroWindowScript/tabHero,m_UiHeroWindowScript/tabPet thisTab=m_UiHeroWindowScript/";
		// For i from 0 to 13 this yields 42 bare paths, three per place. They carry no scripts, so
		// they only create the Place_i objects and their Icon and HpSlider chains, which the
		// m_placeList wiring later finds by path.
		return Enumerable.Range(0, 14).SelectMany(i => new[] { place + i + "/Icon/Sprite", place + i + "/Icon/HpSlider/Background", place + i + "/Icon/HpSlider/Foreground" })
			.Concat(new[] { "m_UiFormationWindowScript/m_UiCreatePlaceScript: UiCreatePlace m_placeList=" + string.Join(",", Enumerable.Range(0, 14).Select(i => place + i)),
				"m_UiHeroWindowScript/tabHero: UiTabLabel " + tabs + "tabHero", "m_UiHeroWindowScript/tabPet: UiTabLabel " + tabs + "tabPet",
				"m_UiHeroWindowScript/m_heroScrollView/grid: UIGrid UiRoleGrid m_UiHeroWindowScript=m_UiHeroWindowScript", "m_UiHeroWindowScript/m_petScrollView/grid: UIGrid UiPetGrid m_UiHeroWindowScript=m_UiHeroWindowScript",
				"m_UiHeroWindowScript/m_friendScrollView/grid: UIGrid UiMercenaryGrid m_GridScript=m_UiHeroWindowScript/m_friendScrollView/grid m_UiHeroWindowScript=m_UiHeroWindowScript bar=m_UiHeroWindowScript/m_friendScrollView/bar singleGridPrefrabs=m_UiHeroWindowScript/cell zhanChangGridPrefrabs=m_UiHeroWindowScript/cell",
				"m_UiHeroWindowScript: UiHeroWindow m_UiRoleGridScript=m_UiHeroWindowScript/m_heroScrollView/grid m_UiPetGridScript=m_UiHeroWindowScript/m_petScrollView/grid m_UiMercenaryGridScript=m_UiHeroWindowScript/m_friendScrollView/grid",
				": UIPanel UiFormation" }).ToArray();
	}
	// The guild war scene: its header, a camera on each side's line and the 50 places of each line
	// (a base to tap, 2 apart along the line, and its flag).
	static string[] GuildWar()
	{
		// Each side gets 50 places of three entries each, so the method returns 300 entries plus
		// the three header entries. Place i sits at local z = 2*i: place 0 at z 0, place 1 at z 2,
		// place 49 at z 98. The quoted localPosition is set on the Transform's property by Build.
		return new[] { "UI Root/GHFightMemberIntroduce: TalsaRiaGHFightMemberIntroduceScript", "gonghuizhan/PosSelf/Main Camera: Camera", "gonghuizhan/PosEnemy/Main Camera: Camera" }
			.Concat(new[] { "xuanwanjiaRoot_self", "xuanwanjiaRoot_enemy" }.SelectMany(side => Enumerable.Range(0, 50).SelectMany(i => new[] {
				"gonghuizhan/" + side + "/place" + i + ": Transform localPosition=\"0,0," + 2 * i + "\"",
				"gonghuizhan/" + side + "/place" + i + "/xuanwanjia_dizuo: BoxCollider", "gonghuizhan/" + side + "/place" + i + "/zc_qi: SkinnedMeshRenderer" }))).ToArray();
	}
	/// <summary>
	/// Filled by Launch, with Game first and its references after, and searched in that order by
	/// FindType. A name found in Game wins over the same name in a referenced assembly.
	/// </summary>
	static readonly List<Assembly> assemblies = new List<Assembly>();

	/// <summary>
	/// Reads one command per line from standard input. After each command it advances exactly one
	/// frame, so the game sees every command between two frames, as input would arrive in a running
	/// player.
	/// </summary>
	static void Main(string[] args)
	{
		// Walks up from the current directory to the first folder holding Game.slnx. If no
		// ancestor has it, Path.GetDirectoryName returns null at the filesystem root and the loop
		// stops there.
		string root = Directory.GetCurrentDirectory();
		while (root != null && !File.Exists(Path.Combine(root, "Game.slnx"))) root = Path.GetDirectoryName(root);
		// With no Game.slnx found anywhere above, the current directory itself is used as root,
		// and the work and data folders are taken under it.
		root = root ?? Directory.GetCurrentDirectory();
		// Launch must come before any frame runs, because it installs the scene and prefab hooks
		// and builds the "logo" scene that the first frames run.
		Launch(root, Path.Combine(root, ".work"), Path.Combine(root, "data"));
		PlayerLoop.realTime = true;
		// One second of frames runs before the first command is read, the same as a "wait" with no
		// argument.
		PlayerLoop.Run(1f);
		string line;
		// The loop ends when the game sets Application.quit, when standard input closes (ReadLine
		// returns null), or on "quit".
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0) continue;
			int space = line.IndexOf(' ');
			// The command is the text before the first space, and rest is everything after it,
			// trimmed. For example, "type UI Root/name hello world" gives command "type" and rest
			// "UI Root/name hello world". A lone word leaves rest empty.
			string command = space < 0 ? line : line.Substring(0, space), rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			switch (command)
			{
				case "show": Show(); break;
				case "click": Click(rest); break;
				case "press": Click(rest, "OnPress", true); break;
				case "release": Click(rest, "OnPress", false); break;
				case "type": Type(rest); break;
				case "tap": Tap(rest); break;
				// The seconds are parsed with the invariant culture, so "0.5" means half a second
				// whatever the machine's locale. An empty rest waits one second.
				case "wait": PlayerLoop.Run(rest.Length > 0 ? float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture) : 1f); break;
				case "pause": Pause(true); break;
				case "resume": Pause(false); break;
				case "scene": Console.WriteLine("scene " + Application.loadedLevelName); break;
				// Returns without the trailing Step, so quitting advances no further frame.
				case "quit": return;
				default: Console.WriteLine("unknown command: " + command + " (show, click PATH, press PATH, release PATH, type PATH TEXT, tap X Y, wait SECONDS, pause, resume, scene, quit)"); break;
			}
			// This runs after every command, including show, scene and unknown ones, so each input
			// line costs one frame. Tap advances two more frames of its own before this one.
			PlayerLoop.Step();
		}
	}

	// What the player does at launch: the folders (the shipped files under root/data, the working
	// folder, the folder of text assets and settings), the scene and prefab hooks, the "logo" scene.
	public static void Launch(string root, string work, string data)
	{
		Application.workFolder = work;
		Application.dataFolder = data;
		// The streaming assets folder is the root itself, not a subfolder of it.
		Application.streamingAssetsFolder = root;
		// The names the game may load are exactly the keys of the scene table, in the dictionary's
		// enumeration order.
		Application.levels = scenes.Keys.ToList();
		Assembly game = Assembly.Load("Game");
		// The list is cleared first so that a second Launch in the same process does not search
		// assemblies twice.
		assemblies.Clear();
		assemblies.Add(game);
		// The referenced assemblies are loaded too, so FindType can resolve engine and library
		// types such as Camera, BoxCollider or UIButton that entries name without a namespace.
		foreach (AssemblyName name in game.GetReferencedAssemblies()) assemblies.Add(Assembly.Load(name));
		Application.sceneLoader = CreateScene;
		// Only paths listed in the prefab table are built into the loaded prefab. Any other prefab
		// is left exactly as it was loaded.
		Application.prefabLoader = (path, prefab) =>
		{
			if (prefabs.TryGetValue(path, out string[] entries)) Build("prefab " + path, entries, prefab.transform);
		};
		// "logo" is built directly rather than through a load. The loaded level name is then set
		// by hand so the "scene" command reports it.
		CreateScene("logo");
		Application.loadedLevelName = "logo";
	}

	/// <summary>
	/// Each assembly is asked for the name as written and then with "UnityEngine." in front before
	/// the next assembly is tried. For example, "Camera" is not in Game as written, so
	/// "UnityEngine.Camera" is tried next. It returns null when no assembly has either form.
	/// </summary>
	static System.Type FindType(string name)
	{
		foreach (Assembly a in assemblies)
		{
			System.Type t = a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false);
			if (t != null) return t;
		}
		return null;
	}

	// Creates the scene's objects inactive, adds their scripts and wiring, then wakes them together
	// as a scene load does.
	static void CreateScene(string name)
	{
		// A name missing from the table prints a message and builds nothing, so the game keeps
		// running with no new objects.
		if (!scenes.TryGetValue(name, out string[] entries)) { Console.WriteLine("scene " + name + ": not in the host's scene table"); return; }
		// Only top-level objects are activated, because MakePath created exactly those inactive.
		// Their children were never deactivated and wake with them. Activation happens after Build
		// has finished, so every script's fields are already wired when its object first becomes
		// active.
		foreach (GameObject go in Build("scene " + name, entries, null)) if (go.transform.parent == null) go.SetActive(true);
	}

	// Makes the objects of a scene (root null) or of a prefab (paths under its root, "" the root),
	// adds their scripts and wiring (field=path, an array or list field=path,path or field=N placeholders,
	// field=<prefab path> another prefab, a dictionary field[key]=number, a field or property="text"
	// (a Vector3 as "x,y,z"), a member of an array or list element of a [Serializable] class
	// field[i].member=...), then makes them placeholders.
	static List<GameObject> Build(string where, string[] entries, Transform root)
	{
		// A prefab's root is put in the list first, so PathOf returns "" for it and the path "" in
		// entries and wiring resolves to the root.
		List<GameObject> made = new List<GameObject>();
		if (root != null) made.Add(root.gameObject);
		// Wiring is collected across all entries and applied only afterwards, so field=path can
		// name an object that a later entry creates.
		List<KeyValuePair<Component, string>> wiring = new List<KeyValuePair<Component, string>>();
		foreach (string entry in entries)
		{
			// The entry is split at the first colon only. The path before it may contain spaces,
			// and everything after it is the script and wiring text.
			string[] parts = entry.Split(new[] { ':' }, 2);
			// An entry with no colon, such as "UI Root" or "MainIcons/coin", only makes the object
			// and any missing parents.
			GameObject go = MakePath(parts[0], made, root);
			if (parts.Length < 2) continue;
			Component last = null;
			// Tokens are name="text", name='path with spaces', or any other run of non-spaces. For
			// example, " Camera Login ui='UI Root'" gives "Camera", "Login" and "ui='UI Root'".
			foreach (Match m in Regex.Matches(parts[1], "\\S+=\"[^\"]*\"|\\S+='[^']*'|\\S+"))
			{
				// A token with "=" is queued against the script named just before it on the same
				// entry. In "BoxCollider Transform localPosition=..." that is the Transform. A
				// wiring token before any script has a null component and is skipped later.
				if (m.Value.Contains("=")) { wiring.Add(new KeyValuePair<Component, string>(last, m.Value)); continue; }
				System.Type t = FindType(m.Value);
				// When a script is not found, last stays as it was, so the wiring that follows
				// goes to the previous script on the entry, or is skipped if there was none.
				if (t == null) Console.WriteLine(where + ": script " + m.Value + " not built yet");
				else last = go.GetComponent(t) ?? go.AddComponent(t);
			}
		}
		foreach (KeyValuePair<Component, string> w in wiring)
		{
			// Wiring whose script was never found or never named is dropped without a message.
			if (w.Key == null) continue;
			string[] kv = w.Value.Split(new[] { '=' }, 2);
			// field[i].member=value: a member of element i of an array or list of [Serializable] class.
			object target = w.Key;
			// This matches member paths like "FubenBtnParams[0].fubenId", which give the field
			// "FubenBtnParams", the index "0" and the member "fubenId".
			Match e = Regex.Match(kv[0], "^(\\w+)\\[(\\d+)\\]\\.(\\w+)$");
			if (e.Success)
			{
				FieldInfo af = target.GetType().GetField(e.Groups[1].Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				int n = int.Parse(e.Groups[2].Value);
				// A field that is not an array is taken as a list. New elements are appended until
				// the index exists, so mSprites[2] on an empty list adds three elements and
				// targets the third.
				if (!af.FieldType.IsArray)
				{
					// a list (an atlas's sprites): grown with new elements
					System.Collections.IList elements = (System.Collections.IList)af.GetValue(target);
					while (elements.Count <= n) elements.Add(Activator.CreateInstance(af.FieldType.GetGenericArguments()[0]));
					target = elements[n];
				}
				else
				{
					Array items = (Array)af.GetValue(target);
					// An array that is null or too short is replaced by one of length n + 1
					// holding the old elements. For example, a null array with index 0 becomes a
					// new array of length 1.
					if (items == null || items.Length <= n)
					{
						Array grown = Array.CreateInstance(af.FieldType.GetElementType(), n + 1);
						items?.CopyTo(grown, 0);
						af.SetValue(target, items = grown);
					}
					// An empty slot gets a fresh instance, so earlier elements set by other tokens
					// keep their values.
					if (items.GetValue(n) == null) items.SetValue(Activator.CreateInstance(af.FieldType.GetElementType()), n);
					target = items.GetValue(n);
				}
				// From here on the key is just the member name, and the remaining steps set it on
				// the element rather than on the component.
				kv[0] = e.Groups[3].Value;
			}
			// Examples: "onClick+" becomes "onClick", and "Values[time]" loses its "]" and splits
			// into "Values" and "time". A key with a bracket part is a dictionary entry.
			string[] key = kv[0].TrimEnd('+').TrimEnd(']').Split('[');
			FieldInfo f = target.GetType().GetField(key[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (key.Length > 1)
			{
				((System.Collections.IDictionary)f.GetValue(target))[key[1]] = float.Parse(kv[1], System.Globalization.CultureInfo.InvariantCulture);
				continue;
			}
			// The check uses the raw key, which still carries its "+". Only "+=" tokens take this
			// branch.
			if (kv[0].EndsWith("+"))
			{
				// list+=path.Method: an NGUI event set in the prefab, calling Method of the script at path with this component.
				int dot = kv[1].LastIndexOf('.');
				// The path is the text before the last dot. ".OnTabChanged" gives the path "",
				// which is the prefab root, and "NfShoulanLogic.clickClose" gives the object
				// NfShoulanLogic. The first MonoBehaviour there with a public method of that name
				// receives the event.
				MonoBehaviour script = made.Find(g => PathOf(g, root) == kv[1].Substring(0, dot)).GetComponents<MonoBehaviour>().First(c => c.GetType().GetMethod(kv[1].Substring(dot + 1)) != null);
				EventDelegate d = new EventDelegate(script, kv[1].Substring(dot + 1));
				// The event's first parameter, when it has one, is the component being wired. For
				// example, the UIButton t0 is passed to OnTabChanged.
				if (d.parameters.Length > 0) d.parameters[0].value = w.Key;
				((List<EventDelegate>)f.GetValue(target)).Add(d);
				continue;
			}
			if (kv[1].StartsWith("\""))
			{
				// a property of the component's object where the component has none (active="False": the object starts hidden)
				if (f == null && target.GetType().GetProperty(kv[0]) == null) target = ((Component)target).gameObject;
				// A property is used only when there is no field of that name. A field always
				// wins.
				PropertyInfo p = f == null ? target.GetType().GetProperty(kv[0]) : null;
				if (p != null) p.SetValue(target, Value(kv[1].Trim('"'), p.PropertyType));
				else f.SetValue(target, Value(kv[1].Trim('"'), f.FieldType));
				continue;
			}
			// Only generic types that implement IList count as lists. Arrays are handled apart,
			// and anything else is a single value.
			bool list = f.FieldType.IsGenericType && typeof(System.Collections.IList).IsAssignableFrom(f.FieldType);
			// This is the type each wired path is turned into: the element type for arrays and
			// lists, or the field's own type.
			System.Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : list ? f.FieldType.GetGenericArguments()[0] : f.FieldType;
			// An array field=N: that many placeholder children named after the field.
			string[] paths = int.TryParse(kv[1], out int count) ? Enumerable.Range(0, count).Select(i => PathOf(w.Key.gameObject, root) + "/" + key[0] + i).Select(p => p.TrimStart('/')).ToArray() : kv[1].Trim('\'').Split(',');
			// The placeholder child that adding the script made for this field gives way to the wired object.
			GameObject made0 = ((target as Component)?.transform.Find(key[0]) ?? (target as Component)?.transform.Find(key[0] + "Group"))?.gameObject;
			// Only a child that Build itself did not make is destroyed. An object named in the
			// entries stays even when its name matches the field.
			if (made0 != null && !made.Contains(made0)) Object.DestroyImmediate(made0);
			// "<path>" wires another prefab loaded through Resources.Load instead of an object in
			// this build. Every other path is found or created by MakePath.
			object[] targets = paths.Select(p => p.StartsWith("<") ? (GameObject)Resources.Load(p.Trim('<', '>')) : MakePath(p, made, root))
				.Select(g => type == typeof(GameObject) ? g : (object)(g.GetComponent(type) ?? g.AddComponent(type))).ToArray();
			if (list)
			{
				// A new list replaces whatever list the field held, so its contents are exactly
				// the wired objects in path order.
				System.Collections.IList items = (System.Collections.IList)Activator.CreateInstance(f.FieldType);
				foreach (object o in targets) items.Add(o);
				f.SetValue(target, items);
				continue;
			}
			// A single-valued field takes the first target. Any further comma-separated paths are
			// still created but go unused.
			if (!f.FieldType.IsArray) { f.SetValue(target, targets[0]); continue; }
			// The objects are copied into an array of the element type, because the field's array
			// type would not accept an object[].
			Array array = Array.CreateInstance(type, targets.Length);
			Array.Copy(targets, array, targets.Length);
			f.SetValue(target, array);
		}
		// This runs after all wiring, so every object exists and is wired when it is marked. A
		// prefab's root is left out.
		foreach (GameObject go in made) if (go.transform != root) PlayerLoop.MakePlaceholder(go);
		return made;
	}

	// A text as the member's type: "x,y,z" for a Vector3, an enum by its name, else converted.
	static object Value(string text, System.Type type)
	{
		// Enums are parsed by name, and Convert handles the rest, for example "False" to bool or
		// "0" to int, always with the invariant culture.
		if (type.IsEnum) return Enum.Parse(type, text);
		if (type != typeof(Vector3)) return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
		// Example: "0,-2.89,10" becomes Vector3(0, -2.89, 10).
		float[] v = text.Split(',').Select(n => float.Parse(n, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		return new Vector3(v[0], v[1], v[2]);
	}

	/// <summary>
	/// Finds the object at a path relative to root, or creates it along with any missing parents.
	/// Because lookup goes through the made list, the same path always gives the same object within
	/// one build.
	/// </summary>
	static GameObject MakePath(string path, List<GameObject> made, Transform root)
	{
		GameObject go = made.Find(g => PathOf(g, root) == path);
		if (go != null) return go;
		int slash = path.LastIndexOf('/');
		// The object's name is the last path segment. "UI Root/lottery/time" makes an object named
		// "time" under "UI Root/lottery".
		go = new GameObject(path.Substring(slash + 1));
		// An object named "Main Camera" gets the MainCamera tag, wherever it sits in the tree.
		if (go.name == "Main Camera") go.tag = "MainCamera";
		// Top-level scene objects start inactive so CreateScene can wake them together. Children
		// and prefab objects are parented instead, with worldPositionStays false so their local
		// values stay as set.
		if (slash < 0 && root == null) go.SetActive(false);
		else go.transform.SetParent(slash < 0 ? root : MakePath(path.Substring(0, slash), made, root).transform, false);
		made.Add(go);
		return go;
	}

	/// <summary>
	/// Gives the path of go relative to root: "" for root itself, the bare name for a direct child,
	/// otherwise names joined by "/". With root null it is the full path from the scene's top.
	/// </summary>
	static string PathOf(GameObject go, Transform root)
	{
		if (go.transform == root) return "";
		Transform parent = go.transform.parent;
		return parent == null || parent == root ? go.name : PathOf(parent.gameObject, root) + "/" + go.name;
	}

	// Sends OnClick to the object, as NGUI's camera does (press, release: OnPress(true), OnPress(false),
	// the pointer held down on it, then let go); PATH#N: the N-th active object at PATH
	// (the rows of a list share their names).
	static void Click(string path, string message = "OnClick", object value = null)
	{
		// "PATH#N" picks the N-th match. For example, "grid/row#2" skips one active object whose
		// full path ends in "/grid/row" and takes the next. A "/" is put in front of both sides so
		// that "row" does not match "myrow".
		Match nth = Regex.Match(path, "^(.*)#(\\d+)$");
		GameObject go = !nth.Success ? GameObject.Find(path) : Object.FindObjectsOfType<GameObject>()
			.Where(g => ("/" + PathOf(g, null)).EndsWith("/" + nth.Groups[1].Value.Trim('/'))).Skip(int.Parse(nth.Groups[2].Value) - 1).FirstOrDefault();
		// A path that matches nothing prints a message. Otherwise the message goes to every script
		// on the object, and objects without a receiver stay silent.
		if (go == null) Console.WriteLine("no active object " + path);
		else go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}

	// Sets the UIInput value of the object (the first part of the words that names an active
	// object) to the rest, which fires onChange, and submits it (onSubmit).
	static void Type(string rest)
	{
		// Each space marks a possible end of the path, tried from the shortest up. For "UI
		// Root/name field hello", "UI" is tried first, then "UI Root/name"; once that one is
		// found, the text becomes "field hello". A rest without spaces never enters the loop.
		for (int i = rest.IndexOf(' '); i > 0; i = rest.IndexOf(' ', i + 1))
		{
			GameObject go = GameObject.Find(rest.Substring(0, i));
			if (go == null) continue;
			Component input = go.GetComponents<Component>().FirstOrDefault(c => Is(c, "UIInput"));
			// The first path prefix that names an object settles it. If that object has no
			// UIInput, no longer prefix is tried.
			if (input == null) { Console.WriteLine("no UIInput on " + rest.Substring(0, i)); return; }
			input.GetType().GetProperty("value").SetValue(input, rest.Substring(i + 1));
			// Submit is called only if a parameterless one exists. Otherwise the value is set
			// without a submit.
			input.GetType().GetMethod("Submit", System.Type.EmptyTypes)?.Invoke(input, null);
			return;
		}
		Console.WriteLine("no active object in: " + rest);
	}

	// A press and release of the pointer at screen point X Y over two frames (taps on 3D models).
	public static void Tap(string rest)
	{
		// X and Y are screen pixels, as in the guild scene's tap points such as 640 360.
		string[] xy = rest.Split(' ');
		Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
		// The down flag holds for exactly one frame and the up flag for the next one, and both are
		// cleared afterwards. Main's Step then adds a third frame with the button idle.
		Input.mouseButtonsDown[0] = true;
		PlayerLoop.Step();
		Input.mouseButtonsDown[0] = false;
		Input.mouseButtonsUp[0] = true;
		PlayerLoop.Step();
		Input.mouseButtonsUp[0] = false;
	}

	static bool Is(Component c, string typeName)
	{
		// Walks the base types and compares only simple names, so subclasses of UILabel or
		// UIButton match and namespaces are ignored.
		for (System.Type t = c.GetType(); t != null; t = t.BaseType) if (t.Name == typeName) return true;
		return false;
	}

	/// <summary>
	/// Reads a public property if there is one, else a public field, and returns null when neither
	/// exists.
	/// </summary>
	static object Member(Component c, string name)
	{
		PropertyInfo p = c.GetType().GetProperty(name);
		if (p != null) return p.GetValue(c);
		return c.GetType().GetField(name)?.GetValue(c);
	}

	// Prints the active objects under each "UI Root", and the windows put at the scene root (a
	// LoadControl without a parent), with what NGUI's widgets show.
	static void Show()
	{
		// The roots printed are the top-level objects named "UI Root" and the top-level clones,
		// whose names end in "(Clone)".
		foreach (GameObject root in Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.transform.parent == null && (g.name == "UI Root" || g.name.EndsWith("(Clone)"))))
			Print(root.transform, 0);
	}

	// The app sent to the background and back: the scripts hear OnApplicationFocus/Pause; a pause
	// prints the local notifications then pending.
	static void Pause(bool paused)
	{
		// The notifications are printed only on pause, after the scripts have heard it, so any
		// notification they schedule while going to the background is included.
		Application.SendPause(paused);
		if (paused) foreach (KeyValuePair<int, string> n in AndroidJavaObject.notifications) Console.WriteLine("notification " + n.Key + " " + n.Value);
	}

	static void Print(Transform t, int depth)
	{
		// An inactive object is skipped with its whole subtree, matching what the screen would
		// show.
		if (!t.gameObject.activeInHierarchy) return;
		// Each depth indents two spaces. Example output: "    hand [label "Tap Tasks"]".
		string line = new string(' ', depth * 2) + t.name;
		foreach (Component c in t.GetComponents<Component>())
		{
			// Only the first matching kind is tagged per component, in the order label, sprite,
			// button, input, toggle. An object with both a UILabel and a UIButton gets both tags.
			if (Is(c, "UILabel")) line += " [label \"" + Member(c, "text") + "\"]";
			else if (Is(c, "UISprite")) line += " [sprite " + Member(c, "spriteName") + "]";
			else if (Is(c, "UIButton")) line += " [button]";
			else if (Is(c, "UIInput")) line += " [input \"" + Member(c, "value") + "\"]";
			else if (Is(c, "UIToggle")) line += " [toggle " + ((bool)Member(c, "value") ? "on" : "off") + "]";
		}
		Console.WriteLine(line);
		// Children are printed in Transform order, one line each, beneath their parent.
		foreach (Transform child in t) Print(child, depth + 1);
	}
}
