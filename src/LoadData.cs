/*
 * Tracks daily ad-watch counters: OnEnable stores a first timestamp when none exists, then Start
 * compares its day with today, loading the saved counts into GameSetting on the same day or
 * zeroing them and stamping today otherwise.
 */
using System;
using Mono.Data.Sqlite;
using UnityEngine;

public class LoadData : MonoBehaviour
{
	public static LoadData instance;
	string path = "";
	public SqliteCommand _cmd;
	public SqliteDataReader _reader;
	void OnEnable()
    {
        if(!PlayerPrefs.HasKey("DayWatchAds")){
               UserDataUtils.SetString("DayWatchAds", DateTime.Now.ToString());
           }  
    }
    void Start()
    {
        CheckDayVideoAds();
    }
    public void CheckDayVideoAds(){
        // If parsing fails, lastDay keeps the default DateTime, whose day never equals today, so
        // the counters reset.
        DateTime.TryParse(PlayerPrefs.GetString("DayWatchAds"), out DateTime lastDay);
        DateTime now = DateTime.Now;
        if(now.Date == lastDay.Date){
            GameSetting.WatchAds = PlayerPrefsX.GetInt("CountWatchAds", 0);
            GameSetting.WatchAdsShop = PlayerPrefsX.GetInt("CountWatchAdsShop", 0);
        }else{
            GameSetting.WatchAds = 0;
            UserDataUtils.SetInt("CountWatchAds", 0);
            UserDataUtils.SetString("DayWatchAds", DateTime.Now.ToString());
            GameSetting.WatchAdsShop = 0;
            UserDataUtils.SetInt("CountWatchAdsShop", 0);
        }
    }
}
