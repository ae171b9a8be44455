/* 供奉台等级（cap_altar_level）.
 * */
public class cap_altar_level
{
    public int level;
    /// <summary>
    /// Time and money needed to level up from this row's level.
    /// </summary>
    public int level_up_need_time;
    public int need_money;
}
