/*
 * Response that lists the marquee scroll messages; it builds on BaseResponseHead and has encrypt
 * and autoRetry set to true.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

/// <summary>
/// 跑马灯信息
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class PullScrollMsgResp : BaseResponseHead
{
    [JRCom_Field(fieldIndex = 20)]
    public List<ScrollMsgInfo> scrollMsgList;
}
