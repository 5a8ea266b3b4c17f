// Stands in for the publisher SDK's settings (not rebuilt): it keeps the values the game sets.
namespace RaltaVex
{
	public static class RaltaVexSDKCSSettings
	{
		public static int signUpTime, timestamp;
		public static string uid;

		public static void setSignUpTime(int time) { signUpTime = time; }
		public static void setUID(string id) { uid = id; }
		public static void setTimestamp(int time) { timestamp = time; }
	}
}
