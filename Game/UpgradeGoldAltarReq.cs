/*
 * Request to upgrade the gold altar, naming the ore kind by a byte id and giving a type code from
 * 0 to 3 as listed in its comment.
 */
using TaltaNex.Communion;

/// <summary>
/// 黄金祭坛升级（带统计）
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class UpgradeGoldAltarReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>黄金矿石物种ID</summary>
    public byte oreId;

    [JRCom_Field(fieldIndex = 21)]
    /// <summary>0钻石,1黄金矿石,2宝箱金额,3临时仓库金额</summary>
    public byte type;
}
