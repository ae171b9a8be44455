/*
 * Sends a gameId and TerminalInfo to get a ZoneServer list. The response derives from
 * BaseResponseHead, not ResponseGameHead.
 */
using System.Collections.Generic;


using TaltaNex.Communion;

using TaltaNex.Resource;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetZoneServerReq : RequestHead
{
    /// <summary>
    /// gameId is an int here, while LoginGameReq and GetRankistReq carry it as a short.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    public int gameId;

    [JRCom_Field(fieldIndex = 21)]
    public TerminalInfo terminalInfo;
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetZoneServerResp : BaseResponseHead
{
	[JRCom_Field(fieldIndex = 22)]
	public List<ZoneServer> zoneServerList;
}
