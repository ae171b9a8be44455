/*
 * Request to claim a VIP reward, naming the reward by its int id at field 22.
 */
using TaltaNex.Communion;

/// <summary>
/// 领取vip奖励
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class VIPPrizeReq : RequestHead
{
    [JRCom_Field(fieldIndex = 22)]
    /// <summary>VIP对应的奖励Id</summary>
    public int prizeId;
}
