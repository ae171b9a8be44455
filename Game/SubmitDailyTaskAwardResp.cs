/*
 * Reply to a daily task award claim: the updated task info, the current activity points and the
 * highest claimable point value, both as shorts.
 */
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class SubmitDailyTaskAwardResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>任务信息</summary>
    public TaskInfo taskInfo;

    [JRCom_Field(fieldIndex = 21)]
    /// <summary>当前活跃值</summary>
    public short activePoint;

    [JRCom_Field(fieldIndex = 22)]
    /// <summary>可领取奖励最大点值</summary>
    public short hasAwardMaxPoint;
}
