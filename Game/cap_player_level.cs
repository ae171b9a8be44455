/* 玩家等级对应经验（cap_player_level）.
 * */
public class cap_player_level
{
    public int level;
    /// <summary>
    /// Experience range for a player level, from exp_begin to exp_end.
    /// </summary>
    public int exp_begin;
    public int exp_end;
}
