/* 副本单元信息表（cap_instance）.
 * */
public class cap_instance
{
    public int instance_id;
    /// <summary>
    /// An instance row with its difficulty mode and the minimum level needed.
    /// </summary>
    public int mode;
    public int min_level;
    public string instance_name;
    public int instance_icon;
}
