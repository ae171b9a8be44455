/*
 * Pairs an empty request with a response that brings many player collections at once: magic,
 * package, material, plant, task, array and stage lists. The response also holds three
 * unlocked-grid counts and third-party chat info. Its fields take consecutive indices from 20 to
 * 30.
 */
using System.Collections.Generic;


using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerGameInitialInfoReq : RequestHead
{
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerGameInitialInfoResp : ResponseGameHead
{
	/// <summary>
	/// Each unlocked-grid count is a byte, so it ranges from 0 to 255.
	/// </summary>
	[JRCom_Field(fieldIndex = 20)]
	public byte unlockMagicGridsNum;

	[JRCom_Field(fieldIndex = 21)]
	public List<PlayerMagicInfo> magicInfoList;

	[JRCom_Field(fieldIndex = 22)]
	public List<PlayerPackageInfo> playerPackageInfoList;

	[JRCom_Field(fieldIndex = 23)]
	public byte unlockMaterialGridsNum;

	[JRCom_Field(fieldIndex = 24)]
	public List<PlayerMateriallnfo> materialInfoList;

	[JRCom_Field(fieldIndex = 25)]
	public byte unlockPlantGridsNum;
	
	[JRCom_Field(fieldIndex = 26)]
	public List<PlayerPlantDetailInfo> plantInfoList;
	
	[JRCom_Field(fieldIndex = 27)]
	public List<TaskInfo> taskInfo;
	
	/// <summary>
	/// GetPlayerInstancesProcessResp uses these two list types too, but under indices 22 and 23.
	/// </summary>
	[JRCom_Field(fieldIndex = 28)]
	public List<PlayerArrayInfo> playerArrayInfoList;

    [JRCom_Field(fieldIndex = 29)]
    public List<InstancesStageInfo> instancesFinishMaxDepthInfoList;

    [JRCom_Field(fieldIndex = 30)]
    public ThirdChatAppInfo thirdChatAppInfo;
	}
