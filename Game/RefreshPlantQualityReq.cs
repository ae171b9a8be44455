/*
 * Request to reroll the quality of one player plant; unlike the aptitude reroll, retry is off.
 */
using TaltaNex.Communion;

/// <summary>
/// 更换植物品质
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class RefreshPlantQualityReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>玩家植物Id</summary>
    public string playerPlantId;
}
