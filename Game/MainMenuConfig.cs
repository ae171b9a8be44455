/*
 * Names six main-menu item keys as string constants. The same values are the ones the 3D click
 * handler matches.
 */
using UnityEngine;

public class MainMenuConfig 
{
    public const string MAINMENU_ITEM_SHOP = "shop";
    public const string MAINMENU_ITEM_INSTANCE = "instance";
    public const string MAINMENU_ITEM_SPRITEHOUSE = "spritehouse";
    public const string MAINMENU_ITEM_MATCH = "match";
    public const string MAINMENU_ITEM_GOLD = "gold";
    public const string MAINMENU_ITEM_RANK = "rank";
}
