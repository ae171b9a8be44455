/*
 * Plain ranking row that links a player to one plant and carries the plant's level, its
 * fightingCapacity and a short rank, under indices 1 to 8.
 */
using TaltaNex.Communion;

public class CombatPowerDarenInfo
{
	[JRCom_Field(fieldIndex = 1)]
	public int playerInfoId;

	[JRCom_Field(fieldIndex = 2)]
	public string nickName;

	[JRCom_Field(fieldIndex = 3)]
	public int plantId;

	[JRCom_Field(fieldIndex = 4)]
	public string plantName;

	[JRCom_Field(fieldIndex = 5)]
	public short plantIconId;

	[JRCom_Field(fieldIndex = 6)]
	public short plantLevel;

	[JRCom_Field(fieldIndex = 7)]
	public int fightingCapacity;

	[JRCom_Field(fieldIndex = 8)]
	public short rank;
}
