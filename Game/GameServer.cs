/*
 * Holds a module id plus the host and port for one server.
 */
using TaltaNex.Communion;

public class GameServer
{
	[JRCom_Field(fieldIndex = 0)]
	public short moduleId;

	[JRCom_Field(fieldIndex = 1)]
	public string host;

	[JRCom_Field(fieldIndex = 2)]
	public int port;
}
