/*
 * Reply to claiming a task reward: a list of task info, one upgrade record and a list of balance
 * changes; taskInfo and balanceInfo are both lists despite their singular names.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

/// <summary>
/// 领取任务奖励
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class SubmitTaskAwardResp : ResponseGameHead 
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>任务内容</summary>
    public List<TaskInfo> taskInfo;

    [JRCom_Field(fieldIndex = 21)]
    /// <summary>升级信息</summary>
    public PlayerUpgradeInfo upgradeInfo;

    [JRCom_Field(fieldIndex = 22)]
    /// <summary>余额变化</summary>
    public List<BalanceInfo> balanceInfo;
}
