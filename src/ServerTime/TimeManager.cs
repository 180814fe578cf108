using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.Networking;

namespace ServerTime
{
    /// <summary>
    /// DailyReward's clock: fetches the current time from the time server at url, which answers it
    /// as text "yyyy-MM-dd HH:mm:ss". Until an answer arrives the clock reads 0001-01-01 00:00:00,
    /// which is never a day after a stored visit, so the reward panel stays shut without an answer.
    /// </summary>
    public class TimeManager : MonoBehaviour
    {
        public static TimeManager myinstance;
        public string url;
        DateTime currentDateTime;

        void Awake()
        {
            myinstance = this;
        }

        public bool IsNetConnect()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        public IEnumerator GetTime()
        {
            UnityWebRequest request = UnityWebRequest.Get(url);
            yield return request.SendWebRequest();
            if (string.IsNullOrEmpty(request.error))
            {
                currentDateTime = DateTime.Parse(request.downloadHandler.text, CultureInfo.InvariantCulture);
            }
            else
            {
                Debug.Log("Server time: " + request.error);
            }
        }

        public int GetYearNow()
        {
            return currentDateTime.Year;
        }

        public int GetMonthNow()
        {
            return currentDateTime.Month;
        }

        public int GetDayNow()
        {
            return currentDateTime.Day;
        }

        public int GetHour()
        {
            return currentDateTime.Hour;
        }

        public int GetMinute()
        {
            return currentDateTime.Minute;
        }

        public int GetSecond()
        {
            return currentDateTime.Second;
        }

        public string GetCurrentTimeNow()
        {
            return currentDateTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The date as yyyymmdd, e.g. 20240315.
        /// </summary>
        public int GetCurrentDateNow()
        {
            return currentDateTime.Year * 10000 + currentDateTime.Month * 100 + currentDateTime.Day;
        }
    }
}
