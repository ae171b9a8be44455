/* 品质
 * */
public class const_plant_quality
{
    public int quality_id;
    public string quality_name;
    /// <summary>
    /// The rates and the diamond cost for each quality are all stored as floats.
    /// </summary>
    public float upper_rate;
    public float virtual_rate_of_success;
    public float diamond_cost;
}
