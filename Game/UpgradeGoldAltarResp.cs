/*
 * Reply to a gold altar upgrade, returning its balance changes as a list named balanceInfo.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = false)]
public class UpgradeGoldAltarResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>余额变化 </summary>
    public List<BalanceInfo> balanceInfo;
}
