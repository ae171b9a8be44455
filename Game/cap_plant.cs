/* 精灵信息表（cap_plant）.
 * */
public class cap_plant
{
    public int plant_id;
    public string plant_name;
    public string plant_desc;
    public int plant_process;
    public int family;
    public int attact_type;
    /// <summary>
    /// Stat caps for hp, attack, armor weakening, defence and crit are floats, while init_skill_id
    /// and plant_icon are integer ids.
    /// </summary>
    public float max_hp;
    public float max_attact;
    public float max_weaken_armor;
    public float max_defence;
    public float max_crit;
    public int init_skill_id;
    public int plant_icon;
}
