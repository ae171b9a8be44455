/*
 * Carries altar data back to the client: a prize list, ratio values, the diamond cost, status and
 * level. The fields take consecutive indices from 20 to 25.
 */
using System.Collections.Generic;


using TaltaNex.Communion;


[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerAltarResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    public List<PrizeInfo> prizeInfo;

    [JRCom_Field(fieldIndex = 21)]
    public List<byte> ratioNum;

    [JRCom_Field(fieldIndex = 22)]
    public byte ratio;

    /// <summary>
    /// costDiamond is a short, so it holds values from -32768 to 32767.
    /// </summary>
    [JRCom_Field(fieldIndex = 23)]
    public short costDiamond;

    [JRCom_Field(fieldIndex = 24)]
    public byte altarStatus;

    [JRCom_Field(fieldIndex = 25)]
    public byte altarLevel;

}
