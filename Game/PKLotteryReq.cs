/*
 * A single request that sends a pkRecordId string at index 22.
 */
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class PKLotteryReq : RequestHead
{
    [JRCom_Field(fieldIndex = 22)]
    public string pkRecordId;
}
