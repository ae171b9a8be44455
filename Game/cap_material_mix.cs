/* 配方1信息表（cap_material_mix）.
 * */
public class cap_material_mix
{
    public int mix_id;
    public int src_material_id;
    /// <summary>
    /// The required count is stored as text, not as an integer.
    /// </summary>
    public string src_material_require_num;
    public int dst_maerial_id;
}
