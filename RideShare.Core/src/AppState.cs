/*
 * Keeps one shared set of session and app state in the Akavache secure cache under the key
 * "AppState". This state covers login tokens, first-run flags, ride counters and shown message
 * ids. The first read of Instance creates a default object at once and starts an asynchronous
 * load. A successful load swaps in the cached object, and a failed load saves the defaults
 * instead. IsReady turns true in both cases, and changes persist only when Save runs.
 */
using System;
using System.Collections.Generic;
using Akavache;
using LanreLix.Core;
using RideShare.Core.Models;

namespace RideShare.Core
{
    public class AppState
    {
        /// <summary>
        /// Serializes first access so that only one default object is created and only one cache
        /// load is started.
        /// </summary>
        private static object lockObj = new object();
        private static AppState _instance;
        public bool IsReady;

        /// <summary>
        /// These defaults apply on a first run or when no cached state can be read.
        /// </summary>
        public AppState()
        {
            IsLogged = false;
            DirectionsApp = DirectionsApps.None;
            DriverFirstTime = true;
            UserFirstTime = true;
            ShownMessages = new HashSet<int>();
			LovesRideSurfing = 0;
            TotalRides = 0;
            RemindReview = false;
            RidesCanceledToday = 0;
            Today = DateTime.Now;
        }

        public static AppState Instance
        {
            get
            {
                lock (lockObj)
                {
                    if (_instance == null)
                    {
                        _instance = new AppState();
						// Until this load completes, Instance returns the default object. On
						// success the deserialized object takes its place, so a reference taken
						// earlier points to a different object.
						BlobCache.Secure.GetObjectAsync<AppState>("AppState", false).
                            Subscribe(x =>
                                      {
                                        _instance = x;
                                        // Only the date part is compared. A value stored at 23:50
                                        // and read at 00:10 the next day counts as a new day,
                                        // while two times on the same date do not.
                                        var date = _instance.Today;
                                        // On a new calendar day the cancel count resets.
                                        if (date.Date != DateTime.Now.Date)
                                        {
                                            _instance.RidesCanceledToday = 0;
                                            _instance.Today = DateTime.Now;
                                            // Today is a new day ;)
                                            LanreLixSDK.Logger.Debug("Today is a new day for a driver!");
                                        }
                                        _instance.IsReady = true;
                                      }, ex => {
                                            LanreLixSDK.Logger.Error("Unable to retrieve AppState from cache, creating a new one", ex);
                                            _instance.IsReady = true;
                                            // Writes the defaults so that the next start finds an
                                            // entry under the key.
                                            _instance.Save();
                                        });
                    }
                }
                return _instance;
            }
        }

        public bool IsLogged { get; set; }
        public String FacebookToken { get; set; }
        public String FacebookId { get; set; }
        public String UserToken { get; set; }
        public String UserHash { get; set; }
        public String IOSDeviceToken { get; set; }
        public DirectionsApps DirectionsApp { get; set; }
        public bool DriverFirstTime { get; set; }
        public bool UserFirstTime { get; set; }
        public bool HasCrashed { get; set; }
        public int RidesCanceledToday { get; set; }
        public HashSet<int> ShownMessages { get; set; }
		public int? LovesRideSurfing { get; set; }
		public bool RemindReview { get; set; }
		public int TotalRides { get; set; }
		public DateTime Today { get; set; }

        public void Save()
        {
            try {
				// Stores the whole object under the same key the loader reads. Any exception is
				// caught and dropped, so a failed write goes unreported.
				BlobCache.Secure.InsertObject("AppState", this);

			} catch (Exception) {}
        }

        public void Reset()
        {
            IsLogged = false;
            // Clears only the login fields; flags, counters and ShownMessages are kept, and the
            // result is saved.
            UserHash = UserToken = FacebookToken = FacebookId = string.Empty;
            Save();
        }
    }
}
