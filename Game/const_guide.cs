/* cap_guide
 * */
public class const_guide
{
    public int guide_id;
    /// <summary>
    /// Each row pairs a guide step with a method and methodId.
    /// </summary>
    public int step;
    public int method;
    public int methodId;
}
