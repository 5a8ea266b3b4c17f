// Stands in for the AppsFlyer SDK (install and event analytics, not rebuilt): it takes the calls
// and sends nothing.
using System.Collections.Generic;

public static class AppsFlyer
{
	public static void init(string devKey) { }
	public static void setIsDebug(bool shouldEnable) { }
	public static void setAppID(string appleAppId) { }
	public static void loadConversionData(string callbackObject, string callbackMethod, string callbackFailedMethod) { }
	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) { }
}
