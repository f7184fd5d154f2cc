/*
 * Loads game configuration from a bundled SQLite database into static fields on GameSetting,
 * Common and DataController. Connect works out where the database file lives, copying it out of
 * the app package on first run, and opens _conn. Each loader then calls Connect, runs one select,
 * copies columns by position from every matching row, and closes the reader and connection. All
 * loaders share the static _conn, _cmd and _reader, so they must run one at a time. LoadDataGame
 * runs the startup set of loaders, GetPriceFood and GetCookingTime pick an upgrade table from
 * GameSetting.IDRestaurant, and InitStar rebuilds per-level star counts from saved preferences.
 */
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using UnityEngine;


//Connect to database
public class ConnectDB
{
    /// <summary>
    /// Shared by every loader: each call to Connect replaces _conn, and each query replaces _cmd
    /// and _reader, which the loader closes before it returns.
    /// </summary>
    public static SqliteConnection     _conn;
    public static SqliteCommand        _cmd;
    public static SqliteDataReader     _reader;
    /// <summary>
    /// Holds the last price read by LoadPriceFood, and GetPriceFood returns it. It keeps its old
    /// value, 0 at first, when no row matches or the restaurant id is outside 1-4.
    /// </summary>
    private static int                 _price;
    /// <summary>
    /// Set by Connect on every call to the per-platform location of the local database copy.
    /// </summary>
    private static string              path = "";
    /// <summary>
    /// A single shared two-element array. GetCookingTime returns this same instance on every call,
    /// so a caller that keeps the reference sees it change on the next lookup.
    /// </summary>
    private static float[]             _cookingTime = new float[2];
    private        string              strDeviceID = string.Empty;

    /// <summary>
    /// Leaves _conn open for the caller to query and close. Every loader here pairs one Connect
    /// with one _conn.Close().
    /// </summary>
    public static void Connect()
    {
        // Any exception is only logged and not rethrown. A caller gets no failure signal and goes
        // on with whatever _conn then holds.
        try
        {
            // Outside Android the database file is used from the application data folder.
            if (Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                // On Android, files packed inside the app package cannot be opened through a file
                // path, so the database is kept in the writable persistent folder.
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }
            //If file does not exist, copy it from streaming assets
            if (!System.IO.File.Exists(path))
            {
                // Reads the bundled database from the assets folder inside the Android package
                // through a jar URL.
                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                // Spins on the calling thread until the request finishes, which keeps Connect
                // synchronous for the loaders that follow.
                while (!loadDB.isDone) { }
                // The copy is made only when no file exists. Later starts keep the existing copy
                // even if the bundled database changes.
                // A failed read leaves no file (the catch below logs it), so the next start copies again.
                if (!string.IsNullOrEmpty(loadDB.error)) throw new System.IO.IOException(loadDB.error);
                // Writes the downloaded bytes as the local database, which later calls find
                // through File.Exists.
                System.IO.File.WriteAllBytes(path, loadDB.bytes);
            }

            // If a path is saved under PATH_DATABASE and that file exists, it takes precedence
            // over the default copy. If the path is saved but the file is gone, the default copy
            // is used.
            if (PlayerPrefs.HasKey("PATH_DATABASE") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE")))
            {
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE"));
            }
            else
            {
                _conn = new SqliteConnection("URI=file:" + path);
            }

            // Opening here means each loader runs on a freshly opened connection, even though it
            // reuses the shared static field.
            _conn.Open();
        }
        catch (System.Exception e)
        {
            Debug.Log(e.ToString());
        }
    }

    //Load the combo
    public static void LoadInfoCombo()
    {
        // Combo values come from row ID 7 of the Shop table. Rows 1 and 2 of the same table are
        // read by LoadCoinsData and LoadGemsData.
        Connect();
        _cmd = new SqliteCommand("select * from Shop where ID='" + 7 + "'", _conn);
        _reader = _cmd.ExecuteReader();
        // As in every loader here, each matching row overwrites the targets, so the last row wins.
        // If no row matches, the targets keep their previous values.
        while (_reader.Read())
        {
            GameSetting.Cb1_BoostX = _reader.GetInt32(1);
            GameSetting.Cb2_BoostX = _reader.GetInt32(2);
            GameSetting.Cb3_BoostX = _reader.GetInt32(3);
            GameSetting.Cb4_BoostX = _reader.GetInt32(4);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load information in each round
    public static void LoadInfoGameplay(string table, int idLevels)
    {
        Connect();
        // The caller chooses the table by name, and that table must have a LEVELS column. For
        // example, idLevels 3 yields the filter LEVELS='3'.
        _cmd = new SqliteCommand("select * from " + table + " where LEVELS='" + idLevels + "'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.CUS_NUM = _reader.GetInt32(1);
            // Columns are not read in order: column 5 is a float read between the integer columns,
            // and the star thresholds come from columns 2-4.
            GameSetting.TIME_CUS = _reader.GetFloat(5);
            GameSetting.STAR1 = _reader.GetInt32(2);
            GameSetting.STAR2 = _reader.GetInt32(3);
            GameSetting.STAR3 = _reader.GetInt32(4);
            GameSetting.NUM_FOOD = _reader.GetInt32(6);
            GameSetting.Type_Level = _reader.GetInt32(7);
            GameSetting.Time_Combo = _reader.GetInt32(8);
            GameSetting.Bonus3Star = _reader.GetInt32(9);
            GameSetting.CoinsBonus3Star = _reader.GetInt32(10);
            GameSetting.NumLevel_Res = _reader.GetInt32(11);
            GameSetting.Recommend_Boost = _reader.GetInt32(12);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load list of customer
    public static void LoadCusNum(string _table, int idLevel)
    {
        // Reset before querying, so a level with no rows ends at 0 instead of the previous level's
        // count.
        GameSetting.Max_Cus = 0;
        Connect();
        _cmd = new SqliteCommand("select * from " + _table + " where ID_Level='" + idLevel + "'", _conn);
        _reader = _cmd.ExecuteReader();
        // Counts the matching rows instead of reading their values. For example, four rows with
        // ID_Level 2 leave Max_Cus at 4.
        while (_reader.Read())
        {
            GameSetting.Max_Cus ++;
        }
        _reader.Close();
        _conn.Close();
    }

    //Load time play Init customer
    public static void LoadTimeInitCus(int idLevel)
    {
        Connect();
        _cmd = new SqliteCommand("select * from TimeInitCus where LEVELS='" + idLevel + "'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Column 1 is skipped. Columns 2 and 3 give the lower and upper bounds.
            GameSetting.TimeInitCusMin = _reader.GetInt32(2);
            GameSetting.TimeInitCusMax = _reader.GetInt32(3);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load the price of food
    public static int GetPriceFood(int id, int rank)
    {
        // Restaurant ids 1-4 each map to their own upgrade table. Any other id runs no query and
        // returns the price left by the previous lookup.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                LoadPriceFood(id, rank, "Upgrade_Burger");
                break;
            case 2:
                LoadPriceFood(id, rank, "Upgrade_BBQ");
                break;
            case 3:
                LoadPriceFood(id, rank, "Upgrade_Seafood");
                break;
            case 4:
                LoadPriceFood(id, rank, "Upgrade_Stekhouse");
                break;
        }
        return _price;
    }

    //Load time cook of food
    public static float[] GetCookingTime(int id, int rank)
    {
        // Uses the same restaurant-to-table mapping as GetPriceFood. Any other id returns the
        // array unchanged from the last lookup.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                LoadCookingTime(id, rank, "Upgrade_Burger");
                break;
            case 2:
                LoadCookingTime(id, rank, "Upgrade_BBQ");
                break;
            case 3:
                LoadCookingTime(id, rank, "Upgrade_Seafood");
                break;
            case 4:
                LoadCookingTime(id, rank, "Upgrade_Stekhouse");
                break;
        }
        return _cookingTime;
    }

    //Load time cook of food
    static void LoadCookingTime(int id, int rank, string tableName)
    {
        Connect();
        // Matches on both product id and rank, so each (id, rank) pair selects one upgrade row.
        _cmd = new SqliteCommand("select * from " + tableName + " where IdProduct =" + "'" + id + "' and Rank = '" + rank + "'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Element 0 comes from column 2, the same column LoadPriceFood reads as the price.
            // Element 1 comes from column 8. Both are read as integers and stored as floats.
            _cookingTime[0] = _reader.GetInt32(2);
            _cookingTime[1] = _reader.GetInt32(8);
        }

        _reader.Close();
        _conn.Close();
    }

    //Load the price of food
    static void LoadPriceFood(int id, int rank, string tableName)
    {
        Connect();
        _cmd = new SqliteCommand("select * from " + tableName + " where IdProduct =" + "'" + id + "' and Rank = '" + rank + "'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            _price = _reader.GetInt32(2);
        }

        _reader.Close();
        _conn.Close();
    }

    //Load info unlock food
    public static void LoadUnlockFood()
    {
        Connect();
        // Restaurant 1 is read straight into nine fields, columns 1-9 in order. Restaurants 2-4 go
        // through LoadUnlockRow instead.
        _cmd = new SqliteCommand("select * from FOOD where IDRestaurant='1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.UnlockBurger1     = _reader.GetInt32(1);
            GameSetting.UnlockBurger2     = _reader.GetInt32(2);
            GameSetting.UnlockBurger3     = _reader.GetInt32(3);
            GameSetting.UnlockHotdog1     = _reader.GetInt32(4);
            GameSetting.UnlockHotdog2     = _reader.GetInt32(5);
            GameSetting.UnlockPotato      = _reader.GetInt32(6);
            GameSetting.UnlockPizza       = _reader.GetInt32(7);
            GameSetting.UnlockCupcake       = _reader.GetInt32(8);
            GameSetting.UnlockSnack       = _reader.GetInt32(9);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load info unlock food of restaurants 2-4: their FOOD rows, in the order their OpenFood reveals the items
    public static void LoadUnlockFoodRestaurants()
    {
        // Runs three separate queries, each with its own Connect and Close. BBQ uses columns 1-7,
        // seafood and steakhouse use columns 1-8, and column 9 of those rows is read but not
        // assigned here.
        int[] bbq = LoadUnlockRow(2), seafood = LoadUnlockRow(3), steakhouse = LoadUnlockRow(4);
        GameSetting.UnlockBBQMeat1    = bbq[1];
        GameSetting.UnlockBBQMeat2    = bbq[2];
        GameSetting.UnlockBBQMeat3    = bbq[3];
        GameSetting.UnlockBBQShirmp1  = bbq[4];
        GameSetting.UnlockBBQShirmp2  = bbq[5];
        GameSetting.UnlockBBQSoup     = bbq[6];
        GameSetting.UnlockBBQCheese   = bbq[7];
        GameSetting.UnlockFish1       = seafood[1];
        GameSetting.UnlockFish2       = seafood[2];
        GameSetting.UnlockFish3       = seafood[3];
        GameSetting.UnlockLobster1    = seafood[4];
        GameSetting.UnlockLobster2    = seafood[5];
        GameSetting.UnlockLobster3    = seafood[6];
        GameSetting.UnlockBanhkem1    = seafood[7];
        GameSetting.UnlockSoup        = seafood[8];
        GameSetting.UnlockFood1       = steakhouse[1];
        GameSetting.UnlockFood2       = steakhouse[2];
        GameSetting.UnlockFood3       = steakhouse[3];
        GameSetting.UnlockFood4       = steakhouse[4];
        GameSetting.UnlockFood5       = steakhouse[5];
        GameSetting.UnlockFood6       = steakhouse[6];
        GameSetting.UnlockFood7       = steakhouse[7];
        GameSetting.UnlockFood8       = steakhouse[8];
    }

    // Columns 1-9 of the restaurant's FOOD row; all 0 when it has none.
    static int[] LoadUnlockRow(int idRestaurant)
    {
        // Length 10 so that column numbers double as indexes. Index 0 is never written and stays
        // 0.
        int[] levels = new int[10];
        Connect();
        _cmd = new SqliteCommand("select * from FOOD where IDRestaurant=@idRestaurant", _conn);
        // The id is bound as a string, which matches the quoted comparisons the other queries in
        // this class use.
        _cmd.Parameters.AddWithValue("@idRestaurant", idRestaurant.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Reads columns 1-9, so the FOOD row must have at least ten columns or GetInt32
            // throws.
            for (int i = 1; i < levels.Length; i++) levels[i] = _reader.GetInt32(i);
        }
        _reader.Close();
        _conn.Close();
        return levels;
    }

    //Load times can rate and ads continously
    static void LoadRateAds()
    {
        Connect();
        _cmd = new SqliteCommand("select * from RateAds where ID='1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Row ID 1 of RateAds supplies eight counters and flags from columns 1-8, in column
            // order.
            GameSetting.Rate_Num = _reader.GetInt32(1);
            GameSetting.Ads_Num = _reader.GetInt32(2);
            GameSetting.Rate_On = _reader.GetInt32(3);
            GameSetting.Ads_On = _reader.GetInt32(4);
            GameSetting.SP_Num = _reader.GetInt32(5);
            GameSetting.SP_On = _reader.GetInt32(6);
            GameSetting.State_Rate = _reader.GetInt32(7);
            GameSetting.State_Ads = _reader.GetInt32(8);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load number of the cupcake update
    public static void LoadUpdateCupcake()
    {
        Connect();
        _cmd = new SqliteCommand("select * from CupcakeUp where ID='1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Row 1 of CupcakeUp holds these values, and row 2 of the same table holds the cupcake
            // prices read by LoadUpdateCupcakePrice.
            GameSetting.IndextCup1 = _reader.GetInt32(1);
            GameSetting.IndextCup2 = _reader.GetInt32(2);
            GameSetting.IndextCup3 = _reader.GetInt32(3);
            GameSetting.IndextCup4 = _reader.GetInt32(4);
            GameSetting.IndextCup5 = _reader.GetInt32(5);
            GameSetting.IndextCup6 = _reader.GetInt32(6);
            GameSetting.NumberAdsPause = _reader.GetInt32(7);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load reward gems when watch video full
    public static void LoadRewardWatchVideoPer()
    {
        Connect();
        // Row 3 of RewardWatchVideo. Row 1 of the same table is read by LoadRewardWatchVideo.
        _cmd = new SqliteCommand("select * from RewardWatchVideo where ID='3'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.Per_gems2 = _reader.GetInt32(1);
            GameSetting.Per_gems3 = _reader.GetInt32(2);
            GameSetting.Per_gems4 = _reader.GetInt32(3);
            GameSetting.Per_gems5 = _reader.GetInt32(4);
        }
        _reader.Close();
        _conn.Close();
    }

    //Update the price of cupcake in shop
    public static void LoadUpdateCupcakePrice()
    {
        Connect();
        _cmd = new SqliteCommand("select * from CupcakeUp where ID='2'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.PriceCup1 = _reader.GetInt32(1);
            GameSetting.PriceCup2 = _reader.GetInt32(2);
            GameSetting.PriceCup3 = _reader.GetInt32(3);
            GameSetting.PriceCup4 = _reader.GetInt32(4);
            GameSetting.PriceCup5 = _reader.GetInt32(5);
            GameSetting.PriceCup6 = _reader.GetInt32(6);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load info TestButton
    public static void LoadInfoTestButton()
    {
        Connect();
        // The device identifier is bound as a parameter. On a device with no matching row, both
        // DataController values stay as they were.
        _cmd = new SqliteCommand("select * from TestButton where DeviceID=@deviceId", _conn);
        _cmd.Parameters.AddWithValue("@deviceId", SystemInfo.deviceUniqueIdentifier);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            DataController.StateTestButton = _reader.GetInt32(1);
            DataController.levelUlockTestbutton = _reader.GetInt32(2);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load Booster Shop
    public static void LoadInfoBosster()
    {
        Connect();
        // Row Level 2 of PriceBoostShop. Row Level 1 of the same table is read by
        // LoadPriceBoostShop, where columns 7-9 are prices instead of the floats read here.
        _cmd = new SqliteCommand("select * from PriceBoostShop where Level='2'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.LevBossterNofire = _reader.GetInt32(1);
            GameSetting.LevBossterTimer = _reader.GetInt32(2);
            GameSetting.LevBossterPrice = _reader.GetInt32(3);
            GameSetting._boostSpeed     = _reader.GetFloat(7);
            GameSetting.TimeWait        = _reader.GetFloat(8);
            GameSetting.TimeBoostCook   = _reader.GetFloat(9);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load Spin WheelRatio
    public static void LoadSpinWheelRatio()
    {
        Connect();
        // Row 2 of SpineWhell holds the per-pack values, and row 1 holds the rewards read by
        // LoadSpinWheelReward.
        _cmd = new SqliteCommand("select * from SpineWhell where ID='2'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            Common.SpinPack1 = _reader.GetInt32(1);
            Common.SpinPack2 = _reader.GetInt32(2);
            Common.SpinPack3 = _reader.GetInt32(3);
            Common.SpinPack4 = _reader.GetInt32(4);
            Common.SpinPack5 = _reader.GetInt32(5);
            Common.SpinPack6 = _reader.GetInt32(6);
            Common.SpinPack7 = _reader.GetInt32(7);
            Common.SpinPack8 = _reader.GetInt32(8);
            // Column 9 is skipped, and the coin value comes from column 10.
            Common.SpinWheelCoins = _reader.GetInt32(10);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load Spin Wheel Reward
    public static void LoadSpinWheelReward()
    {
        Connect();
        _cmd = new SqliteCommand("select * from SpineWhell where ID='1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            Common.SpinRewardPack1 = _reader.GetInt32(1);
            Common.SpinRewardPack2 = _reader.GetInt32(2);
            Common.SpinRewardPack3 = _reader.GetInt32(3);
            Common.SpinRewardPack4 = _reader.GetInt32(4);
            Common.SpinRewardPack5 = _reader.GetInt32(5);
            Common.SpinRewardPack6 = _reader.GetInt32(6);
            Common.SpinRewardPack7 = _reader.GetInt32(7);
            Common.SpinRewardPack8 = _reader.GetInt32(8);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load Daily Bonus
    public static void LoadDailyBonus()
    {
        Connect();
        _cmd = new SqliteCommand("select * from DailyBonus where ID='1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Day d (0-6) takes its coins from column 2d+1 and its gems from column 2d+2. For
            // example, d = 3 reads columns 7 and 8. Both arrays need at least seven elements.
            GameSetting.CoinDaily[0] = _reader.GetInt32(1);
            GameSetting.GemDaily[0]  = _reader.GetInt32(2);
            GameSetting.CoinDaily[1] = _reader.GetInt32(3);
            GameSetting.GemDaily[1]  = _reader.GetInt32(4);
            GameSetting.CoinDaily[2] = _reader.GetInt32(5);
            GameSetting.GemDaily[2]  = _reader.GetInt32(6);
            GameSetting.CoinDaily[3] = _reader.GetInt32(7);
            GameSetting.GemDaily[3]  = _reader.GetInt32(8);
            GameSetting.CoinDaily[4] = _reader.GetInt32(9);
            GameSetting.GemDaily[4]  = _reader.GetInt32(10);
            GameSetting.CoinDaily[5] = _reader.GetInt32(11);
            GameSetting.GemDaily[5]  = _reader.GetInt32(12);
            GameSetting.CoinDaily[6] = _reader.GetInt32(13);
            GameSetting.GemDaily[6]  = _reader.GetInt32(14);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load number can doublecoin when endgame compairing to day
    static void CheckMaxDoubleCoin()
    {
        // With no saved stamp, the counter comes from the saved _countDoubleCoin, falling back to
        // _maxDoubleCoin. That fallback is why this has to run after LoadMaxAds has set the
        // maximum.
        if (!PlayerPrefs.HasKey("MaxDoubleCoin"))
        {
            GameSetting._countDoubleCoin = PlayerPrefs.GetInt("_countDoubleCoin", GameSetting._maxDoubleCoin);
        }
        else
        {
            // A string that does not parse under the current culture reads as long past.
            System.DateTime.TryParse(PlayerPrefs.GetString("MaxDoubleCoin"), out System.DateTime dateMaxDoublecoin);

            // The year is compared first, so a stamp on the same day-of-year in a different year
            // still resets.
            if (System.DateTime.Now.Year != dateMaxDoublecoin.Year)
            {
                PlayerPrefs.DeleteKey("MaxDoubleCoin");
                if (PlayerPrefs.HasKey("_countDoubleCoin")) PlayerPrefs.DeleteKey("_countDoubleCoin");
                // Resetting clears both saved keys and restores the full daily allowance.
                GameSetting._countDoubleCoin = GameSetting._maxDoubleCoin;
            }
            else
            {
                // Within the same year, any other day resets. For example, a stamp on day 40
                // checked on day 41 resets. On the same day nothing is changed here and the
                // counter keeps its current in-memory value.
                if (System.DateTime.Now.DayOfYear != dateMaxDoublecoin.DayOfYear)
                {
                    PlayerPrefs.DeleteKey("MaxDoubleCoin");
                    if (PlayerPrefs.HasKey("_countDoubleCoin")) PlayerPrefs.DeleteKey("_countDoubleCoin");
                    GameSetting._countDoubleCoin = GameSetting._maxDoubleCoin;
                }
            }
        }
    }

    //Load Idea Watch Video
    public static void LoadRewardWatchVideo()
    {
        Connect();
        _cmd = new SqliteCommand("select * from RewardWatchVideo where ID='1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.videoGem1         = _reader.GetInt32(1);
            GameSetting.videoGem2         = _reader.GetInt32(2);
            GameSetting.videoGem3         = _reader.GetInt32(3);
            GameSetting.videoGem4         = _reader.GetInt32(4);
            GameSetting.videoGem5         = _reader.GetInt32(5);
            // Columns 6 and 7 of the same row hold the shop watch rewards, alongside the five
            // video gem values.
            GameSetting.GemsWatchShop     = _reader.GetInt32(6);
            GameSetting.CoinsWatchShop    = _reader.GetInt32(7);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load Booster Price
    public static void LoadPriceBoostShop()
    {
        Connect();
        // Columns 7-9 are stored as floats and cast to int, which truncates. For example, 2.9
        // becomes 2.
        _cmd = new SqliteCommand("select * from PriceBoostShop where Level='1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.PriceNoFire      = _reader.GetInt32(1);
            GameSetting.PriceTimer       = _reader.GetInt32(2);
            GameSetting.PriceDoubleCoin  = _reader.GetInt32(3);
            GameSetting.Price3Customer   = _reader.GetInt32(4);
            GameSetting.Price30s         = _reader.GetInt32(5);
            GameSetting.priceChance      = _reader.GetInt32(6);
            GameSetting.PriceSpeed       = (int)_reader.GetFloat(7);
            GameSetting.PricePartience   = (int)_reader.GetFloat(8);
            GameSetting.PriceFastcook    = (int)_reader.GetFloat(9);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load Info Shop
    public static void LoadCoinsData()
    {
        Connect();
        _cmd = new SqliteCommand("select * from Shop where ID='1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Columns 1-10 are the coin packs, and columns 11-14 are the starter and special-offer
            // amounts.
            GameSetting.CoinsPack1     = _reader.GetInt32(1);
            GameSetting.CoinsPack2     = _reader.GetInt32(2);
            GameSetting.CoinsPack3     = _reader.GetInt32(3);
            GameSetting.CoinsPack4     = _reader.GetInt32(4);
            GameSetting.CoinsPack5     = _reader.GetInt32(5);
            GameSetting.CoinsPack6     = _reader.GetInt32(6);
            GameSetting.CoinsPack7     = _reader.GetInt32(7);
            GameSetting.CoinsPack8     = _reader.GetInt32(8);
            GameSetting.CoinsPack9     = _reader.GetInt32(9);
            GameSetting.CoinsPack10    = _reader.GetInt32(10);
            GameSetting.CoinStarterPack = _reader.GetInt32(11);
            GameSetting.GemStarterPack = _reader.GetInt32(12);
            GameSetting.CoinSpecialOffer = _reader.GetInt32(13);
            GameSetting.GemSpecialOffer = _reader.GetInt32(14);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load Info Shop
    public static void LoadGemsData()
    {
        Connect();
        _cmd = new SqliteCommand("select * from Shop where ID='2'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.GemsPack1  = _reader.GetInt32(1);
            GameSetting.GemsPack2  = _reader.GetInt32(2);
            GameSetting.GemsPack3  = _reader.GetInt32(3);
            GameSetting.GemsPack4  = _reader.GetInt32(4);
            GameSetting.GemsPack5  = _reader.GetInt32(5);
            GameSetting.GemsPack6  = _reader.GetInt32(6);
            GameSetting.GemsPack7  = _reader.GetInt32(7);
            GameSetting.GemsPack8  = _reader.GetInt32(8);
            GameSetting.GemsPack9  = _reader.GetInt32(9);
            GameSetting.GemsPack10 = _reader.GetInt32(10);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load ID new Updte
    public static void LoadThanksUpdate()
    {
        Connect();
        _cmd = new SqliteCommand("select * from ThanksUpdate where ID='1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Column 1 is read as text and column 2 as an integer.
            GameSetting.textThanks = _reader.GetString(1);
            GameSetting.coinThanks = _reader.GetInt32(2);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load Moregame
    public void LoadMorgame()
    {
        // An instance method, unlike the other loaders, but it still works only on the shared
        // static connection.
        Connect();
        _cmd = new SqliteCommand("select * from Moregame", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Entries are appended without clearing the lists, so every call adds each row again.
            // The three lists stay aligned by index.
            GameSetting.LstAppName.Add(_reader.GetString(1));
            GameSetting.LstLinkGoodglePlay.Add(_reader.GetString(2));
            GameSetting.LstLinkAppStore.Add(_reader.GetString(3));
        }
        _reader.Close();
        _conn.Close();
    }

    //Load Stargame new Updte
    public void LoadStateGame()
    {
        Connect();
        _cmd = new SqliteCommand("select * from StateGame where ID='1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // A value of 0 or 1 sets the flag. Any other value leaves it unchanged.
            if(_reader.GetInt32(1) == 0)
                GameSetting.isStartGame = false;
            else if(_reader.GetInt32(1) == 1)
                GameSetting.isStartGame = true;
        }
        _reader.Close();
        _conn.Close();
    }

    //Load speed player and customer
    public static void LoadSpeedChar()
    {
        Connect();
        _cmd = new SqliteCommand("select * from SpeedChar where Id='1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            Common.TimeWalkChar = _reader.GetFloat(1);
            Common.TimeWalkCus = _reader.GetFloat(2);
            GameSetting.ID_MC = _reader.GetInt32(3);
        }

        // Runs after the loop, so when no row matches, the value already held in
        // Common.TimeWalkChar is saved.
        UserDataUtils.SetFloat("TimeWalkChar", Common.TimeWalkChar);

        _reader.Close();
        _conn.Close();

        // Chaining means LoadMaxAds and then CheckMaxDoubleCoin run every time speeds are loaded,
        // including within LoadDataGame, which also calls LoadMaxAds directly.
        LoadMaxAds();
    }

    //Load Max ads
    public static void LoadMaxAds()
    {
        Connect();
        _cmd = new SqliteCommand("select * from Ads where Id='1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.MaxAdsEndgame = _reader.GetInt32(1);
            GameSetting.MaxWatchAds = _reader.GetInt32(2);
            GameSetting.MaxWatchShop = _reader.GetInt32(3);
            // Column 4 sets the daily maximum that CheckMaxDoubleCoin uses as its default and
            // reset value.
            GameSetting._maxDoubleCoin = _reader.GetInt32(4);
        }
        _reader.Close();
        _conn.Close();

        // Called only once the maximum is loaded, so a reset or a first run gets the value just
        // read from the Ads table.
        CheckMaxDoubleCoin();
    }
    
    //Load info version
    public static void LoadInfoVersion()
    {
        Connect();
        _cmd = new SqliteCommand("select * from Version where ID='1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // All five columns are read as strings, including the force and state values.
            GameSetting.strVersion = _reader.GetString(1);
            GameSetting.strTitle   = _reader.GetString(2);
            GameSetting.strContent = _reader.GetString(3);
            GameSetting.strForce   = _reader.GetString(4);
            GameSetting.strState   = _reader.GetString(5);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load coins and gems of customerAds
    public static void LoadRewardCustomerAds()
    {
        Connect();
        // Row 1 holds reward amounts. Row 2 of the same table holds the matching values read by
        // LoadPerRewardCustomerAds.
        _cmd = new SqliteCommand("select * from CustomerAds where ID = " + "'1'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.Customerads_coins = _reader.GetInt32(1);
            GameSetting.Customerads_gems = _reader.GetInt32(2);
            GameSetting.Customerads_HeartIntinifi = _reader.GetInt32(3);
            // Column 4 is skipped. The eight boost values come from columns 5-12, and columns 13
            // and 14 are state flags.
            GameSetting.Customerads_Boost1 = _reader.GetInt32(5);
            GameSetting.Customerads_Boost2 = _reader.GetInt32(6);
            GameSetting.Customerads_Boost3 = _reader.GetInt32(7);
            GameSetting.Customerads_Boost4 = _reader.GetInt32(8);
            GameSetting.Customerads_Boost5 = _reader.GetInt32(9);
            GameSetting.Customerads_Boost6 = _reader.GetInt32(10);
            GameSetting.Customerads_Boost7 = _reader.GetInt32(11);
            GameSetting.Customerads_Boost8 = _reader.GetInt32(12);
            GameSetting.Customerads_State = _reader.GetInt32(13);
            GameSetting.SoCloseState = _reader.GetInt32(14);
        }
        _reader.Close();
        _conn.Close();
    }

    //Load coins and gems of customerAds
    public static void LoadPerRewardCustomerAds()
    {
        Connect();
        _cmd = new SqliteCommand("select * from CustomerAds where ID = " + "'2'", _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.Per_customerAds_coins       = _reader.GetInt32(1);
            GameSetting.Per_customerAds_gem         = _reader.GetInt32(2);
            GameSetting.Per_customerAds_heart       = _reader.GetInt32(3);
            // Column 4 is skipped here as well, so the boost columns line up with those in
            // LoadRewardCustomerAds.
            GameSetting.Per_customerAds_boost1      = _reader.GetInt32(5);
            GameSetting.Per_customerAds_boost2      = _reader.GetInt32(6);
            GameSetting.Per_customerAds_boost3      = _reader.GetInt32(7);
            GameSetting.Per_customerAds_boost4      = _reader.GetInt32(8);
            GameSetting.Per_customerAds_boost5      = _reader.GetInt32(9);
            GameSetting.Per_customerAds_boost6      = _reader.GetInt32(10);
            GameSetting.Per_customerAds_boost7      = _reader.GetInt32(11);
            GameSetting.Per_customerAds_boost8      = _reader.GetInt32(12);
        }
        _reader.Close();
        _conn.Close();
    }

    public static void InitStar()
    {
        // The capacity alone would not let LoadStarLevel assign by index, because the List indexer
        // accepts only indexes below Count. Filling with zeros first makes every index valid.
        GameSetting.LstStar = new List<int>(GameSupport.GameData.TOTAL_LEVEL_RESTAURANT);
        for (int i = 0; i < GameSupport.GameData.TOTAL_LEVEL_RESTAURANT; i++)
        {
            GameSetting.LstStar.Add(0);
        }
        LoadStarLevel();
    }

    static void LoadStarLevel()
    {
        // Star counts are read only for levels below the current level, and every later slot is
        // forced to 0.
        int level = GameSupport.GameData.OnGetLevel();
        for(int i= 0; i < GameSupport.GameData.TOTAL_LEVEL_RESTAURANT; i++)
        {
            if(i < level)
            {
                // Preference keys are 1-based. For example, with level 3, slots 0-2 read
                // numberStar1 to numberStar3, and a missing key reads as 0.
                int s = PlayerPrefsX.GetInt("numberStar" + (i + 1), 0);
                GameSetting.LstStar[i] = s;
            }
            else
            {
                GameSetting.LstStar[i] = 0;
            }
        }      
    }

    //Load All Info Of Game
    public static void LoadDataGame()
    {
        // Each loader opens and closes its own connection in turn. LoadRewardCustomerAds and
        // LoadPerRewardCustomerAds appear twice in this sequence and reread the same rows, and
        // LoadMaxAds also runs from inside LoadSpeedChar.
        LoadSpeedChar();
        LoadRewardCustomerAds();
        LoadPerRewardCustomerAds();
        LoadCoinsData();
        LoadGemsData();
        LoadRewardCustomerAds();
        LoadPerRewardCustomerAds();
        LoadPriceBoostShop();
        LoadInfoCombo();
        LoadSpinWheelRatio();
        LoadSpinWheelReward();
        LoadInfoBosster();
        LoadMaxAds();
        LoadUpdateCupcake();
        LoadUpdateCupcakePrice();
        LoadRewardWatchVideo();
        LoadRewardWatchVideoPer();
        // LoadRateAds is private, so this sequence is the only path shown that loads the rate and
        // ads values.
        LoadRateAds();
    }
}
