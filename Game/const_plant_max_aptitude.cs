/// <summary>
/// Maximum aptitude caps per plant_process for hp, attack, armor weakening, defence and crit,
/// stored as floats.
/// </summary>
public class const_plant_max_aptitude
{
	public int plant_process;
	public float max_hp;
	public float max_attact;
	public float max_weaken_armor;
	public float max_defence;
	public float max_crit;
}
