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
    /// DailyBonus saves the last claimed day, and a day-1 claim stamps TimeLogin. Day N is due once
    /// N - 1 calendar days have passed since that stamp; after day 7 a new calendar starts on the
    /// 7th day after it. For example, day 3 claimed on a calendar started Monday makes day 4 due
    /// from Thursday. Returns 0 when nothing is due.
    /// </summary>
    int OnGetDueDay()
    {
        if (!PlayerPrefs.HasKey("DailyBonus") || !PlayerPrefs.HasKey("TimeLogin"))
        {
            return 1;
        }
        int claimed = PlayerPrefs.GetInt("DailyBonus");
        int days = (DateTime.Now.Date - DateTime.Parse(PlayerPrefs.GetString("TimeLogin")).Date).Days;
        if (claimed >= 7)
        {
            return days >= 7 ? 1 : 0;
        }
        return days >= claimed ? claimed + 1 : 0;
    }
}
