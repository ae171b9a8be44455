using TaltaNex.Communion;

/// <summary>
/// Head of the game requests: the player id and token. Its indices stay below the bodies' 20.
/// </summary>
public class RequestHead : BaseRequestHead
{
    [JRCom_Field(fieldIndex = 10)]
    public int id;

    [JRCom_Field(fieldIndex = 11)]
    public string token;
}
