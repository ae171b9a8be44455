/* 精灵进化消耗信息表（cap_plant_evolution_cost）.
 * */
public class cap_plant_evolution_cost
{
    public int plant_evolution_id;
    /// <summary>
    /// Each row gives a consume type, a referenced id and a count for one evolution id.
    /// </summary>
    public int consume_type;
    public int consume_ref_id;
    public int consume_num;
}
