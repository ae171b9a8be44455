/*
 * Request for a quick purchase of gold coins, giving the kind, the amount and the currency paid as
 * separate fields.
 */
using TaltaNex.Communion;

/// <summary>
/// 快速双击金币
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class QuickPurchaseReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>双击类型</summary>
    public byte buyType;

    [JRCom_Field(fieldIndex = 21)]
    /// <summary>双击数量</summary>
    public int buyNum;

    [JRCom_Field(fieldIndex = 22)]
    /// <summary>双击花费类型</summary>
    public byte costType;
}
