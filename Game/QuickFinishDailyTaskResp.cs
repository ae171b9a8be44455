/*
 * Reply to quick-finishing a daily task; it returns only the resulting balance change.
 */
using TaltaNex.Communion;

/// <summary>
/// 快速完成每日任务
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class QuickFinishDailyTaskResp : ResponseGameHead
 {
    [JRCom_Field(fieldIndex = 20)]
    public BalanceInfo balanceInfo;
}
