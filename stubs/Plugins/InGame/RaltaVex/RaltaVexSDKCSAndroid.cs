// Stands in for the publisher SDK's Android side (not rebuilt), behind the wrapper src/RaltaVex/
// RaltaVexSDKCS.cs: init answers as the native SDK does, by a message to the holder object,
// here always a success ("true[RaltaVex]0").
namespace RaltaVex
{
	public class RaltaVexSDKCSAndroid : RaltaVexSDKCS
	{
		public override void init(string cpId, string cpKey, string gameId, bool showUIState = true)
		{
			gameObject.SendMessage("OnInitCallback", "true[RaltaVex]0");
		}
	}
}
