namespace SLua
{
    using System;

    /// <summary>
    /// Registers the game's own classes for scripts. It runs after BindUnity (order 0), so
    /// MonoBehaviour is bound before the classes that name it as their parent; within the list a
    /// parent comes before its children (Hero before Pet).
    /// </summary>
    [LuaBinder(1)]
    public class BindCustom
    {
        public static void Bind(IntPtr l)
        {
            Lua_AboutvipData.reg(l);
            Lua_ActiveData.reg(l);
            Lua_ActiveboxData.reg(l);
            Lua_BmpkData.reg(l);
            Lua_BulletData.reg(l);
            Lua_ChapterData.reg(l);
            Lua_FeedbackData.reg(l);
            Lua_FightData.reg(l);
            Lua_ForecastData.reg(l);
            Lua_GradeData.reg(l);
            Lua_HeadiconData.reg(l);
            Lua_IntensifyData.reg(l);
            Lua_SkillgradeData.reg(l);
            Lua_SoulsData.reg(l);
            Lua_TalentheroData.reg(l);
            Lua_TalentlimitData.reg(l);
            Lua_TalentuseData.reg(l);
            Lua_TaskData.reg(l);
            Lua_DataMgr.reg(l);
            Lua_GameMgr.reg(l);
            Lua_Http.reg(l);
            Lua_Player.reg(l);
            Lua_Hero.reg(l);
            Lua_Pet.reg(l);
            Lua_NfBuff.reg(l);
            Lua_Character.reg(l);
            Lua_Fight.reg(l);
            Lua_Tip.reg(l);
            Lua_BattleValueTipScript.reg(l);
            Lua_NewUiRoleMsgWindow.reg(l);
            Lua_TalsaRiaMgr.reg(l);
            Lua_TalsaRiaCheckinInfoShowPanel.reg(l);
            Lua_TalsaRiaMainIconscripts.reg(l);
            Lua_TalsaRiaTenContainerScript.reg(l);
        }
    }
}
