/// <summary>
/// Holds the StageType enum: normal 0, boss 1, sprite 2.
/// </summary>
public class InstanceConfig
{
	public enum StageType{
		Normal  = 0,
		Boss    = 1,
		Sprite  = 2,
	}
}
