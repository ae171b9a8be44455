/* 随机小贴士（cap_tips）.
 * */
public class tips
{
    /// <summary>
    /// One tip text per tip_id.
    /// </summary>
    public int tip_id;
    public string tip_content;
}
