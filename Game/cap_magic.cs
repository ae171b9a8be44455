/* 魔法信息表（cap_magic）种子/药剂信息
 * */
public class cap_magic
{
    public int magic_id;
    public string magic_name;
    public int magic_icon;
    public int magic_type;
    /// <summary>
    /// Quality is kept as text, unlike the integer type field.
    /// </summary>
    public string magic_quality;
    public string magic_desc;
}
