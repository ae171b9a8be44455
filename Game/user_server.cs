/* 用户服务器信息表（user_server）.
 * */
public class user_server
{
    public string third_part_id;
    /// <summary>
    /// Pairs a third-party id with a zone id.
    /// </summary>
    public int zone_id;
}
