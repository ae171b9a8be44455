/// <summary>
/// Defines one int constant per message type, in request and response pairs. In every pair here the
/// response code is the request code plus 100000, so 121038 pairs with 221038, and every request
/// value starts with 1 while every response starts with 2. No two constants share a value. Because
/// these are const, each value is copied into calling code at compile time, so changing a number
/// means rebuilding everything that uses it.
/// </summary>
public class MessageCodeConfig
{
    /// <summary>
    /// 100099 sits apart from the 12xxxx runs, but its response 200099 still follows the plus
    /// 100000 rule.
    /// </summary>
    public const int ExchangeAppTokenReq_Code = 100099;

    public const int ExchangeAppTokenResp_Code = 200099;

    /// <summary>
    /// This is the only constant in the 105xxx range, and adding 100000 gives its response, 205002.
    /// </summary>
    public const int GetMailListReq_Code = 105002;

    public const int GetMailListResp_Code = 205002;

    /// <summary>
    /// Codes 120001 to 120018 form one unbroken run of relation, buddy, user info, privacy, group,
    /// registration and message requests, and each response sits at 2200xx with the same last
    /// digits.
    /// </summary>
    public const int GetUserRelationReq_Code = 120001;

    public const int GetUserRelationResp_Code = 220001;

    public const int GetRecommandUserReq_Code = 120002;

    public const int GetRecommandUserResp_Code = 220002;

    public const int GetBuddyListReq_Code = 120003;

    public const int GetBuddyListResp_Code = 220003;

    public const int InviteBuddyReq_Code = 120004;

    public const int InviteBuddyResp_Code = 220004;

    public const int AcceptBuddyReq_Code = 120005;

    public const int AcceptBuddyResp_Code = 220005;

    public const int DelBuddyReq_Code = 120006;

    public const int DelBuddyResp_Code = 220006;

    /// <summary>
    /// GetBuddyMsgReq_Code (120007) and GetBuddyMsgNotifyReq_Code (120018) are different codes
    /// despite their similar names, so a handler keyed on one never matches the other.
    /// </summary>
    public const int GetBuddyMsgReq_Code = 120007;

    public const int GetBuddyMsgResp_Code = 220007;

    public const int SendBuddyMsgReq_Code = 120008;

    public const int SendBuddyMsgResp_Code = 220008;

    public const int GetUserInfoReq_Code = 120009;

    public const int GetUserInfoResp_Code = 220009;

    public const int SetUserInfoReq_Code = 120010;

    public const int SetUserInfoResp_Code = 220010;

    public const int SearchUserReq_Code = 120011;

    public const int SearchUserResp_Code = 220011;

    public const int GetPrivacyPolicyReq_Code = 120012;

    public const int GetPrivacyPolicyResp_Code = 220012;

    public const int SetPrivacyPolicyReq_Code = 120013;

    public const int SetPrivacyPolicyResp_Code = 220013;

    public const int GetUserGroupReq_Code = 120014;

    public const int GetUserGroupResp_Code = 220014;

    public const int AddUserGroupReq_Code = 120015;

    public const int AddUserGroupResp_Code = 220015;

    public const int RegisteUserReq_Code = 120016;

    public const int RegisteUserResp_Code = 220016;

    public const int GetSystemMsgReq_Code = 120017;

    public const int GetSystemMsgResp_Code = 220017;

    public const int GetBuddyMsgNotifyReq_Code = 120018;

    public const int GetBuddyMsgNotifyResp_Code = 220018;

    /// <summary>
    /// GetZoneServerReq_Code uses 198001, outside the 120xxx and 121xxx runs, and pairs with
    /// 298001.
    /// </summary>
    public const int GetZoneServerReq_Code = 198001;

    public const int GetZoneServerResp_Code = 298001;

    /// <summary>
    /// The 1210xx run starts here at 121028 and climbs by one per request, but its declaration
    /// order is not numeric order.
    /// </summary>
    public const int GetContinueLoginReq_Code = 121028;

    public const int GetContinueLoginResp_Code = 221028;

    public const int GetContinueLoginAwardReq_Code = 121029;

    public const int GetContinueLoginAwardResp_Code = 221029;

    public const int GetTaskReq_Code = 121030;

    public const int GetTaskResp_Code = 221030;

    public const int SubmitTaskAwardReq_Code = 121031;

    public const int SubmitTaskAwardResp_Code = 221031;

    public const int GetDailyTaskReq_Code = 121032;

    public const int GetDailyTaskResp_Code = 221032;

    public const int SubmitDailyTaskAwardReq_Code = 121033;

    public const int SubmitDailyTaskAwardResp_Code = 221033;

    public const int GetGardenReq_Code = 121034;

    public const int GetGardenResp_Code = 221034;

    public const int UnlockGardenReq_Code = 121035;

    public const int UnlockGardenResp_Code = 221035;

    public const int UseGardenMagicReq_Code = 121036;

    public const int UseGardenMagicResp_Code = 221036;

    public const int AwardPlayerSlotExpReq_Code = 121037;

    public const int AwardPlayerSlotExpResp_Code = 221037;

    /// <summary>
    /// PlantHavestReq_Code and StealPlantHavestReq_Code differ by only one (121038 and 121039), so
    /// a switch on these values must keep them as separate cases.
    /// </summary>
    public const int PlantHavestReq_Code = 121038;

    public const int PlantHavestResp_Code = 221038;

    public const int StealPlantHavestReq_Code = 121039;

    public const int StealPlantHavestResp_Code = 221039;

    public const int GetGardenLogReq_Code = 121040;

    public const int GetGardenLogResp_Code = 221040;

    public const int GetPlayerGoldOreReq_Code = 121041;

    public const int GetPlayerGoldOreResp_Code = 221041;

    public const int ExploitGoldOreReq_Code = 121042;

    public const int ExploitGoldOreResp_Code = 221042;

    public const int FinishCdReq_Code = 121043;

    public const int FinishCdResp_Code = 221043;

    public const int UpgradeGoldAltarReq_Code = 121044;

    public const int UpgradeGoldAltarResp_Code = 221044;

    public const int GetPlayerAltarReq_Code = 121045;

    public const int GetPlayerAltarResp_Code = 221045;

    public const int GetBlessReq_Code = 121046;

    public const int GetBlessResp_Code = 221046;

    public const int GetDailyTaskAwardReq_Code = 121048;

    public const int GetDailyTaskAwardResp_Code = 221048;

    public const int QuickFinishDailyTaskReq_Code = 121049;

    public const int QuickFinishDailyTaskResp_Code = 221049;

    public const int OpenGoldOreReq_Code = 121050;

    public const int OpenGoldOreResp_Code = 221050;

    /// <summary>
    /// AcceptTaskReq_Code holds 121047, which fills the gap between GetBlessReq_Code (121046) and
    /// GetDailyTaskAwardReq_Code (121048), although it is declared after 121050.
    /// </summary>
    public const int AcceptTaskReq_Code = 121047;

    public const int AcceptTaskResp_Code = 221047;

    /// <summary>
    /// The 1211xx run starts at 121101 and reaches 121128, and it holds the repository, skill,
    /// plant, shop, ranking, VIP and activity codes.
    /// </summary>
    public const int GetRepositoryMagicReq_Code = 121101;

    public const int GetRepositoryMagicResp_Code = 221101;

    public const int GetRepositoryMaterialReq_Code = 121102;

    public const int GetRepositoryMaterialResp_Code = 221102;

    public const int UnlockGridReq_Code = 121103;

    public const int UnlockGridResp_Code = 221103;

    public const int OpenGiftPackageReq_Code = 121104;

    public const int OpenGiftPackageResp_Code = 221104;

    public const int UseRepoMagicReq_Code = 121105;

    public const int UseRepoMagicResp_Code = 221105;

    public const int ExchangeGoodsReq_Code = 121106;

    public const int ExchangeGoodsResp_Code = 221106;

    public const int GetTempRepositoryReq_Code = 121107;

    public const int GetTempRepositoryResp_Code = 221107;

    public const int ReceiveTempGoodsReq_Code = 121108;

    public const int ReceiveTempGoodsResp_Code = 221108;

    public const int QuickTradeReq_Code = 121109;

    public const int QuickTradeResp_Code = 221109;

    public const int GetElvesHouseListReq_Code = 121110;

    public const int GetElvesHouseListResp_Code = 221110;

    public const int SkillStudyReq_Code = 121111;

    public const int SkillStudyResp_Code = 221111;

    public const int UpgradeSkillReq_Code = 121112;

    public const int UpgradeSkillResp_Code = 221112;

    public const int RefreshPlantQualityReq_Code = 121113;

    public const int RefreshPlantQualityResp_Code = 221113;

    public const int RefreshPlantAptitudeReq_Code = 121114;

    public const int RefreshPlantAptitudeResp_Code = 221114;

    public const int EvolutionPlantReq_Code = 121115;

    public const int EvolutionPlantResp_Code = 221115;

    public const int GetProductReq_Code = 121116;

    public const int GetProductResp_Code = 221116;

    /// <summary>
    /// PullScrollMsgReq_Code uses 101039, a 101xxx value declared between 121116 and 121117, so
    /// when looking for a free number, search by value rather than by position.
    /// </summary>
    public const int PullScrollMsgReq_Code = 101039;

    public const int PullScrollMsgResp_Code = 201039;

    public const int PurchaseProductReq_Code = 121117;

    public const int PurchaseProductResp_Code = 221117;

    public const int QuickPurchaseReq_Code = 121118;

    public const int QuickPurchaseResp_Code = 221118;

    public const int GetHeroesListReq_Code = 121119;

    public const int GetHeroesListResp_Code = 221119;

    public const int GetCombatPowerDarenListReq_Code = 121120;

    public const int GetCombatPowerDarenListResp_Code = 221120;

    public const int GetPlayerLevelListReq_Code = 121121;

    public const int GetPlayerLevelListResp_Code = 221121;

    public const int GetHonorIntegrationListReq_Code = 121122;

    public const int GetHonorIntegrationListResp_Code = 221122;

    public const int GetVIPInfoReq_Code = 121123;

    public const int GetVIPInfoResp_Code = 221123;

    public const int ReceivePrizeReq_Code = 121124;

    public const int ReceivePrizeResp_Code = 221124;

    public const int PurchaseVIPReq_Code = 121125;

    public const int PurchaseVIPResp_Code = 221125;

    /// <summary>
    /// No constant here uses 121126, so GetActivitiesInfoReq_Code at 121127 follows
    /// PurchaseVIPReq_Code at 121125 and leaves one value unassigned.
    /// </summary>
    public const int GetActivitiesInfoReq_Code = 121127;

    public const int GetActivitiesInfoResp_Code = 221127;

    public const int ModifyPlayerPlantNameReq_Code = 121128;

    public const int ModifyPlayerPlantNameResp_Code = 221128;

    /// <summary>
    /// GetPlantHandbookReq_Code holds 121027, one below GetContinueLoginReq_Code, even though it is
    /// declared here among the 1216xx codes.
    /// </summary>
    public const int GetPlantHandbookReq_Code = 121027;

    public const int GetPlantHandbookResp_Code = 221027;

    /// <summary>
    /// The 1216xx run covers 121600 to 121609 but is declared out of order: 121604, 121603 and
    /// 121606 come after the 122xxx block, and 121607 to 121609 come after the pay and chat codes.
    /// </summary>
    public const int LoginGameReq_Code = 121600;

    public const int LoginGameResp_Code = 221600;

    public const int CreateRoleReq_Code = 121601;

    public const int CreateRoleResp_Code = 221601;

    public const int CollectPlantsReq_Code = 121602;

    public const int CollectPlantsResp_Code = 221602;

    public const int GetAnnouncementReq_Code = 121605;

    public const int GetAnnouncementResp_Code = 221605;

    /// <summary>
    /// Codes 122001 to 122011 form one unbroken run of instance, PK, lottery, history, explore,
    /// capture and PvP requests.
    /// </summary>
    public const int GetPlayerInstancesProcessReq_Code = 122001;

    public const int GetPlayerInstancesProcessResp_Code = 222001;

    public const int ResetPlayerArrayReq_Code = 122002;

    public const int ResetPlayerArrayResp_Code = 222002;

    public const int PKNPCReq_Code = 122003;

    public const int PKNPCResp_Code = 222003;

    /// <summary>
    /// PKNPCLotteryReq_Code (122004) is its own message, separate from PKNPCReq_Code (122003), and
    /// has its own response 222004.
    /// </summary>
    public const int PKNPCLotteryReq_Code = 122004;

    public const int PKNPCLotteryResp_Code = 222004;

    public const int PurchaseRemainLotteryPrizeReq_Code = 122005;

    public const int PurchaseRemainLotteryPrizeResp_Code = 222005;

    public const int GetHistoryPKSimpleInfoReq_Code = 122006;

    public const int GetHistoryPKSimpleInfoResp_Code = 222006;

    public const int GetHistoryPKDetailInfoReq_Code = 122007;

    public const int GetHistoryPKDetailInfoResp_Code = 222007;

    public const int ExplorePlantReq_Code = 122008;

    public const int ExplorePlantResp_Code = 222008;

    public const int CapturePlantReq_Code = 122009;

    public const int CapturePlantResp_Code = 222009;

    public const int GetPvPListReq_Code = 122010;

    public const int GetPvPListResp_Code = 222010;

    public const int PKPvPReq_Code = 122011;

    public const int PKPvPResp_Code = 222011;

    public const int GetPlayerInfoReq_Code = 121604;

    public const int GetPlayerInfoResp_Code = 221604;

    public const int TimingOperateReq_Code = 121603;

    public const int TimingOperateResp_Code = 221603;

    public const int GetRechargeOrderIdReq_Code = 121606;

    public const int GetRechargeOrderIdResp_Code = 221606;

    /// <summary>
    /// The pay codes use 1884xx, and since no constant takes 188402, PayReq_Code, AliPayReq_Code
    /// and DangLePayReq_Code sit at 188401, 188403 and 188404.
    /// </summary>
    public const int PayReq_Code = 188401;

    public const int PayResp_Code = 288401;

    public const int AliPayReq_Code = 188403;

    public const int AliPayResp_Code = 288403;

    public const int DangLePayReq_Code = 188404;

    public const int DangLePayResp_Code = 288404;

    /// <summary>
    /// GetPlayerChatInfoReq_Code is the only 123xxx code, and it pairs with 223001.
    /// </summary>
    public const int GetPlayerChatInfoReq_Code = 123001;

    public const int GetPlayerChatInfoResp_Code = 223001;

    public const int GetPlayerGameInitialInfoReq_Code = 121607;

    public const int GetPlayerGameInitialInfoResp_Code = 221607;

    public const int GetChargeListReq_Code = 121608;

    public const int GetChargeListResp_Code = 221608;

    /// <summary>
    /// At 121609, GetDownLeOrderIdReq_Code is the highest 1216xx value declared.
    /// </summary>
    public const int GetDownLeOrderIdReq_Code = 121609;

    public const int GetDownLeOrderIdResp_Code = 221609;
}
