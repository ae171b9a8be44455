/*
 * Request to steal the harvest of another player, named by that player's int id.
 */
using TaltaNex.Communion;

/// <summary>
/// 偷取玩家散求
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class StealPlantHavestReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>被偷玩家Id</summary>
    public int dstPlayerInfoId;
}
