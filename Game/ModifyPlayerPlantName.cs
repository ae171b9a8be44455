/*
 * Sends a plant id and a new nickName, both strings. autoRetry is off on both classes, and the
 * response adds no fields.
 */
using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = false)]
public class ModifyPlayerPlantNameReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    public string playerPlantId;

    [JRCom_Field(fieldIndex = 22)]
    public string nickName;
}
[JRCom_Message(encrypt = true, autoRetry = false)]
public class ModifyPlayerPlantNameResp : ResponseGameHead
{
}
