/*
 * A paged product query filtered by productType. The response returns the page count, the page
 * size, the product list and a BalanceInfo.
 */
using System.Collections.Generic;

using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetProductReq : RequestHead
{
    /// <summary>
    /// The request's paging fields are bytes, each from 0 to 255.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    public byte pageNo;

    [JRCom_Field(fieldIndex = 22)]
    public byte pageSize;

    [JRCom_Field(fieldIndex = 23)]
    public byte productType;
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetProductResp : ResponseGameHead
{
    /// <summary>
    /// The response's indices start at 20, while the request's start at 21.
    /// </summary>
    [JRCom_Field(fieldIndex = 20)]
    public byte totalPage;

    [JRCom_Field(fieldIndex = 21)]
    public byte pageSize;

    [JRCom_Field(fieldIndex = 22)]
    public List<ProductInfo> prductInfoList;

    [JRCom_Field(fieldIndex = 23)]
    public BalanceInfo balanceInfo;
}
