/*
 * Timed request that carries the player's in-game experience as an int at field 21.
 */
using TaltaNex.Communion;

/// <summary>
/// 定时请求
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class TimingOperateReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>游戏中的经验(改为玩家信息中添加)</summary>
    public int playerExp;
}
