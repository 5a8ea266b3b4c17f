/*
 * Wraps a native SDK behind one persistent Unity component and turns its string callbacks into
 * typed C# calls. getInstance creates that component on first use as a RaltaVexSDKCSAndroid and
 * returns the same object on every later call. OnInitCallback parses a reply string with the
 * "[RaltaVex]" separator and forwards it to the single InitCallback held in initCallback. The init
 * and logging methods are virtual, and in this class they do nothing, with getCacheLogCount
 * returning 0.
 */
using System;
using LitJson;
using UnityEngine;

namespace RaltaVex {
	public class RaltaVexSDKCS : MonoBehaviour
	{

		public delegate void InitCallback(bool suc, int errorCode);

		/// <summary>
		/// Lazily created by getInstance and reused on every later call.
		/// </summary>
		private static RaltaVexSDKCS _sdk;

		public UserInfo userInfo;
        private InitCallback initCallback = null;
        /// <summary>
        /// Separator for OnInitCallback replies, e.g. "true[RaltaVex]0" gives suc true and
        /// errorCode 0.
        /// </summary>
        private string[] SPLITER = new string[] { "[RaltaVex]" };

		public static RaltaVexSDKCS getInstance(){
            if (_sdk == null) {
                GameObject holder = new GameObject( "_raltavex_");
                // HideAndDontSave keeps the holder out of the hierarchy and out of saved scenes,
                // and DontDestroyOnLoad keeps it across scene loads, so the cached instance stays
                // valid.
                holder.hideFlags = HideFlags.HideAndDontSave;
                DontDestroyOnLoad(holder);
                // The stored instance is the RaltaVexSDKCSAndroid component, so calls through the
                // base type reach its overrides.
                _sdk = holder.AddComponent<RaltaVexSDKCSAndroid>();
            }
            return _sdk;
		}

		private UserInfo stringToUserInfo(string data) {
			UserInfo userInfo = new UserInfo ();
			// Fields are split by "[RaltaVexUserInfo]" as loginType, sessionId, szId, createTime.
			// Fewer than four parts leaves the defaults.
			string[] list = data.Split(new string[]{"[RaltaVexUserInfo]"}, System.StringSplitOptions.None);
            if (list.Length >= 4)
            {
                userInfo.loginType = (LoginType)(int.Parse(list[0]));
                userInfo.sessionId = list[1];
                userInfo.szId = list[2];
                userInfo.createTime = list[3];
            }
            return userInfo;
		}

		/// <summary>
		/// Only one callback is held: registering again replaces the previous one.
		/// </summary>
		public void registerInitCallback(InitCallback initCallback) {
			this.initCallback = initCallback;
		}

		public void unregisterInitCallback() {
			this.initCallback = null;
		}

        public virtual void init(string cpId,string cpKey,string gameId, bool showUIState = true) 
		{

        }

        private void OnInitCallback(string data)
        {
            // Expects "bool[RaltaVex]int". Malformed input throws before the callback runs, and
            // with no registered callback nothing happens.
            string[] dataArray = data.Split(SPLITER,StringSplitOptions.None);
            bool suc = bool.Parse(dataArray[0]);
            int errorCode = int.Parse(dataArray[1]);
            if (this.initCallback != null)
            {
                this.initCallback(suc, errorCode);
            }
        }

        public virtual void logInit(string uid, int signUptime, int localTimestamp)
        {

        }

        public virtual void log(string content)
        {

        }

        public virtual int getCacheLogCount()
        {
            return 0;
        }

        public virtual void cleanLog()
        {

        }
	}
}
