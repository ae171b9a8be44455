/*
 * Logs into a game zone by zoneId and gameId. The response flags whether a role or a plant must
 * still be chosen, offers ChoosePlantInfo choices, and returns guide ids and three refresh
 * intervals.
 */
using System.Collections.Generic;

using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class LoginGameReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public int zoneId;

    [JRCom_Field(fieldIndex = 21)]
    public short gameId;
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class LoginGameResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    public byte needCreateRole;

    [JRCom_Field(fieldIndex = 21)]
	public PlayerInfo playerInfo;

    [JRCom_Field(fieldIndex = 22)]
    public byte needChoosePlant;

    [JRCom_Field(fieldIndex = 23)]
    public List<ChoosePlantInfo> choosePlantInfoList;

    [JRCom_Field(fieldIndex = 24)]
    public short guide_id;

    [JRCom_Field(fieldIndex = 25)]
    public short has_finish_guide_id;

    /// <summary>
    /// The three interval fields are shorts, so each is at most 32767 seconds.
    /// </summary>
    [JRCom_Field(fieldIndex = 26)]
    public short refreshIMSIntervalSecond;

    [JRCom_Field(fieldIndex = 27)]
    public short refreshScrollMsgIntervalSecond;

    [JRCom_Field(fieldIndex = 28)]
    public short refreshPhysicalIntervalSecond;
}
