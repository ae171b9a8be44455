/* 功能按钮禁用表
 * */
public class function_limit
{
    public int function_id;
    public string function_description;
    /// <summary>
    /// Guide id tied to the function, with tip texts for both the unavailable and available states.
    /// </summary>
    public int limit_guide_id;
    public string unavailable_tip;
    public string available_tip;
}
