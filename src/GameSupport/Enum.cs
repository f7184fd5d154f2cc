/*
 * Declares the GameSupport enumerations for boost kinds, character facing, scenes, level goals,
 * shop tabs and usage types; all count from zero, so LEVEL_TYPE and TYPE_USE default to NONE and
 * CURRENT_SCENE to DOWNLOAD_DATA.
 */
using UnityEngine;

namespace GameSupport
{
    public enum BOOST_TYPE
    {
        NOFIRE,
        TIMER,
        PRICE
    }
    public enum CHARACTER_ANIMATION
    {
        BACK,
        SIDE,
        FRONT
    }
    public enum CURRENT_SCENE
    {
        DOWNLOAD_DATA,
        MAINMENU,
        SCENEMAP,
        BURGER_GAMEPLAY,
        SEAFOOD_GAMEPLAY
    }
    public enum LEVEL_TYPE
    {
        NONE,
        COIN,
        LIKE,
        DISH,
        NO_BURN,
        NO_RECYLE,
        NO_CUSTOMER_LEAVE
    }

    public enum NEED_BOOST_TYPE
    {
        STAR,
        NORMAL
    }

    public enum TAB_IAP
    {
        COIN,
        GEM,
        BOOST
    }

    public enum TYPE_USE
    {
        NONE,
        SPEED_CHARACTER,
        CUSTOMER_PATIENCE,
        TIPS_COMBO
    }
}
