/*
 * Zone record with fieldIndex 0 to 5: zone and game ids, name, description and icon id, plus a
 * nested list of GameServer entries, so each zone carries its own server list.
 */
using TaltaNex;
using TaltaNex.Communion;
using System.Collections.Generic;

public class ZoneServer
{    
	/**
	 * 区ID
	 **/
	[JRCom_FieldAttribute(fieldIndex = 0)]
	public int zoneId;
	/**
	 * 游戏Id
	 **/
	[JRCom_FieldAttribute(fieldIndex = 1)]
	public int gameId;
	/**
	 * 区名称
	 **/
	[JRCom_FieldAttribute(fieldIndex = 2)]
	public string zoneName;
	/**
	 * 区描述
	 **/
	[JRCom_FieldAttribute(fieldIndex = 3)]
	public string zoneDesc;
	/**
	 * 区图标Id
	 **/
	[JRCom_FieldAttribute(fieldIndex = 4)]
	public short iconId;
	/**
	 * 游戏服列表
	 **/
	[JRCom_FieldAttribute(fieldIndex = 5)]
	public List<GameServer> gameServerList;
}
