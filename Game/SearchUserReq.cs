/*
 * Request to search for users by keyword, built on RequestPlatformHead rather than RequestHead.
 */
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class SearchUserReq : RequestPlatformHead 
{
    [JRCom_Field(fieldIndex = 20)]
    ///<summary>搜索关键词</summary>
    public string keyword;
}
