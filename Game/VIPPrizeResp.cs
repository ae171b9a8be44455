/*
 * Reply to a VIP reward claim, returning the single balance change it caused.
 */
using TaltaNex.Communion;

/// <summary>
/// 领取vip奖励
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class VIPPrizeResp : ResponseGameHead 
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>余额变化数据</summary>
    public BalanceInfo balanceInfo;
}
