/* 资源映射表（res_mapping）.
 * */
public class res_mapping
{
	public string res_name;
	/// <summary>
	/// Row id, size and version recorded for each named resource.
	/// </summary>
	public int res_rowid;
    public int res_size;
    public int res_ver;
}
