/*
 * Request to buy VIP, chosen by the magic id tied to that VIP.
 */
using TaltaNex.Communion;

/// <summary>
/// 购买VIP
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class PurchaseVIPReq : RequestHead {
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>VIP对应的魔法id</summary>
    public int magicId;
}
