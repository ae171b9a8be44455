/* 数据常量配置
 * */
public class DataConfig
{
    public const string DB_PASS = "DB_PASSWORD_PLACEHOLDER";

    /// <summary>
    /// Refresh state kept by AutoUpdateBase holders. It is DIRTY from construction or while a fetch
    /// is pending, CLEAN after a successful reply, and REFRESH_FAILED after an error code or a send
    /// failure.
    /// </summary>
    public enum DATA_STATE
    {
        CLEAN = 0,
        DIRTY = 1,
        REFRESH_FAILED = 2
    }

    //-----user_mail read or unread-----
    public const int USER_MAIL_UNREAD = 0;
    /// <summary>
    /// MailData.Add stores every newly received mail with the unread value 0.
    /// </summary>
    public const int USER_MAIL_READ = 1;

    //-----user_mail unpop or pop-----
    public const int USER_NOTICE_NO_POP = 0;
    /// <summary>
    /// NoticeData.AddNotice forces already stored announcements to 0, and IsNeedTip looks for any
    /// stored notice still at 1.
    /// </summary>
    public const int USER_NOTICE_POP = 1;

    //-----instance mode-----
    public const int INSTANCE_MODE_EASY = 1;
    public const int INSTANCE_MODE_HARD = 2;
    public const int INSTANCE_MODE_HELL = 3;


    // backgroud update: player_info--1/plant--2/magic--3/materal--4/temp_warehouse--5
    public const int BGUPDATE_PLAYER_INFO = 1;
    public const int BGUPDATE_PLANT = 2;
    public const int BGUPDATE_MAGIC = 3;
    public const int BGUPDATE_MATERIAL = 4;
    public const int BGUPDATE_WAREHOUSE_TEMP = 5;
    /// <summary>
    /// Both task tags skip the network in addBgUpdateEvent and go to UserTaskData.updateTaskList.
    /// The value 6 is not assigned in this list.
    /// </summary>
    public const int BGUPDATE_TASK_COMPLETE = 7;
    public const int BGUPDATE_TASK_NEW = 8;

    //background update:mail--105/announcement--106
    public const int BGUPDATE_MAIL = 105;
    public const int BGUPDATE_ANNOUNCEMENT = 106;

    public const int PLAYER_VIP_ENABLE = 1;

    public const int PLANT_UPGRADE = 1;
    public const int PLANT_REACH_MAX_LEVEL = 1;

    public const int MAX_STAGE_NUM = 5;

    public const int INSTANCE_EASY_MODE = 1;

    public const int INSTANCE_OPEN = 1;

    public const string BASE_DB_FILENAME = "base.db";
   

    public const int GUIDE_STEP_BG_WIDTH = 324;
    public const int GUIDE_STEP_BG_HEIGHT = 96;
    public const int GUIDE_STEP_TEXT_X = -142;

    public const int SKILL_NATURE_INIITATIVE = 1;
    public const int SKILL_NATURE_PASSIVE = 2;
    public const int SKILL_CAN_UPGRADE = 1;
    public const int SKILL_UPGRADE_NOT_ARRIVE_MIN_LEVEL = 2;
    public const int SKILL_SKILL_MAX_LEVEL = 3;

    public const int BALANCE_TYPE_COIN = 1;
    public const int BALANCE_TYPE_DIAMOND = 2;
    public const int BALANCE_TYPE_HORNOR = 3;

    public const int SHOP_TYPE_PACKAGE = 1;
    public const int SHOP_TYPE_MATERIAL = 2;
    public const int SHOP_TYPE_MAGIC = 3;
    public const int SHOP_TYPE_HORNOR = 4;

    public const int PVP_EQUAL = 0;
    public const int PVP_WIN = 1;
    public const int PVP_LOST = 2;
    /// <summary>
    /// The attack-direction pair reuses the values 0 and 1 from the result values above, so the two
    /// groups are separate value sets.
    /// </summary>
    public const int PVP_BE_ATTACKED = 0;
    public const int PVP_ATTACK = 1;
    public const int MAX_PVP_PLAYER_NUM = 5;

    public const int DEFAULT_BACKGROUND_ID = 1;
}
