/* 购买事件表（const_buy_event）.
 * */
public class const_buy_event
{
	public int id;
	public string name;
    public int money_cost;
    public int diamond_cost;
    /// <summary>
    /// extend_1 holds the refresh limit for the event.
    /// </summary>
    public int extend_1; //极限刷新上限 or 正常刷新上限
}
