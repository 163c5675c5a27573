/*
 * Runs one shared timer that adds 1 to GlobalDeclare.TimeOut every 10 seconds while it is started.
 * Start creates the timer on its first call and starts it only when it is not running. Stop pauses
 * it without resetting the count.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using RestSharp;
using System.Timers;
using Android.App;

namespace DalriNo
{
    public static class InactivityHandler
    {
        private static System.Timers.Timer inactivityTimer;

        public static void Start(Activity activity)
        {
            if (inactivityTimer == null)
            {
                // 創建計時器，設置間隔為 10 秒
                inactivityTimer = new System.Timers.Timer();
                // 10 seconds gives 10000 milliseconds, so six ticks, adding 6 to TimeOut, make one
                // minute.
                inactivityTimer.Interval = new TimeSpan(0, 0, 10).TotalMilliseconds; // 10 秒增加一次

                // 每當計時器到達設置的時間，GlobalDeclare.TimeOut 加 1
                inactivityTimer.Elapsed += (sender, e) =>
                {
                    // Elapsed runs on a thread-pool thread, not the UI thread.
                    GlobalDeclare.TimeOut += 1;
                };
            }

            if (!inactivityTimer.Enabled)
            {
                inactivityTimer.Start();
            }
        }
        public static void Stop()
        {
            if (inactivityTimer == null)
            {
                return;
            }

            inactivityTimer.Stop();
        }
    }

}
