/*
 * Gathers game-wide constants and enums: resource paths, sync and gyroscope tuning, shop and share
 * messages, and the sets of states that slots, time of day, weather, cats and the tutorial move
 * through.
 */
using UnityEngine;

public class GlobalVariables
{
    /// <summary>
    /// These are static but not readonly, so any code can reassign them at run time, and every
    /// reader then sees the new value.
    /// </summary>
    public static string PATH_TO_CAT_IMAGES = "Images/cats/";
    public static string CATCHU_EMAIL = "feedback@mail.example";
    public static string DATA_FILE = "dataFileTemp.es?encrypt=true";
    public static int SYNC_INTERVAL_MIN = 10;
    public static float GYROSCOPE_THRESHOLD = 0.2f;
    public static float GYROSCOPE_SPEED = 0.013f;

    public static string EMPTY_MESSAGE = string.Empty;
    public static string NOT_ENOUGH_MONEY_MESSAGE = "This is awkward, but... you don't have enough cash...";
    public static string THANK_YOU_FOR_PURCHASE = "Thanks for your purchase. Anything else?";
    public static string SHARE_MESSAGE = "Check out this cute cat I found in Catchu!";
    /// <summary>
    /// Util's screenshot helpers append this folder name to Application.persistentDataPath.
    /// </summary>
    public static string SCREENSHOTS_DIRECTORY = "screenshots";
    public static int RAIN_FREQ_DAYS = 5;

    public enum CashierCat
    {
        SALT,
        PEPPER
    }

    public enum Currency
    {
        COIN,
        DIAMOND
    }

    public enum ItemType
    {
        SINGLE,
        DOUBLE,
        FOOD
    }

    public enum Language
    {
        ENGLISH,
        JAPANESE,
        KOREAN
    }

    public enum Slot
    {
        SINGLE,
        MULTIPLE,
        FOOD
    }

    /// <summary>
    /// Placeholder's parameterless constructor starts a slot at DISABLED, and its id constructor
    /// starts one at EMPTY.
    /// </summary>
    public enum SlotState
    {
        EMPTY,
        HAS_ITEM,
        HAS_CAT_WITH_ITEM,
        DISABLED
    }

    public enum TimeState
    {
        MORNING,
        AFTERNOON,
        SUNSET,
        NIGHT
    }

    public enum TransitionStatus
    {
        HAPPY,
        HIDING,
        TIRED,
        EATING
    }

    /// <summary>
    /// Model starts a new game at START.
    /// </summary>
    public enum TutorialState
    {
        START,
        SHOP_UNLOCKED,
        INVENTORY_UNLOCKED,
        DONE
    }

    public enum WeatherState
    {
        RAINING,
        SUNNY
    }

}
