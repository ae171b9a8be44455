/*
 * Reply to a formation reset; it adds no fields to ResponseGameHead.
 */
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class ResetPlayerArrayResp : ResponseGameHead
{
}
