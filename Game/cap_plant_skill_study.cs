/* 精灵技能学习表（cap_plant_skill_study）.
 * */
public class cap_plant_skill_study
{
    /// <summary>
    /// Requirements to learn one skill level: plant and player levels, money, diamonds and a magic
    /// item count, plus a float success rate.
    /// </summary>
    public int skill_id;
    public int skill_level;
    public int study_plant_min_level;
    public int study_player_min_level;
    public int money_cost;
    public int diamond_cost;
    public int magic_id;
    public int magic_num;
    public float study_success_rate;
}
