/* 商品兑换详表（cap_goods_exchange_detail）.
 * */
public class cap_goods_exchange_detail
{
    /// <summary>
    /// One exchange row: the source goods and count given up, and the destination goods received,
    /// with a name, type and icon kept beside each id.
    /// </summary>
    public int exchange_id;
    public int src_goods_id;
    public string src_goods_name;
    public int src_goods_type;
    public int src_goods_icon;
    public int src_goods_num;
    public int dst_goods_id;
    public string dst_goods_name;
    public int dst_goods_type;
    public int dst_goods_icon;
}
