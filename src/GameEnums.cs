/// <summary>
/// Declares the game's shared global enumerations for achievements, cooking clocks, foods and
/// products, person states and targets, movement and character positions, purchases, boosts,
/// tutorial steps and text keys. No member sets an explicit value, so each underlying integer is
/// the member's position counted from zero, and default(T) is the first member. Any code that
/// stores, compares or casts these as integers depends on that order, so inserting or reordering
/// members shifts every later value. Here Type1 is 0, so TypeN has value N−1, up to Type25 at 24.
/// </summary>
public enum AchievementType
{
    Type1,
    Type2,
    Type3,
    Type4,
    Type5,
    Type6,
    Type7,
    Type8,
    Type9,
    Type10,
    Type11,
    Type12,
    Type13,
    Type14,
    Type15,
    Type16,
    Type17,
    Type18,
    Type19,
    Type20,
    Type21,
    Type22,
    Type23,
    Type24,
    Type25
}

/// <summary>
/// POINT1 to POINT4 are 0 to 3; the POINT members of TypeMovePos are a separate enum and start at
/// 11.
/// </summary>
public enum CheckPoint
{
    POINT1,
    POINT2,
    POINT3,
    POINT4
}

/// <summary>
/// Sixteen members, BURGER at 0 through BBQSOUP at 15.
/// </summary>
public enum ClockType
{
    BURGER,
    HOTDOG,
    SODA,
    FIRES,
    MICROWAVE,
    PAN_FISH,
    PAN_LOBSTER,
    PANSOUP,
    PANBITTET,
    PANDUIGA,
    SHPANSOUP,
    SHPANVOTKA,
    BBQMEAT,
    BBQSHIRMP,
    BBQBEER,
    BBQSOUP
}

/// <summary>
/// FINISH is 4, after the four movement members at 0 to 3.
/// </summary>
public enum Direction
{
    MOVERIGHT,
    MOVELEFT,
    MOVEUP,
    MOVEDOWN,
    FINISH
}

/// <summary>
/// DONT_KNOW is 0, so an unassigned FoodType field reads as DONT_KNOW.
/// </summary>
public enum FoodType
{
    DONT_KNOW,
    MEAT,
    BURGER,
    LECTURE,
    TOMATO,
    SAUSAGE,
    BUN_HOTDOG,
    CHETKUP,
    FRIED_UP,
    COFFEE_UP
}

/// <summary>
/// Eighteen members, IAP_10_GEMS at 0 through IAP_Apprentice_Pack at 17.
/// </summary>
public enum IAPType
{
    IAP_10_GEMS,
    IAP_35_GEMS,
    IAP_125_GEMS,
    IAP_300_GEMS,
    IAP_1000_GEMS,
    IAP_2500_GEMS,
    IAP_2500_COINS,
    IAP_5000_COINS,
    IAP_15000_COINS,
    IAP_30000_COINS,
    IAP_50000_COINS,
    IAP_100000_COINS,
    IAP_STARTERPARK,
    IAP_BONUS,
    IAP_STARTERPARK_SALESOFF,
    IAP_CHEF_COMBO_PACK,
    IAP_Sous_Chef_Pack,
    IAP_Apprentice_Pack
}

public enum OrderType
{
    ORDERONTABLE,
    ORDERONBAR
}

/// <summary>
/// COINS_PACK1 to COINS_PACK6 are 0 to 5, GEMS_PACK1 to GEMS_PACK6 are 6 to 11, and COMBO_PACK4
/// ends at 17.
/// </summary>
public enum PACK_IAP
{
    COINS_PACK1,
    COINS_PACK2,
    COINS_PACK3,
    COINS_PACK4,
    COINS_PACK5,
    COINS_PACK6,
    GEMS_PACK1,
    GEMS_PACK2,
    GEMS_PACK3,
    GEMS_PACK4,
    GEMS_PACK5,
    GEMS_PACK6,
    STARTERPACK,
    SPECIAL_OFFER,
    COMBO_PACK1,
    COMBO_PACK2,
    COMBO_PACK3,
    COMBO_PACK4
}

/// <summary>
/// WITHOUTFOOD is 0, ANGRY is 8 and DONE is 9.
/// </summary>
public enum PersonState
{
    WITHOUTFOOD,
    ORDERINBAR,
    ORDERINCHAIR,
    SITDOWN,
    EATING,
    CLEANUPTABLE,
    CLEANDOWNTABLE,
    CLEANRIGHTTABLE,
    ANGRY,
    DONE
}

public enum PersonType
{
    AtheleMale,
    AtheleFemale,
    Emily
}

public enum TYPE_BOOST
{
    NO_BURNT,
    X2_COINS,
    TIME_COOK,
    SPEED,
    DHC,
    COOK_FAST,
    NMT,
    NMC,
    ND2
}

public enum Target
{
    TAKEACHAIR,
    GOTOBAR,
    PAYMENT,
    DONTSERVE,
    COMPLETE,
    START
}

/// <summary>
/// Step23 to Step26 are absent, so values run without a gap: Step22 is 21, Step27 is 22 and Step33
/// is 28, so a step number minus one equals the value only up to Step22.
/// </summary>
public enum TypeClick
{
    Step1,
    Step2,
    Step3,
    Step4,
    Step5,
    Step6,
    Step7,
    Step8,
    Step9,
    Step10,
    Step11,
    Step12,
    Step13,
    Step14,
    Step15,
    Step16,
    Step17,
    Step18,
    Step19,
    Step20,
    Step21,
    Step22,
    Step27,
    Step28,
    Step29,
    Step30,
    Step31,
    Step32,
    Step33
}

/// <summary>
/// TypeFood, TypeFoodLeft and TypeFoodRight list the same eighteen names in the same order, so a
/// value cast between them keeps its member name; for example TypeFood.FISH is 9, and
/// (TypeFoodLeft)9 is TypeFoodLeft.FISH.
/// </summary>
public enum TypeFood
{
    NONE,
    BURGER,
    HOTDOG,
    SODA,
    POTATO,
    PIZZA,
    BAR,
    CUPCAKE,
    SNACK,
    FISH,
    SHRIMP,
    SOUP,
    RECYCLE,
    BITTET,
    CHICKEN,
    BBQMEAT,
    BBQSHIRMP,
    BBQBEER
}

/// <summary>
/// Same names and order as TypeFood, which keeps casts between the two aligned.
/// </summary>
public enum TypeFoodLeft
{
    NONE,
    BURGER,
    HOTDOG,
    SODA,
    POTATO,
    PIZZA,
    BAR,
    CUPCAKE,
    SNACK,
    FISH,
    SHRIMP,
    SOUP,
    RECYCLE,
    BITTET,
    CHICKEN,
    BBQMEAT,
    BBQSHIRMP,
    BBQBEER
}

/// <summary>
/// Same names and order as TypeFood and TypeFoodLeft.
/// </summary>
public enum TypeFoodRight
{
    NONE,
    BURGER,
    HOTDOG,
    SODA,
    POTATO,
    PIZZA,
    BAR,
    CUPCAKE,
    SNACK,
    FISH,
    SHRIMP,
    SOUP,
    RECYCLE,
    BITTET,
    CHICKEN,
    BBQMEAT,
    BBQSHIRMP,
    BBQBEER
}

/// <summary>
/// NONE is 28, not 0, so an unassigned TypeMovePos reads as CHAIR1; POINT1 to POINT10 span 11 to
/// 20.
/// </summary>
public enum TypeMovePos
{
    CHAIR1,
    CHAIR2,
    CHAIR3,
    CHAIR4,
    BAR1,
    BAR2,
    BARWAIT1,
    BARWAIT2,
    PAYMENT,
    COFFEE,
    TRAYCOFFEE,
    POINT1,
    POINT2,
    POINT3,
    POINT4,
    POINT5,
    POINT6,
    POINT7,
    POINT8,
    POINT9,
    POINT10,
    RECYCLE,
    SNACK,
    BANHKEM1,
    SOUP,
    TRAYSOUP,
    TABLE1,
    TABLE2,
    NONE,
    COFFEE1,
    COFFEE2,
    COFFEE3,
    PAN1,
    PAN2,
    PAN3,
    PAN4
}

/// <summary>
/// WAIT is 0, so an unassigned TypePosChar reads as WAIT; CHAIR1 to CHAIR8 span 20 to 27.
/// </summary>
public enum TypePosChar
{
    WAIT,
    DISKMEAT,
    BUNBURGER,
    PANBURGER,
    TOMATO,
    LECTUCE,
    MICROWAVE,
    BUNHOTDOG,
    DISKHOTDOG,
    PANHOTDOG,
    TUONG,
    FRIESMACHINE,
    FRIES,
    SODA,
    BARWAIT1,
    BARWAIT2,
    BARWAIT3,
    BARWAIT4,
    BAR1,
    BAR2,
    CHAIR1,
    CHAIR2,
    CHAIR3,
    CHAIR4,
    CHAIR5,
    CHAIR6,
    CHAIR7,
    CHAIR8,
    PAYMENT,
    SNACKBAR,
    SODA1,
    SODA2,
    FRIED1,
    FRIED2,
    RECYCLEBIN,
    PIZZA,
    CUPCAKE,
    SNACK,
    TABLE1,
    TABLE2,
    TABLE3,
    TABLE4
}

public enum TypeProduct
{
    BURGER1,
    BURGER2,
    BURGER3,
    SOUP,
    SODA,
    CAKE1,
    CAKE2,
    SNACK,
    HOTDOG,
    SANDWICH,
    CAN,
    GLASS,
    PAN
}

/// <summary>
/// Tus1 is 0, so TusN has value N−1, up to Tus51 at 50.
/// </summary>
public enum TypeTextTus
{
    Tus1,
    Tus2,
    Tus3,
    Tus4,
    Tus5,
    Tus6,
    Tus7,
    Tus8,
    Tus9,
    Tus10,
    Tus11,
    Tus12,
    Tus13,
    Tus14,
    Tus15,
    Tus16,
    Tus17,
    Tus18,
    Tus19,
    Tus20,
    Tus21,
    Tus22,
    Tus23,
    Tus24,
    Tus25,
    Tus26,
    Tus27,
    Tus28,
    Tus29,
    Tus30,
    Tus31,
    Tus32,
    Tus33,
    Tus34,
    Tus35,
    Tus36,
    Tus37,
    Tus38,
    Tus39,
    Tus40,
    Tus41,
    Tus42,
    Tus43,
    Tus44,
    Tus45,
    Tus46,
    Tus47,
    Tus48,
    Tus49,
    Tus50,
    Tus51
}
