/*
 * Request to claim a daily task award, sending the task id and the remaining task ids as one
 * string.
 */
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class SubmitDailyTaskAwardReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>任务Id</summary>
    public int taskId;

    [JRCom_Field(fieldIndex = 21)]
    /// <summary>剩余任务Id</summary>
    public string remainTasks;
}
