/*
 * A paged ranking request chosen by gameId and rankType. The response repeats rankType and adds
 * the page count, own rank, a list count and the HeroesListInfo list.
 */
using System.Collections.Generic;


using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetRankistReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte pageNo;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageSize;

    [JRCom_Field(fieldIndex = 23)]
    public short gameId;
    
    [JRCom_Field(fieldIndex = 24)]
    public byte rankType;
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetRankistResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte totalPage;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageSize;

    [JRCom_Field(fieldIndex = 23)]
    public byte rankType;
    
    [JRCom_Field(fieldIndex = 24)]
    public short myRank;

    /// <summary>
    /// heroesListNum is an int of its own; nothing in these classes ties it to heroesList.Count.
    /// </summary>
    [JRCom_Field(fieldIndex = 25)]
    public int heroesListNum;

    [JRCom_Field(fieldIndex = 26)]
    public List<HeroesListInfo> heroesList;
}
