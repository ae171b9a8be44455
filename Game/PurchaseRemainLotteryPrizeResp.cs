/*
 * Reply to buying the remaining lottery prizes; it carries one balance change at field index 21.
 */
using TaltaNex.Communion;

/// <summary>
/// 购买剩余奖品
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class PurchaseRemainLotteryPrizeResp : ResponseGameHead 
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>余额变化信息</summary>
    public BalanceInfo balanceInfo;
}
