/* 任务信息表（task_achieve）.
 * */
public class task_achieve
{
	public int task_id;
	public int instance_group_id;
	public int instance_id;
	public int stage_id;
    public int instance_mode;
    /// <summary>
    /// The instance target of a task and its do_num count.
    /// </summary>
    public int do_num;
}
