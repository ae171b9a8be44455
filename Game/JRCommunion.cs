/*
 * Declares the request and response message classes of a client–server protocol; each class only
 * holds data and has no methods. Every class carries a JRCom_Message attribute with encrypt and
 * autoRetry flags, and every field a JRCom_Field attribute whose fieldIndex tags it. Messages come
 * in Req/Resp pairs named after one action, encrypt is true on all of them, and in every pair
 * shown both halves carry the same autoRetry value. Requests derive from RequestHead,
 * RequestPlatformHead or BaseRequestHead and responses from ResponseGameHead or BaseResponseHead,
 * and every fieldIndex in the file is 20 or higher.
 */
using System;
using System.Collections.Generic;
using TaltaNex.Communion;

/// <summary>
/// Within each class the fieldIndex values are unique and rise in declaration order. Some classes
/// skip numbers or start above 20, so a new field needs an index not yet used in its class, not
/// simply the next position.
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class AcceptTaskReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public int taskId;

    /// <summary>
    /// A byte, so only task types 0 to 255 fit.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public byte taskType;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class AcceptTaskResp : ResponseGameHead
{
    /// <summary>
    /// Carried as a String rather than a number, and nothing in this class parses it.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    public String taskProccess;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class AddUserGroupReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public String groupName;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class AddUserGroupResp : ResponseGameHead
{
};

/// <summary>
/// Unlike AcceptTask and AddUserGroup, this pair has autoRetry false. Keep both halves in step when
/// changing the flag, and check that sending the request a second time is harmless before setting
/// it to true.
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class AwardPlayerSlotExpReq : RequestHead
{
    /// <summary>
    /// The only field, at index 22; indexes 20 and 21 are left unused in this class.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    public int expValue;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class AwardPlayerSlotExpResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    public int playerExp;

    [JRCom_Field(fieldIndex = 22)]
    public int expGap;

    [JRCom_Field(fieldIndex = 23)]
    public int effortExp;

    /// <summary>
    /// Int16, so levels above 32767 cannot be carried.
    /// </summary>
    [JRCom_Field(fieldIndex = 24)]
    public Int16 playerLevel;

    /// <summary>
    /// A byte rather than a bool, so the field can hold more than two values.
    /// </summary>
    [JRCom_Field(fieldIndex = 25)]
    public byte isUpgradeLevel;

    /// <summary>
    /// Filled together with prizeList, per the note there: a response holding three PrizeInfo
    /// entries carries prizeNum = 3.
    /// </summary>
    [JRCom_Field(fieldIndex = 26)]
    public int prizeNum;

    [JRCom_Field(fieldIndex = 27)]
    public List<PrizeInfo> prizeList;  //长度: prizeNum
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class CapturePlantReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    public int magicId;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class CapturePlantResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    public byte captureResult;

    [JRCom_Field(fieldIndex = 21)]
    public PlayerPlantDetailInfo playerPlantDetailInfo;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class CollectPlantsReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public int plantId;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class CollectPlantsResp : ResponseGameHead
{
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class CreateRoleReq : RequestHead
{
    /// <summary>
    /// gameId is an Int16 here, as in ExchangeAppTokenReq and the three ranking-list requests; a
    /// value above 32767 does not fit in any of them.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    public int zoneId;

    [JRCom_Field(fieldIndex = 21)]
    public Int16 gameId;

    [JRCom_Field(fieldIndex = 22)]
    public String nickname;

    [JRCom_Field(fieldIndex = 23)]
    public byte gender;

    [JRCom_Field(fieldIndex = 24)]
    public Int16 headIcon;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class CreateRoleResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    public PlayerInfo playerInfo;

    /// <summary>
    /// The only snake_case field name in the file; it is used as it stands.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    public Int16 guide_id;
};

/// <summary>
/// Like the ExchangeAppToken pair, this pair derives from BaseRequestHead and BaseResponseHead
/// rather than RequestHead and ResponseGameHead.
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class DangLePayReq : BaseRequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public PayInfo payInfo;

    [JRCom_Field(fieldIndex = 21)]
    public String dangLeBackUrl;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class DangLePayResp : BaseResponseHead
{
    [JRCom_Field(fieldIndex = 20)]
    public String payOrderId;

    [JRCom_Field(fieldIndex = 21)]
    public String dangLePayVerString;
};

/// <summary>
/// The buddy messages derive from RequestPlatformHead and answer with BaseResponseHead.
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class DelBuddyReq : RequestPlatformHead
{
    /// <summary>
    /// dstUserId sits at index 21 here and in GetBuddyMsgReq, with index 20 unused in both.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public int dstUserId;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class DelBuddyResp : BaseResponseHead
{
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class EvolutionPlantReq : RequestHead
{
    /// <summary>
    /// A String, unlike the int plantId in CollectPlantsReq and ExplorePlantResp, so the two ids
    /// cannot be passed for one another.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public String playerPlantId;

    [JRCom_Field(fieldIndex = 22)]
    public int plantEvolutionId;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class EvolutionPlantResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    public PlayerPlantDetailInfo playerPlantInfo;

    [JRCom_Field(fieldIndex = 22)]
    public BalanceInfo balanceInfo;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class ExchangeAppTokenReq : BaseRequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public String thirdUserId;

    [JRCom_Field(fieldIndex = 21)]
    public String thirdSessionId;

    [JRCom_Field(fieldIndex = 22)]
    public byte loginSource;

    [JRCom_Field(fieldIndex = 23)]
    public String thirdSecurityKey;

    [JRCom_Field(fieldIndex = 24)]
    public Int16 gameId;

    /// <summary>
    /// Written with its full namespace because only System, System.Collections.Generic and
    /// TaltaNex.Communion are imported.
    /// </summary>
    [JRCom_Field(fieldIndex = 25)]
    public TaltaNex.Resource.TerminalInfo terminalInfo;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class ExchangeAppTokenResp : BaseResponseHead
{
    [JRCom_Field(fieldIndex = 20)]
    public int joyId;

    [JRCom_Field(fieldIndex = 21)]
    public String appToken;

    [JRCom_Field(fieldIndex = 22)]
    public int reservedParaNum;

    /// <summary>
    /// Declared with no access modifier, so it is private to the class; it is the only field in the
    /// file that outside code cannot read or set.
    /// </summary>
    [JRCom_Field(fieldIndex = 23)]
    List<ReservedParameter> reservedParaList; //reservedParaNum
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class ExchangeGoodsReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    public int exchangeId;

    /// <summary>
    /// Int16, so at most 32767 per request; the value is signed, and this class does not check its
    /// sign.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    public Int16 exchangeNum;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class ExchangeGoodsResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    public List<GoodsInfo> goodsInfoList;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class ExploitGoldOreReq : RequestHead
{
    /// <summary>
    /// A byte, so only ore ids 0 to 255 fit.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    public byte oreId;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class ExploitGoldOreResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    public BalanceInfo balanceInfo;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class ExplorePlantReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    public InstancesInfo instancesInfo;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class ExplorePlantResp : ResponseGameHead
{
    /// <summary>
    /// A byte rather than a bool, like the other flag fields in this file.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public byte eanbleCapture;

    [JRCom_Field(fieldIndex = 22)]
    public int plantId;
    
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class FinishCdReq : RequestHead
{
    /// <summary>
    /// refId and type are both bytes, each limited to 0 to 255.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    public byte refId;

    [JRCom_Field(fieldIndex = 21)]
    public byte type;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class FinishCdResp : ResponseGameHead
{
    /// <summary>
    /// A list of BalanceInfo, so one response can report several balances.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    public List<BalanceInfo> balancess;
};

/// <summary>
/// Carries no fields of its own, so the request consists only of what RequestHead defines.
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetActivitiesInfoReq : RequestHead
{
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetActivitiesInfoResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    public List<ActivitiesInfo> activitiesInfoList;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetAnnouncementReq : RequestHead
{
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetAnnouncementResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    public List<Announcement> announceList;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class GetBlessReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public byte ratio;

    /// <summary>
    /// Int16, so a cost above 32767 does not fit.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public Int16 costDiamond;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class GetBlessResp : ResponseGameHead
{
    /// <summary>
    /// A List here, while ExploitGoldOreResp and EvolutionPlantResp carry a single BalanceInfo
    /// under the same or a similar name.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    public List<BalanceInfo> balanceInfo;

    [JRCom_Field(fieldIndex = 21)]
    public String blessDesc;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetBuddyListReq : RequestPlatformHead
{
    /// <summary>
    /// pageNo and pageSize are bytes, so both range from 0 to 255.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    public byte pageNo;

    [JRCom_Field(fieldIndex = 21)]
    public byte pageSize;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetBuddyListResp : BaseResponseHead
{
    [JRCom_Field(fieldIndex = 20)]
    public List<UserInfo> userInfoList;

    /// <summary>
    /// totalPage and pageNo are bytes while totalUser is an int, so a total user count can exceed
    /// what the page fields are able to express.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public byte totalPage;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageNo;

    [JRCom_Field(fieldIndex = 23)]
    public int totalUser;

    [JRCom_Field(fieldIndex = 24)]
    public int friendMax;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetBuddyMsgNotifyReq : RequestPlatformHead
{
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetBuddyMsgNotifyResp : BaseResponseHead
{
    /// <summary>
    /// The space before the angle bracket is legal C#. The notify list and buddyMsgList in
    /// GetBuddyMsgResp use the same MessageNotify type.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    public List <MessageNotify> buddyMsgNotifyList;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetBuddyMsgReq : RequestPlatformHead
{
    [JRCom_Field(fieldIndex = 21)]
    public int dstUserId;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageNo;

    [JRCom_Field(fieldIndex = 23)]
    public byte pageSize;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetBuddyMsgResp : BaseResponseHead
{
    [JRCom_Field(fieldIndex = 20)]
    public List<MessageNotify> buddyMsgList;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetChargeListReq : RequestHead
{
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetChargeListResp : ResponseGameHead
{
    /// <summary>
    /// The only field, at index 22; indexes 20 and 21 are left unused.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    public List<ChargeInfo> chargeList;
};

/// <summary>
/// This request, GetHeroesListReq and GetHonorIntegrationListReq share one layout: pageNo at 21,
/// pageSize at 22 and gameId at 23.
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetCombatPowerDarenListReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte pageNo;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageSize;

    [JRCom_Field(fieldIndex = 23)]
    public Int16 gameId;
};

/// <summary>
/// The three ranking responses share one layout too: totalPage, pageSize, myRank and the list at
/// indexes 21 to 24.
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetCombatPowerDarenListResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte totalPage;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageSize;

    /// <summary>
    /// Int16, so a rank above 32767 cannot be reported.
    /// </summary>
    [JRCom_Field(fieldIndex = 23)]
    public Int16 myRank;

    [JRCom_Field(fieldIndex = 24)]
    public List<CombatPowerDarenInfo> combatPowerDarenList;
};

/// <summary>
/// Has autoRetry false, while GetContinueLoginReq, which reads the login streak, has true.
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class GetContinueLoginAwardReq : RequestHead
{
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class GetContinueLoginAwardResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 22)]
    public List<BalanceInfo> balanceInfo;   
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetContinueLoginReq : RequestHead
{
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetContinueLoginResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte enableAward;

    [JRCom_Field(fieldIndex = 22)]
    public byte loginDays;

    /// <summary>
    /// At index 24, with index 23 unused in this class.
    /// </summary>
    [JRCom_Field(fieldIndex = 24)]
    public List<ContinueLoginAwardInfo> awardPrize;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetDailyTaskAwardReq : RequestHead
{
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetDailyTaskAwardResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    public int stealSuccess;

    [JRCom_Field(fieldIndex = 21)]
    public List<BalanceInfo> balanceInfo;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetDailyTaskReq : RequestHead
{
    /// <summary>
    /// A byte flag; this class does not define its values.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    public byte needAward;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetDailyTaskResp : ResponseGameHead
{
    /// <summary>
    /// taskNum is its own field beside taskInfo, and awardNum beside activeAwards. Nothing in this
    /// class ties either count to its list's length, so whoever fills the message sets both.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public int taskNum;

    [JRCom_Field(fieldIndex = 22)]
    public List<TaskInfo> taskInfo;

    [JRCom_Field(fieldIndex = 23)]
    public Int16 activePoint;

    [JRCom_Field(fieldIndex = 24)]
    public Int16 hasAwardMaxPoint;

    [JRCom_Field(fieldIndex = 25)]
    public int awardNum;

    [JRCom_Field(fieldIndex = 26)]
    public List<UserActiveAwardInfo> activeAwards;
};

/// <summary>
/// Unlike the DangLePay pair, this payment pair derives from RequestHead and ResponseGameHead.
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class GetDownLeOrderIdReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public byte moneyType;

    /// <summary>
    /// An int amount whose unit depends on moneyType; this class does not convert it.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public int requestAmount;

    [JRCom_Field(fieldIndex = 22)]
    public String uif;
    
    [JRCom_Field(fieldIndex = 23)]
    public String backurl;
};

[JRCom_Message(encrypt = true, autoRetry = false)]
public class GetDownLeOrderIdResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    public String orderId;

    /// <summary>
    /// A single-precision float, so the rate keeps only about seven significant digits.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public float exchangeRate;

    [JRCom_Field(fieldIndex = 22)]
    public byte payType;

    /// <summary>
    /// sign and payParamStr are opaque strings that this class holds without reading or changing
    /// them.
    /// </summary>
    [JRCom_Field(fieldIndex = 23)]
    public String sign;

    [JRCom_Field(fieldIndex = 24)]
    public String payParamStr;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetElvesHouseListReq : RequestHead
{
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetElvesHouseListResp : ResponseGameHead
{
    /// <summary>
    /// unlockGridsNum is a byte, so at most 255 unlocked grids can be reported.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public byte unlockGridsNum;

    [JRCom_Field(fieldIndex = 22)]
    public List<PlayerPlantDetailInfo> plantInfoList;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetGardenLogReq : RequestHead
{
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetGardenLogResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    public List<GardenLogInfo> gardenLog;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetGardenReq : RequestHead
{
    /// <summary>
    /// The only field, at index 22.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    public int friendPlayerInfoId;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetGardenResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte unlockGridsNum;

    [JRCom_Field(fieldIndex = 22)]
    public byte weatherId;

    /// <summary>
    /// plantNum sits beside plants with nothing in this class tying it to the list's length.
    /// </summary>
    [JRCom_Field(fieldIndex = 23)]
    public int plantNum;

    [JRCom_Field(fieldIndex = 24)]
    public List<GardenPlantInfo> plants;

    /// <summary>
    /// The three slot-experience values are Int16, each limited to 32767.
    /// </summary>
    [JRCom_Field(fieldIndex = 25)]
    public Int16 curSlotExp;

    [JRCom_Field(fieldIndex = 26)]
    public Int16 availableAwardExp;

    [JRCom_Field(fieldIndex = 27)]
    public Int16 hasAwardExp;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetHeroesListReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte pageNo;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageSize;

    [JRCom_Field(fieldIndex = 23)]
    public Int16 gameId;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetHeroesListResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte totalPage;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageSize;

    [JRCom_Field(fieldIndex = 23)]
    public Int16 myRank;

    [JRCom_Field(fieldIndex = 24)]
    public List<HeroesListInfo> heroesList;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetHistoryPKDetailInfoReq : RequestHead
{
    /// <summary>
    /// recordId is a String, like playerPlantId in EvolutionPlantReq.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    public String recordId;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetHistoryPKDetailInfoResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    public PKInfo pkInfo;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetHistoryPKSimpleInfoReq : RequestHead
{
    /// <summary>
    /// Takes a whole InstancesStageInfo at index 22 rather than a single id.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    public InstancesStageInfo instancesStageInfo;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetHistoryPKSimpleInfoResp : ResponseGameHead
{
    /// <summary>
    /// At index 22, with indexes 20 and 21 unused.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    public List<PKHistorySimpleInfo> pkHistorySimpleInfoList;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetHonorIntegrationListReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte pageNo;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageSize;

    [JRCom_Field(fieldIndex = 23)]
    public Int16 gameId;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetHonorIntegrationListResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte totalPage;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageSize;

    [JRCom_Field(fieldIndex = 23)]
    public Int16 myRank;

    [JRCom_Field(fieldIndex = 24)]
    public List<HonorIntegrationInfo> honorIntegrationList;

};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetMailListReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public byte type;
};

/// <summary>
/// Derives from BaseResponseHead although its request derives from RequestHead.
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetMailListResp : BaseResponseHead
{
    /// <summary>
    /// Carries a type field at index 20, the same index as type in GetMailListReq.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    public byte type;

    /// <summary>
    /// An Int16 interval; this class does not define its unit.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public Int16 refreashInterval;

    [JRCom_Field(fieldIndex = 22)]
    public List<MailInfo> mailList;
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlantHandbookReq : RequestHead
{
};

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlantHandbookResp : ResponseGameHead
{
    /// <summary>
    /// A list of HandBookInfo entries, despite the IdList in the field name.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    public List<HandBookInfo> handBookplantIdList;
};

/// <summary>
/// Has no fields of its own, so the request consists only of what RequestHead defines.
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerAltarReq : RequestHead
{

};
