/// <summary>
/// Head of the game server's responses.
/// </summary>
public class ResponseGameHead : BaseResponseHead
{
}
