/*
 * Wraps a PlayerRankListInfo together with an honorIntegration total and a short rank.
 */
using TaltaNex.Communion;

public class HonorIntegrationInfo
{
	[JRCom_Field(fieldIndex = 1)]
	public PlayerRankListInfo playerRankListInfo;

	[JRCom_Field(fieldIndex = 2)]
	public int honorIntegration;

	[JRCom_Field(fieldIndex = 3)]
	public short rank;
}
