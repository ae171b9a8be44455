/* 任务信息表（task_detail）.
 * */
public class task_detail
{
    public int task_id;
    public int talk_type; //1-input 2-output
    public int talk_index;  //对话的顺序
    public int npc_id;
    /// <summary>
    /// context holds the dialogue text; the instance fields name the group, instance, stage and
    /// mode it belongs to.
    /// </summary>
    public string context;
    public int instance_group_id;
    public int instance_id;
    public int stage_id;
    public int instance_mode;
}
