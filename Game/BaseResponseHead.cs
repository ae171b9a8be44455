/// <summary>
/// Common base of the game's responses; errorCode and errorMessage (indices 10 and 11) come from
/// the framework's head, so the session check on JRBaseResponseHead covers both parts.
/// </summary>
public class BaseResponseHead : JRBaseResponseHead
{
}
