/* 精灵技能表（cap_plant_skill）.
 * */
public class cap_plant_skill
{
	public int skill_id;
	public string skill_name;
	public int skill_type;
    /// <summary>
    /// skill_nature matches DataConfig SKILL_NATURE_INIITATIVE (1) or SKILL_NATURE_PASSIVE (2).
    /// </summary>
    public int skill_nature;
    public int family;
    public int skill_affect_target;
	public string skill_desc;
	public int skill_icon;
}
