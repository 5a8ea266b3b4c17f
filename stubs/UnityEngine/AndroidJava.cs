// Stands in for Unity's Android Java bridge and the Java side it reaches (not rebuilt): the SDK's
// MainActivity (sign-in, billing, role report), the app UpdateManager and the local notification
// receiver. The SDK answers as the real one does, by SendMessage to the "Global" object's U3D_*
// methods: Login signs in as data/sdk.json's account ("<sid> <uid>"); Pay always answers unpaid
// unless a test's own call to AnswerPaid says otherwise; no app update is needed. An unknown class
// or method is logged and does nothing, as a missing Java method would.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		const string Activity = "com.belrovex.game.MainActivity.", Updater = "com.belrovex.update.UpdateManager.",
			Receiver = "com.belrovex.game.PushReceiver.";

		// The local notifications pending in the receiver, by id (the host prints them).
		public static readonly SortedDictionary<int, string> notifications = new SortedDictionary<int, string>();
		static bool paid;

		// For a test only: makes the billing answer the next Pays as paid (or unpaid again).
		public static void AnswerPaid(bool answer) { paid = answer; }

		readonly string className;

		internal AndroidJavaObject(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args) { Java(methodName, args); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			object result = Java(methodName, args);
			return result == null ? default(T) : (T)result;
		}

		object Java(string method, object[] args)
		{
			switch (className + "." + method)
			{
				case Activity + "Login":
					Answer("U3D_LoginSuccessCallBack", Setting("sid") + " " + Setting("uid"));
					break;
				case Activity + "Pay":
					Answer("U3D_PayResultCallBack", paid ? "1" : "0");
					break;
				case Activity + "InitSDK": case Activity + "Logout": case Activity + "SetPlayer": case Activity + "FinishPay":
				case Activity + "ProductsRequest": case Activity + "DoQuitSdk": case Activity + "CheckUpdate": case Updater + "Init":
					break;
				case Updater + "IsNeedUpdate":
					return false;
				case Receiver + "sendNotification":
					notifications[(int)args[0]] = args[1] + ": " + args[3] + " (in " + args[4] + "s)";
					break;
				case Receiver + "cancelNotification":
					notifications.Remove((int)args[0]);
					break;
				default:
					Debug.Log("AndroidJavaObject: no Java method " + className + "." + method);
					break;
			}
			return null;
		}

		static void Answer(string method, string param)
		{
			GameObject global = GameObject.Find("Global");
			if (global != null) global.SendMessage(method, param);
			else Debug.Log("SendMessage: object Global not found!");
		}

		static string Setting(string name)
		{
			string file = Path.Combine(Application.dataFolder, "sdk.json");
			return JsonDocument.Parse(File.ReadAllText(file)).RootElement.GetProperty(name).GetString();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
