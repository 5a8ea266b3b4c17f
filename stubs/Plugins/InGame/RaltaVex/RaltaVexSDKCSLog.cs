// Stands in for the publisher SDK's event log (analytics, not rebuilt): it takes the calls and
// sends nothing.
namespace RaltaVex
{
	public class RaltaVexSDKCSLog
	{
		static RaltaVexSDKCSLog instance;

		public static RaltaVexSDKCSLog getInstance()
		{
			if (instance == null) instance = new RaltaVexSDKCSLog();
			return instance;
		}

		public void logInstall(int adId, int adSubId, int source, string extra, int channel) { }
		public void logUserInfo(string account, string email, string phone, string roleName, string sex, string birthday, int coin, int crystal, int lv, int zoneId) { }
		public void logLoadStart(string uid, int step, int coin, int crystal, int lv, int zoneId) { }
		public void logExplorer(int coin, int crystal, int lv, int zoneId) { }
		public void logIPParser(int coin, int crystal, int lv, int zoneId) { }
		public void logRecharge(string billno, string goodsId, double amount, int coin, int crystal, int lv, int zoneId) { }
	}
}
