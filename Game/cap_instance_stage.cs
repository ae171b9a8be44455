/* 副本单元子关卡信息表（cap_instance_stage）.
 * */
public class cap_instance_stage
{
    public int instance_id;
    public int stage_id;
    public int mode;  //指明副本的难度
    public int stage_type;  //0-打boss 1-不需要打boss
    public string stage_name;
    public int player_min_level;
    /// <summary>
    /// Physical value change tied to this stage; the boss level and icon describe the stage boss.
    /// </summary>
    public int physical_delta_value;
    public int stage_boss_level;
    public int stage_boss_icon;
}
