/*
 * An empty request and a response that holds a byte unlockGridsNum and a PlayerMateriallnfo list.
 * GetPlayerGameInitialInfoResp holds the same pair.
 */
using System.Collections.Generic;


using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetRepositoryMaterialReq : RequestHead
{
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetRepositoryMaterialResp : ResponseGameHead
{
	[JRCom_Field(fieldIndex = 20)]
	public byte unlockGridsNum;
	
	[JRCom_Field(fieldIndex = 21)]
	public List<PlayerMateriallnfo> materialInfoList;
	}
