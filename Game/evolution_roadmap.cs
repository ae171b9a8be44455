/* cap_evolution_roadmap
 * */
public class evolution_roadmap
{
    public int roadmap_id;
    public int plant_id;
    public string plant_name;
    public int plant_icon;
    public int min_plant_level;
    /// <summary>
    /// Position of this plant within its roadmap, together with the minimum plant level needed.
    /// </summary>
    public int roadmap_index;
}
