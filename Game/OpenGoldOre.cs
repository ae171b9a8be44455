/*
 * Sends a byte oreId, so ids range from 0 to 255. The response adds nothing, and neither class
 * retries automatically.
 */
using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = false)]
public class OpenGoldOreReq : RequestHead
{
	[JRCom_Field(fieldIndex = 20)]
	public byte oreId;
	}
	
[JRCom_Message(encrypt = true, autoRetry = false)]
public class OpenGoldOreResp : ResponseGameHead
{
}
