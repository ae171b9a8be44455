/* 未下载资源表（res_not_download）.
 * */
public class res_not_download
{
	public string res_name;
    /// <summary>
    /// Version of a resource that has not been downloaded yet.
    /// </summary>
    public int res_ver;
}
