/*
 * A platform request with no fields, and a response derived from BaseResponseHead that carries
 * UserInfo entries at index 20.
 */
using System.Collections.Generic;


using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetRecommandUserReq : RequestPlatformHead
{
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetRecommandUserResp : BaseResponseHead
{
	[JRCom_Field(fieldIndex = 20)]
	public List<UserInfo> recommandBuddyInfoList;
	}
