/*
 * A paged request for a level ranking, chosen by pageNo, pageSize and gameId. The response returns
 * the page count, the page size, the player's own rank and the list.
 */
using System.Collections.Generic;


using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerLevelListReq : RequestHead
{
    /// <summary>
    /// pageNo and pageSize are bytes, so each is limited to 0 through 255.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public byte pageNo;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageSize;

    [JRCom_Field(fieldIndex = 23)]
    public short gameId;
    
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerLevelListResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte totalPage;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageSize;

    /// <summary>
    /// myRank is a short, so ranks above 32767 cannot be expressed.
    /// </summary>
    [JRCom_Field(fieldIndex = 23)]
    public short myRank;
    
    [JRCom_Field(fieldIndex = 24)]
    public List<PlayerLevelListInfo> playerLevelList;
}
