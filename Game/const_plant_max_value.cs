/// <summary>
/// Per-plant caps for hp, attack, armor weakening, defence and crit, keyed by plant_id.
/// </summary>
public class const_plant_max_value
{
	public int plant_id;
	public float max_hp;
	public float max_attact;
	public float max_weaken_armor;
	public float max_defence;
	public float max_crit;
}
