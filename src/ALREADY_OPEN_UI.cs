/// <summary>
/// Function-opening entries (ForecastData ids) that GameMgr.SetAlreadyOpenUi marks as seen, named
/// for the screens that mark them.
/// </summary>
public static class ALREADY_OPEN_UI
{
    public const int UI_GUILD = 4;
}
