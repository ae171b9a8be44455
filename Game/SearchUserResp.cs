/*
 * Search reply listing the user information found for the keyword; it derives from
 * BaseResponseHead.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class SearchUserResp : BaseResponseHead
{
    [JRCom_Field(fieldIndex = 20)]
    ///<summary>玩家信息</summary>
    public List<UserInfo> userInfoList;
}
