/*
 * Wraps a PlayerRankListInfo together with an instance name, a byte instanceMode and a short rank.
 */
using TaltaNex.Communion;

public class HeroesListInfo
{
	[JRCom_Field(fieldIndex = 1)]
	public PlayerRankListInfo playerRankListInfo;

	[JRCom_Field(fieldIndex = 2)]
	public string instanceName;

	[JRCom_Field(fieldIndex = 3)]
	public byte instanceMode;

	[JRCom_Field(fieldIndex = 4)]
	public short rank;
}
