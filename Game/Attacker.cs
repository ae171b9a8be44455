/*
 * Plain record used by BattleInfo, holding ids, byte codes and a nested list of DeltaAffect
 * records under JRCom_Field indices 1 to 6.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

public class Attacker
{
	[JRCom_Field(fieldIndex = 1)]
	public int playerInfoId;

	[JRCom_Field(fieldIndex = 2)]
	public int npcId;

	[JRCom_Field(fieldIndex = 3)]
	public byte npcType;

	[JRCom_Field(fieldIndex = 4)]
	public byte npcPos;

	[JRCom_Field(fieldIndex = 5)]
	public byte usedSkill;

	[JRCom_Field(fieldIndex = 6)]
	public List<DeltaAffect> deltaAffectList;
}
