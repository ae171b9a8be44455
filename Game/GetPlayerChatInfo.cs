/*
 * Declares a request with no fields and a response that carries chat group, parameter and
 * signature values. Both classes are encrypted and auto-retried.
 */
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerChatInfoReq : RequestHead
{
}

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerChatInfoResp : ResponseGameHead
{
    /// <summary>
    /// The indices jump from 21 to 23, so no field in this class uses 22.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public int channelGroupId;

    [JRCom_Field(fieldIndex = 23)]
    public string reservedParameterList;

    [JRCom_Field(fieldIndex = 24)]
    public string signature;

}
