/*
 * Keeps fixed game tuning constants alongside persistent player state stored in PlayerPrefs: boost
 * counts, the chosen and bought characters, the active character bonus and the current level.
 * Reads go straight to PlayerPrefs with a default, while writes go through UserDataUtils under the
 * same key. The three bonus getters share the TYPE_USE_BURGER setting, and each returns a nonzero
 * value only when that setting equals its own key name. Because the three key names differ, at
 * most one bonus is active at a time.
 */
using UnityEngine;

namespace GameSupport
{
    public class GameData
    {
        /// <summary>
        /// Starting count for every boost getter below, and also the default for boostPrice, so a
        /// boost reads as 3 until its key is first written.
        /// </summary>
        public const int DEFAULT_BOOST_QUANTITY = 3;
        public static int REWARD_UPGRADE_1 = 10;
        public static int REWARD_UPGRADE_2 = 20;
        public static int REWARD_UPGRADE_3 = 30;

        public const int TOTAL_LEVEL_RES_1 = 40;
        public const int TOTAL_LEVEL_RES_2 = 40;

        /// <summary>
        /// Upper bound applied by OnGetLevel.
        /// </summary>
        public const int TOTAL_LEVEL_RESTAURANT = 150;
        public static int TOTAL_LEVEL_BURGER = 30;
        public static int TOTAL_LEVEL_SEAFOOD = 40;
        public static int TOTAL_LEVEL_BBQ = 40;

        public const int MAX_UPGRADE_BUGER = 26;
        public const int MAX_UPGRADE_BBQ = 26;
        public const int MAX_UPGRADE_SEAFOOD = 24;
        public const int MAX_UPGRADE_STEAKHOUSE = 26;

        public const int ID_BURGER_RESTAURANT = 1;
        public const int ID_SEAFOOD_RESTAURANT = 2;

        public const int BURGER = 1;
        public const int BBQ = 2;
        public const int SEAFOOD = 3;
        public const int STEAKHOUSE = 4;

        public const float TIME_HOLD_DELAY = 0.5f;

        public static string userFacebookEmail
        {
            get => PlayerPrefs.GetString(PlayerPrefKey.USER_FACEBOOK_EMAIL);
            set => UserDataUtils.SetString(PlayerPrefKey.USER_FACEBOOK_EMAIL, value);
        }

        public const string URL_MORE_GAME_1 = "http://moregames.example/app";
        public const string URL_LINK_APP_STORE = "https://play.google.com/store/apps/details?id=com.example.cookinggame";
        public const string URL_SUBCRIBE = "https://newsletter.example/support";

        public static bool isSubscriber
        {
            // True as soon as the key exists; the getter never looks at the stored number.
            get => PlayerPrefs.HasKey("isSubscriber");
            set => UserDataUtils.SetInt("isSubscriber", 1);
        }

        /// <summary>
        /// Each boost property reads PlayerPrefs directly with the default of 3 and writes through
        /// UserDataUtils, so reads pick up whatever that helper stores under the same key.
        /// </summary>
        public static int boostShoeSpeed
        {
            get => PlayerPrefs.GetInt(PlayerPrefKey.BOOST_GAMEPLAY_1, DEFAULT_BOOST_QUANTITY);
            set => UserDataUtils.SetInt(PlayerPrefKey.BOOST_GAMEPLAY_1, value);
        }

        public static int boostPatience
        {
            get => PlayerPrefs.GetInt(PlayerPrefKey.BOOST_GAMEPLAY_2, DEFAULT_BOOST_QUANTITY);
            set => UserDataUtils.SetInt(PlayerPrefKey.BOOST_GAMEPLAY_2, value);
        }

        public static int boostFastCook
        {
            get => PlayerPrefs.GetInt(PlayerPrefKey.BOOST_GAMEPLAY_3, DEFAULT_BOOST_QUANTITY);
            set => UserDataUtils.SetInt(PlayerPrefKey.BOOST_GAMEPLAY_3, value);
        }

        public static int boostNeedMoreCus
        {
            get => PlayerPrefs.GetInt(PlayerPrefKey.BOOST_NEED_MORE_CUS, DEFAULT_BOOST_QUANTITY);
            set => UserDataUtils.SetInt(PlayerPrefKey.BOOST_NEED_MORE_CUS, value);
        }

        public static int boostNeedMoreTime
        {
            get => PlayerPrefs.GetInt(PlayerPrefKey.BOOST_NEED_MORE_TIME, DEFAULT_BOOST_QUANTITY);
            set => UserDataUtils.SetInt(PlayerPrefKey.BOOST_NEED_MORE_TIME, value);
        }

        public static int boost2ndChance
        {
            // Uses a literal key equal to PlayerPrefKey.BOOST_CHANCE_QUANTITY, so both names
            // address the same saved count.
            get => PlayerPrefs.GetInt("BOOST_CHANCE_QUANTITY", DEFAULT_BOOST_QUANTITY);
            set => UserDataUtils.SetInt("BOOST_CHANCE_QUANTITY", value);
        }

        public static int boostNoFire
        {
            get => PlayerPrefs.GetInt(PlayerPrefKey.BOOST_NOFIRE, DEFAULT_BOOST_QUANTITY);
            set => UserDataUtils.SetInt(PlayerPrefKey.BOOST_NOFIRE, value);
        }

        public static int boostTimer
        {
            get => PlayerPrefs.GetInt(PlayerPrefKey.BOOST_TIMER, DEFAULT_BOOST_QUANTITY);
            set => UserDataUtils.SetInt(PlayerPrefKey.BOOST_TIMER, value);
        }

        public static int boostPrice
        {
            get => PlayerPrefs.GetInt(PlayerPrefKey.BOOST_PRICE, DEFAULT_BOOST_QUANTITY);
            set => UserDataUtils.SetInt(PlayerPrefKey.BOOST_PRICE, value);
        }

        /// <summary>
        /// Ownership is key presence only: id 2 checks IS_BOUGHT_CHARACTER_BURGER2, the same key
        /// OnSaveBoughtCharacter writes.
        /// </summary>
        public static bool IsBoughtCharacter(int id)
        {
            return PlayerPrefs.HasKey(PlayerPrefKey.IS_BOUGHT_CHARACTER_BURGER + id);
        }

        public static int OnGetUseCharacter()
        {
            if (PlayerPrefs.HasKey(PlayerPrefKey.USE_CHARACTER_BURGER))
            {
                // Returns the stored value as saved by OnSetUseCharacter. With no saved
                // choice it returns 1.
                return PlayerPrefs.GetInt(PlayerPrefKey.USE_CHARACTER_BURGER, 1);
            }
            return 1;
        }

        /// <summary>
        /// Returns a walk-time adjustment only when TYPE_USE_BURGER holds this key's own name; the
        /// stored bonus is a percentage, so 20 gives Common.TimeWalkChar * 0.2, and any other type
        /// gives 0.
        /// </summary>
        public static float OnGetDeltaSpeed()
        {
            if (PlayerPrefs.GetString(PlayerPrefKey.TYPE_USE_BURGER).Equals(PlayerPrefKey.DELTA_SPEED_CHARACTER_BURGER))
            {
                // The float read falls back to an int read of the same key, so a bonus saved as
                // either type is picked up.
                return Common.TimeWalkChar * (PlayerPrefs.GetFloat(PlayerPrefKey.DELTA_SPEED_CHARACTER_BURGER, PlayerPrefs.GetInt(PlayerPrefKey.DELTA_SPEED_CHARACTER_BURGER, 0)) / 100);
            }
            return 0;
        }

        /// <summary>
        /// Same scheme as OnGetDeltaSpeed but scaling GameSetting.TIME_CUS: a stored 10 yields a
        /// tenth of it.
        /// </summary>
        public static float OnGetDeltaTimeWait()
        {
            if (PlayerPrefs.GetString(PlayerPrefKey.TYPE_USE_BURGER).Equals(PlayerPrefKey.DELTA_CUSTOMER_PATIENCE_BURGER))
            {
                return GameSetting.TIME_CUS * (PlayerPrefs.GetFloat(PlayerPrefKey.DELTA_CUSTOMER_PATIENCE_BURGER, PlayerPrefs.GetInt(PlayerPrefKey.DELTA_CUSTOMER_PATIENCE_BURGER, 0)) / 100);

            }
            return 0;
        }

        /// <summary>
        /// Unlike the other two bonus getters, the stored value is returned as is, without dividing
        /// by 100.
        /// </summary>
        public static float OnGetDeltaTipCombo()
        {
            if (PlayerPrefs.GetString(PlayerPrefKey.TYPE_USE_BURGER).Equals(PlayerPrefKey.DELTA_TIPS_BURGER))
            {
                return PlayerPrefs.GetFloat(PlayerPrefKey.DELTA_TIPS_BURGER, PlayerPrefs.GetInt(PlayerPrefKey.DELTA_TIPS_BURGER, 0));
            }
            return 0;
        }

        public static void OnSetUseCharacter(int id)
        {
            UserDataUtils.SetInt(PlayerPrefKey.USE_CHARACTER_BURGER, id);
        }

        public static void OnSaveBoughtCharacter(int id)
        {
            UserDataUtils.SetInt(PlayerPrefKey.IS_BOUGHT_CHARACTER_BURGER + id, 1);
            // Save writes to disk right away rather than waiting for Unity's next automatic save,
            // so the purchase is persisted at once.
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Reads the saved level with a default of 1, capped at TOTAL_LEVEL_RESTAURANT: a stored
        /// 160 returns 150, and with no lower bound a stored 0 returns 0.
        /// </summary>
        public static int OnGetLevel()
        {
            int level = PlayerPrefs.GetInt("Levels", 1);
            if (level <= TOTAL_LEVEL_RESTAURANT)
            {
                return level;
            }
            return TOTAL_LEVEL_RESTAURANT;
        }
    }
}
