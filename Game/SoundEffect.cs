/// <summary>
/// Sound effect ids for SoundPlayer.playSoundEffectById; 1 is the tap sound the menus play.
/// </summary>
public class SoundEffect
{
    public enum SE_ID
    {
        CLICK = 1
    }
}
