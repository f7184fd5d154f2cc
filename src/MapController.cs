using System;
using UnityEngine;

/// <summary>
/// Map scene controller. It owns the level popup and opens the daily bonus when a day of the
/// seven-day calendar is due.
/// </summary>
public class MapController : MonoBehaviour
{
    /// <summary>
    /// The map's controller; it compares equal to null once the map scene is gone.
    /// </summary>
    public static MapController instance;
    public GameObject levelScreen;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Does nothing when no day is due. Otherwise DailyBonus gets its day before it is shown,
    /// because its show sequence reads CurDay.
    /// </summary>
    public void onCheckShowDailyBonus()
    {
        int day = OnGetDueDay();
        if (day == 0)
        {
            return;
        }
        DailyBonus dailyBonus = UIMapHandle.Instance.dailyBonus;
        dailyBonus.CurDay = day;
        dailyBonus.gameObject.SetActive(true);
        dailyBonus.ShowDailyBonus();
    }

    /// <summary>
    /// DailyBonus saves the last claimed day, and a day-1 claim stamps TimeLogin. Day N of the
    /// calendar falls N - 1 calendar days after that stamp and is due when it is past the day
    /// claimed, so a day is claimed at most once and days missed are skipped. From the 7th day
    /// after the stamp a new calendar starts at day 1. For example, on a calendar started Monday
    /// with day 3 claimed, day 4 is due on Thursday, or day 5 on Friday if Thursday was missed.
    /// Returns 0 when nothing is due.
    /// </summary>
    int OnGetDueDay()
    {
        if (!PlayerPrefs.HasKey("DailyBonus") || !PlayerPrefs.HasKey("TimeLogin"))
        {
            return 1;
        }
        DateTime.TryParse(PlayerPrefs.GetString("TimeLogin"), out DateTime timeLogin);
        int day = (DateTime.Now.Date - timeLogin.Date).Days + 1;
        if (day > 7)
        {
            return 1;
        }
        return day > PlayerPrefs.GetInt("DailyBonus") ? day : 0;
    }
}
