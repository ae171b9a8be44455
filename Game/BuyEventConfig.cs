/*
 * Integer ids for purchase events: refreshing aptitude or daily tasks, buying physical value, HP
 * or a gold cooldown, completing daily tasks, a single PVP attempt, and four sprite ball
 * purchases.
 */
using UnityEngine;

public class BuyEventConfig
{
    public const int IAP_REFRESH_APTITUDE  = 1;
    public const int IAP_REFRESH_DAILY_TASKS = 2;
    public const int IAP_BUY_UNIT_PHYSICAL = 3;
    public const int IAP_BUY_UNIT_HP = 4;
    public const int IAP_BUY_GOLD_CD = 5;
    public const int IAP_COMPLETE_DAILY_TASKS = 6;
    public const int IAP_SINGLE_PVP_ONCE = 7;

    
    /// <summary>
    /// The four sprite ball purchases take the consecutive ids 8 to 11.
    /// </summary>
    public const int IAP_BUY_SPRITE_BALL_1 = 8;
    public const int IAP_BUY_SPRITE_BALL_2 = 9;
    public const int IAP_BUY_SPRITE_BALL_3 = 10;
    public const int IAP_BUY_SPRITE_BALL_4 = 11;
}
