using TaltaNex.Communion;

/// <summary>
/// 偷取玩家散求
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class StealPlantHavestResp : ResponseGameHead 
{
    /// <summary>
    /// Value 0 means failure and 1 means success.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>是否偷取成功；0不成功，1成功</summary>
    public byte stealSuccess;

    /// <summary>
    /// Per its comment, this is the sum of receivedNB and receivedPunish.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>偷取金币（receivedNB + receivedPunish）</summary>
    public int stealNB;

    /// <summary>
    /// The experience gained is a short.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    /// <summary>自己获得的经验</summary>
    public short addExp;

    [JRCom_Field(fieldIndex = 23)]
    /// <summary>日志浮动文字内容</summary>
    public string stealDesc;
}
