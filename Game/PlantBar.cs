/*
 * Forwards HP and rage values to two progress bars. initPlantBar gives each bar its maximum
 * together with its starting value.
 */
using UnityEngine;

public class PlantBar : MonoBehaviour
{
	public TweenerProgress HP_Bar;
	public TweenerProgress Rage_Bar;
	
	public void initPlantBar(int hp, int maxHp, int rage, int maxRage)
	{
		HP_Bar.initProgress(maxHp,hp);
		Rage_Bar.initProgress(maxRage,rage);
	}
	
	public void setPlantHp(int hp)
	{
		HP_Bar.setValue(hp);
	}
	
	public void setPlantRage(int rage)
	{
		Rage_Bar.setValue(rage);
	}
}
