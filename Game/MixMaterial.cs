/*
 * Requests a mix along mixPathId with a short mixNum count. The response has no fields beyond
 * ResponseGameHead.
 */
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class MixMaterialReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    public int mixPathId;

    [JRCom_Field(fieldIndex = 22)]
    public short mixNum;
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class MixMaterialResp : ResponseGameHead
{
}
