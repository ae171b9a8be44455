/*
 * Holds a material id, its sell price and a short icon id.
 */
using TaltaNex.Communion;

public class Materiallnfo
{
	[JRCom_Field(fieldIndex = 0)]
	public int materialId;

	[JRCom_Field(fieldIndex = 1)]
	public int materialSellPrice;

	[JRCom_Field(fieldIndex = 2)]
	public short materialIconId;
}
