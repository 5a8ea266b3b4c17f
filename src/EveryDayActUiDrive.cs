/// <summary>
/// The daily-activity window a return to a scene reopens (GameMgr.EveryDayOpenUi).
/// </summary>
public class EveryDayActUiDrive
{
	public static class Type
	{
		// No daily-activity window is waiting.
		public const OpenUI NONE = OpenUI.None;
	}
}
