// Stands in for the publisher SDK's account record (not rebuilt), as RaltaVexSDKCS fills it.
namespace RaltaVex
{
	public class UserInfo
	{
		public LoginType loginType;
		public string sessionId;
		public string szId;
		public string createTime;
	}
}
