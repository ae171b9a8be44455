using TaltaNex.Communion;

/// <summary>
/// 领取每日任务奖励
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class SubmitTaskAwardReq : RequestHead
{
    /// <summary>
    /// The id of the task.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>任务Id</summary>
    public int taskId;

    /// <summary>
    /// Value 0 is an achievement task and 1 is a main-line task.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>任务类型 0成就任务 1主线任务 </summary>
    public byte taskType;
}
