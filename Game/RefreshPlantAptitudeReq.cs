/*
 * Request to reroll the aptitude of one of the player's plants, given by its string id.
 */
using TaltaNex.Communion;

/// <summary>
/// 更换植物资质
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class RefreshPlantAptitudeReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>玩家植物Id</summary>
    public string playerPlantId;
}
