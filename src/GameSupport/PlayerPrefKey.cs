/*
 * Collects the string keys under which player progress, upgrades, rewards, boosts and timers are
 * saved in PlayerPrefs, so every reader and writer uses the same key.
 */
namespace GameSupport
{
    public class PlayerPrefKey{
        /// <summary>
        /// One upgrade-progress key per restaurant type.
        /// </summary>
        public const string BURGER_UPGRADE_PROGRESS = "BURGER_UPGRADE_PROGRESS";
        public const string BBQ_UPGRADE_PROGRESS = "BBQ_UPGRADE_PROGRESS";
        public const string SEAFOOD_UPGRADE_PROGRESS = "SEAFOOD_UPGRADE_PROGRESS";
        public const string STEAKHOUSE_UPGRADE_PROGRESS = "STEAKHOUSE_UPGRADE_PROGRESS";
        /// <summary>
        /// Three reward keys for each restaurant type.
        /// </summary>
        public const string BURGER_REWARD_UPGRADE_1 = "BURGER_REWARD_UPGRADE_1";
        public const string BURGER_REWARD_UPGRADE_2 = "BURGER_REWARD_UPGRADE_2";
        public const string BURGER_REWARD_UPGRADE_3 = "BURGER_REWARD_UPGRADE_3";
        public const string BBQ_REWARD_UPGRADE_1 = "BBQ_REWARD_UPGRADE_1";
        public const string BBQ_REWARD_UPGRADE_2 = "BBQ_REWARD_UPGRADE_2";
        public const string BBQ_REWARD_UPGRADE_3 = "BBQ_REWARD_UPGRADE_3";
        public const string SEAFOOD_REWARD_UPGRADE_1 = "SEAFOOD_REWARD_UPGRADE_1";
        public const string SEAFOOD_REWARD_UPGRADE_2 = "SEAFOOD_REWARD_UPGRADE_2";
        public const string SEAFOOD_REWARD_UPGRADE_3 = "SEAFOOD_REWARD_UPGRADE_3";
        public const string STEAKHOUSE_REWARD_UPGRADE_1 = "STEAKHOUSE_REWARD_UPGRADE_1";
        public const string STEAKHOUSE_REWARD_UPGRADE_2 = "STEAKHOUSE_REWARD_UPGRADE_2";
        public const string STEAKHOUSE_REWARD_UPGRADE_3 = "STEAKHOUSE_REWARD_UPGRADE_3";
        /// <summary>
        /// Used as a prefix: GameData appends the character id to form one ownership key per
        /// character.
        /// </summary>
        public const string IS_BOUGHT_CHARACTER_BURGER = "IS_BOUGHT_CHARACTER_BURGER";
        public const string USE_CHARACTER_BURGER = "USE_CHARACTER_BURGER";
        public const string INSTRUCTION_DISH_TUTORIAL = "INSTRUCTION_DISH_TUTORIAL";
        public const string UNLOCK_CUPCAKE_MAP = "UNLOCK_CUPCAKE_MAP";
        public const string UNLOCK_CUPCAKE_GAMEPLAY = "UNLOCK_CUPCAKE_GAMEPLAY";
        public const string TIME_PLAY = "TIME_PLAY";
        /// <summary>
        /// Same string as the literal key in GameData.boost2ndChance.
        /// </summary>
        public const string BOOST_CHANCE_QUANTITY = "BOOST_CHANCE_QUANTITY";
        /// <summary>
        /// These three keys double as values of TYPE_USE_BURGER: GameData compares the stored type
        /// against each key name to pick the active bonus, then reads the bonus amount under that
        /// same key.
        /// </summary>
        public const string DELTA_SPEED_CHARACTER_BURGER = "DELTA_SPEED_CHARACTER_BURGER";
        public const string DELTA_CUSTOMER_PATIENCE_BURGER = "DELTA_CUSTOMER_PATIENCE_BURGER";
        public const string DELTA_TIPS_BURGER = "DELTA_TIPS_BURGER";
        public const string TYPE_USE_BURGER = "TYPE_USE_BURGER";
        public const string COUNT_DOWN_TIMER = "COUNT_DOWN_TIMER";
        public const string COUNT_DOWN_TIMER_STARTERPACK = "COUNT_DOWN_TIMER_STARTERPACK";
        public const string COUNT_DOWN_TIMER_SPECIAL_OFFER = "COUNT_DOWN_TIMER_SPECIAL_OFFER";
        public const string SCROLL_MAP = "SCROLL_MAP";
        public const string USER_FACEBOOK_EMAIL = "USER_FACEBOOK_EMAIL";

        /// <summary>
        /// From here on the stored strings differ from the constant names; saved data is keyed by
        /// the string, so altering a value loses access to counts saved under the old one.
        /// </summary>
        public const string BOOST_GAMEPLAY_1 = "BoostGameplay1";
        public const string BOOST_GAMEPLAY_2 = "BoostGameplay2";
        public const string BOOST_GAMEPLAY_3 = "BoostGameplay3";

        public const string BOOST_NEED_MORE_CUS = "BoosterCustomer";
        public const string BOOST_NEED_MORE_TIME = "Booster30s";

        /// <summary>
        /// These strings must stay exactly as spelled, since boost counts are read and written
        /// under these exact keys.
        /// </summary>
        public const string BOOST_NOFIRE = "BossterNofire";
        public const string BOOST_TIMER = "BossterTimer";
        public const string BOOST_PRICE = "BossterPrice";

        public const string BUY_SPECIAL_OFFER = "BUY_SPECIAL_OFFER";

        /// <summary>
        /// Upgrade keys whose values match their constant names.
        /// </summary>
        public const string Machine_Votka_Up = "Machine_Votka_Up";
        public const string Pan_Meat_Up = "Pan_Meat_Up";
        public const string Pan_Chicken_Up = "Pan_Chicken_Up";
        public const string Pot_Soup_Up = "Pot_Soup_Up";
        public const string Bittet_Up = "Bittet_Up";
        public const string Mangtay_Up = "Mangtay_Up";
        public const string Bap_Up = "Bap_Up";
        public const string SotBittet_Up = "SotBittet_Up";
        public const string Duiga_Up = "Duiga_Up";
        public const string Khoaitay_Up = "Khoaitay_Up";
        public const string Rauga_Up = "Rauga_Up";
        public const string Tuongot_Up = "Tuongot_Up";
        public const string Votka_Up = "Votka_Up";
    }
}
