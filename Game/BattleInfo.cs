/*
 * Groups one Attacker, a list of Attacker records and a list of Resister records under indices 20
 * to 22.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

public class BattleInfo
{
	[JRCom_Field(fieldIndex = 20)]
	public Attacker attacker;

	[JRCom_Field(fieldIndex = 21)]
	public List<Attacker> attackerList;

	[JRCom_Field(fieldIndex = 22)]
	public List<Resister> resisterList;
}
