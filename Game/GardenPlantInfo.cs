/*
 * Plain record of one garden plant, holding ids, level, maturity timers, two status bytes, five
 * aptitude values with their sum and grade, and a fighting value, under indices 0 to 14.
 */
using TaltaNex.Communion;

public class GardenPlantInfo
{
	[JRCom_Field(fieldIndex = 0)]
	public int playerPlantId;

	[JRCom_Field(fieldIndex = 1)]
	public int plantId;

	[JRCom_Field(fieldIndex = 2)]
	public int level;

	[JRCom_Field(fieldIndex = 3)]
	public int leftMaturityTime;

	[JRCom_Field(fieldIndex = 4)]
	public int totalMaturityTime;

	[JRCom_Field(fieldIndex = 5)]
	public byte activeStatus;

	[JRCom_Field(fieldIndex = 6)]
	public byte passiveStatus;

	[JRCom_Field(fieldIndex = 7)]
	public short hpAptitude;

	[JRCom_Field(fieldIndex = 8)]
	public short attackAptitude;

	[JRCom_Field(fieldIndex = 9)]
	public short defenceAptitude;

	[JRCom_Field(fieldIndex = 10)]
	public short weakenArmorAptitude;

	[JRCom_Field(fieldIndex = 11)]
	public short critAptitude;

	/// <summary>
	/// sumAptitude is a stored field, not one derived from the five aptitudes above, and as a short
	/// it tops out at 32767.
	/// </summary>
	[JRCom_Field(fieldIndex = 12)]
	public short sumAptitude;

	[JRCom_Field(fieldIndex = 13)]
	public byte apitudeGrade;

	[JRCom_Field(fieldIndex = 14)]
	public int plantFighting;
}
