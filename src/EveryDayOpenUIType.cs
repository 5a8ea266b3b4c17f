/// <summary>
/// Numbers compared with GameMgr.EveryDayOpenUi: type_0 is OpenUI.None (no daily activity open).
/// </summary>
public static class EveryDayOpenUIType
{
    public const int type_0 = 0;
}
