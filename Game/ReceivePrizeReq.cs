using TaltaNex.Communion;

// <summary>
/// 领取奖励
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class ReceivePrizeReq : RequestHead {
    /// <summary>
    /// bizId and bizType together identify which prize is claimed.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>业务标识Id </summary>
    public int bizId;

    /// <summary>
    /// The type code tells how bizId should be read.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    /// <summary>业务标识类型 </summary>
    public byte bizType;
}
