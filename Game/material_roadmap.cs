/* cap_material_roadmap
 * */
public class material_roadmap
{
    public int roadmap_id;
    public int material_id;
    public string material_name;
    public int material_icon;
    /// <summary>
    /// Position of this material within its roadmap.
    /// </summary>
    public int roadmap_index;
}
