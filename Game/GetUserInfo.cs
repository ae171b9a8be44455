/*
 * An empty request and a response whose one field, at index 20, is a UserInfo.
 */
using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetUserInfoReq : RequestHead
{
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetUserInfoResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
	public UserInfo userInfo;

}
