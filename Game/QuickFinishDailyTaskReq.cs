/*
 * Request to finish one daily task at once, naming the task by its configuration id.
 */
using TaltaNex.Communion;

/// <summary>
/// 快速完成每日任务
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class QuickFinishDailyTaskReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>每日任务配置Id</summary>
    public int taskId;
}
