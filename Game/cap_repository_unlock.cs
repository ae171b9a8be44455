/* 仓库解锁表（cap_repository_unlock）.
 * */
public class cap_repository_unlock
{
    public int repo_type;
    /// <summary>
    /// Money and diamond cost to unlock one grid position of a repository type.
    /// </summary>
    public int grid_pos;
    public int money_cost;
    public int diamond_cost;
}
