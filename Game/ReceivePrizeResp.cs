/*
 * Reply to claiming a reward, bundling lists of balance changes and received goods with one player
 * upgrade record.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

/// <summary>
/// 领取奖励
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class ReceivePrizeResp : ResponseGameHead {
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>余额变化信息</summary>
    public List<BalanceInfo> balanceInfoList;

    [JRCom_Field(fieldIndex = 21)]
    /// <summary>商品信息</summary>
    public List<GoodsInfo> goodsInfoList;

    [JRCom_Field(fieldIndex = 22)]
    /// <summary>升级信息</summary>
    public PlayerUpgradeInfo upgradeInfo;
}
