/* 精灵等级对应经验（cap_plant_exp）.
 * */
public class cap_plant_exp
{
    public int level;
    /// <summary>
    /// Experience range for a plant level, from exp_start to exp_end.
    /// </summary>
    public int exp_start;
    public int exp_end;
}
