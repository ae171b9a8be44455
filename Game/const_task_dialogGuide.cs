/// <summary>
/// Links a task to a guide and to the scene name held in scense.
/// </summary>
public class const_task_dialogGuide
{
    public int task_id;
    public int guide_id;
    public string scense;
}
