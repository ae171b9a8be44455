using TaltaNex.Communion;
/// <summary>
/// Alipay payment, shaped like PayReq and DangLePayReq: base head and never retried.
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class AliPayReq : BaseRequestHead
{
	[JRCom_Field(fieldIndex = 20)]
	public PayInfo payInfo;
}
/// <summary>
/// The signed order info and public key go on to the Alipay client unchanged.
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class AliPayResp : BaseResponseHead
{
	[JRCom_Field(fieldIndex = 20)]
	public string payOrderId;

	[JRCom_Field(fieldIndex = 21)]
	public string aliSignOrderInfo;

	[JRCom_Field(fieldIndex = 22)]
	public string aliPublicKey;
}
