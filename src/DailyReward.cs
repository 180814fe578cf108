/*
 * Shows a daily reward panel at most once per 24 hours of server time and tracks a four-week,
 * seven-day reward cycle in PlayerPrefs. Start asks the shared ServerTime.TimeManager instance
 * whether the network is up. If it is, CheckDate waits for that manager to fetch the time, and
 * UpdateDate compares it with the timestamp saved by GetNewTimeandDate. When the panel opens, Week
 * picks which reward child is shown on every day button, and WeekDay picks the highlighted day,
 * whose reward type and count are cached for ClaimRewardButtonFnc. Claiming grants cash or gems,
 * marks the day done and advances WeekDay and Week.
 */
using System;
using UnityEngine;
using System.Collections; //Make Sure To Import this Namespace at the Top to be able to use Co-Routines

public class DailyReward : MonoBehaviour
{
    [Tooltip("This Panel Holds the Daily Reward Panel")]
    public GameObject DailyRewardPnl;
    /// <summary>
    /// Seven day buttons, indexed 0 to 6 as WeekDay minus one. Each button needs child 0 as its
    /// highlight, children 1 to 4 as the per-week reward items carrying ItemType, and child 5 as a
    /// completion marker whose first child has an AudioSource.
    /// </summary>
    public GameObject[] WeekDayButtons; //Holds All Weeks Objects

    //ItemType
    ItemType.MyType MyType;
    int MyCount;

    //Month
    int OldMonth;
    int MonthNow;

    //Day
    int OldDay;
    int DayNow;

    //Year
    int OldYear;
    int YearNow;

    //Date
    int OldDate;
    int DateNow;

    //Hour
    int OldHour;
    int HourNow;

    //Minute
    int OldMinute;
    int MinuteNow;

    //Seconds
    int OldSeconds;
    int SecondsNow;

    void Start()
    {
        // On first launch the cycle starts at week 1, day 1.
        if (!PlayerPrefs.HasKey("Week"))
        {
            PlayerPrefs.SetInt("Week", 1);
            PlayerPrefs.SetInt("WeekDay", 1);
        }

        // When offline, the panel is hidden and no date check runs.
        if (ServerTime.TimeManager.myinstance.IsNetConnect())
        {
            print("Time" + PlayerPrefs.GetString("Time"));
            // With no saved timestamp the panel opens at once. CheckDate then only records the
            // first timestamp, because UpdateDate saves and returns when Time is empty.
            if (string.IsNullOrEmpty(PlayerPrefs.GetString("Time")))
            {
                print("Timein" + PlayerPrefs.GetString("Time"));
                StartCoroutine(CheckDate());
                EnableDailyRewardPnl();
            }
            else
            {
                print("TimeOut" + PlayerPrefs.GetString("Time"));
                StartCoroutine(CheckDate());
            }
        }
        else
        {
            DisableDailyRewardPnl();
        }
    }

    IEnumerator CheckDate()
    {
        // Yields until the TimeManager's GetTime coroutine finishes, so UpdateDate runs only after
        // it completes.
        yield return StartCoroutine(ServerTime.TimeManager.myinstance.GetTime());
        UpdateDate();
    }

    void UpdateDate()
    {
        // First run: store the current server time as the baseline and skip the comparison.
        if(string.IsNullOrEmpty(PlayerPrefs.GetString("Time")))
        {
            GetNewTimeandDate();
            return;
        }

        OldMonth = PlayerPrefs.GetInt("Month");
        MonthNow = ServerTime.TimeManager.myinstance.GetMonthNow();

        OldDay = PlayerPrefs.GetInt("Day");
        DayNow = ServerTime.TimeManager.myinstance.GetDayNow();

        OldYear = PlayerPrefs.GetInt("Year");
        YearNow = ServerTime.TimeManager.myinstance.GetYearNow();

        OldHour = PlayerPrefs.GetInt("Hour");
        HourNow = ServerTime.TimeManager.myinstance.GetHour();

        OldMinute = PlayerPrefs.GetInt("Minute");
        MinuteNow = ServerTime.TimeManager.myinstance.GetMinute();

        OldSeconds = PlayerPrefs.GetInt("Seconds");
        SecondsNow = ServerTime.TimeManager.myinstance.GetSecond();

        print(OldYear + "OY " + OldMonth + "OM " + OldDay + "OD " + OldHour + "OH " + OldMinute + "OM " + OldSeconds + "OS ");
        print(YearNow + "NY " + MonthNow + "NM " + DayNow + "ND " + HourNow + "NH " + MinuteNow + "NM " + SecondsNow + "NS ");

        // Both moments are rebuilt from separate fields. The saved fields must have been written
        // together by GetNewTimeandDate, since a stored month or day of zero would make this
        // constructor throw.
        DateTime date1 = new DateTime(OldYear, OldMonth, OldDay, OldHour, OldMinute, OldSeconds);
        DateTime date2 = new DateTime(YearNow, MonthNow, DayNow, HourNow, MinuteNow, SecondsNow);

        print("NEWDay : " + date2.Subtract(date1).Days);
        print("NEWHour : " + date2.Subtract(date1).Hours);

        // Days counts whole 24-hour spans, not calendar days. Saved at 22:00 and checked at 21:00
        // the next day gives 23 hours and Days 0, so the panel stays hidden until 22:00. On a
        // reward the baseline moves to now, which restarts the wait.
        if (date2.Subtract(date1).Days > 0)
        {
            print("RewardPnlEnabled");
            EnableDailyRewardPnl();
            GetNewTimeandDate();
        }
        else
        {
            DisableDailyRewardPnl();
        }
    }

    void GetNewTimeandDate()
    {
        // Time is both the saved clock string and the flag meaning a baseline exists. The other
        // keys are the fields UpdateDate reads back, and Save writes them all to disk.
        PlayerPrefs.SetString("Time", ServerTime.TimeManager.myinstance.GetCurrentTimeNow());
        PlayerPrefs.SetInt("Date", ServerTime.TimeManager.myinstance.GetCurrentDateNow());
        PlayerPrefs.SetInt("Month", ServerTime.TimeManager.myinstance.GetMonthNow());
        PlayerPrefs.SetInt("Day", ServerTime.TimeManager.myinstance.GetDayNow());
        PlayerPrefs.SetInt("Year", ServerTime.TimeManager.myinstance.GetYearNow());
        PlayerPrefs.SetInt("Hour", ServerTime.TimeManager.myinstance.GetHour());
        PlayerPrefs.SetInt("Minute", ServerTime.TimeManager.myinstance.GetMinute());
        PlayerPrefs.SetInt("Seconds", ServerTime.TimeManager.myinstance.GetSecond());
        PlayerPrefs.Save();
    }

    void EnableDailyRewardPnl()
    {
        DailyRewardPnl.SetActive(true);
        // Week 1 to 4 shows the matching reward child on every day button; any other stored value
        // shows none.
        if (PlayerPrefs.GetInt("Week", 1) == 1)
        {
            EnableItems(1);
        }
        else if (PlayerPrefs.GetInt("Week") == 2)
        {
            EnableItems(2);
        }
        else if (PlayerPrefs.GetInt("Week") == 3)
        {
            EnableItems(3);
        }
        else if (PlayerPrefs.GetInt("Week") == 4)
        {
            EnableItems(4);
        }

        ClaimRewardItemOnOffFnc();
    }

    void DisableDailyRewardPnl()
    {
        DailyRewardPnl.SetActive(false);
    }

    void ClaimRewardItemOnOffFnc()
    {
        // Highlights the day to claim (index WeekDay minus one) and marks all earlier days
        // complete. For WeekDay 3 this marks buttons 0 and 1 and highlights button 2.
        if (PlayerPrefs.GetInt("WeekDay", 1) == 1)
        {
            HightLightImage(0);
        }
        else if (PlayerPrefs.GetInt("WeekDay") == 2)
        {
            CompleteRewardHighlight(0);
            HightLightImage(1);
        }
        else if (PlayerPrefs.GetInt("WeekDay") == 3)
        {
            CompleteRewardHighlight(1);
            HightLightImage(2);
        }
        else if (PlayerPrefs.GetInt("WeekDay") == 4)
        {
            CompleteRewardHighlight(2);
            HightLightImage(3);
        }
        else if (PlayerPrefs.GetInt("WeekDay") == 5)
        {
            HightLightImage(4);
            CompleteRewardHighlight(3);
        }
        else if (PlayerPrefs.GetInt("WeekDay") == 6)
        {
            HightLightImage(5);
            CompleteRewardHighlight(4);
        }
        else if (PlayerPrefs.GetInt("WeekDay") == 7)
        {
            HightLightImage(6);
            CompleteRewardHighlight(5);
        }
    }

    void HightLightImage(int HighlightNum)
    {
        // Turns on the highlight and caches the reward from the child for the current Week, the
        // same child EnableItems made visible.
        WeekDayButtons[HighlightNum].transform.GetChild(0).gameObject.SetActive(true);
        MyType = WeekDayButtons[HighlightNum].transform.GetChild(PlayerPrefs.GetInt("Week")).GetComponent<ItemType>().RewardType;
        MyCount = WeekDayButtons[HighlightNum].transform.GetChild(PlayerPrefs.GetInt("Week")).GetComponent<ItemType>().GiveThisCount;
    }

    void CompleteRewardHighlight(int n)
    {
        // The bound is inclusive, so n is the last completed index: n of 1 covers buttons 0 and 1.
        // The marker's Animator and AudioSource are disabled so that earlier days show it still
        // and silent.
        for (int i = 0; i <= n; i++)
        {
            WeekDayButtons[i].transform.GetChild(5).GetComponent<Animator>().enabled = false;
            WeekDayButtons[i].transform.GetChild(5).GetChild(0).GetComponent<AudioSource>().enabled = false;
            WeekDayButtons[i].transform.GetChild(5).gameObject.SetActive(true);
        }
    }

    void OkCompleteFnc(int n)
    {
        // Swaps the highlight for the completion marker on the day just claimed. Unlike
        // CompleteRewardHighlight, it leaves the marker's Animator and AudioSource as they are.
        WeekDayButtons[n].transform.GetChild(0).gameObject.SetActive(false);
        WeekDayButtons[n].transform.GetChild(5).gameObject.SetActive(true);
    }

    void EnableItems(int WeekNum)
    {
        for (int i = 0; i < WeekDayButtons.Length; i++)
        {
            WeekDayButtons[i].transform.GetChild(WeekNum).gameObject.SetActive(true);
        }
    }

    public void ClaimRewardButtonFnc()
    {
       

        // Pays the reward cached when the panel opened; any type other than Cash or Gems grants
        // nothing.
        if (MyType == ItemType.MyType.Cash)
        {
            AddCash(MyCount);
        }
        else if (MyType == ItemType.MyType.Gems)
        {
            AddGems(MyCount);
        }


        // Advances WeekDay from 1 to 7. Claiming day 7 wraps WeekDay to 1 and moves Week on,
        // cycling from 4 back to 1, so the next panel shows the following week's rewards.
        if (PlayerPrefs.GetInt("WeekDay", 1) == 1)
        {
            OkCompleteFnc(0);
            PlayerPrefs.SetInt("WeekDay", 2);
        }
        else if (PlayerPrefs.GetInt("WeekDay") == 2)
        {
            OkCompleteFnc(1);
            PlayerPrefs.SetInt("WeekDay", 3);
        }
        else if (PlayerPrefs.GetInt("WeekDay") == 3)
        {
            OkCompleteFnc(2);
            PlayerPrefs.SetInt("WeekDay", 4);
        }
        else if (PlayerPrefs.GetInt("WeekDay") == 4)
        {
            OkCompleteFnc(3);
            PlayerPrefs.SetInt("WeekDay", 5);
        }
        else if (PlayerPrefs.GetInt("WeekDay") == 5)
        {
            OkCompleteFnc(4);
            PlayerPrefs.SetInt("WeekDay", 6);
        }
        else if (PlayerPrefs.GetInt("WeekDay") == 6)
        {
            OkCompleteFnc(5);
            PlayerPrefs.SetInt("WeekDay", 7);
        }
        else if (PlayerPrefs.GetInt("WeekDay") == 7)
        {
            OkCompleteFnc(6);
            PlayerPrefs.SetInt("WeekDay", 1);
            
            //If Week is 4 then SetWeek to 1
            if (PlayerPrefs.GetInt("Week") != 4)
            {
                PlayerPrefs.SetInt("Week", PlayerPrefs.GetInt("Week") + 1);
            }
            else
            {
                PlayerPrefs.SetInt("Week", 1);
            }
        }
        // Hides the panel by method name after a one-second delay.
        Invoke("DisableDailyRewardPnl", 1);
    }

    void AddCash(int ValueAdd)
    {
        // Adds to the running total; a missing key reads as 0.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + ValueAdd);
    }

    void AddGems(int ValueAdd)
    {
        PlayerPrefs.SetInt("TotalGems", PlayerPrefs.GetInt("TotalGems") + ValueAdd);
    }
}
