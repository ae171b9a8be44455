/*
 * Request to rearrange the player's formation, sending a list of formation entries at field index
 * 23.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

/// <summary>
/// 重排玩家阵形
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class ResetPlayerArrayReq : RequestHead
{
    [JRCom_Field(fieldIndex = 23)]
    /// <summary>玩家阵形信息</summary>
    public List<PlayerArrayInfo> palyerArrayInfoList;
}
