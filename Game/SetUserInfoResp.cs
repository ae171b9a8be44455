/*
 * Reply to a user info update; it carries only the ResponseGameHead fields.
 */
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class SetUserInfoResp : ResponseGameHead
{
    
}
