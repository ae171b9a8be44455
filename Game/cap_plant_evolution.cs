/* 精灵进化信息表（cap_plant_evolution）.
 * */
public class cap_plant_evolution
{
    /// <summary>
    /// plant_evolution_id also appears as the key of cap_plant_evolution_cost rows.
    /// </summary>
    public int plant_evolution_id;
    public int src_plant_id;
    public int min_plant_level;
    public int dst_plant_id;
}
