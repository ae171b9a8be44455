/* 金瓶等级（cap_gold_ore_level）.
 * */
public class cap_gold_ore_level
{
    public int level;
    public int level_up_need_time;
    public int need_money;
    /// <summary>
    /// Money added and exploit cooldown that apply at this level.
    /// </summary>
    public int add_money;
    public int exploit_cd_time;
}
