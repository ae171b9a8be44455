/// <summary>
/// Holds the current sprite house screen as one static state that the buttons share.
/// </summary>
public class SpriteHouseManager {
	
	public enum STATE
	{
		NONE ,
		SPRITE_EVOLUTION ,
		SPRITE_SKILL_DESCRIPTION ,
		SPRITE_MANAGE ,
		SPRITE_HOUSE
	} ;
	
	public static STATE state = STATE.NONE ;
}
