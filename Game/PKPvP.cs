/*
 * Sends the player's arrays and a target rank for a PvP PK. The response returns the PK result,
 * the new rank, an exp change and upgrade info. Indices 24 to 27 hold the same types as in
 * GetPvPListResp.
 */
using System.Collections.Generic;


using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class PKPvPReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public List<PlayerArrayInfo> srcPalyerArrayInfoList;

    [JRCom_Field(fieldIndex = 21)]
    public int dstRank;
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class PKPvPResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
	public PKInfo pkInfo;

    [JRCom_Field(fieldIndex = 21)]
    public int curRank;

    /// <summary>
    /// deltaExp is a short, so the change can be negative or up to 32767.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    public short deltaExp;

    [JRCom_Field(fieldIndex = 23)]
    public byte leftPKTimes;

    [JRCom_Field(fieldIndex = 24)]
    public List<PvpPlayerInfo> pvpPlayerInfoList;

    [JRCom_Field(fieldIndex = 25)]
    public byte newPkResult;

    [JRCom_Field(fieldIndex = 26)]
    public List<PvpHistoryResult> pvpHistPkList;

    [JRCom_Field(fieldIndex = 27)]
    public PVPDailyAggregate pvpDailyAggregate;

    [JRCom_Field(fieldIndex = 28)]
    public PlayerUpgradeInfo playerUpgradeInfo;
}
