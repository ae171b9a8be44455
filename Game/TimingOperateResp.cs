/*
 * Reply to the timed request, returning a list of timing operation results at field index 21.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

/// <summary>
/// 定时请求
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class TimingOperateResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>定时请求结果</summary>
    public List<TimingOperInfo> timingOperInfoList;
}
