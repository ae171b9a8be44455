/* 资源分级
 * */
public class const_res_stage
{
    /// <summary>
    /// Maps a level to a resource stage number.
    /// </summary>
    public int level;
    public int stage;
}
