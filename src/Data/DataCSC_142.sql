-- The game's database (GameConstan.dataName "DataCSC_142.db"), built from this file by Game.csproj with
-- the sqlite3 CLI. The game reads every table with "select *" by column position, so the column order
-- below is the order the readers expect; column 0 is a key no reader reads.
-- Levels 1-150 belong to the restaurants in turn (DragSelectLevel.SetIDRestaurant): burger 1-30,
-- BBQ 31-70, seafood 71-110, steakhouse 111-150. N below is a level's number inside its restaurant.
BEGIN;

-- ---------------------------------------------------------------- settings read at start-up
CREATE TABLE SpeedChar (Id INTEGER PRIMARY KEY, TimeWalkChar REAL, TimeWalkCus REAL, ID_MC INTEGER);
INSERT INTO SpeedChar VALUES (1, 0.2, 0.3, 1);

-- MaxAdsEndgame, MaxWatchAds, MaxWatchShop, _maxDoubleCoin
CREATE TABLE Ads (Id INTEGER PRIMARY KEY, MaxAdsEndgame INTEGER, MaxWatchAds INTEGER, MaxWatchShop INTEGER, MaxDoubleCoin INTEGER);
INSERT INTO Ads VALUES (1, 5, 10, 5, 5);

-- Row 1: Rate_Num, Ads_Num, Rate_On, Ads_On, SP_Num, SP_On, State_Rate, State_Ads (the Num values
-- divide a counter, so they are never 0).
CREATE TABLE RateAds (ID INTEGER PRIMARY KEY, Rate_Num INTEGER, Ads_Num INTEGER, Rate_On INTEGER, Ads_On INTEGER,
  SP_Num INTEGER, SP_On INTEGER, State_Rate INTEGER, State_Ads INTEGER);
INSERT INTO RateAds VALUES (1, 5, 3, 1, 1, 4, 1, 1, 1);

-- Row 1: coins 1-10 of the coin packs (7-10 are the combo packs), starter pack coins and gems,
-- special offer coins and gems. Row 2: gems of the gem packs 1-10. Rows 3 and 4: the "extra %" of
-- coin and gem packs 1-6. Rows 5 and 6: coins and gems of packs 1-10 during a sale. Row 7: boosters
-- in each of the four combo packs.
CREATE TABLE Shop (ID INTEGER PRIMARY KEY, Value1 INTEGER, Value2 INTEGER, Value3 INTEGER, Value4 INTEGER,
  Value5 INTEGER, Value6 INTEGER, Value7 INTEGER, Value8 INTEGER, Value9 INTEGER, Value10 INTEGER,
  Value11 INTEGER, Value12 INTEGER, Value13 INTEGER, Value14 INTEGER);
INSERT INTO Shop VALUES
  (1, 2500, 5000, 15000, 30000, 50000, 100000, 5000, 10000, 20000, 50000, 5000, 50, 10000, 100),
  (2, 10, 35, 125, 300, 1000, 2500, 20, 50, 100, 250, 0, 0, 0, 0),
  (3, 0, 10, 20, 30, 40, 50, 0, 0, 0, 0, 0, 0, 0, 0),
  (4, 0, 10, 20, 30, 40, 50, 0, 0, 0, 0, 0, 0, 0, 0),
  (5, 2500, 5500, 18000, 39000, 70000, 150000, 6000, 12000, 25000, 60000, 0, 0, 0, 0),
  (6, 10, 38, 150, 390, 1400, 3750, 25, 60, 120, 300, 0, 0, 0, 0),
  (7, 1, 2, 3, 5, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);

-- Level 1: gem prices of the boosters: no-fire, timer, double coin, +3 customers, +30 s, second
-- chance, speed, patience, fast cook (the last three, and PriceBoost3, are read as floats).
-- Level 2: levels that unlock the no-fire, timer and price boosters, then the speed boost (percent
-- of the walk time), the patience boost (seconds) and the fast-cook time (seconds).
CREATE TABLE PriceBoostShop (Level INTEGER PRIMARY KEY, Value1 INTEGER, Value2 INTEGER, Value3 INTEGER,
  Value4 INTEGER, Value5 INTEGER, Value6 INTEGER, Value7 REAL, Value8 REAL, Value9 REAL, Value10 REAL);
INSERT INTO PriceBoostShop VALUES
  (1, 10, 10, 10, 5, 5, 8, 5, 5, 5, 5),
  (2, 7, 9, 11, 0, 0, 0, 60, 30, 2, 0);

-- The older reader of the in-level boosts (MenuController): speed percent, patience and cook seconds.
CREATE TABLE BoostGameplay (ID INTEGER PRIMARY KEY, BoostSpeed REAL, TimeWait REAL, TimeBoostCook REAL);
INSERT INTO BoostGameplay VALUES (1, 60, 30, 2);

-- Row 1: the eight rewards of the wheel (coins, gems, counts of the no-fire, timer, double-coin,
-- speed and patience boosters; pack 8 is minutes of unlimited hearts). Row 2: the chance of each
-- in percent, and in column 10 the coins a spin costs.
CREATE TABLE SpineWhell (ID INTEGER PRIMARY KEY, Pack1 INTEGER, Pack2 INTEGER, Pack3 INTEGER, Pack4 INTEGER,
  Pack5 INTEGER, Pack6 INTEGER, Pack7 INTEGER, Pack8 INTEGER, Unused INTEGER, Coins INTEGER);
INSERT INTO SpineWhell VALUES
  (1, 100, 2, 2, 1, 1, 5, 1, 30, 0, 0),
  (2, 20, 20, 15, 15, 10, 10, 5, 5, 0, 100);

-- Coins and gems of days 1-7: one reward a day, the one the calendar shows (coins first).
CREATE TABLE DailyBonus (ID INTEGER PRIMARY KEY, Coin1 INTEGER, Gem1 INTEGER, Coin2 INTEGER, Gem2 INTEGER,
  Coin3 INTEGER, Gem3 INTEGER, Coin4 INTEGER, Gem4 INTEGER, Coin5 INTEGER, Gem5 INTEGER, Coin6 INTEGER,
  Gem6 INTEGER, Coin7 INTEGER, Gem7 INTEGER);
INSERT INTO DailyBonus VALUES (1, 100, 0, 200, 0, 300, 0, 400, 0, 500, 0, 700, 0, 1000, 0);

-- Row 1: cupcakes per level 1-6 and the ads count of a pause. Row 2: gem prices of cupcake levels 1-6.
CREATE TABLE CupcakeUp (ID INTEGER PRIMARY KEY, Value1 INTEGER, Value2 INTEGER, Value3 INTEGER, Value4 INTEGER,
  Value5 INTEGER, Value6 INTEGER, NumberAdsPause INTEGER);
INSERT INTO CupcakeUp VALUES
  (1, 1, 2, 3, 4, 5, 6, 3),
  (2, 10, 20, 30, 40, 50, 60, 0);

-- Row 1: gems of videos 1-5, gems and coins of a shop video. Row 3: chance in percent of 2-5 gems.
CREATE TABLE RewardWatchVideo (ID INTEGER PRIMARY KEY, Value1 INTEGER, Value2 INTEGER, Value3 INTEGER,
  Value4 INTEGER, Value5 INTEGER, GemsWatchShop INTEGER, CoinsWatchShop INTEGER);
INSERT INTO RewardWatchVideo VALUES
  (1, 1, 2, 3, 4, 5, 2, 100),
  (3, 40, 30, 20, 10, 0, 0, 0);

-- Row 1: the customer ad's rewards (coins, gems, minutes of unlimited hearts, column 4 unread,
-- boosters 1-8), the number of wins between two customer ads, and the "so close" switch.
-- Row 2: the chance in percent of each reward.
CREATE TABLE CustomerAds (ID INTEGER PRIMARY KEY, Coins INTEGER, Gems INTEGER, Heart INTEGER, Unused INTEGER,
  Boost1 INTEGER, Boost2 INTEGER, Boost3 INTEGER, Boost4 INTEGER, Boost5 INTEGER, Boost6 INTEGER,
  Boost7 INTEGER, Boost8 INTEGER, State INTEGER, SoCloseState INTEGER);
INSERT INTO CustomerAds VALUES
  (1, 200, 2, 30, 0, 1, 1, 1, 1, 1, 1, 1, 1, 3, 1),
  (2, 30, 20, 10, 0, 5, 5, 5, 5, 5, 5, 5, 5, 0, 0);

-- State "OFF": no update popup (DataController.CheckUpdateVersion asks for "ON" and a newer version).
CREATE TABLE Version (ID INTEGER PRIMARY KEY, strVersion TEXT, strTitle TEXT, strContent TEXT, strForce TEXT, strState TEXT);
INSERT INTO Version VALUES (1, '1.0', 'New version', 'A new version of the game is ready.', 'NO', 'OFF');

CREATE TABLE ThanksUpdate (ID INTEGER PRIMARY KEY, textThanks TEXT, coinThanks INTEGER);
INSERT INTO ThanksUpdate VALUES (1, 'Thank you for updating! Here is a gift.', 500);

CREATE TABLE Moregame (ID INTEGER PRIMARY KEY, AppName TEXT, LinkGooglePlay TEXT, LinkAppStore TEXT);

-- 1: the game may start (0 stops it).
CREATE TABLE StateGame (ID INTEGER PRIMARY KEY, State INTEGER);
INSERT INTO StateGame VALUES (1, 1);

-- Devices that get the tester unlock: none. A test adds its own row to its own copy.
CREATE TABLE TestButton (DeviceID TEXT PRIMARY KEY, StateTestButton INTEGER, LevelUnlock INTEGER);

-- Levels that unlock the burger restaurant's stations (ManageFood): plain burger, lettuce, tomato,
-- hotdog, ketchup, fries, pizza (no station reads it), cupcake, snack. Coffee is always open.
-- Rows 2-4 give the same columns, in turn, to the items their OpenFood reveals, at the LevelUnlock of
-- Upgrade_BBQ/_Seafood/_Stekhouse (0: column unread); the drink is always open. The cheese and dessert
-- have no upgrade row: they come at the restaurant's level 16, as the burger's cupcake does.
-- 2 BBQResources: meat+corn, chili, sauce, shrimp+cucumber, lemon, soup, cheese.
-- 3 LoadItemSeafood: fish, vegetables, sauce, lobster, lemon, salad, cheese, soup.
-- 4 ManageItem (UnlockFood1-8): steak+asparagus, corn, sauce, chicken+potatoes, lettuce, ketchup, soup, dessert.
CREATE TABLE FOOD (IDRestaurant INTEGER PRIMARY KEY, UnlockBurger1 INTEGER, UnlockBurger2 INTEGER,
  UnlockBurger3 INTEGER, UnlockHotdog1 INTEGER, UnlockHotdog2 INTEGER, UnlockPotato INTEGER,
  UnlockPizza INTEGER, UnlockCupcake INTEGER, UnlockSnack INTEGER);
INSERT INTO FOOD VALUES (1, 1, 18, 25, 3, 12, 21, 0, 16, 28),
  (2, 31, 35, 39, 33, 37, 41, 46, 0, 0),
  (3, 71, 73, 75, 74, 76, 78, 86, 77, 0),
  (4, 111, 114, 116, 113, 115, 117, 118, 126, 0);

-- ---------------------------------------------------------------- kitchen upgrades
-- One row per item and rank 1-3: the item's value at that rank (cook seconds for machines and pans,
-- coins for ingredients), the coins and gems that buy that rank (rank 2 coins, rank 3 gems), the
-- level that unlocks the item, its name, the recommendation (none), the burn seconds of a pan, and
-- an unread value.
CREATE TEMP TABLE Item (IDRestaurant INTEGER, IdProduct INTEGER, Name TEXT, Cook INTEGER, Burn INTEGER,
  Price INTEGER, LevelUnlock INTEGER);
INSERT INTO Item VALUES
  (1, 1, 'Coffee Machine', 5, 0, 0, 2), (1, 2, 'Burger Grill', 8, 6, 0, 1), (1, 3, 'Hot Dog Grill', 8, 6, 0, 3),
  (1, 4, 'Fryer', 6, 0, 0, 21), (1, 5, 'Burger Bun', 0, 0, 5, 1), (1, 6, 'Beef Patty', 0, 0, 5, 1),
  (1, 7, 'Lettuce', 0, 0, 3, 18), (1, 8, 'Tomato', 0, 0, 3, 25), (1, 9, 'Hot Dog Bun', 0, 0, 5, 3),
  (1, 10, 'Sausage', 0, 0, 5, 3), (1, 11, 'Ketchup', 0, 0, 3, 12), (1, 12, 'Coffee', 0, 0, 6, 2),
  (1, 13, 'French Fries', 0, 0, 6, 21),
  (2, 1, 'Beer Machine', 5, 0, 0, 32), (2, 2, 'Meat Grill', 8, 6, 0, 31), (2, 3, 'Shrimp Grill', 8, 6, 0, 33),
  (2, 4, 'Soup Pot', 8, 0, 0, 41), (2, 5, 'Meat', 0, 0, 6, 31), (2, 6, 'Corn', 0, 0, 3, 31),
  (2, 7, 'Chili', 0, 0, 3, 35), (2, 8, 'Sauce', 0, 0, 3, 39), (2, 9, 'Shrimp', 0, 0, 6, 33),
  (2, 10, 'Cucumber', 0, 0, 3, 33), (2, 11, 'Lemon', 0, 0, 3, 37), (2, 12, 'Soup', 0, 0, 8, 41),
  (2, 13, 'Beer', 0, 0, 6, 32),
  (3, 1, 'Juice Machine', 5, 0, 0, 72), (3, 2, 'Fish Pan', 8, 6, 0, 71), (3, 3, 'Lobster Pan', 8, 6, 0, 74),
  (3, 4, 'Soup Pan', 8, 0, 0, 77), (3, 5, 'Fish', 0, 0, 6, 71), (3, 6, 'Vegetables', 0, 0, 3, 73),
  (3, 7, 'Sauce', 0, 0, 3, 75), (3, 8, 'Lobster', 0, 0, 8, 74), (3, 9, 'Lemon', 0, 0, 3, 76),
  (3, 10, 'Salad', 0, 0, 3, 78), (3, 11, 'Juice', 0, 0, 6, 72), (3, 12, 'Soup', 0, 0, 8, 77),
  (4, 1, 'Drink Machine', 5, 0, 0, 112), (4, 2, 'Steak Grill', 8, 6, 0, 111), (4, 3, 'Chicken Grill', 8, 6, 0, 113),
  (4, 4, 'Soup Pot', 8, 0, 0, 118), (4, 5, 'Steak', 0, 0, 8, 111), (4, 6, 'Asparagus', 0, 0, 3, 111),
  (4, 7, 'Corn', 0, 0, 3, 114), (4, 8, 'Steak Sauce', 0, 0, 3, 116), (4, 9, 'Chicken Leg', 0, 0, 6, 113),
  (4, 10, 'Lettuce', 0, 0, 3, 115), (4, 11, 'Ketchup', 0, 0, 3, 117), (4, 12, 'Drink', 0, 0, 6, 112),
  (4, 13, 'Potatoes', 0, 0, 3, 113);

CREATE TEMP VIEW ItemRank AS
WITH RECURSIVE R(Rank) AS (SELECT 1 UNION ALL SELECT Rank + 1 FROM R WHERE Rank < 3)
SELECT IDRestaurant, IdProduct, Rank,
  CASE WHEN Cook > 0 THEN Cook - (Rank - 1) ELSE Price + (Rank - 1) END AS Value,
  CASE Rank WHEN 2 THEN 300 ELSE 0 END AS Coins, LevelUnlock, Name, CASE Rank WHEN 3 THEN 5 ELSE 0 END AS Gems,
  0 AS Recommend, CASE WHEN Burn > 0 THEN Burn + 2 * (Rank - 1) ELSE 0 END AS Burn, 0 AS Value3
FROM Item CROSS JOIN R;

CREATE TABLE Upgrade_Burger (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Coins INTEGER, LevelUnlock INTEGER,
  Name TEXT, Gems INTEGER, Recommend INTEGER, Burn INTEGER, Value3 INTEGER, PRIMARY KEY (IdProduct, Rank));
CREATE TABLE Upgrade_BBQ AS SELECT * FROM Upgrade_Burger WHERE 0;
CREATE TABLE Upgrade_Seafood AS SELECT * FROM Upgrade_Burger WHERE 0;
CREATE TABLE Upgrade_Stekhouse AS SELECT * FROM Upgrade_Burger WHERE 0;
INSERT INTO Upgrade_Burger SELECT IdProduct, Rank, Value, Coins, LevelUnlock, Name, Gems, Recommend, Burn, Value3 FROM ItemRank WHERE IDRestaurant = 1;
INSERT INTO Upgrade_BBQ SELECT IdProduct, Rank, Value, Coins, LevelUnlock, Name, Gems, Recommend, Burn, Value3 FROM ItemRank WHERE IDRestaurant = 2;
INSERT INTO Upgrade_Seafood SELECT IdProduct, Rank, Value, Coins, LevelUnlock, Name, Gems, Recommend, Burn, Value3 FROM ItemRank WHERE IDRestaurant = 3;
INSERT INTO Upgrade_Stekhouse SELECT IdProduct, Rank, Value, Coins, LevelUnlock, Name, Gems, Recommend, Burn, Value3 FROM ItemRank WHERE IDRestaurant = 4;

-- ---------------------------------------------------------------- levels
-- The dishes a guest orders, by the restaurant's food ids (the recipe panel, UIInstructionHandle),
-- the level N from which guests order them, and their price at rank 1 (the sum of the ingredients).
-- Burger: 1 burger, 2 coffee, 3 burger+lettuce, 4 burger+tomato, 5 burger+lettuce+tomato, 6 hotdog,
-- 7 hotdog+ketchup, 9 fries. BBQ: 1 beer, 2 meat+corn, 3 +chili, 4 +sauce, 5 +chili+sauce,
-- 6 shrimp+cucumber, 7 shrimp+lemon, 8 shrimp+cucumber+lemon, 9 soup. Seafood: 1 juice, 2 fish,
-- 3 fish+vegetables, 4 +sauce, 5 lobster, 6 lobster+lemon, 7 +salad, 8 soup. Steakhouse: 1 drink,
-- 2-8 steak with asparagus/corn/sauce, 9-15 chicken with potatoes/lettuce/ketchup, 16 soup.
CREATE TEMP TABLE Dish (IDRestaurant INTEGER, FoodId INTEGER, FromLevel INTEGER, Price INTEGER);
INSERT INTO Dish VALUES
  (1, 1, 1, 10), (1, 2, 2, 6), (1, 6, 3, 10), (1, 7, 12, 13), (1, 3, 18, 13), (1, 9, 21, 6), (1, 4, 25, 13),
  (1, 5, 25, 16),
  (2, 2, 1, 9), (2, 1, 2, 6), (2, 6, 3, 9), (2, 3, 5, 12), (2, 7, 7, 9), (2, 4, 9, 12), (2, 9, 11, 8),
  (2, 8, 13, 12), (2, 5, 15, 15),
  (3, 2, 1, 6), (3, 1, 2, 6), (3, 3, 3, 9), (3, 5, 4, 8), (3, 4, 5, 12), (3, 6, 6, 11), (3, 8, 7, 8),
  (3, 7, 8, 14),
  (4, 2, 1, 11), (4, 1, 2, 6), (4, 9, 3, 9), (4, 3, 4, 11), (4, 10, 5, 9), (4, 5, 6, 11), (4, 12, 7, 9),
  (4, 16, 8, 8), (4, 4, 10, 14), (4, 11, 12, 12), (4, 6, 14, 14), (4, 13, 16, 12), (4, 7, 18, 14),
  (4, 14, 20, 12), (4, 8, 22, 17), (4, 15, 24, 15);

-- Level types (GameSupport LEVEL_TYPE, GamePlay/UIGoal): the first 6 levels of a restaurant are
-- coin goals (1); then every 10th is a timed coin goal (2, CUS_NUM is seconds), the others turn
-- through coins (1), likes (3), dishes (4), coins with no guest leaving (5), with nothing thrown
-- away (9) and with nothing burnt (11). Guests: 3 at first, one more every 2 levels, at most 20; a
-- timed level has 8 guest rows that repeat.
CREATE TEMP TABLE Lv AS
WITH RECURSIVE L(LEVELS) AS (SELECT 1 UNION ALL SELECT LEVELS + 1 FROM L WHERE LEVELS < 150),
R AS (SELECT LEVELS, CASE WHEN LEVELS > 110 THEN 4 WHEN LEVELS > 70 THEN 3 WHEN LEVELS > 30 THEN 2 ELSE 1 END AS IDRestaurant FROM L),
N AS (SELECT LEVELS, IDRestaurant, LEVELS - CASE IDRestaurant WHEN 1 THEN 0 WHEN 2 THEN 30 WHEN 3 THEN 70 ELSE 110 END AS N FROM R),
T AS (SELECT LEVELS, IDRestaurant, N, CASE WHEN N <= 6 THEN 1 WHEN N % 10 = 0 THEN 2
  ELSE CASE N % 6 WHEN 0 THEN 1 WHEN 1 THEN 3 WHEN 2 THEN 4 WHEN 3 THEN 5 WHEN 4 THEN 9 ELSE 11 END END AS Type_Level FROM N)
SELECT LEVELS, IDRestaurant, N, Type_Level,
  CASE WHEN Type_Level = 2 THEN 8 ELSE MIN(3 + (N - 1) / 2, 20) END AS Guests FROM T;

-- Guest k orders the level's dishes in turn, newest first; from N 11 every third guest orders a
-- second dish (the next one).
CREATE TEMP TABLE Menu AS
SELECT Lv.LEVELS, Dish.FoodId, ROW_NUMBER() OVER (PARTITION BY Lv.LEVELS ORDER BY Dish.FromLevel DESC, Dish.FoodId) - 1 AS Idx,
  COUNT(*) OVER (PARTITION BY Lv.LEVELS) AS Cnt
FROM Lv JOIN Dish ON Dish.IDRestaurant = Lv.IDRestaurant AND Dish.FromLevel <= Lv.N;

CREATE TEMP TABLE Orders AS
WITH RECURSIVE G(k) AS (SELECT 1 UNION ALL SELECT k + 1 FROM G WHERE k < 20)
SELECT Lv.LEVELS, Lv.IDRestaurant, G.k AS ID_Cus,
  (SELECT FoodId FROM Menu m WHERE m.LEVELS = Lv.LEVELS AND m.Idx = (G.k - 1) % m.Cnt) AS Food1,
  CASE WHEN Lv.N > 10 AND G.k % 3 = 0 THEN (SELECT FoodId FROM Menu m WHERE m.LEVELS = Lv.LEVELS AND m.Idx = G.k % m.Cnt) ELSE 0 END AS Food2
FROM Lv JOIN G ON G.k <= Lv.Guests;

-- Goal stars: STAR3 is all the level's guests served (coins at rank-1 prices, likes, or dishes),
-- STAR2 three quarters of it, STAR1 (the pass mark) half.
CREATE TEMP TABLE Goal AS
SELECT Lv.*, CASE Type_Level WHEN 3 THEN COUNT(*) WHEN 4 THEN SUM(1 + (o.Food2 > 0))
  ELSE SUM(d1.Price + COALESCE(d2.Price, 0)) END AS Target
FROM Lv JOIN Orders o ON o.LEVELS = Lv.LEVELS
JOIN Dish d1 ON d1.IDRestaurant = o.IDRestaurant AND d1.FoodId = o.Food1
LEFT JOIN Dish d2 ON d2.IDRestaurant = o.IDRestaurant AND d2.FoodId = o.Food2
GROUP BY Lv.LEVELS;

-- CUS_NUM, STAR1-3, TIME_CUS (patience seconds), NUM_FOOD (dishes per order), Type_Level,
-- Time_Combo (seconds), Bonus3Star (gems), CoinsBonus3Star, NumLevel_Res (N), Recommend_Boost
-- (1 no-fire on no-burn levels, 2 timer on timed levels).
CREATE TEMP VIEW Level AS
SELECT LEVELS, CASE WHEN Type_Level = 2 THEN 90 ELSE Guests END, Target / 2, Target * 3 / 4, Target,
  40.0 - N / 4, CASE WHEN N > 10 THEN 2 ELSE 1 END, Type_Level, 3, 1, 20, N,
  CASE Type_Level WHEN 11 THEN 1 WHEN 2 THEN 2 ELSE 0 END
FROM Goal;

CREATE TABLE Gameplay1 (LEVELS INTEGER PRIMARY KEY, CUS_NUM INTEGER, STAR1 INTEGER, STAR2 INTEGER, STAR3 INTEGER,
  TIME_CUS REAL, NUM_FOOD INTEGER, Type_Level INTEGER, Time_Combo INTEGER, Bonus3Star INTEGER,
  CoinsBonus3Star INTEGER, NumLevel_Res INTEGER, Recommend_Boost INTEGER);
CREATE TABLE Cus_Order1 (ID_Level INTEGER, ID_Cus INTEGER, ID_Food1 INTEGER, ID_Food2 INTEGER, ID_Food3 INTEGER,
  ID_FastFood INTEGER, OrderState INTEGER, PRIMARY KEY (ID_Level, ID_Cus));
CREATE TABLE Gameplay2 AS SELECT * FROM Gameplay1 WHERE 0;
CREATE TABLE Gameplay3 AS SELECT * FROM Gameplay1 WHERE 0;
CREATE TABLE Gameplay4 AS SELECT * FROM Gameplay1 WHERE 0;
CREATE TABLE Cus_Order2 AS SELECT * FROM Cus_Order1 WHERE 0;
CREATE TABLE Cus_Order3 AS SELECT * FROM Cus_Order1 WHERE 0;
CREATE TABLE Cus_Order4 AS SELECT * FROM Cus_Order1 WHERE 0;
INSERT INTO Gameplay1 SELECT * FROM Level WHERE LEVELS IN (SELECT LEVELS FROM Lv WHERE IDRestaurant = 1);
INSERT INTO Gameplay2 SELECT * FROM Level WHERE LEVELS IN (SELECT LEVELS FROM Lv WHERE IDRestaurant = 2);
INSERT INTO Gameplay3 SELECT * FROM Level WHERE LEVELS IN (SELECT LEVELS FROM Lv WHERE IDRestaurant = 3);
INSERT INTO Gameplay4 SELECT * FROM Level WHERE LEVELS IN (SELECT LEVELS FROM Lv WHERE IDRestaurant = 4);
INSERT INTO Cus_Order1 SELECT LEVELS, ID_Cus, Food1, Food2, 0, 0, 0 FROM Orders WHERE IDRestaurant = 1;
INSERT INTO Cus_Order2 SELECT LEVELS, ID_Cus, Food1, Food2, 0, 0, 0 FROM Orders WHERE IDRestaurant = 2;
INSERT INTO Cus_Order3 SELECT LEVELS, ID_Cus, Food1, Food2, 0, 0, 0 FROM Orders WHERE IDRestaurant = 3;
INSERT INTO Cus_Order4 SELECT LEVELS, ID_Cus, Food1, Food2, 0, 0, 0 FROM Orders WHERE IDRestaurant = 4;

-- Seconds between two guests: 5 to 8 in a restaurant's first 5 levels, then 4 to 7 (the maximum is
-- exclusive in Random.Range).
CREATE TABLE TimeInitCus (LEVELS INTEGER PRIMARY KEY, IDRestaurant INTEGER, TimeInitCusMin INTEGER, TimeInitCusMax INTEGER);
INSERT INTO TimeInitCus SELECT LEVELS, IDRestaurant, CASE WHEN N <= 5 THEN 5 ELSE 4 END, CASE WHEN N <= 5 THEN 8 ELSE 7 END FROM Lv;

COMMIT;
