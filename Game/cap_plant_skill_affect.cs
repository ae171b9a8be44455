/* 精灵技能效果表（cap_plant_skill_affect）.
 * */
public class cap_plant_skill_affect
{
	public int skill_id;
	/// <summary>
	/// One effect text per skill id and skill level pair.
	/// </summary>
	public int skill_level;
	public string affect_desc;
}
