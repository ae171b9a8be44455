/// <summary>
/// Holds how long, in seconds, the logo scene shows its logo.
/// </summary>
public class LogoConfig
{
    public const float LogoWaitSeconds = 2f;
    
}
