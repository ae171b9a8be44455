using TaltaNex.Communion;

/// <summary>
/// Head of the platform (friend and user) requests. Its indices stay below the bodies' 20.
/// </summary>
public class RequestPlatformHead : BaseRequestHead
{
    [JRCom_Field(fieldIndex = 10)]
    public int gameId;

    [JRCom_Field(fieldIndex = 11)]
    public int zoneId;

    [JRCom_Field(fieldIndex = 12)]
    public string appId;

    [JRCom_Field(fieldIndex = 13)]
    public int playerInfoId;

    [JRCom_Field(fieldIndex = 14)]
    public string token;
}
