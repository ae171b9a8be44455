public class const_task_guide
{
    /// <summary>
    /// Links a task id to a guide id.
    /// </summary>
    public int task_id;
    public int guide_id;
}
