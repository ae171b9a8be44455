/*
 * An empty request and a response that holds one byte, uPrivacyPolicy, at index 20.
 */
using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPrivacyPolicyReq : RequestHead
{
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPrivacyPolicyResp : ResponseGameHead
{
	[JRCom_Field(fieldIndex = 20)]
	public byte uPrivacyPolicy;

}
