/*
 * Asks for the relation to one user by the int dstUserid and gets back a byte relationType. Both
 * fields use index 20.
 */
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetUserRelationReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public int dstUserid;
}

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetUserRelationResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
	public byte relationType;
}
