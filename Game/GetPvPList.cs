/*
 * An empty request fetches PvP state: own rank, a tip, remaining PK count, extra cost, opponents,
 * latest result, history and a daily aggregate. PKPvPResp carries the same types under the same
 * indices 24 to 27.
 */
using System.Collections.Generic;


using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPvPListReq : RequestHead
{
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPvPListResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    public int rank;

    [JRCom_Field(fieldIndex = 21)]
    public string tip;

    /// <summary>
    /// leftPKTimes is at index 22 here but at 23 in PKPvPResp.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    public byte leftPKTimes;

    [JRCom_Field(fieldIndex = 23)]
    public short extraPKCost;

    [JRCom_Field(fieldIndex = 24)]
    public List<PvpPlayerInfo> pvpPlayerInfoList;

    [JRCom_Field(fieldIndex = 25)]
    public byte newPkResult;

    [JRCom_Field(fieldIndex = 26)]
    public List<PvpHistoryResult> pvpHistPkList;
    
    [JRCom_Field(fieldIndex = 27)]
    public PVPDailyAggregate m_pvpDailyAggregate;
}
