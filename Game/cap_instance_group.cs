/* 副本单元组（cap_instance_group）.
 * */
public class cap_instance_group
{
    public int group_id;
    public string group_name;
    public int player_min_level;
    /// <summary>
    /// Open flag of the group, stored next to the minimum player level.
    /// </summary>
    public int is_open;
}
