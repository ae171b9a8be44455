/*
 * Request to update user information, passed as a list of Params entries.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class SetUserInfoReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public List<Params> param;
}
