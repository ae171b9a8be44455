/* 副本单元组关系表（cap_instance_group_mapping）.
 * */
public class cap_instance_group_mapping
{
    /// <summary>
    /// Each row links one instance id to one group id.
    /// </summary>
    public int group_id;
    public int instance_id;
}
