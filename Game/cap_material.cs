/* 药材信息表（cap_material）.
 * */
public class cap_material
{
    public int material_id;
    public string material_name;
    public int material_icon;
    /// <summary>
    /// Quality and description are text; the icon is an integer id.
    /// </summary>
    public string material_quality;
    public string material_desc;
}
