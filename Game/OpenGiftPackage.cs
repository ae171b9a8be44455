/*
 * Opens a gift package by its id and returns BalanceInfo and GoodsInfo lists at indices 22 and 24.
 * autoRetry is false on both classes.
 */
using System.Collections.Generic;


using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = false)]
public class OpenGiftPackageReq : RequestHead
{
	[JRCom_Field(fieldIndex = 21)]
	public int packageId;
}
[JRCom_Message(encrypt = true, autoRetry = false)]
public class OpenGiftPackageResp : ResponseGameHead
{
	[JRCom_Field(fieldIndex = 22)]
	public List<BalanceInfo> balanceInfoList;

    [JRCom_Field(fieldIndex = 24)]
    public List<GoodsInfo> goodsInfoList;
}
