// Stands in for the Facebook SDK for Unity (sign-in and analytics, not rebuilt): Init answers at
// once, and a sign-in answers as the account in data/sdk.json ("uid") with the permissions asked.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result);

	public interface ILoginResult { }
	class LoginResult : ILoginResult { }

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; private set; }
		public string UserId { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }

		internal static void SignIn(IEnumerable<string> permissions)
		{
			string file = Path.Combine(Application.dataFolder, "sdk.json");
			string uid = JsonDocument.Parse(File.ReadAllText(file)).RootElement.GetProperty("uid").GetString();
			CurrentAccessToken = new AccessToken { UserId = uid, Permissions = new List<string>(permissions) };
		}
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
		{
			IsInitialized = true;
			if (onInitComplete != null) onInitComplete();
		}

		/// <summary>
		/// ActivateApp and LogPurchase send nothing in this stub, whereas the SDK reports them to
		/// Facebook as app events.
		/// </summary>
		public static void ActivateApp() { }

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			AccessToken.SignIn(permissions ?? new string[0]);
			if (callback != null) callback(new LoginResult());
		}

		public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null) { }
	}
}
