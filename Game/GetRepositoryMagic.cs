/*
 * An empty request and a response that lists magic items and packages along with unlockGridsNum, a
 * byte from 0 to 255. The same three field types also appear in GetPlayerGameInitialInfoResp.
 */
using System.Collections.Generic;

using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetRepositoryMagicReq : RequestHead
{
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetRepositoryMagicResp : ResponseGameHead
{

	[JRCom_Field(fieldIndex = 20)]
	public byte unlockGridsNum;

	[JRCom_Field(fieldIndex = 21)]
	public List<PlayerMagicInfo> magicInfoList;

	[JRCom_Field(fieldIndex = 22)]
	public List<PlayerPackageInfo> playerPackageInfoList;
}
