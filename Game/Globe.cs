/// <summary>
/// Holds game-wide constants: a game id, a balance key, picture names for diamond, coin and honor,
/// icon categories, payment-type codes, warehouse and shop sizes, and task and goods type codes.
/// The members declared static but not const or readonly can be reassigned at runtime by any code.
/// </summary>
public class Globe
{
    public const int GameId = 2;
    public static string SetBalance = "SetBalance";
    public static string DIAMOND_PIC_NAME = "500";
    public static string COIN_PIC_NAME = "300";
    public static string HONOR_PIC_NAME = "200";

    public const int First_Guide = 1;

    public enum ICON_TYPE {
        ICON_TYPE_CHARACTER = 0,
        ICON_TYPE_SKILL = 1,
        ICON_TYPE_ITEM = 2,
        ICON_TYPE_PLAYER = 3,
        ICON_TYPE_PLAYER_PORTRAIT = 4,
        ICON_TYPE_NPC_PORTRAIT = 5,
    }

    /// <summary>
    /// Gold is 0 and diamond 1, so an int pay type left at its default reads as gold.
    /// </summary>
    public static int PAY_TYPE_DIAMOND = 1;
    public static int PAY_TYPE_GOLD = 0;

    public static int WAREHOUSE_MAX_ITEMS = 30;
    public static int SHOP_ITEMS_GET = 16;
    public static string WAREHOUSE_PURCHASE_GRIDS = "purchase_grids";

    public static string APPID = "YOUR_APP_ID";

    // TaskInfo.taskType: 1 is the main line (SubmitTaskAwardReq); QuickTradeReq.goodsType: 4 magic, 5 material (Warehouse).
    public const int TASK_TYPE_MAIN = 1, TASK_TYPE_BRANCH = 2, TASK_TYPE_FRESHMAN = 3;
    public enum GOODS_TYPE { GOODS_TYPE_PLANT = 6 }
}
