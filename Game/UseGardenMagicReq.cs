/*
 * Request to use garden magic on a target player, sending an action count and a separate list of
 * plant actions.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

/// <summary>
/// 使用花园魔法效果或影响
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class UseGardenMagicReq : RequestHead
{
    [JRCom_Field(fieldIndex = 22)]
    /// <summary>目标玩家id</summary>
    public int dstPlayerInfoId;

    [JRCom_Field(fieldIndex = 23)]
    /// <summary>操作数量</summary>
    public int actionNum;

    [JRCom_Field(fieldIndex = 24)]
    /// <summary>操作信息</summary>
    public List<PlantActionInfo> action;
}
