/*
 * Request to buy the remaining lottery prizes of one prize record, named by a string id, with
 * retry enabled.
 */
using TaltaNex.Communion;

/// <summary>
/// 购买剩余奖品
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class PurchaseRemainLotteryPrizeReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>奖品记录湖ID</summary>
    public string pkRecordId;
}
