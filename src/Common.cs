/// <summary>
/// The game's tuning values and walk tables. Walk and cook times are seconds, prices are coins per
/// ingredient; ConnectDB, InfoUpgrade, the boosters and the saved upgrades overwrite the starting
/// values below. Customer paths are rows of Map node ids (28 ids a row) whose last node is the one
/// CustomerObject's arrival handlers test; the chef's tables are rows of spawn-point indices
/// (0 the wait spot, 1 to 4 the points along the counter), one row per tap index.
/// </summary>
public static class Common
{
    #region Walk
    /// <summary>Seconds per path step.</summary>
    public static float TimeWalkChar = 0.5f;
    public static float TimeWalkCus = 0.6f;
    public static float TimeRunChar = 0.3f;
    public static bool IsFinishMoveToWaitPosition;
    /// <summary>How far left of its spawn node a guest appears.</summary>
    public static float sizeWidth = 100f;
    #endregion

    #region Cook and burn times
    /// <summary>Rank 1 of the Upgrade_* tables, until a saved upgrade replaces them.</summary>
    public static float TimeCookBurger = 8, TimeBurntBurger = 6, TimeCookHotdog = 8, TimeBurntHotdog = 6, TimeCookCoffee = 5, TimeCookPotato = 6;
    public static float BBQTimeCookMeat = 8, BBQTimeBurntMeat = 6, BBQTimeCookShirmp = 8, BBQTimeBurntShirmp = 6, BBQTimeCookBeer = 5, BBQTimeCookSoup = 8;
    public static float TimeCookFish = 8, TimeBurntFish = 6, TimeCookLobster = 8, TimeBurntLobster = 6, TimeCookCoca = 5, TimeCookSoup = 8;
    public static float TimeCookBittet = 8, TimeBurntBittet = 6, TimeCookDuiga = 8, TimeBurntDuiga = 6, TimeCookVotka = 5, TimeCookSoupSH = 8;
    #endregion

    #region Prices
    /// <summary>Rank 1 of the Upgrade_* tables, the prices the levels' goals are counted in.</summary>
    public static int BunBurgerPrice = 5, MeatPrice = 5, LectucePrice = 3, TomatoPrice = 3, BunHotdogPrice = 5, HotdogPrice = 5, TuongPrice = 3, CoffeePrice = 6, PotatoPrice = 6;
    public static int BBQMeat_Price = 6, BBQCorn_Price = 3, BBQChili_Price = 3, BBQSuppose_Price = 3, BBQShirmp_Price = 6, BBQCucumer_Price = 3, BBQLemon_Price = 3, BBQSoup_Price = 8, BBQBeer_Price = 6;
    public static int FishPrice = 6, Fish_VegiePrice = 3, Fish_SaucePrice = 3, LobsterPrice = 8, Lobster_LemonPrice = 3, Lobster_SaladPrice = 3, CocaPrice = 6, SoupPrice = 8;
    public static int Bittet_Price = 8, MangTay_Price = 3, Bap_Price = 3, Bittet_Sauce_Price = 3, Duiga_Price = 6, RauDG_Price = 3, Duiga_Ketchup_Price = 3, Votka_Price = 6, Khoaitay_Price = 3;
    #endregion

    #region Spin wheel
    /// <summary>Chance weights of the eight packs.</summary>
    public static int SpinPack1 = 20, SpinPack2 = 20, SpinPack3 = 15, SpinPack4 = 15, SpinPack5 = 10, SpinPack6 = 10, SpinPack7 = 5, SpinPack8 = 5;
    public static int SpinWheelCoins = 100;
    /// <summary>What each pack gives; pack 8 is the infinite-heart window in minutes.</summary>
    public static int SpinRewardPack1 = 100, SpinRewardPack2 = 2, SpinRewardPack3 = 2, SpinRewardPack4 = 1, SpinRewardPack5 = 1, SpinRewardPack6 = 5, SpinRewardPack7 = 1, SpinRewardPack8 = 30;
    #endregion

    #region Customer paths
    /// <summary>From the start node (row 0: 223, 221 in seafood, 198 in the steakhouse; row 1: 208, 203 in the steakhouse) through the door to the waiting node.</summary>
    static readonly int[][] Start149 = { new[] { 215, 206, 178, 149 }, new[] { 207, 206, 178, 149 } };
    static readonly int[][] Start148 = { new[] { 214, 206, 176, 148 }, new[] { 207, 206, 176, 148 } };
    static readonly int[][] Start149Door204 = { new[] { 201, 204, 177, 149 }, new[] { 203, 204, 177, 149 } };
    static readonly int[][] Chairs151 = { new[] { 150, 151 }, new[] { 154, 155 }, new[] { 156, 157 }, new[] { 160, 161 } };
    static readonly int[][] Bar92 = { new[] { 121, 92 }, new[] { 121, 95 } };
    static readonly int[][] Bar91 = { new[] { 121, 91 }, new[] { 121, 95 } };
    static readonly int[][] Bar64 = { new[] { 92, 64 }, new[] { 92, 67 } };
    /// <summary>Rows 0-1 from the bar seats, 2-5 from the chairs, 6 for a guest who found no seat; all end at 202.</summary>
    static readonly int[][] Exit = { new[] { 120, 148, 174, 202 }, new[] { 123, 148, 174, 202 }, new[] { 149, 176, 202 }, new[] { 149, 176, 202 }, new[] { 149, 176, 202 }, new[] { 149, 176, 202 }, new[] { 176, 202 } };
    static readonly int[][] Complete = { new[] { 201, 197 } };

    public static int[][] LstPositionStart = Start149, LstTypeCus0TakeAChair = Chairs151, LstTypeCus0TakeABar = Bar92, LstTypeCusTakeExit = Exit, LstTypeCusComplete = Complete;
    public static int[][] IPAD_LstPositionStart = Start149, IPAD_LstTypeCus0TakeABar = Bar64, IPAD_LstTypeCusTakeExit = Exit, IPAD_LstTypeCusComplete = Complete;
    public static int[][] IPAD_LstTypeCus0TakeAChair = { new[] { 150, 152 }, new[] { 154, 155 }, new[] { 156, 157 }, new[] { 158, 159 } };

    public static int[][] BBQ_LstPositionStart = Start149, BBQ_LstTypeCus0TakeAChair = Chairs151, BBQ_LstTypeCus0TakeABar = Bar91, BBQ_LstTypeCusTakeExit = Exit, BBQ_LstTypeComplete = Complete;
    public static int[][] BBQIPAD_LstPositionStart = Start149, BBQIPAD_LstTypeCus0TakeAChair = Chairs151, BBQIPAD_LstTypeCus0TakeABar = Bar64, BBQIPAD_LstTypeCusTakeExit = Exit, BBQIPAD_LstTypeCusComplete = Complete;

    public static int[][] S_LstPositionStart = Start148, S_LstTypeCus0TakeAChair = Chairs151, SLstTypeCus0TakeABar = Bar91, SLstTypeCusTakeExit = Exit, SLstTypeCusComplete = Complete;
    public static int[][] IPADS_LstPositionStart = Start148, IPADSLstTypeCus0TakeABar = new[] { new[] { 120, 92 }, new[] { 120, 95 } }, IPADSLstTypeCusTakeExit = Exit, IPADSLstTypeCusComplete = Complete;
    public static int[][] IPADS_LstTypeCus0TakeAChair = { new[] { 150, 151 }, new[] { 154, 155 }, new[] { 156 }, new[] { 158, 159 } };

    public static int[][] LstCusToStart = Start149Door204, LstCus0ToBar = Bar91, SHLstTypeCusTakeExit = Exit, SHLstTypeCusComplete = Complete;
    public static int[][] LstCus0ToChair = { new[] { 150, 151 }, new[] { 154, 155 }, new[] { 156, 158 }, new[] { 160, 161 } };
    public static int[][] IPAD_LstCusToStart = Start149Door204, IPAD_LstCus0ToBar = Bar64, IPAD_SHLstTypeCusTakeExit = Exit, IPAD_SHLstTypeCusComplete = Complete;
    public static int[][] IPAD_LstCus0ToChair = { new[] { 150, 151 }, new[] { 154 }, new[] { 156 }, new[] { 158, 159 } };
    #endregion

    #region Chef paths
    /// <summary>Tap index i is served from point i / 6 + 1.</summary>
    public const int ChefRows = 24;
    public static int[][] LstWaitToPoint = ChefRoutes(0), LstPoint1ToPoint = ChefRoutes(1), LstPoint2ToPoint = ChefRoutes(2), LstPoint3ToPoint = ChefRoutes(3), LstPoint4ToPoint = ChefRoutes(4);

    /// <summary>From the wait spot the chef goes straight to the point; between points it passes each one on the way.</summary>
    static int[][] ChefRoutes(int from)
    {
        var rows = new int[ChefRows][];
        for (int i = 0; i < ChefRows; i++)
        {
            int to = i / 6 + 1;
            int step = to > from ? 1 : -1;
            if (from == 0) rows[i] = new[] { to };
            else
            {
                rows[i] = new int[System.Math.Abs(to - from)];
                for (int k = 0; k < rows[i].Length; k++) rows[i][k] = from + step * (k + 1);
            }
        }
        return rows;
    }
    #endregion
}
