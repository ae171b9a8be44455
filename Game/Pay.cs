/*
 * Sends a PayInfo and receives a payOrderId string. Both classes derive from the base heads and
 * have autoRetry set to false.
 */
using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = false)]
public class PayReq : BaseRequestHead
{
	[JRCom_Field(fieldIndex = 20)]
	public PayInfo payInfo;

}
[JRCom_Message(encrypt = true, autoRetry = false)]
public class PayResp : BaseResponseHead
{
	[JRCom_Field(fieldIndex = 20)]
	public string payOrderId;
}
