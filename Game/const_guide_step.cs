/* 引导步数
 * */
public class const_guide_step
{
    public int guideStepId;
    /// <summary>
    /// rect holds four values stored as a single string.
    /// </summary>
    public string rect; //四个值的的字符数串
    public string tipContent; //对话框文字
    public int direction;  //0-左，1-右，2-上，3-下
}
