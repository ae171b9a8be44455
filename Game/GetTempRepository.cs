/*
 * A paged request for temporary storage goods. Its response returns the page count, the page size
 * and a TempGoodsInfo list.
 */
using System.Collections.Generic;

using TaltaNex.Communion;


[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetTempRepositoryReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte pageNo;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageSize;
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetTempRepositoryResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte totalPage;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageSize;

    /// <summary>
    /// The list takes index 24, so no field in this response uses index 23.
    /// </summary>
    [JRCom_Field(fieldIndex = 24)]
    public List<TempGoodsInfo> goodsList;
}
